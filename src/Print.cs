using System;

internal partial class Module1
{
	internal static unsafe void AllClaimsViewOnPrint(CAllClaimsView* e, CDC* pDC, CPrintInfo* pInfo) { throw new NotImplementedException("issue 7"); }
	internal static unsafe void OneClaimViewOnPrint(COneClaimView* e, CDC* pDC, CPrintInfo* pInfo) { throw new NotImplementedException("issue 7"); }
}
