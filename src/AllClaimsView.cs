/*
 * Builds the all-claims view in raw memory, along with the lazily created runtime class, vtables
 * and message maps it needs, and fills the view's claim list one page at a time. cgs writes the
 * view's vtable at offset 0 and a separate list-box vtable at +132, where AllClaimsViewOnCreate
 * later creates the list window; it also creates the static control at +256. chh lays out those
 * two child windows from the view's client size. chj refills the list from the document pointer at
 * +116 for the page index at +372, then calls chi to refresh the frame's status. The tables are
 * built on first use and are shared by every instance.
 */
using System;

internal partial class Module1
{
	/// <summary>
	/// Both vtables are filled together on the first cgs call, so cgs tests only the view's
	/// pointer.
	/// </summary>
	private static unsafe nint* allClaimsViewVtable, multiLineListBoxVtable;
	private static unsafe AFX_MSGMAP* allClaimsViewMessageMap, multiLineListBoxMessageMap;
	private static unsafe CRuntimeClass* allClaimsViewClass;

	internal static unsafe CRuntimeClass* AllClaimsViewGetRuntimeClass()
	{
		// The class is registered once with an object size of 436 bytes, which covers the highest
		// field cgs writes (+420). Later calls return the cached pointer.
		return allClaimsViewClass != null ? allClaimsViewClass : (allClaimsViewClass = MakeRuntimeClass("CAllClaimsView", 436, (nint)(delegate*<CObject*>)&cgp, (nint)(delegate*<CRuntimeClass*>)&cgq));
	}

	/// <summary>
	/// Constructs the view in place and returns e. It sets the status-line flag at +124 to 1, so
	/// the status line starts visible, and passes the member at +376 to cgu.
	/// </summary>
	internal static unsafe CAllClaimsView* cgs(CAllClaimsView* e)
	{
		if (allClaimsViewVtable == null)
		{
			// The view's table starts from ViewVtable and replaces the seven listed slots,
			// including the drawing, update and printing hooks.
			allClaimsViewVtable = MakeVtable(ViewVtable(),
				(Slot.GetRuntimeClass, (nint)(delegate*<CRuntimeClass*>)&AllClaimsViewGetRuntimeClass),
				(Slot.GetMessageMap, (nint)(delegate*<CAllClaimsView*, AFX_MSGMAP*>)&cgw),
				(Slot.OnDraw, (nint)(delegate*<CAllClaimsView*, CDC*, void>)&chc),
				(Slot.OnUpdate, (nint)(delegate*<CAllClaimsView*, CView*, int, CObject*, void>)&chk),
				(Slot.OnPreparePrinting, (nint)(delegate*<CAllClaimsView*, CPrintInfo*, int>)&chv),
				(Slot.OnPrepareDC, (nint)(delegate*<CAllClaimsView*, CDC*, CPrintInfo*, void>)&cif),
				(Slot.OnPrint, (nint)(delegate*<CAllClaimsView*, CDC*, CPrintInfo*, void>)&AllClaimsViewOnPrint));
			// The embedded list box overrides only its message map and Create on top of
			// ListBoxVtable.
			multiLineListBoxVtable = MakeVtable(ListBoxVtable(),
				(Slot.GetMessageMap, (nint)(delegate*<CMultiLineListBox*, AFX_MSGMAP*>)&MultiLineListBoxGetThisMessageMap),
				(Slot.Create, (nint)(delegate*<CMultiLineListBox*, uint, tagRECT*, CWnd*, uint, int>)&MultiLineListBoxCreate));
		}
		*(int*)e = (int)allClaimsViewVtable;
		*(int*)((byte*)e + 132) = (int)multiLineListBoxVtable;
		*(int*)((byte*)e + 124) = 1;
		cgu((CAllClaimsView.tag_m_Prt*)((byte*)e + 376));
		*(int*)((byte*)e + 420) = -1;
		return e;
	}

