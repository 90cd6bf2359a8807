// The records dialogs, Edit and Setup.
using Microsoft.VisualBasic;

internal partial class Module1
{
	private static unsafe nint* interVtable, providerVtable;
	private static unsafe AFX_MSGMAP* interMap, providerMap;

	private static unsafe nint* RecordDialogVtable<T>(delegate*<T*, AFX_MSGMAP*> map, delegate*<T*, CDataExchange*, void> ddx, delegate*<T*, int> init, delegate*<T*, void> ok) where T : unmanaged
	{
		// Generic in the dialog type so each handler's signature is checked against T. The four
		// overrides sit on top of DialogVtable.
		return MakeVtable(DialogVtable(), (Slot.GetMessageMap, (nint)map), (Slot.DoDataExchange, (nint)ddx), (Slot.OnInitDialog, (nint)init), (Slot.OnOK, (nint)ok));
	}

	internal static unsafe CDialog* RecordDialog(int id, void* records, int index)
	{
		// Both tables are built together on the first call, so testing the provider table is
		// enough.
		if (providerVtable == null)
		{
			interVtable = RecordDialogVtable<CIntermediaryDialog>(&IntermediaryDialogGetMessageMap, &IntermediaryDialogDoDataExchange, &IntermediaryDialogOnInitDialog, &IntermediaryDialogOnOK);
			providerVtable = RecordDialogVtable<CProviderDialog>(&ProviderDialogGetMessageMap, &ProviderDialogDoDataExchange, &ProviderDialogOnInitDialog, &ProviderDialogOnOK);
		}
		// IDD_PROVIDER picks the provider table and stores records at +180; any other id picks the
		// intermediary table and stores records at +176. The index always goes to +184. The
		// intermediary caller passes one record, with index 0, as records.
		CDialog* e = (CDialog*)@new(188u);
		ConstructDialog(e, (uint)id, null);
		*(int*)e = (int)(id == IDD_PROVIDER ? providerVtable : interVtable);
		*(int*)((byte*)e + (id == IDD_PROVIDER ? 180 : 176)) = (int)records;
		*(int*)((byte*)e + 184) = index;
		return e;
	}

	internal static unsafe int RunDialog(CDialog* e)
	{
		// The dialog is deleted before returning, so the caller must not use it afterwards. The
		// caller tests the result against 1 (IDOK).
		int result = DialogDoModal(e);
		delete(e);
		return result;
	}

	internal static unsafe AFX_MSGMAP* bod()
	{
		return interMap != null ? interMap : (interMap = MakeMessageMap(0));
	}

	internal static unsafe AFX_MSGMAP* bom()
	{
		return providerMap != null ? providerMap : (providerMap = MakeMessageMap(0,
			(WM_COMMAND, 0u, (uint)IDC_PREVIOUS, Sig.Command, (nint)(delegate*<CProviderDialog*, void>)&ProviderDialogOnPrevious)));
	}

	// a refused edit (DDV_MaxChars: result 0) is not stored
	internal static unsafe void ProviderDialogTransfer(CProviderDialog* e, int bStoring)
	{
		int* result = (int*)((byte*)e + 124);
		// When storing, nothing is copied if +124 is 0, or if it is 2 and UpdateData(…, 1) returns
		// 0; in both cases +124 becomes 2. If +124 is 2 and UpdateData succeeds, the copy goes
		// ahead. Loading always copies.
		if (bStoring != 0 && (*result == 2 && UpdateData((CWnd*)e, 1) == 0 || *result == 0))
		{
			*result = 2;
			return;
		}
		CCompany* company = CompanyArrayGetAt((CCompanyArray*)*(int*)((byte*)e + 180), *(int*)((byte*)e + 184));
		// Pairs of offsets: record field, then dialog member; for example, the record's +4 pairs
		// with the dialog's +164. The first argument of cpp is the destination, so storing copies
		// member to field and loading copies field to member.
		int[] pairs = { 4, 164, 8, 160, 12, 152, 16, 156, 20, 172, 24, 176, 28, 168 };
		for (int i = 0; i < 14; i += 2)
		{
			ATL.ce* field = (ATL.ce*)((byte*)company + pairs[i]), edit = (ATL.ce*)((byte*)e + pairs[i + 1]);
			cpp(bStoring != 0 ? field : edit, bStoring != 0 ? edit : field);
		}
	}

	internal static unsafe void ProviderDialogShowRecord(CProviderDialog* e)
	{
		int i = *(int*)((byte*)e + 184);
		// A temporary 116-byte CWnd with WndVtable wraps the Previous button, so it can be
		// disabled on the first record and enabled otherwise.
		CWnd* wnd = (CWnd*)malloc(116u);
		*(int*)wnd = (int)WndVtable();
		AttachWindow(wnd, GetDlgItem((CWnd*)e, IDC_PREVIOUS));
		if (i == 0)
		{
			DisableWnd(wnd);
		}
		else
		{
			EnableWnd(wnd);
		}
		// For example, index 2 of 7 records shows "Provider 3 of 7". UpdateData(…, 0) then pushes
		// the members to the controls.
		WindowControl(e).Text = "Provider " + (i + 1) + " of " + ArrayGetSize((void*)*(int*)((byte*)e + 180));
		UpdateData((CWnd*)e, 0);
	}

