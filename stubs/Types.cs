// Stand-in for the MFC, ATL, std and Win32 types the program uses: opaque layouts of raw
// memory; only the offsets the code reads are meaningful.
using System.Runtime.InteropServices;
using static System.Runtime.InteropServices.LayoutKind;

/// <summary>
/// Unlike the MFC, ATL and std classes, these structs declare no fields or methods; they only fix a
/// byte size, so every member is reached by raw offset.
/// </summary>
[StructLayout(Sequential, Size = 4)] internal struct CObject { }
[StructLayout(Sequential, Size = 116)] internal struct CWnd { }
[StructLayout(Sequential, Size = 124)] internal struct CView { }
[StructLayout(Sequential, Size = 172)] internal struct CEditView { }
[StructLayout(Sequential, Size = 116)] internal struct CListBox { }
[StructLayout(Sequential, Size = 116)] internal struct CScrollBar { }
[StructLayout(Sequential, Size = 152)] internal struct CDialog { }
[StructLayout(Sequential, Size = 216)] internal struct CDocument { }
[StructLayout(Sequential, Size = 200)] internal struct CFrameWnd { }
[StructLayout(Sequential, Size = 160)] internal struct CWinApp { }
[StructLayout(Sequential, Size = 20)] internal struct CPtrArray { }
[StructLayout(Sequential, Size = 20)] internal struct CDWordArray { }
[StructLayout(Sequential, Size = 20)] internal struct CStringArray { }
[StructLayout(Sequential, Size = 32)] internal struct CArchive { }
[StructLayout(Sequential, Size = 32)] internal struct CPrintInfo { }
[StructLayout(Sequential, Size = 8)] internal struct CDataExchange { }
[StructLayout(Sequential, Size = 32)] internal struct CRuntimeClass { }
[StructLayout(Sequential, Size = 12)] internal struct AFX_MSGMAP { }
[StructLayout(Sequential, Size = 12)] internal struct CCmdUI { }
[StructLayout(Sequential, Size = 8)] internal struct CDC { }
[StructLayout(Sequential, Size = 4)] internal struct CDumpContext { }
[StructLayout(Sequential, Size = 8)] internal struct AFX_EXCEPTION_LINK { }
[StructLayout(Sequential, Size = 16)] internal struct tagRECT { }
[StructLayout(Sequential, Size = 48)] internal struct tagCREATESTRUCTA { }

namespace ATL
{
    [StructLayout(Sequential, Size = 4)] internal struct ce { }
    [StructLayout(Sequential, Size = 4)] internal struct cf { }
    [StructLayout(Sequential, Size = 132)] internal struct cg { }
    [StructLayout(Sequential, Size = 132)] internal struct ch { }
}

namespace std
{
    [StructLayout(Sequential, Size = 24)] internal struct bf { }
    [StructLayout(Sequential, Size = 12)] internal struct bd { }
    [StructLayout(Sequential, Size = 1)] internal struct bg { }
    [StructLayout(Sequential, Size = 8)] internal struct error_condition { }
    [StructLayout(Sequential, Size = 4)] internal struct error_category { }
    [StructLayout(Sequential, Size = 8)] internal struct error_code { }
}
