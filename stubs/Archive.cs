// Stand-in for MFC's CFile and CArchive over a records file.
using System;

internal partial class Module1
{
	internal static unsafe CArchive* bnd(CArchive* ar, ATL.ce* str) { throw new NotImplementedException("issue 3"); }
	internal static unsafe void AfxWriteStringLength(CArchive* ar, uint nLength, int bUnicode) { throw new NotImplementedException("issue 3"); }
	internal static unsafe void cpr(CArchive* e, void* lpBuf, uint nMax) { throw new NotImplementedException("issue 3"); }
}
