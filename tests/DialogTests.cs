/*
 * Drives the record dialogs without a user. Answer queues a one-shot Application.Idle handler that
 * fills the newest open form and clicks its OK button, so it must be called before the call that
 * shows a modal dialog. Records builds in-memory company lists. Keep saves and restores the
 * records file a test writes, so the disk ends as it began.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Module1;

public unsafe class DialogTests
{
	// on the dialog: edit id gets "id - 1000" if fill, then OK
	static void Answer(bool fill)
	{
		EventHandler idle = null;
		Application.Idle += idle = (s, a) =>
		{
			// The handler unhooks itself first, so later idle events leave any other form alone.
			Application.Idle -= idle;
			Form form = windows.OfType<Form>().Last();
			foreach (Control c in form.Controls)
			{
				// With fill, each text box gets its Tag minus 1000, so Tag 1006 gives "6"; other
				// controls keep their text.
				c.Text = fill && c is TextBox ? ((int)c.Tag - 1000).ToString() : c.Text;
			}
			// Tag 1 marks the OK button.
			form.Controls.OfType<Button>().First(b => (int)b.Tag == 1).PerformClick();
		};
	}

	static CCompanyArray* Records(int n)
	{
		CCompanyArray* list = (CCompanyArray*)@new(20u);
		for (int i = 0; i < n; i++)
		{
			CCompany* c = CompanyConstruct((CCompany*)@new(32u));
			SetString((ATL.ce*)((byte*)c + 12), "N" + i);
			AddToPtrArray((CPtrArray*)list, c);
		}
		return list;
	}

	static string Field(CCompanyArray* l, int i, int offset) => GetString((ATL.ce*)((byte*)CompanyArrayGetAt(l, i) + offset));

	static void Keep(string file, Action test)
	{
		string path = RecordsPath(file);
		byte[] saved = File.Exists(path) ? File.ReadAllBytes(path) : null;
		try
		{
			test();
		}
		finally
		{
			// The file is deleted first, so one the test created is gone when none existed before.
			File.Delete(path);
			if (saved != null)
			{
				File.WriteAllBytes(path, saved);
			}
		}
	}

	[Fact]
	public void IntermediaryOkStoresEveryField() => Keep("intermed.dat", () =>
	{
		CPcp01App* app = (CPcp01App*)@new(172u);
		CCompanyArray* list = Records(0);
		*(int*)((byte*)app + 160) = (int)list;
		Answer(true);
		AppOnSetupIntermediary(app);
		// +8 is 1006, +12 1005, then 1007..1010
		foreach (CCompanyArray* r in new[] { list, LoadCompanies(RecordsPath("intermed.dat")) })
		{
			// i from 2 to 7 gives offsets 8 to 28. Both the in-memory record and the one read back
			// from disk must hold these values.
			Assert.Equal(new[] { "6", "5", "7", "8", "9", "10" }, Enumerable.Range(2, 6).Select(i => Field(r, 0, 4 * i)));
		}
	});

	[Fact]
	public void PreviousStoresTheRecordBeforeMoving()
	{
		CCompanyArray* list = Records(2);
		CDialog* dialog = RecordDialog(IDD_PROVIDER, list, 1);
		using (Form form = DialogCreate(dialog))
		{
			ProviderDialogOnInitDialog((CProviderDialog*)dialog);
			GetDlgItem((CWnd*)dialog, 1004).Text = "P1";
			// Previous stores edit 1004 into field + 4 of record 1 before moving to record 0,
			// whose + 12 name then shows in edit 1005. On the first record, Previous is disabled.
			ProviderDialogOnPrevious((CProviderDialog*)dialog);
			Assert.Equal("P1", Field(list, 1, 4));
			Assert.Equal("N1", Field(list, 1, 12));
			Assert.Equal("N0", GetDlgItem((CWnd*)dialog, 1005).Text);
			Assert.False(GetDlgItem((CWnd*)dialog, IDC_PREVIOUS).Enabled);
			Assert.Equal("Provider 1 of 2", form.Text);
		}
	}

	[Fact]
	public void AddPasteAndDeleteChangeTheRecords() => Keep("provider.dat", () =>
	{
		CPcp01App* app = (CPcp01App*)@new(172u);
		CCompanyArray* list = Records(2);
		*(int*)((byte*)app + 164) = (int)list;
		Answer(true);
		// After Add, record 2's + 4 field is 4 (Tag 1004 - 1000). Delete, Copy and an unfilled
		// Paste then leave record 2 holding N1 and three records in provider.dat, and a final
		// Delete brings the list back to two.
		AppOnEditAdd(app);
		Assert.Equal("4", Field(list, 2, 4));
		AppOnEditDelete(app);
		AppOnEditCopy(app);
		Answer(false);
		AppOnEditPaste(app);
		Assert.Equal("N1", Field(list, 2, 12));
		Assert.Equal(3, ArrayGetSize(LoadCompanies(RecordsPath("provider.dat"))));
		AppOnEditDelete(app);
		Assert.Equal(2, ArrayGetSize(list));
	});
}
