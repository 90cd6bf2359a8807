// Stand-in for MFC's dialog data exchange.
using System;

internal partial class Module1
{
	internal static unsafe void DDX_Text(CDataExchange* pDX, int nIDC, ATL.ce* value) { throw new NotImplementedException("issue 8"); }
	internal static unsafe void DDV_MaxChars(CDataExchange* pDX, ATL.ce* value, int nChars) { throw new NotImplementedException("issue 8"); }
}
