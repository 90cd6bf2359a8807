/*
 * Builds the four views the frame switches among. CEditViewEx shows a string array at +172 as edit
 * text, and the Bill Type and Provider summaries derive from it. One Claim is a plain view with
 * two edit panes that show its two line arrays. Each class's vtable, message map and runtime class
 * are made on first use and shared by every instance. FrameShowView creates a view through its
 * runtime class the first time it is asked for, activates it, and then either sends it the
 * document's claim index or has it rebuild through OnUpdate. The content handlers finish by
 * refreshing the frame's status line.
 */
using System;

internal partial class Module1
{
	/// <summary>
	/// All of these stay null until the class is first constructed or looked up.
	/// </summary>
	private static unsafe nint* editViewExVtable, pcpEditVtable, oneClaimViewVtable, billTypeViewVtable, providerViewVtable;
	private static unsafe AFX_MSGMAP* editViewExMap, pcpEditMap, oneClaimViewMap, billTypeViewMap, providerViewMap;
	private static unsafe CRuntimeClass* editViewExClass, oneClaimViewClass, billTypeViewClass, providerViewClass;

	// ---- CEditViewEx: CEditView + 172 CStringArray lines ----

	internal static unsafe CRuntimeClass* cjh()
	{
		return editViewExClass != null ? editViewExClass : (editViewExClass = MakeRuntimeClass("CEditViewEx", 196, (nint)(delegate*<CObject*>)&cjf, (nint)(delegate*<CRuntimeClass*>)&cjg));
	}

	/// <summary>
	/// Base constructor. Bill Type and Provider call it first, so editViewExVtable exists before
	/// their own tables are copied from it; they then overwrite the first word.
	/// </summary>
	internal static unsafe CEditViewEx* cjj(CEditViewEx* e)
	{
		if (editViewExVtable == null)
		{
			editViewExVtable = MakeVtable(EditViewVtable(),
				(Slot.GetRuntimeClass, (nint)(delegate*<CRuntimeClass*>)&cjh),
				(Slot.GetMessageMap, (nint)(delegate*<CEditViewEx*, AFX_MSGMAP*>)&cjo));
		}
		*(int*)e = (int)editViewExVtable;
		return e;
	}

	internal static unsafe void cjn(CEditViewEx* e)
	{
		// Replaces the whole edit text with the lines at +172.
		EditSetText((CWnd*)e, JoinLines((CStringArray*)((byte*)e + 172)));
	}

	internal static unsafe string JoinLines(CStringArray* lines)
	{
		string[] text = new string[ArrayGetSize(lines)];
		for (int i = 0; i < text.Length; i++)
		{
			text[i] = StringArrayGetAt(lines, i);
		}
		// Windows edit controls break lines on "\r\n": ["a", "b"] gives "a\r\nb", and an empty
		// array gives "".
		return string.Join("\r\n", text);
	}

	internal static unsafe AFX_MSGMAP* cjp()
	{
		// This map and the next only chain to the view base and add no entries of their own.
		return editViewExMap != null ? editViewExMap : (editViewExMap = MakeMessageMap((nint)(delegate*<void*, AFX_MSGMAP*>)&ViewGetMessageMap));
	}

	internal static unsafe AFX_MSGMAP* bzu()
	{
		return pcpEditMap != null ? pcpEditMap : (pcpEditMap = MakeMessageMap((nint)(delegate*<void*, AFX_MSGMAP*>)&ViewGetMessageMap));
	}

	// ---- One Claim: CView + 124 print mode, 132/136 CPCPEdit* panes, 140/160 CStringArray lines ----

	internal static unsafe CRuntimeClass* OneClaimViewGetRuntimeClass()
	{
		return oneClaimViewClass != null ? oneClaimViewClass : (oneClaimViewClass = MakeRuntimeClass("COneClaimView", 256, (nint)(delegate*<CObject*>)&cjt, (nint)(delegate*<CRuntimeClass*>)&cju));
	}

