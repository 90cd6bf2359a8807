using System;

internal partial class Module1
{
	internal static unsafe CCompany* bms(CCompany* e) { throw new NotImplementedException("issue 3"); }
	internal static unsafe CRuntimeClass* bmp() { throw new NotImplementedException("issue 3"); }
	internal static unsafe CCompany* bna(CCompanyArray* e, int nIndex) { throw new NotImplementedException("issue 3"); }
	internal static unsafe CCompanyArray* LoadCompanies(string fileName) { throw new NotImplementedException("issue 3"); }
	internal static unsafe void SaveCompanies(CCompanyArray* companies, string fileName) { throw new NotImplementedException("issue 3"); }
}
