// The program's own object layouts (raw memory; offsets in ../shared/DESIGN.md section 4).
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CElement { }
[StructLayout(LayoutKind.Sequential, Size = 1040)] internal struct CSegment { }
[StructLayout(LayoutKind.Sequential, Size = 1112)] internal struct CAmtSegment { }
[StructLayout(LayoutKind.Sequential, Size = 1544)] internal struct CBprSegment { }
[StructLayout(LayoutKind.Sequential, Size = 1496)] internal struct CCasSegment { }
[StructLayout(LayoutKind.Sequential, Size = 1376)] internal struct CClpSegment { }
[StructLayout(LayoutKind.Sequential, Size = 1184)] internal struct CDtmSegment { }
[StructLayout(LayoutKind.Sequential, Size = 1088)] internal struct CGeSegment { }
[StructLayout(LayoutKind.Sequential, Size = 1232)] internal struct CGsSegment { }
[StructLayout(LayoutKind.Sequential, Size = 1088)] internal struct CIeaSegment { }
[StructLayout(LayoutKind.Sequential, Size = 1424)] internal struct CIsaSegment { }
[StructLayout(LayoutKind.Sequential, Size = 1136)] internal struct CRdmSegment { }
[StructLayout(LayoutKind.Sequential, Size = 1136)] internal struct CRefSegment { }
[StructLayout(LayoutKind.Sequential, Size = 1088)] internal struct CSeSegment { }
[StructLayout(LayoutKind.Sequential, Size = 1112)] internal struct CStSegment { }
[StructLayout(LayoutKind.Sequential, Size = 1544)] internal struct CSvcSegment { }
[StructLayout(LayoutKind.Sequential, Size = 1136)] internal struct CTrnSegment { }
[StructLayout(LayoutKind.Sequential, Size = 1496)] internal struct CTs2Segment { }
[StructLayout(LayoutKind.Sequential, Size = 1616)] internal struct CTs3Segment { }
[StructLayout(LayoutKind.Sequential, Size = 1064)] internal struct CUnknownSegment { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CHugeArray { }
[StructLayout(LayoutKind.Sequential, Size = 140)] internal struct CSegmentFile { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CSegmentFilePosition { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FindDlgResults { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct CCompany { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CCompanyArray { }
internal struct CPcp01App { }
[StructLayout(LayoutKind.Sequential, Size = 384)] internal struct CPcp01Doc { }
internal struct CPcp01Frame { }
[StructLayout(LayoutKind.Sequential, Size = 196)] internal struct CEditViewEx { }
[StructLayout(LayoutKind.Sequential, Size = 208)] internal struct CBillTypeSummaryView { }
[StructLayout(LayoutKind.Sequential, Size = 196)] internal struct CProviderSummaryView { }
[StructLayout(LayoutKind.Sequential, Size = 436)] internal struct CAllClaimsView { [StructLayout(LayoutKind.Sequential, Size = 40)] internal struct tag_m_Prt { } }
[StructLayout(LayoutKind.Sequential, Size = 256)] internal struct COneClaimView { [StructLayout(LayoutKind.Sequential, Size = 44)] internal struct tag_m_Prt { } }
[StructLayout(LayoutKind.Sequential, Size = 172)] internal struct CPCPEdit { }
[StructLayout(LayoutKind.Sequential, Size = 124)] internal struct CMultiLineListBox { }
[StructLayout(LayoutKind.Sequential, Size = 180)] internal struct CIntermediaryDialog { }
[StructLayout(LayoutKind.Sequential, Size = 188)] internal struct CProviderDialog { }
[StructLayout(LayoutKind.Sequential, Size = 152)] internal struct CAboutDlg { }
