/*
 * Sets up the main frame. FrameConstruct gives each frame a vtable, built once, with the frame's
 * own runtime class, message map and title update, and bza builds the message map that routes
 * creation, resizing and the four View commands. The status line and the title both find the
 * active view by comparing the pointer at +116 with the view slots from +200.
 */
using System;

internal partial class Module1
{
	// CPcp01Frame: CFrameWnd (200) + the views, each made once: +200 All Claims, +204 One Claim,
	// +208 Bill Type Summary, +212 Provider Summary.
	internal static readonly string[] ViewNames = { "All Claims", "One Claim", "Bill Type Summary", "Provider Summary" };

	private static unsafe nint* frameOwnVtable;
	private static unsafe AFX_MSGMAP* frameMessageMap;

	internal static unsafe CPcp01Frame* FrameConstruct(CPcp01Frame* e)
	{
		// The table is built on the first construction only, and later frames share it.
		if (frameOwnVtable == null)
		{
			frameOwnVtable = MakeVtable(FrameVtable(),
				(Slot.GetRuntimeClass, (nint)(delegate*<CRuntimeClass*>)&FrameGetRuntimeClass),
				(Slot.GetMessageMap, (nint)(delegate*<CPcp01Frame*, AFX_MSGMAP*>)&FrameGetThisMessageMap),
				(Slot.OnUpdateFrameTitle, (nint)(delegate*<CPcp01Frame*, int, void>)&FrameOnUpdateFrameTitle));
		}
		*(int*)e = (int)frameOwnVtable;
		return e;
	}

	internal static unsafe AFX_MSGMAP* bza()
	{
		return frameMessageMap != null ? frameMessageMap : (frameMessageMap = MakeMessageMap(0,
			(WM_CREATE, 0u, 0u, Sig.Create, (nint)(delegate*<CPcp01Frame*, tagCREATESTRUCTA*, int>)&FrameOnCreate),
			(WM_SIZE, 0u, 0u, Sig.Size, (nint)(delegate*<CPcp01Frame*, uint, int, int, void>)&FrameOnSize),
			(WM_COMMAND, 0u, ID_VIEW_ALLCLAIMS, Sig.Command, (nint)(delegate*<CPcp01Frame*, void>)&FrameOnViewAllClaims),
			(WM_COMMAND, 0u, ID_VIEW_ONECLAIM, Sig.Command, (nint)(delegate*<CPcp01Frame*, void>)&FrameOnViewOneClaim),
			(WM_COMMAND, 0u, ID_VIEW_BILLTYPE, Sig.Command, (nint)(delegate*<CPcp01Frame*, void>)&FrameOnViewBillType),
			(WM_COMMAND, 0u, ID_VIEW_PROVIDER, Sig.Command, (nint)(delegate*<CPcp01Frame*, void>)&FrameOnViewProvider)));
	}

	internal static unsafe int FrameCreateToolBar(CPcp01Frame* e)
	{
		// ToolBar supplies the six button captions and their command ids.
		return ToolBarCreate((CFrameWnd*)e, ToolBar);
	}

	internal static unsafe int FrameCreateStatusBar(CPcp01Frame* e)
	{
		return StatusBarCreate((CFrameWnd*)e);
	}

	// "Claim i of n" of the document, and the page in All Claims.
	internal static unsafe void FrameUpdateStatus(CPcp01Frame* e)
	{
		// Nothing is shown while the word at +128 is zero or before a document exists.
		if (*(int*)((byte*)e + 128) == 0 || theDoc == null)
		{
			return;
		}
		int claims = SegmentFileGetClaimCount((CSegmentFile*)((byte*)theDoc + 244));
		// The position's claim index is zero-based, so index 2 in a file of 5 claims reads "Claim
		// 3 of 5".
		string text = claims == 0 ? "No claims" : "Claim " + (PositionGetClaim((CSegmentFilePosition*)((byte*)theDoc + 216)) + 1) + " of " + claims;
		int view = *(int*)((byte*)e + 116);
		// Only All Claims, in slot +200, has pages: page 0 with lastPage 3 adds "Page 1 of 4".
		if (view != 0 && view == *(int*)((byte*)e + 200))
		{
			text += "    Page " + (*(int*)((byte*)view + 372) + 1) + " of " + (lastPage + 1);
		}
		SetStatusText((CFrameWnd*)e, text);
	}

	// Adds the active view's name to the title.
	internal static unsafe void FrameAddViewName(CPcp01Frame* e)
	{
		for (int i = 0; i < 4; i++)
		{
			int view = *(int*)((byte*)e + 116);
			// Each view is made once, so the active view matches at most one slot, and a null
			// active view matches none.
			if (view != 0 && view == *(int*)((byte*)e + 200 + i * 4))
			{
				WindowControl(e).Text += " [" + ViewNames[i] + "]";
			}
		}
	}
}