	internal static unsafe COneClaimView* cjw(COneClaimView* e)
	{
		if (oneClaimViewVtable == null)
		{
			oneClaimViewVtable = MakeVtable(ViewVtable(),
				(Slot.GetRuntimeClass, (nint)(delegate*<CRuntimeClass*>)&OneClaimViewGetRuntimeClass),
				(Slot.GetMessageMap, (nint)(delegate*<COneClaimView*, AFX_MSGMAP*>)&cka),
				(Slot.OnDraw, (nint)(delegate*<COneClaimView*, CDC*, void>)&ckd),
				(Slot.OnUpdate, (nint)(delegate*<COneClaimView*, CView*, int, CObject*, void>)&ckc),
				(Slot.OnActivateView, (nint)(delegate*<COneClaimView*, int, CView*, CView*, void>)&clj),
				(Slot.OnPreparePrinting, (nint)(delegate*<COneClaimView*, CPrintInfo*, int>)&clc),
				(Slot.OnPrepareDC, (nint)(delegate*<COneClaimView*, CDC*, CPrintInfo*, void>)&cld),
				(Slot.OnPrint, (nint)(delegate*<COneClaimView*, CDC*, CPrintInfo*, void>)&OneClaimViewOnPrint));
		}
		*(int*)e = (int)oneClaimViewVtable;
		// cjy sets up the print block at +188, and +232 starts at -1.
		cjy((COneClaimView.tag_m_Prt*)((byte*)e + 188));
		*(int*)((byte*)e + 232) = -1;
		return e;
	}

	internal static unsafe AFX_MSGMAP* ckb()
	{
		// WM_USER + 1 carries a claim index in its wParam (see FrameShowView); the Claim menu
		// commands reach this view while it is active.
		return oneClaimViewMap != null ? oneClaimViewMap : (oneClaimViewMap = MakeMessageMap((nint)(delegate*<void*, AFX_MSGMAP*>)&ViewGetMessageMap,
			(WM_CREATE, 0u, 0u, Sig.Create, (nint)(delegate*<COneClaimView*, tagCREATESTRUCTA*, int>)&ckp),
			(WM_SIZE, 0u, 0u, Sig.Size, (nint)(delegate*<COneClaimView*, uint, int, int, void>)&cky),
			(WM_ACTIVATE, 0u, 0u, Sig.Activate, (nint)(delegate*<COneClaimView*, uint, CWnd*, int, void>)&cla),
			(WM_SHOWWINDOW, 0u, 0u, Sig.Show, (nint)(delegate*<COneClaimView*, int, uint, void>)&cli),
			(WM_USER + 1, 0u, 0u, Sig.Int, (nint)(delegate*<COneClaimView*, int, void>)&ckf),
			(WM_COMMAND, 0u, ID_NEXT, Sig.Command, (nint)(delegate*<COneClaimView*, void>)&ckq),
			(WM_COMMAND, 0u, ID_PREVIOUS, Sig.Command, (nint)(delegate*<COneClaimView*, void>)&ckr),
			(WM_COMMAND, 0u, ID_FIND, Sig.Command, (nint)(delegate*<COneClaimView*, void>)&ckt),
			(WM_COMMAND, 0u, ID_FIND_NEXT, Sig.Command, (nint)(delegate*<COneClaimView*, void>)&ckv),
			(WM_COMMAND, 0u, ID_PRINT_CLAIM, Sig.Command, (nint)(delegate*<COneClaimView*, void>)&ckm),
			(WM_COMMAND, 0u, ID_PRINT_ALL_CLAIMS, Sig.Command, (nint)(delegate*<COneClaimView*, void>)&ckn)));
	}

	// The header pane at +132 and the detail pane at +136, CPCPEdit edit views.
	internal static unsafe void cko(COneClaimView* e)
	{
		// The pane class's table is built once, on the first pane creation.
		if (pcpEditVtable == null)
		{
			pcpEditVtable = MakeVtable(EditViewVtable(),
				(Slot.GetRuntimeClass, (nint)(delegate*<CRuntimeClass*>)&EditGetRuntimeClass),
				(Slot.GetMessageMap, (nint)(delegate*<CPCPEdit*, AFX_MSGMAP*>)&EditGetThisMessageMap));
		}
		// Two passes, at offsets 132 and 136; each offset is also that pane's child window id.
		for (int pane = 132; pane <= 136; pane += 4)
		{
			CPCPEdit* edit = (CPCPEdit*)@new(172u);
			*(int*)edit = (int)pcpEditVtable;
			*(int*)((byte*)e + pane) = (int)edit;
			EditViewCreateWindow((CWnd*)edit, 0u, null, (CWnd*)e, (uint)pane);
		}
	}

