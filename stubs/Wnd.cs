// Stand-in for MFC's windows on Windows Forms: HWNDs, message dispatch and command routing,
// CWnd, CListBox, CView, CEditView, CDocument, CFrameWnd, CWinApp and CDialog.
// CWnd: +32 HWND, +36 control id, +40 parent CWnd*.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

internal partial class Module1
{
	internal const uint LB_ADDSTRING = 384, LB_RESETCONTENT = 388, LB_SETCURSEL = 390, LB_GETCURSEL = 392, LB_GETCOUNT = 395;

	// An HWND is a 1-based index into these lists.
	internal static readonly List<Control> windows = new List<Control>();
	private static readonly List<nint> windowObjects = new List<nint>();
	private static bool settingSelection;

	internal static Control WindowControl(int hWnd)
	{
		return hWnd > 0 && hWnd <= windows.Count ? windows[hWnd - 1] : null;
	}

	internal static unsafe Control WindowControl(void* wnd)
	{
		return WindowControl(*(int*)((byte*)wnd + 32));
	}

	internal static unsafe void* WindowObject(int hWnd)
	{
		return hWnd > 0 && hWnd <= windows.Count ? (void*)windowObjects[hWnd - 1] : null;
	}

	private static unsafe int Send(void* obj, uint message, nint wParam, nint lParam)
	{
		DispatchMessage(obj, message, 0u, 0u, wParam, lParam, out int result);
		return result;
	}

	// Gives the control an HWND and turns its events into the object's messages.
	internal static unsafe int AttachWindow(void* obj, Control control)
	{
		windows.Add(control);
		windowObjects.Add((nint)obj);
		int hWnd = windows.Count;
		if (obj == null)
		{
			return hWnd;
		}
		*(int*)((byte*)obj + 32) = hWnd;
		// WM_SIZE always carries 0 in wParam here, whereas Windows passes whether the window was
		// minimized, maximized or restored.
		control.Resize += (s, a) => Send(obj, WM_SIZE, 0, control.ClientSize.Width | control.ClientSize.Height << 16);
		// wParam is always 0, where Windows passes the handle of the window that lost the focus.
		control.GotFocus += (s, a) => Send(obj, WM_SETFOCUS, 0, 0);
		control.VisibleChanged += (s, a) => Send(obj, WM_SHOWWINDOW, control.Visible ? 1 : 0, 0);
		if (control is Form form)
		{
			form.Activated += (s, a) => Send(obj, WM_ACTIVATE, 1, 0);
		}
		if (control is ScrollableControl scrollable)
		{
			// wParam holds only the scroll code, without the thumb position Windows puts in its
			// high word, and horizontal scrolling also arrives as WM_VSCROLL.
			scrollable.Scroll += (s, a) => Send(obj, WM_VSCROLL, (int)a.Type, 0);
		}
		if (control is ListBox list)
		{
			uint id = *(uint*)((byte*)obj + 36);
			void* parent = (void*)*(int*)((byte*)obj + 40);
			// Sent whatever the list box style, while Windows sends LBN_SELCHANGE only with
			// LBS_NOTIFY.
			list.SelectedIndexChanged += (s, a) =>
			{
				if (!settingSelection)
				{
					DispatchMessage(parent, WM_COMMAND, 1u, id, 0, hWnd, out _);
				}
			};
			list.DoubleClick += (s, a) => DispatchMessage(parent, WM_COMMAND, 2u, id, 0, hWnd, out _);
		}
		return hWnd;
	}

	// Makes the window of a child object: into the frame's client area when the parent is the
	// frame, else into the parent's window; then WM_CREATE.
	internal static unsafe int CreateChild(void* wnd, Control control, CWnd* parent, uint nID)
	{
		*(uint*)((byte*)wnd + 36) = nID;
		*(int*)((byte*)wnd + 40) = (int)parent;
		AttachWindow(wnd, control);
		if (Send(wnd, WM_CREATE, 0, 0) == -1)
		{
			return 0;
		}
		if (parent == (CWnd*)theFrame)
		{
			control.Dock = DockStyle.Fill;
			control.Visible = false;
			WindowControl(*(int*)((byte*)parent + 120)).Controls.Add(control);
		}
		else if (parent != null)
		{
			WindowControl(parent).Controls.Add(control);
		}
		return 1;
	}

