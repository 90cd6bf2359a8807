using System;

internal partial class Module1
{
	internal static unsafe AFX_MSGMAP* bod() { throw new NotImplementedException("issue 8"); }
	internal static unsafe AFX_MSGMAP* bom() { throw new NotImplementedException("issue 8"); }
	internal static unsafe void bot(CProviderDialog* e, int bStoring) { throw new NotImplementedException("issue 8"); }
	internal static unsafe void bou(CProviderDialog* e) { throw new NotImplementedException("issue 8"); }
	internal static unsafe void bvl(CPcp01App* e, CCmdUI* pCmdUI, int nList) { throw new NotImplementedException("issue 8"); }
	internal static unsafe void bvr(CPcp01App* e, int nOperation) { throw new NotImplementedException("issue 8"); }
}