	internal static unsafe int ProviderDialogOnInitDialog(CProviderDialog* e)
	{
		// The record is copied into the members before cpz runs and before the title and controls
		// are set.
		ProviderDialogTransfer(e, 0);
		cpz((CDialog*)e);
		ProviderDialogShowRecord(e);
		return 1;
	}

	// element n of the provider's first id segment
	internal static unsafe string CurrentElement(string id, int n)
	{
		// With no document the result is "", which AppEditProviders treats as having no number to
		// match.
		if (theDoc == null)
		{
			return "";
		}
		CSegmentFile* file = (CSegmentFile*)((byte*)theDoc + 244);
		// Starts at the line of the document's current provider (index at +240 into the ST array)
		// and takes element n of the first segment with that id from there.
		return Fields(file, FindLine(file, LineAt(file, 72, *(int*)((byte*)theDoc + 240)), id))[n];
	}

	internal static unsafe void AppOnUpdateEditList(CPcp01App* e, CCmdUI* pCmdUI, int nList)
	{
		CmdUIEnable(pCmdUI, 1);
		// Checked when any of BS1..BS4 (nList 0) or CR (any other nList) holds something other
		// than "EMPTY".
		CmdUISetCheck(pCmdUI, System.Array.Exists((nList == 0 ? "BS1 BS2 BS3 BS4" : "CR").Split(' '), l => Interaction.GetSetting("Pcp01", "CARC", l, "EMPTY") != "EMPTY") ? 1 : 0);
	}

	internal static unsafe CCompany* CopyCompany(CCompany* to, CCompany* from)
	{
		// Copies all seven string fields; the first argument of cpp is the destination.
		for (int offset = 4; offset < 32; offset += 4)
		{
			cpp((ATL.ce*)((byte*)to + offset), (ATL.ce*)((byte*)from + offset));
		}
		return to;
	}

	// on the record of the file's TS301, else the last
	internal static unsafe void AppEditProviders(CPcp01App* e, int nOperation)
	{
		// nOperation 3 copies the matched record into the one held at +168. 0 appends a blank
		// record and 4 appends a copy of +168, if there is one; both then edit the new record. 1
		// edits the record and 2 deletes it. Any other case returns without saving.
		CCompanyArray* records = (CCompanyArray*)*(int*)((byte*)e + 164);
		CCompany* copied = (CCompany*)*(int*)((byte*)e + 168);
		string number = CurrentElement("TS3", 1);
		int index = ArrayGetSize(records) - 1;
		// Scans downward and overwrites index on each match, so the lowest matching index wins;
		// when nothing matches, the last record is used. For example, numbers A, B, A, C with "A"
		// give index 0. An empty array gives -1.
		for (int i = index - 1; i >= 0 && number != ""; i--)
		{
			index = GetString((ATL.ce*)((byte*)CompanyArrayGetAt(records, i) + 4)) == number ? i : index;
		}
		if (nOperation == 3 && index >= 0)
		{
			*(int*)((byte*)e + 168) = (int)CopyCompany(copied != null ? copied : CompanyConstruct((CCompany*)@new(32u)), CompanyArrayGetAt(records, index));
		}
		if (nOperation == 0 || nOperation == 4 && copied != null)
		{
			CCompany* company = CompanyConstruct((CCompany*)@new(32u));
			// AddToPtrArray's return value is the new record's index, which the edit then uses.
			index = AddToPtrArray((CPtrArray*)records, CopyCompany(company, nOperation == 0 ? company : copied));
			nOperation = 1;
		}
		if (index >= 0 && nOperation == 1)
		{
			RunDialog(RecordDialog(IDD_PROVIDER, records, index));
		}
		else if (index >= 0 && nOperation == 2)
		{
			DeleteObject(CompanyArrayGetAt(records, index));
			ArrayRemoveAt(records, index);
		}
		else
		{
			return;
		}
		// Reached after an edit or a delete, and the whole file is rewritten in both cases.
		SaveCompanies(records, RecordsPath("provider.dat"));
	}

	// on the record of the file's TRN03
	internal static unsafe void AppOnSetupIntermediary(CPcp01App* e)
	{
		CCompanyArray* records = (CCompanyArray*)*(int*)((byte*)e + 160);
		string number = CurrentElement("TRN", 3);
		// Matched on TRN03. If there is no match, a record carrying that number at +4 is appended
		// in memory before the dialog opens.
		CCompany* company = FindCompanyByNumber(records, ArenaString(number), 0);
		if (company == null)
		{
			company = CompanyConstruct((CCompany*)@new(32u));
			SetString((ATL.ce*)((byte*)company + 4), number);
			AddToPtrArray((CPtrArray*)records, company);
		}
		// The file is written only when the dialog returns 1.
		if (RunDialog(RecordDialog(IDD_INTERMEDIARY, company, 0)) == 1)
		{
			SaveCompanies(records, RecordsPath("intermed.dat"));
		}
	}
}
