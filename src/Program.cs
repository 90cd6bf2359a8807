using System;

internal static class Program
{
	[STAThread]
	private static void Main(string[] args) { throw new NotImplementedException("issue 5"); }
}

internal partial class Module1
{
	// The application object (records at +160 intermediaries, +164 providers, +168 copied record)
	// and its one document.
	internal static unsafe CPcp01App* theApp;
	internal static unsafe CPcp01Doc* theDoc;
	internal static unsafe AFX_MSGMAP* btl() { throw new NotImplementedException("issue 5"); }
	internal static unsafe AFX_MSGMAP* bxh() { throw new NotImplementedException("issue 5"); }
	internal static unsafe AFX_MSGMAP* bwe() { throw new NotImplementedException("issue 5"); }
	internal static unsafe void cfm() { throw new NotImplementedException("issue 5"); }
}
