using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

partial class Module1
{
	
	// **********************************************
	// InsertCARC
	// **********************************************
	internal static string InsertCARC(string pString, string pCARC)
	{
		string wkRet;
		string rest;
		int q;
		string val;
		int kk;
		string selCARC;
		string numerics = "0123456789";
		string carcDelimiter = "~";
		string s;
		wkRet = null;
		//  The list goes in order except that all CARCs beginning
		//  with a numeric character go at the top of the list,
		//  followed by the other CARCs.
		//   we are going to insert
		s = carcDelimiter;
		s += pCARC;
		// Entries are stored as "~CODE#", so searching for the bracketed form matches a whole
		// entry only: "~CO#" is not found inside "~CO1#".
		s += "#";
		//  Check to see if we are trying to insert a carc that already exists.
		//  If so, do nothing.
		if (pString.IndexOf(s) == -1)
		{
			// The "EMPTY" placeholder or an empty list is replaced outright, so the result holds
			// just the new entry and not the placeholder text.
			if (pString == "EMPTY" || pString.Length == 0)
			{
				wkRet = s;
			}
			else
			{
				rest = pString;
				if (pString.Length > 0)
				{
					// Walks the entries one at a time, copying those that sort before pCARC into
					// wkRet. At the first entry that sorts at or after it, the new entry goes in
					// front of that entry and the unread remainder is appended. Example: inserting
					// "2" into "~16#~45#~CO#" gives "~2#~16#~45#~CO#", because "16" is longer.
					do
					{
						q = rest.IndexOf(carcDelimiter);
						kk = rest.IndexOf("#");
						if (q > -1 && kk > -1)
						{
							//  Pulling off the delimeters so that the comparison is cleaner
							selCARC = rest.Substring(q + 1, kk - q - 1);
							// val is the whole entry up to and including "#", plus any text before
							// its "~", so copying it keeps the entry unchanged.
							val = rest.Substring(0, kk + 1);
							//  "~" begins a CARC.
							//  This is a check to see if we are dealing with two numeric CARCs.
							//  If so, shorter CARCs go first and CARCs of equal length go in order.
							if (numerics.IndexOf(selCARC.Substring(0, 1)) > -1 && numerics.IndexOf(pCARC.Substring(0, 1)) > -1)
							{
								// Numeric codes sort by length first, then by CompareTo, which is
								// culture-sensitive and not ordinal. An equal code would already
								// have been caught by the duplicate check.
								if (selCARC.Length == pCARC.Length)
								{
									if (selCARC.CompareTo(pCARC) >= 0)
									{
										wkRet += s;
										// rest still starts with the current entry, so it follows
										// the inserted one.
										wkRet += rest;
										return wkRet;
									}
									else
									{
										wkRet += val;
									}
								}
								else if (selCARC.Length < pCARC.Length)
								{
									wkRet += val;
								}
								else
								{
									wkRet += s;
									wkRet += rest;
									return wkRet;
								}
							}
							//  This is a check to see if the selected carc is numeric
							//  and the pCARC is not.
							else if (numerics.IndexOf(selCARC.Substring(0, 1)) > -1)
							{
								wkRet += val;
							}
							//  This is the converse of the check just above.
							//  The selected carc is not numeric and the pCARC is.
							else if (numerics.IndexOf(pCARC.Substring(0, 1)) > -1)
							{
								wkRet += s;
								wkRet += rest;
								return wkRet;
							}
							//  Now we are back to the regular method
							else if (string.Compare(selCARC.Substring(0, 1), pCARC.Substring(0, 1)) == 0)
							{
								if (selCARC.Length == pCARC.Length)
								{
									if (selCARC.CompareTo(pCARC) >= 0)
									{
										wkRet += s;
										wkRet += rest;
										return wkRet;
									}
									else
									{
										wkRet += val;
									}
								}
								else if (selCARC.Length < pCARC.Length)
								{
									wkRet += val;
								}
								else
								{
									wkRet += s;
									wkRet += rest;
									return wkRet;
								}
							}
							//  In both cases, we are looking at the first character of the CARC
							//  when we are deciding whether to insert or not.
							else if (string.Compare(selCARC.Substring(0, 1), pCARC.Substring(0, 1)) < 0)
							{
								wkRet += val;
							}
							//  The selected CARC sorts after pCARC - we insert it here.
							else
							{
								wkRet += s;
								wkRet += rest;
								return wkRet;
							}

							//  This checks to see if we are adding an item to the end of the list.
							if (rest.Length > kk + 1)
							{
								rest = rest.Substring(kk + 1);
							}
							else
							{
								// No entry sorted after pCARC, so it is appended. Example:
								// inserting "PR1" into "~CO#~PR#" gives "~CO#~PR#~PR1#".
								wkRet += s;
								return wkRet;
							}
						}
					}
					while (rest.Length > 0);
				}
			}
		}
		else
		{
			wkRet = pString;
		}

		return wkRet;
	}

