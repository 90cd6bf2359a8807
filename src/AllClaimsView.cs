using System;

internal partial class Module1
{
	internal static unsafe AFX_MSGMAP* bsm() { throw new NotImplementedException("issue 5"); }
	internal static unsafe AFX_MSGMAP* cgx() { throw new NotImplementedException("issue 5"); }
	internal static unsafe CAllClaimsView* cgs(CAllClaimsView* e) { throw new NotImplementedException("issue 5"); }
	internal static unsafe void chh(CAllClaimsView* e, int cx, int cy) { throw new NotImplementedException("issue 5"); }
	internal static unsafe void chi(CAllClaimsView* e) { throw new NotImplementedException("issue 5"); }
	internal static unsafe void chj(CAllClaimsView* e) { throw new NotImplementedException("issue 5"); }
}
