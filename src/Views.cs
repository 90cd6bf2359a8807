using System;

internal partial class Module1
{
	internal static unsafe CEditViewEx* cjj(CEditViewEx* e) { throw new NotImplementedException("issue 6"); }
	internal static unsafe void cjn(CEditViewEx* e) { throw new NotImplementedException("issue 6"); }
	internal static unsafe AFX_MSGMAP* cjp() { throw new NotImplementedException("issue 6"); }
	internal static unsafe CRuntimeClass* cjh() { throw new NotImplementedException("issue 6"); }
	internal static unsafe AFX_MSGMAP* bzu() { throw new NotImplementedException("issue 6"); }
	internal static unsafe COneClaimView* cjw(COneClaimView* e) { throw new NotImplementedException("issue 6"); }
	internal static unsafe void cko(COneClaimView* e) { throw new NotImplementedException("issue 6"); }
	internal static unsafe void ckz(COneClaimView* e) { throw new NotImplementedException("issue 6"); }
	internal static unsafe void cks(COneClaimView* e) { throw new NotImplementedException("issue 6"); }
	internal static unsafe AFX_MSGMAP* ckb() { throw new NotImplementedException("issue 6"); }
	internal static unsafe CBillTypeSummaryView* cil(CBillTypeSummaryView* e) { throw new NotImplementedException("issue 6"); }
	internal static unsafe void cja(CBillTypeSummaryView* e) { throw new NotImplementedException("issue 6"); }
	internal static unsafe AFX_MSGMAP* cip() { throw new NotImplementedException("issue 6"); }
	internal static unsafe CProviderSummaryView* clo(CProviderSummaryView* e) { throw new NotImplementedException("issue 6"); }
	internal static unsafe void AllClaimsViewOnDoubleClick(CAllClaimsView* e) { throw new NotImplementedException("issue 6"); }
}