	// **********************************************
	// CMultiLineListBox GetThisMessageMap
	// **********************************************
	internal static unsafe AFX_MSGMAP* MultiLineListBoxGetThisMessageMap(CMultiLineListBox* e)
	{
		return bsm();
	}

	// **********************************************
	// CMultiLineListBox Create
	// **********************************************
	internal static unsafe int MultiLineListBoxCreate(CMultiLineListBox* e, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID)
	{
		return cra((CListBox*)e, dwStyle, rect, pParentWnd, nID);
	}

	// **********************************************
	// CPcp01App GetThisMessageMap
	// **********************************************
	internal static unsafe AFX_MSGMAP* AppGetThisMessageMap(CPcp01App* e)
	{
		return btl();
	}

	// **********************************************
	// MarshalString1
	// **********************************************
	internal static unsafe void MarshalString1(string s, std.bf* os)
	{
		sbyte* chars;
		uint p;

		// StringToHGlobalAnsi returns an unmanaged ANSI copy, which must be released with
		// FreeHGlobal once blh has used it.
		var ptrToString = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(s);

		chars = (sbyte*) ptrToString.ToPointer();
		// An empty string yields a single zero byte, so the length is set to 0 without calling
		// strlen.
		if (*chars==0)
		{
			p = 0U;
		}
		else
		{
			// p counts bytes up to the terminating zero, not including it.
			p = strlen(chars);
		}
		blh(os, chars, p);

		System.Runtime.InteropServices.Marshal.FreeHGlobal(ptrToString);
	}

	// **********************************************
	// checkforBSCarc
	// **********************************************
	internal static unsafe void CheckForBSCarc(string CarcID, int* blnBS1, int* blnBS2, int* blnBS3, int* plnBS4)
	{
		string list;
		// Each call can only set a flag to 1, and at most one flag per call. Flags are never
		// cleared here, so the caller resets them before scanning a set of codes.
		list = FindBSList(CarcID);
		if (list == "BS1")
		{
			*blnBS1 =1;
		}
		else if (list == "BS2")
		{
			*blnBS2 =1;
		}
		else if (list == "BS3")
		{
			*blnBS3 =1;
		}
		else if (list == "BS4")
		{
			*plnBS4 =1;
		}
	}

	// **********************************************
	// CPcp01App OnUpdateEditBS
	// **********************************************
	internal static unsafe void AppOnUpdateEditBS(CPcp01App* e, CCmdUI* pCmdUI)
	{
		// The number passed to AppOnUpdateEditList is the only thing that tells these two update
		// handlers apart.
		AppOnUpdateEditList(e, pCmdUI, 0);
	}

	// **********************************************
	// CPcp01App OnUpdateEditCR
	// **********************************************
	internal static unsafe void AppOnUpdateEditCR(CPcp01App* e, CCmdUI* pCmdUI)
	{
		AppOnUpdateEditList(e, pCmdUI, 1);
	}

