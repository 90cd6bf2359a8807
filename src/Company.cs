// CCompany, the intermediary and provider records, and their files: a 4-byte count, then each
// record as SerializeCompany stores it.
using System;
using System.IO;

internal partial class Module1
{
	private static unsafe nint* companyVtable;
	private static unsafe CRuntimeClass* companyClass;

	/// <summary>
	/// Builds the vtable once on ObjectVtable, overriding GetRuntimeClass and Serialize, then
	/// zeroes the seven 4-byte string fields after the vtable pointer. Together these fill the 32
	/// bytes the class is registered with.
	/// </summary>
	internal static unsafe CCompany* CompanyConstruct(CCompany* e)
	{
		if (companyVtable == null)
		{
			companyVtable = MakeVtable(ObjectVtable(),
				(Slot.GetRuntimeClass, (nint)(delegate*<CRuntimeClass*>)&GetCompanyRuntimeClass),
				(Slot.Serialize, (nint)(delegate*<CCompany*, CArchive*, void>)&SerializeCompany));
		}
		*(int*)e = (int)companyVtable;
		for (int offset = 4; offset <= 28; offset += 4)
		{
			*(int*)((byte*)e + offset) = 0;
		}
		return e;
	}

	internal static unsafe CRuntimeClass* GetCompanyRuntimeClass()
	{
		if (companyClass == null)
		{
			// The registered size, 32, matches the vtable pointer plus the seven fields zeroed by
			// CompanyConstruct.
			companyClass = MakeRuntimeClass("CCompany", 32, (nint)(delegate*<CObject*>)&CreateCompanyObject, (nint)(delegate*<CRuntimeClass*>)&GetCompanyBaseClass);
		}
		return companyClass;
	}

	internal static unsafe CCompany* CompanyArrayGetAt(CCompanyArray* e, int nIndex)
	{
		// the slot is 4 bytes
		return (CCompany*)*(int*)CompanyElementAt(e, nIndex);
	}

	internal static string RecordsPath(string name)
	{
		// The record files are resolved against the application's base directory, not the working
		// directory.
		return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
	}

	// A missing file gives an empty array.
	internal static unsafe CCompanyArray* LoadCompanies(string fileName)
	{
		CCompanyArray* companies = (CCompanyArray*)@new(20u);
		if (File.Exists(fileName))
		{
			// Mode 1 opens the archive for reading here, and mode 0 opens it for writing in
			// SaveCompanies.
			CArchive* ar = OpenArchive(fileName, 1);
			int count = 0;
			ArchiveRead(ar, &count, 4u);
			for (int i = 0; i < count; i++)
			{
				// Each record is created from the runtime class and reads itself through its
				// Serialize slot, and records are appended in file order.
				CObject* company = CreateObjectOf(GetCompanyRuntimeClass());
				((delegate*<CObject*, CArchive*, void>)VirtualFunction(company, Slot.Serialize))(company, ar);
				AddToPtrArray((CPtrArray*)companies, company);
			}
			CloseArchive(ar);
		}
		return companies;
	}

	internal static unsafe void SaveCompanies(CCompanyArray* companies, string fileName)
	{
		CArchive* ar = OpenArchive(fileName, 0);
		int count = ArrayGetSize(companies);
		// The count goes first so that LoadCompanies knows how many records follow; records are
		// then written in array order.
		cpr(ar, &count, 4u);
		for (int i = 0; i < count; i++)
		{
			CCompany* company = CompanyArrayGetAt(companies, i);
			((delegate*<CCompany*, CArchive*, void>)VirtualFunction(company, Slot.Serialize))(company, ar);
		}
		CloseArchive(ar);
	}
}