	internal static unsafe int SendMessageA(int hWnd, uint Msg, uint wParam, int lParam)
	{
		if (WindowControl(hWnd) is ListBox list)
		{
			switch (Msg)
			{
				case LB_ADDSTRING: return list.Items.Add(ManagedString((sbyte*)lParam));
				case LB_RESETCONTENT: list.Items.Clear(); return 0;
				case LB_GETCURSEL: return list.SelectedIndex;
				case LB_GETCOUNT: return list.Items.Count;
				case LB_SETCURSEL:
					settingSelection = true;
					list.SelectedIndex = wParam < (uint)list.Items.Count ? (int)wParam : -1;
					settingSelection = false;
					return list.SelectedIndex;
			}
		}
		void* obj = WindowObject(hWnd);
		if (Msg == WM_COMMAND)
		{
			uint code = wParam >> 16, id = wParam & 0xFFFF;
			return obj != (void*)theFrame && DispatchMessage(obj, Msg, code, id, 0, lParam, out _) || RouteCommand(id, code, lParam) ? 1 : 0;
		}
		return Send(obj, Msg, (nint)wParam, lParam);
	}

	// Commands go to the active view, its document, the frame, then the application.
	internal static unsafe List<nint> CommandTargets()
	{
		List<nint> targets = new List<nint>();
		nint view = theFrame == null ? 0 : *(int*)((byte*)theFrame + 116);
		if (view != 0)
		{
			targets.Add(view);
			targets.Add(*(int*)((byte*)view + 116));
		}
		targets.Add((nint)theFrame);
		targets.Add((nint)theApp);
		return targets;
	}

	internal static unsafe bool RouteCommand(uint id, uint code, nint lParam)
	{
		foreach (nint target in CommandTargets())
		{
			if (target != 0 && DispatchMessage((void*)target, WM_COMMAND, code, id, 0, lParam, out _))
			{
				return true;
			}
		}
		return false;
	}

	// ON_UPDATE_COMMAND_UI through a CCmdUI; with no update handler an item is enabled when some
	// target handles the command. Returns (enabled, checked).
	internal static unsafe (bool, bool) UpdateCommandUI(uint id)
	{
		CCmdUI* cmdUI = (CCmdUI*)malloc(12u);
		*(uint*)cmdUI = id;
		*(int*)((byte*)cmdUI + 4) = 1;
		if (!RouteCommand(id, CN_UPDATE_COMMAND_UI, (nint)cmdUI))
		{
			*(int*)((byte*)cmdUI + 4) = CommandTargets().Any(t => t != 0 && FindMessageEntry((void*)t, WM_COMMAND, 0u, id) != null) ? 1 : 0;
		}
		(bool, bool) state = (*(int*)((byte*)cmdUI + 4) != 0, *(int*)((byte*)cmdUI + 8) != 0);
		free(cmdUI);
		return state;
	}

	// ---- base vtables ----

	private static unsafe nint* wndVtable, viewVtable, editViewVtable, listBoxVtable, dialogVtable, documentVtable, frameVtable;

	internal static unsafe nint* WndVtable()
	{
		return wndVtable != null ? wndVtable : (wndVtable = MakeVtable(ObjectVtable(),
			(Slot.DoDataExchange, (nint)(delegate*<CWnd*, CDataExchange*, void>)&WndDoDataExchange),
			(Slot.DestroyWindow, (nint)(delegate*<CWnd*, int>)&crc)));
	}

	internal static unsafe nint* ViewVtable()
	{
		return viewVtable != null ? viewVtable : (viewVtable = MakeVtable(WndVtable(),
			(Slot.GetRuntimeClass, (nint)(delegate*<CRuntimeClass*>)&ctg),
			(Slot.GetMessageMap, (nint)(delegate*<void*, AFX_MSGMAP*>)&ViewGetMessageMap),
			(Slot.Create, (nint)(delegate*<CWnd*, uint, tagRECT*, CWnd*, uint, int>)&ViewCreateWindow),
			(Slot.OnDraw, (nint)(delegate*<CView*, CDC*, void>)&ViewOnDraw),
			(Slot.OnUpdate, (nint)(delegate*<CView*, CView*, int, CObject*, void>)&ViewOnUpdate),
			(Slot.OnActivateView, (nint)(delegate*<CView*, int, CView*, CView*, void>)&cuk),
			(Slot.OnPreparePrinting, (nint)(delegate*<CView*, CPrintInfo*, int>)&ctw),
			(Slot.OnPrepareDC, (nint)(delegate*<CView*, CDC*, CPrintInfo*, void>)&ctv),
			(Slot.OnPrint, (nint)(delegate*<CView*, CDC*, CPrintInfo*, void>)&ViewOnPrint)));
	}