	internal static unsafe AFX_MSGMAP* cgx()
	{
		// Falls back to ViewGetMessageMap. The two IDC_CLAIM_LIST entries differ by notification
		// code: 1 (LBN_SELCHANGE) goes to chl and 2 (LBN_DBLCLK) goes to the double-click handler.
		// WM_USER + 1 carries an int to che.
		return allClaimsViewMessageMap != null ? allClaimsViewMessageMap : (allClaimsViewMessageMap = MakeMessageMap((nint)(delegate*<void*, AFX_MSGMAP*>)&ViewGetMessageMap,
			(WM_CREATE, 0u, 0u, Sig.Create, (nint)(delegate*<CAllClaimsView*, tagCREATESTRUCTA*, int>)&AllClaimsViewOnCreate),
			(WM_SIZE, 0u, 0u, Sig.Size, (nint)(delegate*<CAllClaimsView*, uint, int, int, void>)&chb),
			(WM_SETFOCUS, 0u, 0u, Sig.Focus, (nint)(delegate*<CAllClaimsView*, CWnd*, void>)&chd),
			(WM_ACTIVATE, 0u, 0u, Sig.Activate, (nint)(delegate*<CAllClaimsView*, uint, CWnd*, int, void>)&chf),
			(WM_VSCROLL, 0u, 0u, Sig.Scroll, (nint)(delegate*<CAllClaimsView*, uint, uint, CScrollBar*, void>)&chg),
			(WM_USER + 1, 0u, 0u, Sig.Int, (nint)(delegate*<CAllClaimsView*, int, void>)&che),
			(WM_COMMAND, 1u, IDC_CLAIM_LIST, Sig.Command, (nint)(delegate*<CAllClaimsView*, void>)&chl),
			(WM_COMMAND, 2u, IDC_CLAIM_LIST, Sig.Command, (nint)(delegate*<CAllClaimsView*, void>)&AllClaimsViewOnDoubleClick),
			(WM_COMMAND, 0u, ID_VIEW_STATUSLINE, Sig.Command, (nint)(delegate*<CAllClaimsView*, void>)&chn),
			(WM_COMMAND, 0u, ID_NEXT, Sig.Command, (nint)(delegate*<CAllClaimsView*, void>)&cho),
			(WM_COMMAND, 0u, ID_PREVIOUS, Sig.Command, (nint)(delegate*<CAllClaimsView*, void>)&chp),
			(WM_COMMAND, 0u, ID_FIND, Sig.Command, (nint)(delegate*<CAllClaimsView*, void>)&cib),
			(WM_COMMAND, 0u, ID_FIND_NEXT, Sig.Command, (nint)(delegate*<CAllClaimsView*, void>)&cid),
			(WM_COMMAND, 0u, ID_FILE_PRINT, Sig.Command, (nint)(delegate*<CAllClaimsView*, void>)&AllClaimsViewOnFilePrint)));
	}

	internal static unsafe AFX_MSGMAP* bsm()
	{
		// An empty map with base 0, built once and cached.
		return multiLineListBoxMessageMap != null ? multiLineListBoxMessageMap : (multiLineListBoxMessageMap = MakeMessageMap(0));
	}

	// The claim list at +132 and the status text at +256.
	internal static unsafe int AllClaimsViewOnCreate(CAllClaimsView* e, tagCREATESTRUCTA* lpCreateStruct)
	{
		// Returning -1 from WM_CREATE makes creation fail, and no child window has been made yet
		// at that point.
		if (cue((CView*)e, lpCreateStruct) == -1)
		{
			return -1;
		}
		// The list is created with no style and no rectangle; chh gives it its size.
		MultiLineListBoxCreate((CMultiLineListBox*)((byte*)e + 132), 0u, null, (CWnd*)e, IDC_CLAIM_LIST);
		StaticCreate((CWnd*)((byte*)e + 256), (CWnd*)e, IDC_CLAIM_STATUS);
		return 0;
	}

	// The list fills the view; the status line, when +124 is set, takes a line at the bottom.
	internal static unsafe void chh(CAllClaimsView* e, int cx, int cy)
	{
		// Uses the current client size, not cx and cy. For example, with a 400×300 client and +124
		// set, the list gets 400×280 at the top and the status line gets 400×20 at y 280; with
		// +124 clear, the list takes all 300 rows and the status line has height 0.
		System.Drawing.Size size = WindowControl(e).ClientSize;
		int status = *(int*)((byte*)e + 124) != 0 ? 20 : 0;
		// The window handles sit 32 bytes into each embedded window: +164 belongs to the list at
		// +132, and +288 to the status control at +256.
		MoveWindow(*(int*)((byte*)e + 164), 0, 0, size.Width, size.Height - status);
		MoveWindow(*(int*)((byte*)e + 288), 0, size.Height - status, size.Width, status);
		ShowWindow((CWnd*)((byte*)e + 256), status);
	}

	internal static unsafe void chi(CAllClaimsView* e)
	{
		FrameUpdateStatus(theFrame);
	}

	// The rows of the page at +372, claimsPerPage claims a page.
	internal static unsafe void chj(CAllClaimsView* e)
	{
		CPcp01Doc* document = (CPcp01Doc*)*(int*)((byte*)e + 116);
		int hWnd = *(int*)((byte*)e + 164);
		SendMessageA(hWnd, LB_RESETCONTENT, 0u, 0);
		int claims = SegmentFileGetClaimCount((CSegmentFile*)((byte*)document + 244));
		// The loop stops at whichever comes first, the page end or the claim count. For example,
		// with 20 claims a page, page 2 and 45 claims, it shows claims 40 to 44.
		for (int claim = *(int*)((byte*)e + 372) * claimsPerPage; claim < claims && claim < (*(int*)((byte*)e + 372) + 1) * claimsPerPage; claim++)
		{
			sbyte* row = ArenaString(ClaimRowText(document, claim));
			SendMessageA(hWnd, LB_ADDSTRING, 0u, (int)row);
			// Each row's native copy is freed once the list has received it.
			free(row);
		}
		chi(e);
	}
}
