using System;

internal partial class Module1
{
	internal static unsafe AFX_MSGMAP* bza() { throw new NotImplementedException("issue 5"); }
	internal static unsafe int bzf(CPcp01Frame* e) { throw new NotImplementedException("issue 5"); }
	internal static unsafe int bzg(CPcp01Frame* e) { throw new NotImplementedException("issue 5"); }
	internal static unsafe void bzi(CPcp01Frame* e) { throw new NotImplementedException("issue 5"); }
	internal static unsafe void bzk(CPcp01Frame* e) { throw new NotImplementedException("issue 5"); }
}