	// **********************************************
	// CPcp01App OnEditAdd
	// **********************************************
	internal static unsafe void AppOnEditAdd(CPcp01App* e)
	{
		// The edit handlers differ only in the code passed to AppEditProviders, 0 through 4. Each
		// command must keep its own value.
		AppEditProviders(e, 0);
	}

	// **********************************************
	// CPcp01App OnEditEdit
	// **********************************************
	internal static unsafe void AppOnEditEdit(CPcp01App* e)
	{
		AppEditProviders(e, 1);
	}

	// **********************************************
	// CPcp01App OnEditDelete
	// **********************************************
	internal static unsafe void AppOnEditDelete(CPcp01App* e)
	{
		AppEditProviders(e, 2);
	}

	// **********************************************
	// CPcp01App OnEditCopy
	// **********************************************
	internal static unsafe void AppOnEditCopy(CPcp01App* e)
	{
		AppEditProviders(e, 3);
	}

	// **********************************************
	// CPcp01App OnEditPaste
	// **********************************************
	internal static unsafe void AppOnEditPaste(CPcp01App* e)
	{
		AppEditProviders(e, 4);
	}

	// **********************************************
	// CAboutDlg OnInitDialog
	// **********************************************
	internal static unsafe void AboutDlgOnInitDialog(CAboutDlg* e)
	{
		cqe((CDialog*)e);
	}

	// **********************************************
	// CAboutDlg DoDataExchange
	// **********************************************
	internal static unsafe void AboutDlgDoDataExchange(CAboutDlg* e, CDataExchange* pDX)
	{
	}

	// **********************************************
	// CAboutDlg OnLinkClick
	// **********************************************
	internal static unsafe void AboutDlgOnLinkClick(CAboutDlg* e)
	{
		crc((CWnd*)e);
	}

	// **********************************************
	// CAboutDlg GetMessageMap
	// **********************************************
	internal static unsafe AFX_MSGMAP* AboutDlgGetMessageMap(CAboutDlg* e)
	{
		return bwe();
	}

	// **********************************************
	// CPcp01App OnEditBS
	// **********************************************
	internal static unsafe void AppOnEditBS(CPcp01App* e)
	{
		Pcp01.BSList dlg;
		dlg = new Pcp01.BSList();
		// The dialog is disposed exactly once, on the normal path and on the exception path. The
		// exception is rethrown after disposal.
		try
		{
			dlg.ShowDialog();
		}
		catch
		{
			dlg.Dispose();
			throw;
		}
		dlg.Dispose();
	}

	// **********************************************
	// CPcp01App OnEditCR
	// **********************************************
	internal static unsafe void AppOnEditCR(CPcp01App* e)
	{
		Pcp01.CRlist dlg;
		dlg = new Pcp01.CRlist();
		try
		{
			dlg.ShowDialog();
		}
		catch
		{
			dlg.Dispose();
			throw;
		}
		dlg.Dispose();
	}

	// **********************************************
	// CAboutDlg DestroyWindow
	// **********************************************
	internal static unsafe void AboutDlgDestroyWindow(CAboutDlg* e)
	{
		cqa((CDialog*)e);
	}

	// **********************************************
	// CWinApp GetSizeOfMRUFileListStored
	// **********************************************
	internal static unsafe uint WinAppGetSizeOfMRUFileListStored(CWinApp* e)
	{
		return 5000U;
	}

	// **********************************************
	// CWinApp GetThisMessageMap
	// **********************************************
	internal static unsafe void* WinAppGetThisMessageMap(CWinApp* e)
	{
		return null;
	}

	// **********************************************
	// CWinApp GetMinimumMRUFileListSizeForRegistryAccess
	// **********************************************
	internal static unsafe uint WinAppGetMinimumMRUFileListSizeForRegistryAccess(CWinApp* e)
	{
		return 0U;
	}

	// **********************************************
	// CPcp01Doc GetRuntimeClass
	// **********************************************
	internal static unsafe CRuntimeClass* DocGetRuntimeClass()
	{
		return csm();
	}

