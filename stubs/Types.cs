// Stand-in for the MFC, ATL, std and Win32 types the program uses: opaque layouts of raw
// memory (../shared/DESIGN.md section 4); only the offsets the code reads are meaningful.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CObject { }
[StructLayout(LayoutKind.Sequential, Size = 116)] internal struct CWnd { }
[StructLayout(LayoutKind.Sequential, Size = 124)] internal struct CView { }
[StructLayout(LayoutKind.Sequential, Size = 172)] internal struct CEditView { }
[StructLayout(LayoutKind.Sequential, Size = 116)] internal struct CListBox { }
[StructLayout(LayoutKind.Sequential, Size = 116)] internal struct CScrollBar { }
[StructLayout(LayoutKind.Sequential, Size = 152)] internal struct CDialog { }
[StructLayout(LayoutKind.Sequential, Size = 216)] internal struct CDocument { }
[StructLayout(LayoutKind.Sequential, Size = 200)] internal struct CFrameWnd { }
[StructLayout(LayoutKind.Sequential, Size = 160)] internal struct CWinApp { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CPtrArray { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CDWordArray { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CStringArray { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct CArchive { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct CPrintInfo { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CDataExchange { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct CRuntimeClass { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct AFX_MSGMAP { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CCmdUI { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CDC { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CDumpContext { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct AFX_EXCEPTION_LINK { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct tagRECT { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct tagCREATESTRUCTA { }

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ce { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct cf { }
    [StructLayout(LayoutKind.Sequential, Size = 132)] internal struct cg { }
    [StructLayout(LayoutKind.Sequential, Size = 132)] internal struct ch { }
}

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct bf { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct bd { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct bg { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct error_condition { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct error_category { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct error_code { }
}
