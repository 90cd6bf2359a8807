/*
 * Drives the running application through its frame window. Each test builds a fresh app that has
 * opened the sample 835 file from the data folder. It sends menu command ids to the frame as
 * WM_COMMAND messages and reads results back through the views, list box and status strip, reached
 * by fixed offsets into the frame and document. Start must run before any property is read,
 * because every accessor dereferences the frame or document it sets up. Dispose destroys the frame
 * so the next test starts over.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

public unsafe class AppTests : IDisposable
{
	internal static void Start()
	{
		// theApp must be assigned before AppInitInstance, which receives it along with the sample
		// path as its argument list.
		Module1.theApp = Module1.AppConstruct((CPcp01App*)Module1.@new(172u));
		Module1.AppInitInstance(Module1.theApp, new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "sample.835") });
		Module1.WindowControl(Module1.theFrame).Show();
	}

	internal static void Command(uint id)
	{
		// The int at frame + 32 serves as the window handle, and lParam 0 sends the command as if
		// it had no control source.
		Module1.SendMessageA(*(int*)((byte*)Module1.theFrame + 32), Module1.WM_COMMAND, id, 0);
	}

	/// <summary>
	/// View pointers are 4-byte slots from frame + 200: slot 0 is the all-claims view, 1 the
	/// one-claim view, and 2 and 3 the views shown after the bill type and provider commands.
	/// </summary>
	internal static byte* View(int i) => (byte*)*(int*)((byte*)Module1.theFrame + 200 + i * 4);
	internal static string Text(void* wnd) => Module1.WindowControl(wnd).Text;

	/// <summary>
	/// This is the zero-based claim index: row 3 on page 2 reads 23 (20 rows per page + 3), while
	/// the status line counts it as 24.
	/// </summary>
	static int Claim => *(int*)((byte*)Module1.theDoc + 216 + 12);
	static byte* AllClaims => View(0);
	static ListBox List => (ListBox)Module1.WindowControl(*(int*)(AllClaims + 164));
	static string Status => ((StatusStrip)Module1.WindowControl(*(int*)((byte*)Module1.theFrame + 128))).Items[0].Text;

	public AppTests()
	{
		Start();
	}

	public void Dispose()
	{
		Module1.WindowControl(Module1.theFrame).Dispose();
	}

	[Fact]
	public void AllClaimsPagesStopAtBothEnds()
	{
		// Page 1 holds 20 of the 27 claims. A second ID_NEXT on page 2 changes nothing, leaving 7
		// rows from PCN1021, and two ID_PREVIOUS calls stop at page 1.
		Assert.Equal(20, List.Items.Count);
		Assert.StartsWith("PCN1001", (string)List.Items[0]);
		Assert.Contains("Page 1 of 2", Status);
		Command(Module1.ID_NEXT);
		Assert.Contains("Page 2 of 2", Status);
		Command(Module1.ID_NEXT);
		Assert.Equal(7, List.Items.Count);
		Assert.StartsWith("PCN1021", (string)List.Items[0]);
		Command(Module1.ID_PREVIOUS);
		Command(Module1.ID_PREVIOUS);
		Assert.StartsWith("PCN1001", (string)List.Items[0]);
	}

	[Fact]
	public void ARowClickedSetsTheClaimAndStatusText()
	{
		Command(Module1.ID_NEXT);
		List.SelectedIndex = 3;
		Assert.Equal(23, Claim);
		Assert.Contains("Claim 24 of 27", Status);
		Assert.Equal(Module1.ManagedString(Module1.noCrCodeText), Module1.WindowControl(*(int*)(AllClaims + 288)).Text);
		// The control at AllClaims + 288 shows the no-CR-code text for the selected claim and is
		// hidden after ID_VIEW_STATUSLINE.
		Command(Module1.ID_VIEW_STATUSLINE);
		Assert.False(Module1.WindowControl(*(int*)(AllClaims + 288)).Visible);
	}

	[Fact]
	public void OneClaimFollowsAllClaimsAndStopsAtTheLast()
	{
		List.SelectedIndex = 2;
		Command(Module1.ID_VIEW_ONECLAIM);
		Assert.Contains("PCN1003", Text((void*)*(int*)(View(1) + 132)));
		Command(Module1.ID_NEXT);
		Assert.Contains("PCN1004", Text((void*)*(int*)(View(1) + 132)));
		Assert.Contains("Claim 4 of 27", Status);
		// WM_USER + 1 with wParam 26 goes to the one-claim view's window. ID_NEXT then stays on
		// PCN1027, the last claim, and back in all claims row 6 of page 2 (26 - 20) is selected.
		Module1.SendMessageA(*(int*)(View(1) + 32), Module1.WM_USER + 1, 26u, 0);
		Command(Module1.ID_NEXT);
		Assert.Contains("PCN1027", Text((void*)*(int*)(View(1) + 132)));
		Command(Module1.ID_VIEW_ALLCLAIMS);
		Assert.Equal(6, List.SelectedIndex);
	}

	[Fact]
	public void SummariesWalkTheirGroups()
	{
		// Each summary view walks its own group on ID_NEXT: the second bill type page differs from
		// the first and shows 1075.00, and the provider view moves on to the second provider.
		Command(Module1.ID_VIEW_BILLTYPE);
		string first = Text(View(2));
		Command(Module1.ID_NEXT);
		Assert.NotEqual(first, Text(View(2)));
		Assert.Contains("1075.00", Text(View(2)));
		Command(Module1.ID_VIEW_PROVIDER);
		Assert.Contains("GOOD HEALTH CLINIC", Text(View(3)));
		Command(Module1.ID_NEXT);
		Assert.Contains("RIVERSIDE MEDICAL GROUP", Text(View(3)));
	}
}
