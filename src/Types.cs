// The program's own object layouts (raw memory; only the offsets the code reads are meaningful).
using System.Runtime.InteropServices;
using static System.Runtime.InteropServices.LayoutKind;

[StructLayout(Sequential, Size = 24)] internal struct CElement { }
/// <summary>
/// Base of every segment: vtable at +0, a pointer to the text at +4, and a 1028-byte copy of the
/// line from +12; derived elements begin at +1040.
/// </summary>
[StructLayout(Sequential, Size = 1040)] internal struct CSegment { }
/// <summary>
/// SegmentClass records each segment Size through sizeof, and MakeSegment allocates that size.
/// </summary>
[StructLayout(Sequential, Size = 1112)] internal struct CAmtSegment { }
[StructLayout(Sequential, Size = 1544)] internal struct CBprSegment { }
[StructLayout(Sequential, Size = 1496)] internal struct CCasSegment { }
[StructLayout(Sequential, Size = 1376)] internal struct CClpSegment { }
[StructLayout(Sequential, Size = 1184)] internal struct CDtmSegment { }
[StructLayout(Sequential, Size = 1088)] internal struct CGeSegment { }
[StructLayout(Sequential, Size = 1232)] internal struct CGsSegment { }
[StructLayout(Sequential, Size = 1088)] internal struct CIeaSegment { }
[StructLayout(Sequential, Size = 1424)] internal struct CIsaSegment { }
[StructLayout(Sequential, Size = 1136)] internal struct CRdmSegment { }
[StructLayout(Sequential, Size = 1136)] internal struct CRefSegment { }
[StructLayout(Sequential, Size = 1088)] internal struct CSeSegment { }
[StructLayout(Sequential, Size = 1112)] internal struct CStSegment { }
[StructLayout(Sequential, Size = 1544)] internal struct CSvcSegment { }
[StructLayout(Sequential, Size = 1136)] internal struct CTrnSegment { }
[StructLayout(Sequential, Size = 1496)] internal struct CTs2Segment { }
[StructLayout(Sequential, Size = 1616)] internal struct CTs3Segment { }
/// <summary>
/// The class for ids without an entry of their own; it is 24 bytes past the base, the size of one
/// CElement.
/// </summary>
[StructLayout(Sequential, Size = 1064)] internal struct CUnknownSegment { }
/// <summary>
/// Pointer block at +4, capacity at +8, count at +20.
/// </summary>
[StructLayout(Sequential, Size = 24)] internal struct CHugeArray { }
/// <summary>
/// The line array sits at +116 and fills the last 24 bytes.
/// </summary>
[StructLayout(Sequential, Size = 140)] internal struct CSegmentFile { }
/// <summary>
/// Its word at +4 is pointed at the document's segment file when the document is constructed.
/// </summary>
[StructLayout(Sequential, Size = 28)] internal struct CSegmentFilePosition { }
[StructLayout(Sequential, Size = 8)] internal struct FindDlgResults { }
[StructLayout(Sequential, Size = 32)] internal struct CCompany { }
[StructLayout(Sequential, Size = 20)] internal struct CCompanyArray { }
/// <summary>
/// No Size here: the code allocates the application object as 172 bytes and the frame on 439 as
/// 216.
/// </summary>
internal struct CPcp01App { }
/// <summary>
/// The position at +216 ends at +244, where the 140-byte segment file starts and runs to the end.
/// </summary>
[StructLayout(Sequential, Size = 384)] internal struct CPcp01Doc { }
internal struct CPcp01Frame { }
[StructLayout(Sequential, Size = 196)] internal struct CEditViewEx { }
/// <summary>
/// FindDlgResults at +200 fills the last 8 bytes.
/// </summary>
[StructLayout(Sequential, Size = 208)] internal struct CBillTypeSummaryView { }
[StructLayout(Sequential, Size = 196)] internal struct CProviderSummaryView { }
[StructLayout(Sequential, Size = 436)] internal struct CAllClaimsView { [StructLayout(Sequential, Size = 40)] internal struct tag_m_Prt { } }
/// <summary>
/// The nested print block is at +188, and the word at +232 follows it.
/// </summary>
[StructLayout(Sequential, Size = 256)] internal struct COneClaimView { [StructLayout(Sequential, Size = 44)] internal struct tag_m_Prt { } }
[StructLayout(Sequential, Size = 172)] internal struct CPCPEdit { }
[StructLayout(Sequential, Size = 124)] internal struct CMultiLineListBox { }
[StructLayout(Sequential, Size = 180)] internal struct CIntermediaryDialog { }
[StructLayout(Sequential, Size = 188)] internal struct CProviderDialog { }
[StructLayout(Sequential, Size = 152)] internal struct CAboutDlg { }
