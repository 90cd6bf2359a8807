// The program's resources: command ids, the menu, the tool bar and the dialog templates.
using System.Collections.Generic;

internal partial class Module1
{
	/// <summary>
	/// These values lie in MFC's predefined command range from 0xE100, which the application base's
	/// handlers for File Open and Exit expect.
	/// </summary>
	internal const uint ID_FILE_OPEN = 57601, ID_FILE_PRINT = 57607, ID_APP_ABOUT = 57664, ID_APP_EXIT = 57665, ID_EDIT_COPY = 57634, ID_EDIT_PASTE = 57637;
	/// <summary>
	/// The program's own commands run consecutively from 32771 here through ID_PRINT_ALL_CLAIMS at
	/// 32787.
	/// </summary>
	internal const uint ID_EDIT_ADD = 32771, ID_EDIT_EDIT = 32772, ID_EDIT_DELETE = 32773, ID_EDIT_BS = 32774, ID_EDIT_CR = 32775, ID_SETUP_INTERMEDIARY = 32776;
	internal const uint ID_VIEW_ALLCLAIMS = 32777, ID_VIEW_ONECLAIM = 32778, ID_VIEW_BILLTYPE = 32779, ID_VIEW_PROVIDER = 32780, ID_VIEW_STATUSLINE = 32781;
	internal const uint ID_PREVIOUS = 32782, ID_NEXT = 32783, ID_FIND = 32784, ID_FIND_NEXT = 32785, ID_PRINT_CLAIM = 32786, ID_PRINT_ALL_CLAIMS = 32787;
	internal const int IDD_ABOUTBOX = 100, IDD_INTERMEDIARY = 101, IDD_PROVIDER = 102, IDC_ABOUT_LINK = 1001, IDC_PREVIOUS = 1011;
	internal const uint IDC_CLAIM_LIST = 1000, IDC_CLAIM_STATUS = 1001;

	/// <summary>
	/// Each top-level entry pairs a caption with its items; &amp; marks the keyboard mnemonic
	/// letter.
	/// </summary>
	internal static readonly (string, (string, uint)[])[] MainMenu =
	{
		("&File", new[] { ("&Open...", ID_FILE_OPEN), ("&Print...", ID_FILE_PRINT), ("E&xit", ID_APP_EXIT) }),
		("&Edit", new[] { ("&Add", ID_EDIT_ADD), ("&Edit", ID_EDIT_EDIT), ("&Delete", ID_EDIT_DELETE), ("&Copy", ID_EDIT_COPY), ("&Paste", ID_EDIT_PASTE), ("&BS list", ID_EDIT_BS), ("C&R list", ID_EDIT_CR) }),
		("&View", new[] { ("&All Claims", ID_VIEW_ALLCLAIMS), ("&One Claim", ID_VIEW_ONECLAIM), ("&Bill Type Summary", ID_VIEW_BILLTYPE), ("&Provider Summary", ID_VIEW_PROVIDER), ("&Status Line", ID_VIEW_STATUSLINE) }),
		("&Claim", new[] { ("&Previous", ID_PREVIOUS), ("&Next", ID_NEXT), ("&Find...", ID_FIND), ("Find Ne&xt", ID_FIND_NEXT), ("Print &Claim", ID_PRINT_CLAIM), ("Print &All Claims", ID_PRINT_ALL_CLAIMS) }),
		("&Setup", new[] { ("&Intermediary...", ID_SETUP_INTERMEDIARY) }),
		("&Help", new[] { ("&About Pcp01...", ID_APP_ABOUT) }),
	};

	/// <summary>
	/// Each tool button reuses a File or Claim menu id, so the button and the menu item reach the
	/// same handler.
	/// </summary>
	internal static readonly (string, uint)[] ToolBar =
	{
		("Open", ID_FILE_OPEN), ("Print", ID_FILE_PRINT), ("Previous", ID_PREVIOUS), ("Next", ID_NEXT), ("Find", ID_FIND), ("Find Next", ID_FIND_NEXT),
	};

	/// <summary>
	/// Rows of (id, kind, text, x, y, w, h) in dialog units; the "dialog" row gives title and size.
	/// </summary>
	internal static (int, string, string, int, int, int, int)[] DialogTemplate(int id)
	{
		switch (id)
		{
			case IDD_ABOUTBOX:
				return new[]
				{
					(0, "dialog", "About Pcp01", 0, 0, 180, 70), (0, "static", "Pcp01, a viewer for 835 remittance files", 10, 10, 160, 10),
					(0, "static", "Version 1.0", 10, 24, 160, 10), (IDC_ABOUT_LINK, "link", "Close", 10, 40, 60, 10), (1, "button", "OK", 120, 48, 50, 14),
				};
		}
		// intermediary, provider: rows of a label and an edit, then buttons
		int first = id == IDD_PROVIDER ? 0 : 1, y = 128 - 16 * first;
		// A provider gets first 0 and y 128; an intermediary gets first 1 and y 112. The dialog is
		// therefore 152 or 136 units high, and its buttons sit at y.
		var rows = new List<(int, string, string, int, int, int, int)> { (0, "dialog", first == 0 ? "Provider" : "Intermediary", 0, 0, 220, y + 24) };
		// Intermediary rows start at field 1, which leaves out Provider number.
		for (int i = first; i < 7; i++)
		{
			// Labels sit at y + 16i - 116. Provider row 0 lands at 12, and intermediary row 1
			// lands at 112 + 16 - 116 = 12, so both dialogs start at the same height.
			rows.Add((0, "static", "Provider number,Name,Address,City,State,ZIP,Phone".Split(',')[i], 10, y + 16 * i - 116, 70, 10));
			// Edit ids are 1004 + i, so a field has the same id in both dialogs: 1005 for Name up
			// to 1010 for Phone.
			rows.Add((1004 + i, "edit", "", 85, y + 16 * i - 118, 125, 12));
		}
		rows.AddRange(new[] { (1, "button", "OK", 105, y, 50, 14), (2, "button", "Cancel", 160, y, 50, 14), (IDC_PREVIOUS, "button", "Previous", 10, y, 50, 14) });
		// Drops the last first rows: nothing for a provider, and the Previous button for an
		// intermediary.
		rows.RemoveRange(rows.Count - first, first);
		return rows.ToArray();
	}
}