	// The header pane over the top third, the detail pane below it.
	internal static unsafe void ckz(COneClaimView* e)
	{
		System.Drawing.Size size = WindowControl(e).ClientSize;
		// Each pane's window handle is its word at +32. Height 300 splits into 100 and 200; height
		// 301 splits into 100 and 201, with the detail pane taking the remainder.
		MoveWindow(*(int*)(*(int*)((byte*)e + 132) + 32), 0, 0, size.Width, size.Height / 3);
		MoveWindow(*(int*)(*(int*)((byte*)e + 136) + 32), 0, size.Height / 3, size.Width, size.Height - size.Height / 3);
	}

	internal static unsafe void cks(COneClaimView* e)
	{
		EditSetText((CWnd*)*(int*)((byte*)e + 132), JoinLines((CStringArray*)((byte*)e + 140)));
		EditSetText((CWnd*)*(int*)((byte*)e + 136), JoinLines((CStringArray*)((byte*)e + 160)));
		FrameUpdateStatus(theFrame);
	}

	// ---- Bill Type Summary: CEditViewEx + 200 FindDlgResults ----

	internal static unsafe CRuntimeClass* BillTypeSummaryViewGetRuntimeClass()
	{
		return billTypeViewClass != null ? billTypeViewClass : (billTypeViewClass = MakeRuntimeClass("CBillTypeSummaryView", 208, (nint)(delegate*<CObject*>)&cii, (nint)(delegate*<CRuntimeClass*>)&cij));
	}

	/// <summary>
	/// After the vtable is in place, the word at +200, the first of the FindDlgResults, starts at
	/// -1.
	/// </summary>
	internal static unsafe CBillTypeSummaryView* cil(CBillTypeSummaryView* e)
	{
		cjj((CEditViewEx*)e);
		if (billTypeViewVtable == null)
		{
			billTypeViewVtable = MakeVtable(editViewExVtable,
				(Slot.GetRuntimeClass, (nint)(delegate*<CRuntimeClass*>)&BillTypeSummaryViewGetRuntimeClass),
				(Slot.GetMessageMap, (nint)(delegate*<CBillTypeSummaryView*, AFX_MSGMAP*>)&cio),
				(Slot.OnUpdate, (nint)(delegate*<CBillTypeSummaryView*, CView*, int, CObject*, void>)&ciq),
				(Slot.OnPreparePrinting, (nint)(delegate*<CBillTypeSummaryView*, CPrintInfo*, int>)&cjb));
		}
		*(int*)e = (int)billTypeViewVtable;
		*(int*)((byte*)e + 200) = -1;
		return e;
	}

	internal static unsafe AFX_MSGMAP* cip()
	{
		// Chains to the CEditViewEx map; Find Next is handled here, but Find is not.
		return billTypeViewMap != null ? billTypeViewMap : (billTypeViewMap = MakeMessageMap((nint)(delegate*<CEditViewEx*, AFX_MSGMAP*>)&cjo,
			(WM_COMMAND, 0u, ID_NEXT, Sig.Command, (nint)(delegate*<CBillTypeSummaryView*, void>)&ciu),
			(WM_COMMAND, 0u, ID_PREVIOUS, Sig.Command, (nint)(delegate*<CBillTypeSummaryView*, void>)&civ),
			(WM_COMMAND, 0u, ID_FIND_NEXT, Sig.Command, (nint)(delegate*<CBillTypeSummaryView*, void>)&ciy)));
	}

	internal static unsafe void cja(CBillTypeSummaryView* e)
	{
		FrameUpdateStatus(theFrame);
	}

	// ---- Provider Summary: CEditViewEx ----

	internal static unsafe CRuntimeClass* ProviderSummaryViewGetRuntimeClass()
	{
		return providerViewClass != null ? providerViewClass : (providerViewClass = MakeRuntimeClass("CProviderSummaryView", 196, (nint)(delegate*<CObject*>)&cll, (nint)(delegate*<CRuntimeClass*>)&clm));
	}

	internal static unsafe CProviderSummaryView* clo(CProviderSummaryView* e)
	{
		cjj((CEditViewEx*)e);
		if (providerViewVtable == null)
		{
			providerViewVtable = MakeVtable(editViewExVtable,
				(Slot.GetRuntimeClass, (nint)(delegate*<CRuntimeClass*>)&ProviderSummaryViewGetRuntimeClass),
				(Slot.GetMessageMap, (nint)(delegate*<void*, AFX_MSGMAP*>)&ProviderSummaryViewGetMessageMap),
				(Slot.OnUpdate, (nint)(delegate*<CProviderSummaryView*, CView*, int, CObject*, void>)&ProviderSummaryViewOnUpdate));
		}
		*(int*)e = (int)providerViewVtable;
		return e;
	}