	internal static unsafe nint* EditViewVtable()
	{
		return editViewVtable != null ? editViewVtable : (editViewVtable = MakeVtable(ViewVtable(),
			(Slot.GetRuntimeClass, (nint)(delegate*<CRuntimeClass*>)&ctj),
			(Slot.Create, (nint)(delegate*<CWnd*, uint, tagRECT*, CWnd*, uint, int>)&EditViewCreateWindow),
			(Slot.OnPrint, (nint)(delegate*<CView*, CDC*, CPrintInfo*, void>)&EditViewOnPrint)));
	}

	internal static unsafe nint* ListBoxVtable()
	{
		return listBoxVtable != null ? listBoxVtable : (listBoxVtable = MakeVtable(WndVtable(),
			(Slot.Create, (nint)(delegate*<CListBox*, uint, tagRECT*, CWnd*, uint, int>)&cra)));
	}

	internal static unsafe nint* DialogVtable()
	{
		return dialogVtable != null ? dialogVtable : (dialogVtable = MakeVtable(WndVtable(),
			(Slot.OnInitDialog, (nint)(delegate*<CDialog*, int>)&cpz),
			(Slot.OnOK, (nint)(delegate*<CDialog*, void>)&cqa)));
	}

	internal static unsafe nint* DocumentVtable()
	{
		return documentVtable != null ? documentVtable : (documentVtable = MakeVtable(ObjectVtable(),
			(Slot.GetRuntimeClass, (nint)(delegate*<CRuntimeClass*>)&csm)));
	}

	internal static unsafe nint* FrameVtable()
	{
		return frameVtable != null ? frameVtable : (frameVtable = MakeVtable(WndVtable(),
			(Slot.GetRuntimeClass, (nint)(delegate*<CRuntimeClass*>)&ctc),
			(Slot.OnUpdateFrameTitle, (nint)(delegate*<CFrameWnd*, int, void>)&FrameWndOnUpdateFrameTitle)));
	}

	private static unsafe AFX_MSGMAP* viewMessageMap;

	internal static unsafe AFX_MSGMAP* ViewGetMessageMap(void* e)
	{
		return viewMessageMap != null ? viewMessageMap : (viewMessageMap = MakeMessageMap(0,
			(WM_COMMAND, 0u, ID_FILE_PRINT, Sig.Command, (nint)(delegate*<CView*, void>)&ViewOnFilePrint)));
	}

	// ---- CWnd ----

	internal static unsafe void cql(CWnd* e)
	{
		WindowControl(e)?.Focus();
	}

	internal static unsafe int ShowWindow(CWnd* e, int nCmdShow)
	{
		Control control = WindowControl(e);
		bool wasVisible = control.Visible;
		// Any nonzero nCmdShow just makes the control visible; the minimize, maximize and restore
		// commands of Win32 ShowWindow have no effect here.
		control.Visible = nCmdShow != 0;
		return wasVisible ? 1 : 0;
	}

	// Windows Forms has already done the default work of the current message.
	internal static unsafe void ctd(CWnd* e)
	{
	}

	internal static unsafe void SetWindowText(CWnd* e, sbyte* lpszString)
	{
		WindowControl(e).Text = ManagedString(lpszString);
	}

	internal static unsafe void cub(CWnd* e, CWnd* pOldWnd)
	{
	}

	internal static unsafe void cqg(CWnd* e, int pAlternateOwner)
	{
		if (WindowControl(e) is Form form)
		{
			form.StartPosition = FormStartPosition.CenterParent;
		}
	}

	internal static unsafe int crc(CWnd* e)
	{
		Control control = WindowControl(e);
		// A modal form is only closed, not destroyed, and the call always returns 1, where Win32
		// DestroyWindow destroys the window and can fail.
		if (control is Form form && form.Modal)
		{
			form.Close();
		}
		else
		{
			control.Dispose();
		}
		return 1;
	}