	// **********************************************
	// CPcp01Doc GetThisMessageMap
	// **********************************************
	internal static unsafe AFX_MSGMAP* DocGetThisMessageMap(CPcp01Doc* e)
	{
		return bxh();
	}

	// **********************************************
	// CPcp01Doc AnyUnsavedItemInstances
	// **********************************************
	internal static unsafe int DocAnyUnsavedItemInstances(CPcp01Doc* e)
	{
		// Normalises any nonzero result from csj to exactly 1.
		return csj((CDocument*)e) != 0 ? 1 : 0;
	}

	// **********************************************
	// CPcp01Doc OnNewDocument
	// **********************************************
	internal static unsafe void DocOnNewDocument(CDocument* e)
	{
	}

	// **********************************************
	// CPcp01Doc OnCloseDocument
	// **********************************************
	internal static unsafe void DocOnCloseDocument(CDocument* e)
	{
	}

	// **********************************************
	// CPcp01Doc Serialize
	// **********************************************
	internal static unsafe void DocSerialize(CDocument* e)
	{
	}

	// **********************************************
	// CPcp01Doc OnNewDocument override
	// **********************************************
	internal static unsafe void DocOnNewDocumentOverride(CDocument* e)
	{
	}

	// **********************************************
	// CPcp01Doc DeleteContents
	// **********************************************
	internal static unsafe void DocDeleteContents(CDocument* e)
	{
	}

	// **********************************************
	// CPcp01Doc DumpElems
	// **********************************************
	internal static unsafe void DocDumpElems(CDocument* e)
	{
	}

	// **********************************************
	// CPcp01Frame GetRuntimeClass
	// **********************************************
	internal static unsafe CRuntimeClass* FrameGetRuntimeClass()
	{
		return ctc();
	}

	// **********************************************
	// CPcp01Frame GetThisMessageMap
	// **********************************************
	internal static unsafe AFX_MSGMAP* FrameGetThisMessageMap(CPcp01Frame* e)
	{
		return bza();
	}

	// **********************************************
	// CPcp01Frame OnCreate
	// **********************************************
	internal static unsafe int FrameOnCreate(CPcp01Frame* e, tagCREATESTRUCTA* lpCreateStruct)
	{
		// Short-circuit order matters: FrameCreateToolBar and FrameCreateStatusBar run only if the
		// base creation did not return -1, and FrameCreateStatusBar runs only if FrameCreateToolBar
		// succeeded. Returning -1 follows the MFC OnCreate rule and aborts window creation.
		if (FrameWndOnCreate((CFrameWnd*)e, lpCreateStruct)!= -1 && FrameCreateToolBar(e)!=0 && FrameCreateStatusBar(e)!=0)
		{
			return 0;
		}
		return -1;
	}

	// **********************************************
	// CPcp01Frame OnSize
	// **********************************************
	internal static unsafe void FrameOnSize(CPcp01Frame* e, uint nType, int cx, int cy)
	{
		FrameWndOnSize((CFrameWnd*)e, nType, cx, cy);
		// The base frame handles the resize first, so FrameUpdateStatus sees the new size.
		FrameUpdateStatus(e);
	}

	// **********************************************
	// CPcp01Frame OnUpdateFrameTitle
	// **********************************************
	internal static unsafe void FrameOnUpdateFrameTitle(CPcp01Frame* e, int bNotify)
	{
		// FrameUpdateStatus and FrameAddViewName run after the base title update, so the base update
		// cannot overwrite what they do.
		FrameWndOnUpdateFrameTitle((CFrameWnd*)e, bNotify);
		FrameUpdateStatus(e);
		FrameAddViewName(e);
	}

	// **********************************************
	// CPCPEdit GetRuntimeClass
	// **********************************************
	internal static unsafe CRuntimeClass* EditGetRuntimeClass()
	{
		return ctj();
	}

	// **********************************************
	// CPCPEdit GetThisMessageMap
	// **********************************************
	internal static unsafe AFX_MSGMAP* EditGetThisMessageMap(CPCPEdit* e)
	{
		return bzu();
	}
}
