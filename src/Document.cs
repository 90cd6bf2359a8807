using System;

internal partial class Module1
{
	internal static int akw = 20, akv, amx = -1, amy;
	internal static unsafe sbyte* sa, sb, bde, bdf;
	internal static string findText = "";
	internal static unsafe int DocOnOpenDocument(CDocument* e, sbyte* lpszPathName) { throw new NotImplementedException("issue 4"); }
	internal static unsafe void cdg(CSegmentFilePosition* e, int iClaim) { throw new NotImplementedException("issue 4"); }
	internal static unsafe void cdh(CSegmentFilePosition* e, int iBillType) { throw new NotImplementedException("issue 4"); }
	internal static unsafe void cdj(CSegmentFilePosition* e, int iProvider) { throw new NotImplementedException("issue 4"); }
	internal static unsafe int cdq(CSegmentFilePosition* e) { throw new NotImplementedException("issue 4"); }
	internal static unsafe int cdr(CSegmentFilePosition* e) { throw new NotImplementedException("issue 4"); }
	internal static unsafe int cds(CSegmentFilePosition* e) { throw new NotImplementedException("issue 4"); }
	internal static unsafe int bqn(CPcp01Doc* e, int iLine) { throw new NotImplementedException("issue 4"); }
	internal static unsafe void bqy(CPcp01Doc* e, CStringArray* lines, int bAppend) { throw new NotImplementedException("issue 4"); }
	internal static unsafe void brb(CPcp01Doc* e, CStringArray* header, CStringArray* detail, int bAppend) { throw new NotImplementedException("issue 4"); }
	internal static unsafe string bux(string code) { throw new NotImplementedException("issue 4"); }
	internal static unsafe string ClaimRowText(CPcp01Doc* e, int iClaim) { throw new NotImplementedException("issue 4"); }
	internal static unsafe int FindClaim(CPcp01Doc* e, string text, int iStart) { throw new NotImplementedException("issue 4"); }
	internal static unsafe void ProviderSummary(CPcp01Doc* e, CStringArray* lines) { throw new NotImplementedException("issue 4"); }
}
