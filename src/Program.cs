/*
 * Starts the program. Main constructs the application object and registers its destructor.
 * AppInitInstance then loads the intermediary and provider records, builds the single document and
 * the frame with its All Claims view, and opens a file. theFrame is set only inside
 * AppInitInstance, so that call must come before Application.Run takes the frame's form. The
 * application's message map sends the About, Edit and Setup commands to its own handlers.
 */
using System;
using System.Windows.Forms;

internal static class Program
{
	[STAThread]
	private static unsafe void Main(string[] args)
	{
		// 172 bytes, so the three record words end at +168..+171.
		Module1.theApp = Module1.AppConstruct((CPcp01App*)Module1.@new(172u));
		Module1.RegisterAppDestruct();
		Module1.InitCompanyClass();
		Module1.AppInitInstance(Module1.theApp, args);
		Application.Run((Form)Module1.WindowControl(Module1.theFrame));
	}
}

internal partial class Module1
{
	// The application object (records at +160 intermediaries, +164 providers, +168 copied record),
	// its one document and its frame.
	internal static unsafe CPcp01App* theApp;
	internal static unsafe CPcp01Doc* theDoc;
	internal static unsafe CPcp01Frame* theFrame;

	private static unsafe nint* appVtable, docVtable, aboutDlgVtable;
	private static unsafe AFX_MSGMAP* appMessageMap, docMessageMap, aboutDlgMessageMap;

	internal static unsafe CPcp01App* AppConstruct(CPcp01App* e)
	{
		if (appVtable == null)
		{
			appVtable = MakeVtable(ObjectVtable(), (Slot.GetMessageMap, (nint)(delegate*<CPcp01App*, AFX_MSGMAP*>)&AppGetThisMessageMap));
		}
		*(int*)e = (int)appVtable;
		return e;
	}

	// Loads the records, makes the document, the frame and the All Claims view, then opens the
	// file given on the command line or starts a new document.
	internal static unsafe void AppInitInstance(CPcp01App* e, string[] args)
	{
		*(int*)((byte*)e + 160) = (int)LoadCompanies(RecordsPath("intermed.dat"));
		*(int*)((byte*)e + 164) = (int)LoadCompanies(RecordsPath("provider.dat"));
		// 384 and 216 are the object sizes; the frame's four view slots end at +212..+215.
		theDoc = DocConstruct((CPcp01Doc*)@new(384u));
		theFrame = FrameConstruct((CPcp01Frame*)@new(216u));
		FrameCreate((CFrameWnd*)theFrame, MainMenu);
		// The All Claims view is made and active before the document is filled from a file or
		// started empty.
		FrameShowView(theFrame, 0);
		// If there is no argument, or opening it returns 0, the document is started empty through
		// its OnNewDocument slot and every view is refreshed.
		if (args.Length == 0 || OpenDocumentFile((CDocument*)theDoc, args[0]) == 0)
		{
			((delegate*<CDocument*, void>)VirtualFunction(theDoc, Slot.OnNewDocument))((CDocument*)theDoc);
			UpdateAllViews((CDocument*)theDoc, null);
		}
	}

	internal static unsafe AFX_MSGMAP* btl()
	{
		// The base is the application base's map, whose File Open and Exit handlers are reused
		// here; ID_EDIT_BS and ID_EDIT_CR also get CN_UPDATE_COMMAND_UI entries that handle their
		// command-UI updates.
		return appMessageMap != null ? appMessageMap : (appMessageMap = MakeMessageMap((nint)(delegate*<CWinApp*, void*>)&WinAppGetThisMessageMap,
			AppCommand(ID_APP_ABOUT, &AppOnAppAbout),
			(WM_COMMAND, 0u, ID_FILE_OPEN, Sig.Command, (nint)(delegate*<CWinApp*, void>)&WinAppOnFileOpen),
			(WM_COMMAND, 0u, ID_APP_EXIT, Sig.Command, (nint)(delegate*<CWinApp*, void>)&WinAppOnAppExit),
			AppCommand(ID_EDIT_ADD, &AppOnEditAdd),
			AppCommand(ID_EDIT_EDIT, &AppOnEditEdit),
			AppCommand(ID_EDIT_DELETE, &AppOnEditDelete),
			AppCommand(ID_EDIT_COPY, &AppOnEditCopy),
			AppCommand(ID_EDIT_PASTE, &AppOnEditPaste),
			AppCommand(ID_EDIT_BS, &AppOnEditBS),
			AppCommand(ID_EDIT_CR, &AppOnEditCR),
			(WM_COMMAND, CN_UPDATE_COMMAND_UI, ID_EDIT_BS, Sig.UpdateUI, (nint)(delegate*<CPcp01App*, CCmdUI*, void>)&AppOnUpdateEditBS),
			(WM_COMMAND, CN_UPDATE_COMMAND_UI, ID_EDIT_CR, Sig.UpdateUI, (nint)(delegate*<CPcp01App*, CCmdUI*, void>)&AppOnUpdateEditCR),
			AppCommand(ID_SETUP_INTERMEDIARY, &AppOnSetupIntermediary)));
	}