	internal static int EnableWindow(int hWnd, int bEnable)
	{
		// Always returns 0, whereas Win32 EnableWindow returns nonzero when the window was
		// disabled before the call.
		WindowControl(hWnd).Enabled = bEnable != 0;
		return 0;
	}

	internal static int IsWindowVisible(int hWnd)
	{
		return WindowControl(hWnd).Visible ? 1 : 0;
	}

	internal static void MoveWindow(int hWnd, int x, int y, int nWidth, int nHeight)
	{
		WindowControl(hWnd).Bounds = new Rectangle(x, y, nWidth, nHeight);
	}

	internal static unsafe int StaticCreate(CWnd* e, CWnd* pParentWnd, uint nID)
	{
		*(int*)e = (int)WndVtable();
		return CreateChild(e, new Label(), pParentWnd, nID);
	}

	internal static unsafe int cra(CListBox* e, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID)
	{
		return CreateChild(e, new ListBox { IntegralHeight = false, Font = new Font(FontFamily.GenericMonospace, 9f) }, pParentWnd, nID);
	}

	// ---- CView and CEditView: +116 CDocument* ----

	internal static unsafe int ViewCreateWindow(CWnd* e, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID)
	{
		return CreateChild(e, new Panel { AutoScroll = true }, pParentWnd, nID);
	}

