/*
 * Exercises the data layer directly on unmanaged memory. The tests build company record arrays and
 * round-trip them through the records file, then open the sample 835 into a document block. They
 * read segments and elements, move the position between claims, bill types and providers, and
 * check the text lines for summaries, claim detail and search. Helpers reach fields by fixed byte
 * offsets: the position at document + 216, the segment file at + 244, and company string fields
 * every 4 bytes from + 4. Tests that depend on the reason-code lists swap in their own settings
 * and restore the old ones afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic;
using Xunit;
using static Module1;

public unsafe class DataTests
{
	static CCompanyArray* Companies(params string[] numbers)
	{
		CCompanyArray* companies = (CCompanyArray*)malloc(20u);
		foreach (string number in numbers)
		{
			// Each record is created through its runtime class and given only its number at + 4;
			// its other string fields stay as creation leaves them.
			CCompany* company = (CCompany*)CreateObjectOf(GetCompanyRuntimeClass());
			SetString((ATL.ce*)((byte*)company + 4), number);
			AddToPtrArray((CPtrArray*)companies, company);
		}
		return companies;
	}

	static string Field(CCompany* company, int offset) => GetString((ATL.ce*)((byte*)company + offset));

	[Fact]
	public void RecordsFileReadsBackTheSameFieldsInTheSamePlaces()
	{
		string path = Path.GetTempFileName();
		CCompanyArray* companies = Companies("1234567890", "2");
		CCompany* first = CompanyArrayGetAt(companies, 0);
		// Tags fields + 12 to + 28 as F12 to F28. Then + 8 and + 12 are overwritten with long
		// strings so the file needs its wider length prefixes.
		for (int offset = 12; offset <= 28; offset += 4)
		{
			SetString((ATL.ce*)((byte*)first + offset), "F" + offset);
		}
		SetString((ATL.ce*)((byte*)first + 8), new string('A', 70000));
		SetString((ATL.ce*)((byte*)first + 12), new string('N', 300));
		SaveCompanies(companies, path);
		// count, number, address (0xFF 0xFFFF + 32 bits), then +16 before +12 (0xFF + 16 bits)
		byte[] bytes = File.ReadAllBytes(path);
		Assert.Equal(2, BitConverter.ToInt32(bytes, 0));
		// Byte 4 is the one-byte length 10, followed by the ten number characters through byte 14.
		Assert.Equal("\n1234567890", Encoding.ASCII.GetString(bytes, 4, 11));
		// The 70000-character + 8 field is marked by 0xFF and 0xFFFF at bytes 15 to 17. Its 32-bit
		// length sits at 18, and its text runs from 22 to 70021.
		Assert.Equal(70000, BitConverter.ToInt32(bytes, 18));
		Assert.Equal("\u0003F16\u00FF", Encoding.GetEncoding(28591).GetString(bytes, 70022, 5));
		Assert.Equal(300, BitConverter.ToUInt16(bytes, 70027));
		CCompanyArray* read = LoadCompanies(path);
		Assert.Equal(2, ArrayGetSize(read));
		for (int offset = 4; offset <= 28; offset += 4)
		{
			// Every string field from + 4 to + 28 of both records must read back unchanged,
			// including the second record's untouched fields.
			Assert.Equal(Field(first, offset), Field(CompanyArrayGetAt(read, 0), offset));
			Assert.Equal(Field(CompanyArrayGetAt(companies, 1), offset), Field(CompanyArrayGetAt(read, 1), offset));
		}
		// A missing file loads as an empty array.
		Assert.Equal(0, ArrayGetSize(LoadCompanies(path + ".none")));
		File.Delete(path);
	}

	[Fact]
	public void FindCompanyByNumberGoesOnFromItsStartAndElementAtChecksTheIndex()
	{
		CCompanyArray* companies = Companies("1", "2", "1");
		// The search starts at the given index: from 1 it skips record 0 and finds record 2, and
		// from 3, the array size, it returns null.
		Assert.True(FindCompanyByNumber(companies, ArenaString("1"), 1) == CompanyArrayGetAt(companies, 2));
		Assert.True(FindCompanyByNumber(companies, ArenaString("1"), 3) == null);
		nint array = (nint)companies;
		// Index 3 equals the size and -1 is below zero; both must throw ArgumentException.
		Assert.Throws<ArgumentException>(() => CompanyElementAt((CCompanyArray*)array, 3));
		Assert.Throws<ArgumentException>(() => CompanyElementAt((CCompanyArray*)array, -1));
	}

	static CPcp01Doc* Open()
	{
		CPcp01Doc* doc = (CPcp01Doc*)malloc(384u);
		// DocOnOpenDocument returns 1 when the sample opens into the 384-byte document block.
		Assert.Equal(1, DocOnOpenDocument((CDocument*)doc, ArenaString(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "sample.835"))));
		return doc;
	}

	static CSegmentFile* SegmentFile(CPcp01Doc* doc) => (CSegmentFile*)((byte*)doc + 244);

	static CSegmentFilePosition* Position(CPcp01Doc* doc) => (CSegmentFilePosition*)((byte*)doc + 216);

	static int At(CSegmentFilePosition* position, int offset) => *(int*)((byte*)position + offset);

	static string[] Lines(CStringArray* lines)
	{
		string[] text = new string[ArrayGetSize(lines)];
		for (int i = 0; i < text.Length; i++)
		{
			text[i] = StringArrayGetAt(lines, i);
		}
		return text;
	}

	static void Store(string[] values)
	{
		for (int i = 0; i < 5; i++)
		{
			// Index 0 to 3 map to BS1 to BS4 and index 4 to CR, so values must hold five entries
			// in that order.
			Interaction.SaveSetting("Pcp01", "CARC", i < 4 ? "BS" + (i + 1) : "CR", values[i]);
		}
	}

	// Stores BS1 and CR (the other lists empty) for the test, then puts back what was there.
	static void WithLists(string bs1, string cr, Action test)
	{
		// Each current list is read with EMPTY as the default, so finally can write all five back
		// even when the test fails.
		string[] saved = Enumerable.Range(0, 5).Select(i => Interaction.GetSetting("Pcp01", "CARC", i < 4 ? "BS" + (i + 1) : "CR", "EMPTY")).ToArray();
		try
		{
			Store(new[] { bs1, "EMPTY", "EMPTY", "EMPTY", cr });
			test();
		}
		finally
		{
			Store(saved);
		}
	}

	[Fact]
	public void OpeningCountsClaimsBillTypesProvidersAndSeparators()
	{
		CSegmentFile* file = SegmentFile(Open());
		// The sample has 27 claims, 3 bill types (the int at file + 60), 2 providers and 253
		// lines.
		Assert.Equal(new[] { 27, 3, 2, 253 }, new[] { SegmentFileGetClaimCount(file), *(int*)((byte*)file + 60), SegmentFileGetProviderCount(file), SegmentFileGetLineCount(file) });
		// The separators are '*' for elements, ':' for components, and '~' in the byte at file +
		// 92.
		Assert.Equal("*:~", "" + (char)SegmentFileGetElementSeparator(file) + (char)SegmentFileGetComponentSeparator(file) + (char)*((sbyte*)file + 92));
		// lastClaim 26 and lastPage 1 are zero-based: 27 claims, and two pages at 20 rows per
		// page.
		Assert.Equal(26, lastClaim);
		Assert.Equal(1, lastPage);
		// Index 253, one past the last line, reads as an empty string.
		Assert.Equal("", ManagedString(HugeArrayGetAt((CHugeArray*)((byte*)file + 116), 253)));
		string message = null;
		// ShowMessage is replaced so the failed open's message is captured; a missing file returns
		// 0 and sets it.
		ShowMessage = text => message = text;
		Assert.Equal(0, DocOnOpenDocument((CDocument*)malloc(384u), ArenaString("none.835")));
		Assert.NotNull(message);
	}

	[Fact]
	public void SegmentsReadKeysAndValues()
	{
		CPcp01Doc* doc = Open();
		// The current claim's line is a CLP segment. Its elements sit at fixed offsets in the
		// segment block: 1088 reads as 150, 1160 equals MC, and 1256 has no value at all.
		CSegment* clp = MakeSegment(SegmentFile(doc), PositionGetClaimLine(Position(doc)));
		Assert.Equal("CLP", ManagedString(SegmentGetId(clp)));
		Assert.Equal("PCN1001", ManagedString(SegmentKey(clp)));
		Assert.Equal(150d, ElementGetDouble((CElement*)((byte*)clp + 1088)));
		Assert.Equal(1, ElementEquals((CElement*)((byte*)clp + 1160), ArenaString("MC")));
		Assert.True(ElementGetValue((CElement*)((byte*)clp + 1256)) == null);
		// Five lines after CLP is a service segment keyed by its composite procedure code. Two
		// lines after is an NM1 whose key is its whole segment text.
		CSegment* svc = MakeSegment(SegmentFile(doc), PositionGetClaimLine(Position(doc)) + 5);
		Assert.Equal("HC:99213", ManagedString(SegmentKey(svc)));
		// An element that is present but empty gives an empty string, unlike the null at 1256.
		Assert.Equal("", ManagedString(ElementGetValue((CElement*)((byte*)svc + 1112))));
		CSegment* nm1 = MakeSegment(SegmentFile(doc), PositionGetClaimLine(Position(doc)) + 2);
		Assert.Equal("NM1*QC*1*DOE*JOHN****MI*W00007007", ManagedString(SegmentKey(nm1)));
		delete(clp);
		delete(svc);
		delete(nm1);
	}

	[Fact]
	public void PositionsClampAndFollowTheClaim()
	{
		CSegmentFilePosition* position = Position(Open());
		// Moving back from the first claim, bill type and provider stays at 0; ints 12, 16 and 24
		// hold those three indexes.
		PositionPreviousClaim(position);
		PositionPreviousBillType(position);
		PositionPreviousProvider(position);
		Assert.Equal(new[] { 0, 0, 0 }, new[] { At(position, 12), At(position, 16), At(position, 24) });
		// Setting claim 19 also moves bill type to 2 and provider to 1, so the group indexes
		// follow the claim.
		PositionSetClaim(position, 19);
		Assert.Equal(new[] { 19, 2, 1 }, new[] { At(position, 12), At(position, 16), At(position, 24) });
		PositionSetClaim(position, 26);
		// From the last claim, each Next keeps its index and each IsLast returns 1.
		PositionNextClaim(position);
		PositionNextBillType(position);
		PositionNextProvider(position);
		Assert.Equal(new[] { 26, 2, 1, 1, 1, 1 }, new[] { At(position, 12), At(position, 16), At(position, 24), PositionIsLastClaim(position), PositionIsLastBillType(position), PositionIsLastProvider(position) });
		// Claim 10 falls in bill type 1 and provider 0, and the bill type line is the int at
		// offset 8 minus 3.
		PositionSetClaim(position, 10);
		Assert.Equal(new[] { 1, 0 }, new[] { At(position, 16), At(position, 24) });
		Assert.Equal(PositionGetBillTypeLine(position), At(position, 8) - 3);
	}

	[Fact]
	public void BillTypeSummaryTotalsFollowTheBSLists()
	{
		CPcp01Doc* doc = Open();
		nint lines = (nint)malloc(20u);
		// With BS1 holding only 45 and CR empty, only BS1 has a non-zero total.
		WithLists("~45#", "EMPTY", () =>
		{
			// Bill type 0 gives a heading and a TS3 line, then claim rows and a totals line for
			// its 10 claims, and last one total per BS list.
			BillTypeSummary((CPcp01Doc*)(nint)doc, (CStringArray*)lines, 0);
			string[] text = Lines((CStringArray*)lines);
			Assert.Equal(new[] { "Bill type 1", "TS3-01 1234567890" }, text.Take(2));
			Assert.Contains("TS2-04 580.00", text);
			Assert.Contains("PCN1003     SMITH, MARY             1       180.00    144.00", text);
			Assert.Equal(new[] { "Claims 10   Billed 1760.00   Paid 1075.00", "BS1 total 261.00", "BS2 total 0.00", "BS3 total 0.00", "BS4 total 0.00" }, text.Skip(text.Length - 5));
		});
	}

	[Fact]
	public void ClaimHasCRCodeTurnsOnWithAReasonCodeOnTheCRList()
	{
		nint doc = (nint)Open();
		// With 2 on the CR list, claim 4 has a CR code and claim 0 does not; with an empty CR
		// list, claim 4 no longer matches.
		WithLists("EMPTY", "~2#", () =>
		{
			CSegmentFile* file = SegmentFile((CPcp01Doc*)doc);
			Assert.Equal(1, ClaimHasCRCode((CPcp01Doc*)doc, ArrayGetAt((byte*)file + 32, 4)));
			Assert.Equal(0, ClaimHasCRCode((CPcp01Doc*)doc, ArrayGetAt((byte*)file + 32, 0)));
		});
		WithLists("EMPTY", "EMPTY", () => Assert.Equal(0, ClaimHasCRCode((CPcp01Doc*)doc, ArrayGetAt((byte*)SegmentFile((CPcp01Doc*)doc) + 32, 4))));
	}

	[Fact]
	public void ClaimAndProviderTextCarryTheRecordsNames()
	{
		CPcp01Doc* doc = Open();
		// The intermediary and provider arrays go into a scratch app block at + 160 and + 164,
		// where the names in the claim text come from. theApp is cleared once the lines are built.
		theApp = (CPcp01App*)malloc(200u);
		CCompanyArray* intermediaries = Companies("1999999999"), providers = Companies("1234567890");
		SetString((ATL.ce*)((byte*)CompanyArrayGetAt(intermediaries, 0) + 12), "ACME INTERMEDIARY");
		SetString((ATL.ce*)((byte*)CompanyArrayGetAt(providers, 0) + 12), "GOOD HEALTH CLINIC");
		*(int*)((byte*)theApp + 160) = (int)intermediaries;
		*(int*)((byte*)theApp + 164) = (int)providers;
		CStringArray* header = (CStringArray*)malloc(20u), detail = (CStringArray*)malloc(20u);
		ClaimLines(doc, header, detail, 0);
		theApp = null;
		string[] text = Lines(header);
		Assert.Equal("Claim PCN1001   Patient DOE, JOHN   Status 1", text[0]);
		Assert.Contains("CO-45 30.00", text);
		Assert.Contains("Intermediary ACME INTERMEDIARY", text);
		Assert.Contains("Provider GOOD HEALTH CLINIC", text);
		Assert.Equal(new[] { "99213   Billed 150.00   Paid 120.00  Date 472 20231204" }, Lines(detail));
		// Claim 4's service line lists each adjustment code and amount after the date.
		PositionSetClaim(Position(doc), 4);
		ClaimLines(doc, header, detail, 1);
		Assert.Equal("99213   Billed 150.00   Paid 70.00  Date 472 20231208  CO-45 30.00  PR-1 30.00  PR-2 20.00", Lines(detail)[1]);
		// Provider 1's summary has five lines: payment, check/EFT number, payer, payee with
		// number, then claim count with totals.
		PositionSetProvider(Position(doc), 1);
		ProviderSummary(doc, header);
		Assert.Equal(new[] { "Payment 777.00   ACH   20240115", "Check/EFT EFT20240115002", "Payer ACME HEALTH PLAN", "Payee RIVERSIDE MEDICAL GROUP 1987654321", "Claims 8   Billed 1340.00   Paid 777.00" }, Lines(header));
	}

	[Fact]
	public void FindClaimSearchesRowsFromTheStart()
	{
		CPcp01Doc* doc = Open();
		// Matching ignores case and starts at the given row. smith finds row 2 from 0 and row 17
		// from 3, but nothing from 18, and a start of 27, past the end, gives -1.
		Assert.Equal(new[] { 2, 17, -1, -1 }, new[] { FindClaim(doc, "smith", 0), FindClaim(doc, "smith", 3), FindClaim(doc, "SMITH", 18), FindClaim(doc, "pcn1001", 27) });
		Assert.Equal(0, FindClaim(doc, "pcn1001", 0));
	}
}
