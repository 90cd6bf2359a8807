using System;
using System.IO;
using System.Text;
using Xunit;

public unsafe class DataTests
{
	static CCompanyArray* Companies(params string[] numbers)
	{
		CCompanyArray* companies = (CCompanyArray*)Module1.malloc(20u);
		foreach (string number in numbers)
		{
			CCompany* company = (CCompany*)Module1.CreateObjectOf(Module1.bmp());
			Module1.SetString((ATL.ce*)((byte*)company + 4), number);
			Module1.AddToPtrArray((CPtrArray*)companies, company);
		}
		return companies;
	}

	static string Field(CCompany* company, int offset) => Module1.GetString((ATL.ce*)((byte*)company + offset));

	[Fact]
	public void RecordsFileReadsBackTheSameFieldsInTheSamePlaces()
	{
		string path = Path.GetTempFileName();
		CCompanyArray* companies = Companies("1234567890", "2");
		CCompany* first = Module1.bna(companies, 0);
		for (int offset = 12; offset <= 28; offset += 4)
		{
			Module1.SetString((ATL.ce*)((byte*)first + offset), "F" + offset);
		}
		Module1.SetString((ATL.ce*)((byte*)first + 8), new string('A', 70000));
		Module1.SetString((ATL.ce*)((byte*)first + 12), new string('N', 300));
		Module1.SaveCompanies(companies, path);
		// count, number, address (0xFF 0xFFFF + 32 bits), then +16 before +12 (0xFF + 16 bits)
		byte[] bytes = File.ReadAllBytes(path);
		Assert.Equal(2, BitConverter.ToInt32(bytes, 0));
		Assert.Equal("\n1234567890", Encoding.ASCII.GetString(bytes, 4, 11));
		Assert.Equal(70000, BitConverter.ToInt32(bytes, 18));
		Assert.Equal("\u0003F16\u00FF", Encoding.GetEncoding(28591).GetString(bytes, 70022, 5));
		Assert.Equal(300, BitConverter.ToUInt16(bytes, 70027));
		CCompanyArray* read = Module1.LoadCompanies(path);
		Assert.Equal(2, Module1.ArrayGetSize(read));
		for (int offset = 4; offset <= 28; offset += 4)
		{
			Assert.Equal(Field(first, offset), Field(Module1.bna(read, 0), offset));
			Assert.Equal(Field(Module1.bna(companies, 1), offset), Field(Module1.bna(read, 1), offset));
		}
		Assert.Equal(0, Module1.ArrayGetSize(Module1.LoadCompanies(path + ".none")));
		File.Delete(path);
	}

	[Fact]
	public void FindCompanyByNumberGoesOnFromItsStartAndElementAtChecksTheIndex()
	{
		CCompanyArray* companies = Companies("1", "2", "1");
		Assert.True(Module1.FindCompanyByNumber(companies, Module1.ArenaString("1"), 1) == Module1.bna(companies, 2));
		Assert.True(Module1.FindCompanyByNumber(companies, Module1.ArenaString("1"), 3) == null);
		nint array = (nint)companies;
		Assert.Throws<ArgumentException>(() => Module1.CompanyElementAt((CCompanyArray*)array, 3));
		Assert.Throws<ArgumentException>(() => Module1.CompanyElementAt((CCompanyArray*)array, -1));
	}
}
