// Stand-in for MFC's windows on Windows Forms.
using System;

internal partial class Module1
{
	internal static unsafe void cql(CWnd* e) { throw new NotImplementedException("issue 5"); }
	internal static unsafe int crq(CWnd* e, int nCmdShow) { throw new NotImplementedException("issue 5"); }
	internal static unsafe void ctd(CWnd* e) { throw new NotImplementedException("issue 5"); }
	internal static unsafe void ctz(CWnd* e, sbyte* lpszString) { throw new NotImplementedException("issue 5"); }
	internal static unsafe void cub(CWnd* e, CWnd* pOldWnd) { throw new NotImplementedException("issue 5"); }
	internal static unsafe void cqg(CWnd* e, int pAlternateOwner) { throw new NotImplementedException("issue 5"); }
	internal static unsafe int crc(CWnd* e) { throw new NotImplementedException("issue 5"); }
	internal static unsafe int cra(CListBox* e, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID) { throw new NotImplementedException("issue 5"); }
	internal static unsafe int cue(CView* e, tagCREATESTRUCTA* lpCreateStruct) { throw new NotImplementedException("issue 5"); }
	internal static unsafe void cuk(CView* e, int bActivate, CView* pActivateView, CView* pDeactiveView) { throw new NotImplementedException("issue 5"); }
	internal static unsafe int ctw(CView* e, CPrintInfo* pInfo) { throw new NotImplementedException("issue 5"); }
	internal static unsafe void ctv(CView* e, CDC* pDC, CPrintInfo* pInfo) { throw new NotImplementedException("issue 5"); }
	internal static unsafe int csu(CFrameWnd* e, tagCREATESTRUCTA* lpCreateStruct) { throw new NotImplementedException("issue 5"); }
	internal static unsafe void csp(CFrameWnd* e, uint nType, int cx, int cy) { throw new NotImplementedException("issue 5"); }
	internal static unsafe void csn(CFrameWnd* e, int bAddToTitle) { throw new NotImplementedException("issue 5"); }
	internal static unsafe int csj(CDocument* e) { throw new NotImplementedException("issue 5"); }
	internal static unsafe int SendMessageA(int hWnd, uint Msg, uint wParam, int lParam) { throw new NotImplementedException("issue 5"); }
	internal static unsafe int EnableWindow(int hWnd, int bEnable) { throw new NotImplementedException("issue 5"); }
	internal static unsafe int IsWindowVisible(int hWnd) { throw new NotImplementedException("issue 5"); }
	internal static unsafe int bnt(CDialog* e, ushort nIDTemplate, CWnd* pParentWnd) { throw new NotImplementedException("issue 5"); }
	internal static unsafe int cpz(CDialog* e) { throw new NotImplementedException("issue 5"); }
	internal static unsafe int cqe(CDialog* e) { throw new NotImplementedException("issue 5"); }
	internal static unsafe void cqa(CDialog* e) { throw new NotImplementedException("issue 5"); }
}
