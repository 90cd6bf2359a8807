using System;

internal partial class Module1
{
	internal static unsafe void cic(CAllClaimsView* e, int iStart, FindDlgResults* results) { throw new NotImplementedException("issue 7"); }
	internal static unsafe void cix(CBillTypeSummaryView* e, int iStart, FindDlgResults* results) { throw new NotImplementedException("issue 7"); }
	internal static unsafe void cku(COneClaimView* e, int iStart, FindDlgResults* results) { throw new NotImplementedException("issue 7"); }
}