	/// <summary>
	/// Builds a plain command entry, with no notification code, for a handler that takes the
	/// application object.
	/// </summary>
	private static unsafe (uint, uint, uint, Sig, nint) AppCommand(uint id, delegate*<CPcp01App*, void> f) => (WM_COMMAND, 0u, id, Sig.Command, (nint)f);

	// theApp's destructor, run at exit: the records go back to the heap.
	internal static unsafe void AppDestruct()
	{
		// Visits the two lists at +160 and +164, and does nothing once theApp is null.
		for (int list = 160; theApp != null && list <= 164; list += 4)
		{
			CCompanyArray* companies = (CCompanyArray*)*(int*)((byte*)theApp + list);
			// A null list skips the loop; each company is deleted before the array that held it.
			for (int i = 0; companies != null && i < ArrayGetSize(companies); i++)
			{
				DeleteObject(CompanyArrayGetAt(companies, i));
			}
			delete(companies);
		}
	}

	internal static unsafe CPcp01Doc* DocConstruct(CPcp01Doc* e)
	{
		if (docVtable == null)
		{
			// Built once and shared by every document; only the slots named here replace the
			// document base's.
			docVtable = MakeVtable(DocumentVtable(),
				(Slot.GetRuntimeClass, (nint)(delegate*<CRuntimeClass*>)&DocGetRuntimeClass),
				(Slot.GetMessageMap, (nint)(delegate*<CPcp01Doc*, AFX_MSGMAP*>)&DocGetThisMessageMap),
				(Slot.Serialize, (nint)(delegate*<CDocument*, void>)&DocSerialize),
				(Slot.OnNewDocument, (nint)(delegate*<CDocument*, void>)&DocOnNewDocument),
				(Slot.OnOpenDocument, (nint)(delegate*<CDocument*, sbyte*, int>)&DocOnOpenDocument),
				(Slot.OnCloseDocument, (nint)(delegate*<CDocument*, void>)&DocOnCloseDocument),
				(Slot.DeleteContents, (nint)(delegate*<CDocument*, void>)&DocDeleteContents),
				(Slot.Dump, (nint)(delegate*<CDocument*, void>)&DocDumpElems));
		}
		*(int*)e = (int)docVtable;
		*(int*)((byte*)e + 220) = (int)((byte*)e + 244);
		// The store just above points the word at +220, which is +4 of the position at +216, at
		// the segment file at +244, linking the position to this document's file.
		return e;
	}

	internal static unsafe AFX_MSGMAP* bxh()
	{
		return docMessageMap != null ? docMessageMap : (docMessageMap = MakeMessageMap(0));
	}

	internal static unsafe void AppOnAppAbout(CPcp01App* e)
	{
		if (aboutDlgVtable == null)
		{
			aboutDlgVtable = MakeVtable(DialogVtable(),
				(Slot.GetMessageMap, (nint)(delegate*<CAboutDlg*, AFX_MSGMAP*>)&AboutDlgGetMessageMap),
				(Slot.DoDataExchange, (nint)(delegate*<CAboutDlg*, CDataExchange*, void>)&AboutDlgDoDataExchange),
				(Slot.OnInitDialog, (nint)(delegate*<CAboutDlg*, void>)&AboutDlgOnInitDialog),
				(Slot.DestroyWindow, (nint)(delegate*<CAboutDlg*, void>)&AboutDlgDestroyWindow));
		}
		CAboutDlg* dialog = (CAboutDlg*)@new(152u);
		// bnt runs first and the vtable is stored after it, so DialogDoModal dispatches through
		// the dialog's own slots.
		bnt((CDialog*)dialog, IDD_ABOUTBOX, null);
		*(int*)dialog = (int)aboutDlgVtable;
		// Modal: this returns only when the dialog closes, and the dialog's memory is then freed.
		DialogDoModal((CDialog*)dialog);
		delete(dialog);
	}

	internal static unsafe AFX_MSGMAP* bwe()
	{
		return aboutDlgMessageMap != null ? aboutDlgMessageMap : (aboutDlgMessageMap = MakeMessageMap(0,
			(WM_COMMAND, 0u, IDC_ABOUT_LINK, Sig.Command, (nint)(delegate*<CAboutDlg*, void>)&AboutDlgOnLinkClick)));
	}
}