	internal static unsafe int EditViewCreateWindow(CWnd* e, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID)
	{
		TextBox text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Font = new Font(FontFamily.GenericMonospace, 9f) };
		return CreateChild(e, text, pParentWnd, nID);
	}

	// Joins the view to its document and makes its window in the frame.
	internal static unsafe void ViewCreate(CView* view, CFrameWnd* frame, CDocument* doc)
	{
		*(int*)((byte*)view + 116) = (int)doc;
		ArrayAdd((byte*)doc + 16, (int)view);
		((delegate*<void*, uint, tagRECT*, CWnd*, uint, int>)VirtualFunction(view, Slot.Create))(view, 0u, null, (CWnd*)frame, 59648u);
	}

	internal static unsafe int cue(CView* e, tagCREATESTRUCTA* lpCreateStruct)
	{
		return 0;
	}

	internal static unsafe void cuk(CView* e, int bActivate, CView* pActivateView, CView* pDeactiveView)
	{
		if (bActivate != 0)
		{
			cql((CWnd*)e);
		}
	}

	internal static unsafe void ViewOnDraw(CView* e, CDC* pDC)
	{
	}

	internal static unsafe void ViewOnUpdate(CView* e, CView* pSender, int lHint, CObject* pHint)
	{
		WindowControl(e).Invalidate();
	}

	internal static unsafe void EditSetText(CWnd* e, string text)
	{
		WindowControl(e).Text = text;
	}

	internal static unsafe int ctw(CView* e, CPrintInfo* pInfo)
	{
		return 1;
	}

	/// <summary>
	/// The empty body leaves the continue flag at +16 as it is, whereas MFC's CView::OnPrepareDC
	/// ends printing after the first page when no maximum page is set.
	/// </summary>
	internal static unsafe void ctv(CView* e, CDC* pDC, CPrintInfo* pInfo)
	{
	}

	internal static unsafe void ViewOnPrint(CView* e, CDC* pDC, CPrintInfo* pInfo)
	{
		((delegate*<CView*, CDC*, void>)VirtualFunction(e, Slot.OnDraw))(e, pDC);
	}

	/// <summary>
	/// A page is a fixed 60 lines of the text box, where MFC's CEditView fills each page to the
	/// printer's page height.
	/// </summary>
	internal const int PageLines = 60;

	internal static unsafe void EditViewOnPrint(CView* e, CDC* pDC, CPrintInfo* pInfo)
	{
		string[] lines = ((TextBox)WindowControl(e)).Lines;
		int first = (*(int*)((byte*)pInfo + 20) - 1) * PageLines;
		for (int i = first; i < lines.Length && i < first + PageLines; i++)
		{
			TextOut(pDC, 0, i - first, lines[i]);
		}
		if (first + PageLines >= lines.Length)
		{
			*(int*)((byte*)pInfo + 16) = 0;
		}
	}

	// ---- the printer: a CDC's page is a list of lines; the job goes to Pcp01-print.txt ----

	private static readonly Dictionary<nint, List<string>> printPages = new Dictionary<nint, List<string>>();

	/// <summary>
	/// x counts characters and y lines here, not logical units as in CDC::TextOut; output lands in
	/// a text page, not on a device.
	/// </summary>
	internal static unsafe void TextOut(CDC* dc, int x, int y, string text)
	{
		List<string> page = printPages[(nint)dc];
		while (page.Count <= y)
		{
			page.Add("");
		}
		page[y] = page[y].PadRight(x + text.Length).Remove(x, text.Length).Insert(x, text);
	}

	/// <summary>
	/// OnPreparePrinting, then page by page OnPrepareDC and, while +16 is set, OnPrint.
	/// </summary>
	internal static unsafe void ViewOnFilePrint(CView* e)
	{
		// No print dialog is shown and OnBeginPrinting and OnEndPrinting are never called, unlike
		// MFC's OnFilePrint.
		CPrintInfo* info = (CPrintInfo*)malloc(32u);
		CDC* dc = (CDC*)malloc(8u);
		*(int*)((byte*)info + 16) = 1;
		List<string> pages = new List<string>();
		if (((delegate*<CView*, CPrintInfo*, int>)VirtualFunction(e, Slot.OnPreparePrinting))(e, info) != 0)
		{
			while (true)
			{
				*(int*)((byte*)info + 20) = pages.Count + 1;
				((delegate*<CView*, CDC*, CPrintInfo*, void>)VirtualFunction(e, Slot.OnPrepareDC))(e, dc, info);
				if (*(int*)((byte*)info + 16) == 0)
				{
					break;
				}
				printPages[(nint)dc] = new List<string>();
				((delegate*<CView*, CDC*, CPrintInfo*, void>)VirtualFunction(e, Slot.OnPrint))(e, dc, info);
				pages.Add(string.Join("\n", printPages[(nint)dc]));
			}
			System.IO.File.WriteAllText("Pcp01-print.txt", string.Join("\f", pages));
		}
		printPages.Remove((nint)dc);
		free(dc);
		free(info);
	}

	// ---- CDocument: +4 CString path, +8 CString title, +12 modified, +16 CPtrArray views ----

	internal static unsafe int csj(CDocument* e)
	{
		return *(int*)((byte*)e + 12);
	}

	internal static unsafe void UpdateAllViews(CDocument* e, CView* pSender)
	{
		for (int i = 0; i < ArrayGetSize((byte*)e + 16); i++)
		{
			CView* view = (CView*)ArrayGetAt((byte*)e + 16, i);
			if (view != pSender)
			{
				((delegate*<CView*, CView*, int, CObject*, void>)VirtualFunction(view, Slot.OnUpdate))(view, pSender, 0, null);
			}
		}
	}

	// Opens a file into the document through its OnOpenDocument; on success the title follows the
	// file and every view is updated.
	internal static unsafe int OpenDocumentFile(CDocument* e, string path)
	{
		// Unlike MFC's single-document open, the current document is not asked to save its changes
		// before the file is read.
		if (((delegate*<CDocument*, sbyte*, int>)VirtualFunction(e, Slot.OnOpenDocument))(e, ArenaString(path)) == 0)
		{
			return 0;
		}
		SetString((ATL.ce*)((byte*)e + 4), path);
		SetString((ATL.ce*)((byte*)e + 8), System.IO.Path.GetFileName(path));
		UpdateAllViews(e, null);
		UpdateFrameTitle();
		return 1;
	}

	// ---- CFrameWnd: +116 active view, +120 client area, +124 tool bar, +128 status bar ----

	internal static unsafe void UpdateFrameTitle()
	{
		((delegate*<void*, int, void>)VirtualFunction(theFrame, Slot.OnUpdateFrameTitle))(theFrame, 1);
	}

	// The frame's window with the menu resource and a client area, then WM_CREATE.
	internal static unsafe int FrameCreate(CFrameWnd* e, (string title, (string text, uint id)[] items)[] menu)
	{
		Form form = new Form { Text = "Pcp01", ClientSize = new Size(760, 520) };
		Panel client = new Panel { Dock = DockStyle.Fill };
		form.Controls.Add(client);
		MenuStrip strip = new MenuStrip();
		foreach (var (title, items) in menu)
		{
			ToolStripMenuItem top = new ToolStripMenuItem(title);
			foreach (var (text, id) in items)
			{
				ToolStripMenuItem item = new ToolStripMenuItem(text) { Tag = id };
				item.Click += (s, a) => RouteCommand(id, 0u, 0);
				top.DropDownItems.Add(item);
			}
			top.DropDownOpening += (s, a) =>
			{
				foreach (ToolStripMenuItem item in top.DropDownItems)
				{
					(item.Enabled, item.Checked) = UpdateCommandUI((uint)item.Tag);
				}
			};
			strip.Items.Add(top);
		}
		AttachWindow(e, form);
		*(int*)((byte*)e + 120) = AttachWindow(null, client);
		int result = Send(e, WM_CREATE, 0, 0);
		form.MainMenuStrip = strip;
		form.Controls.Add(strip);
		client.BringToFront();
		return result == -1 ? 0 : 1;
	}

	internal static unsafe int FrameWndOnCreate(CFrameWnd* e, tagCREATESTRUCTA* lpCreateStruct)
	{
		return 0;
	}

	internal static unsafe void FrameWndOnSize(CFrameWnd* e, uint nType, int cx, int cy)
	{
	}

	internal static unsafe void FrameWndOnUpdateFrameTitle(CFrameWnd* e, int bAddToTitle)
	{
		CDocument* doc = (CDocument*)theDoc;
		string title = doc == null ? "" : GetString((ATL.ce*)((byte*)doc + 8));
		WindowControl(e).Text = title.Length == 0 ? "Pcp01" : title + " - Pcp01";
	}

	internal static unsafe int ToolBarCreate(CFrameWnd* e, (string text, uint id)[] buttons)
	{
		ToolStrip bar = new ToolStrip();
		foreach (var (text, id) in buttons)
		{
			bar.Items.Add(text, null, (s, a) => RouteCommand(id, 0u, 0));
		}
		WindowControl(e).Controls.Add(bar);
		*(int*)((byte*)e + 124) = AttachWindow(null, bar);
		return 1;
	}

	internal static unsafe int StatusBarCreate(CFrameWnd* e)
	{
		StatusStrip bar = new StatusStrip();
		bar.Items.Add(new ToolStripStatusLabel("Ready"));
		WindowControl(e).Controls.Add(bar);
		*(int*)((byte*)e + 128) = AttachWindow(null, bar);
		return 1;
	}

	internal static unsafe void SetStatusText(CFrameWnd* e, string text)
	{
		((StatusStrip)WindowControl(*(int*)((byte*)e + 128))).Items[0].Text = text;
	}

	// Shows the view in the client area in place of the active one and activates it.
	internal static unsafe void SetActiveView(CFrameWnd* e, CView* view)
	{
		CView* old = (CView*)*(int*)((byte*)e + 116);
		*(int*)((byte*)e + 116) = (int)view;
		if (old != null && old != view)
		{
			// The old view is hidden, whereas MFC's CFrameWnd::SetActiveView changes only
			// activation and focus, not visibility.
			WindowControl(old).Visible = false;
			((delegate*<CView*, int, CView*, CView*, void>)VirtualFunction(old, Slot.OnActivateView))(old, 0, view, old);
		}
		WindowControl(view).Visible = true;
		((delegate*<CView*, int, CView*, CView*, void>)VirtualFunction(view, Slot.OnActivateView))(view, 1, view, old);
		UpdateFrameTitle();
	}

	// ---- CWinApp ----

	internal static unsafe void WinAppOnFileOpen(CWinApp* e)
	{
		using (OpenFileDialog dialog = new OpenFileDialog { Filter = "835 files (*.835)|*.835|All files (*.*)|*.*" })
		{
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				OpenDocumentFile((CDocument*)theDoc, dialog.FileName);
			}
		}
	}

	internal static unsafe void WinAppOnAppExit(CWinApp* e)
	{
		// The frame is disposed directly, whereas MFC's OnAppExit sends WM_CLOSE to the main
		// window, which first asks to save a modified document.
		WindowControl(theFrame).Dispose();
	}

	// ---- CDialog: +116 template id, +120 parent, +124 result ----

	internal static unsafe int bnt(CDialog* e, ushort nIDTemplate, CWnd* pParentWnd)
	{
		*(int*)e = (int)DialogVtable();
		*(int*)((byte*)e + 116) = nIDTemplate;
		*(int*)((byte*)e + 120) = (int)pParentWnd;
		return (int)e;
	}

	// A modal form built from the dialog template (DialogCreate): OnInitDialog, then the buttons
	// send the dialog WM_COMMAND with their ids (IDOK to OnOK, IDCANCEL ends the dialog).
	internal static unsafe int DialogDoModal(CDialog* e)
	{
		Form form = DialogCreate(e);
		form.ShowDialog();
		form.Dispose();
		return *(int*)((byte*)e + 124);
	}

	internal static unsafe Form DialogCreate(CDialog* e)
	{
		Form form = new Form { FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, ShowInTaskbar = false, AutoScaleMode = AutoScaleMode.None };
		foreach (var (id, kind, text, x, y, w, h) in DialogTemplate(*(int*)((byte*)e + 116)))
		{
			if (kind == "dialog")
			{
				form.Text = text;
				// Template units are simply doubled, where Windows converts dialog units through
				// the dialog font's metrics.
				form.ClientSize = new Size(w * 2, h * 2);
				continue;
			}
			Control control = kind == "edit" ? new TextBox() : kind == "button" ? new Button() : kind == "link" ? new LinkLabel() : (Control)new Label();
			control.Text = text;
			control.Tag = id;
			control.Bounds = new Rectangle(x * 2, y * 2, w * 2, h * 2);
			if (control is Button button)
			{
				button.Click += (s, a) => DialogCommand(e, (uint)id);
			}
			else if (control is LinkLabel link)
			{
				link.LinkClicked += (s, a) => DialogCommand(e, (uint)id);
			}
			form.Controls.Add(control);
		}
		*(int*)((byte*)e + 124) = 2;
		AttachWindow(e, form);
		form.Load += (s, a) => ((delegate*<void*, void>)VirtualFunction(e, Slot.OnInitDialog))(e);
		return form;
	}

	internal static unsafe void DialogCommand(CDialog* e, uint id)
	{
		if (DispatchMessage(e, WM_COMMAND, 0u, id, 0, 0, out _))
		{
		}
		else if (id == 1u)
		{
			((delegate*<void*, void>)VirtualFunction(e, Slot.OnOK))(e);
		}
		else if (id == 2u)
		{
			// IDCANCEL ends the dialog directly, without the virtual OnCancel that MFC calls for
			// it.
			EndDialog(e, 2);
		}
	}

	internal static unsafe void EndDialog(CDialog* e, int nResult)
	{
		*(int*)((byte*)e + 124) = nResult;
		((Form)WindowControl(e)).DialogResult = nResult == 1 ? DialogResult.OK : DialogResult.Cancel;
	}

	internal static unsafe Control GetDlgItem(CWnd* e, int nID)
	{
		// A missing id throws here, whereas MFC's GetDlgItem returns NULL.
		return WindowControl(e).Controls.Cast<Control>().First(c => c.Tag is int id && id == nID);
	}

	// DoDataExchange in the given direction; false when a check failed.
	internal static unsafe int UpdateData(CWnd* e, int bSaveAndValidate)
	{
		CDataExchange* exchange = (CDataExchange*)malloc(8u);
		*(int*)exchange = bSaveAndValidate;
		*(int*)((byte*)exchange + 4) = (int)e;
		try
		{
			((delegate*<void*, CDataExchange*, void>)VirtualFunction(e, Slot.DoDataExchange))(e, exchange);
			return 1;
		}
		catch (DataExchangeFailed)
		{
			return 0;
		}
		finally
		{
			free(exchange);
		}
	}

	internal static unsafe int cpz(CDialog* e)
	{
		UpdateData((CWnd*)e, 0);
		return 1;
	}

	internal static unsafe int cqe(CDialog* e)
	{
		return cpz(e);
	}

	internal static unsafe void cqa(CDialog* e)
	{
		if (UpdateData((CWnd*)e, 1) != 0)
		{
			EndDialog(e, 1);
		}
	}
}

// A DDV check refused a field: the exchange stops and the dialog stays open.
internal class DataExchangeFailed : Exception
{
}