	internal static unsafe AFX_MSGMAP* ProviderSummaryViewGetMessageMap(void* e)
	{
		return providerViewMap != null ? providerViewMap : (providerViewMap = MakeMessageMap((nint)(delegate*<CEditViewEx*, AFX_MSGMAP*>)&cjo,
			(WM_COMMAND, 0u, ID_NEXT, Sig.Command, (nint)(delegate*<CProviderSummaryView*, void>)&ProviderSummaryViewOnNext),
			(WM_COMMAND, 0u, ID_PREVIOUS, Sig.Command, (nint)(delegate*<CProviderSummaryView*, void>)&ProviderSummaryViewOnPrevious)));
	}

	internal static unsafe void ProviderSummaryViewOnUpdate(CProviderSummaryView* e, CView* pSender, int lHint, CObject* pHint)
	{
		// The view's document pointer is at +116; ProviderSummary refills the lines at +172, and
		// cjn then puts them in the edit control.
		ProviderSummary((CPcp01Doc*)*(int*)((byte*)e + 116), (CStringArray*)((byte*)e + 172));
		cjn((CEditViewEx*)e);
		FrameUpdateStatus(theFrame);
	}

	internal static unsafe void ProviderSummaryViewOnNext(CProviderSummaryView* e)
	{
		// Moves the document's position at +216, the same position FrameUpdateStatus reads its
		// claim number from.
		PositionNextProvider((CSegmentFilePosition*)(*(int*)((byte*)e + 116) + 216));
		// Rebuilds by calling OnUpdate directly, with no sender or hint.
		ProviderSummaryViewOnUpdate(e, null, 0, null);
	}

	internal static unsafe void ProviderSummaryViewOnPrevious(CProviderSummaryView* e)
	{
		PositionPreviousProvider((CSegmentFilePosition*)(*(int*)((byte*)e + 116) + 216));
		ProviderSummaryViewOnUpdate(e, null, 0, null);
	}

	// ---- switching views ----

	// Shows view i of the frame (+200 + 4i), made once through its runtime class; All Claims and
	// One Claim go to the document's claim (WM_USER+1), the summaries are rebuilt.
	internal static unsafe void FrameShowView(CPcp01Frame* e, int i)
	{
		CView* view = (CView*)*(int*)((byte*)e + 200 + i * 4);
		if (view == null)
		{
			// Indexes 0, 1 and 2 pick All Claims, One Claim and Bill Type; any other index picks
			// Provider Summary.
			view = (CView*)CreateObjectOf(i == 0 ? AllClaimsViewGetRuntimeClass() : i == 1 ? OneClaimViewGetRuntimeClass() : i == 2 ? BillTypeSummaryViewGetRuntimeClass() : ProviderSummaryViewGetRuntimeClass());
			*(int*)((byte*)e + 200 + i * 4) = (int)view;
			ViewCreate(view, (CFrameWnd*)e, (CDocument*)theDoc);
		}
		SetActiveView((CFrameWnd*)e, view);
		if (i < 2)
		{
			// SendMessageA is synchronous, so the view's window at +32 has handled the index
			// before this returns; with the document at claim 4, either claim view receives wParam
			// 4.
			SendMessageA(*(int*)((byte*)view + 32), WM_USER + 1, (uint)PositionGetClaim((CSegmentFilePosition*)((byte*)theDoc + 216)), 0);
		}
		else
		{
			((delegate*<CView*, CView*, int, CObject*, void>)VirtualFunction(view, Slot.OnUpdate))(view, null, 0, null);
		}
	}

	/// <summary>
	/// Each View command passes the index that ViewNames uses for its name.
	/// </summary>
	internal static unsafe void FrameOnViewAllClaims(CPcp01Frame* e)
	{
		FrameShowView(e, 0);
	}

	internal static unsafe void FrameOnViewOneClaim(CPcp01Frame* e)
	{
		FrameShowView(e, 1);
	}

	internal static unsafe void FrameOnViewBillType(CPcp01Frame* e)
	{
		FrameShowView(e, 2);
	}

	internal static unsafe void FrameOnViewProvider(CPcp01Frame* e)
	{
		FrameShowView(e, 3);
	}

	// A double click on a row opens that claim in One Claim.
	internal static unsafe void AllClaimsViewOnDoubleClick(CAllClaimsView* e)
	{
		// One Claim receives whatever claim index the document's position holds after chl returns.
		chl(e);
		FrameShowView(theFrame, 1);
	}
}
