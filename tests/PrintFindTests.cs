/*
 * Runs the find and print commands against an app built with quiet set. The printed output is read
 * from Pcp01-print.txt, split into pages at form feeds. Start builds the app and returns the
 * document, Command sends WM_COMMAND to the frame, and Claim reads the current claim.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public unsafe class PrintFindTests
{
	static byte* Start()
	{
		Module1.quiet = true;
		Module1.theApp = Module1.AppConstruct((CPcp01App*)Module1.@new(172u));
		Module1.AppInitInstance(Module1.theApp, new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "sample.835") });
		return (byte*)Module1.theDoc;
	}

	static void Command(uint id) => Module1.SendMessageA(*(int*)((byte*)Module1.theFrame + 32), Module1.WM_COMMAND, id, 0);

	static int Claim => Module1.PositionGetClaim((CSegmentFilePosition*)((byte*)Module1.theDoc + 216));

	static string[] Pages(uint id)
	{
		Command(id);
		return File.ReadAllText("Pcp01-print.txt").Split('\f');
	}

	static string[] Lines(byte* a) => Enumerable.Range(0, Module1.ArrayGetSize(a)).Select(i => Module1.StringArrayGetAt((CStringArray*)a, i)).ToArray();

	[Fact]
	public void FindThenFindNextLandOnMatchesInEachView()
	{
		Start();
		// findPosition 1 makes Find skip row 0 and land on the first smith at row 2.
		Module1.findPosition = 1;
		using (Pcp01.AllClaimFind find = new Pcp01.AllClaimFind())
		{
			find.text.Text = "smith";
			find.Find();
		}
		Assert.Equal(2, Module1.findPosition);
		// cig moves the all-claims view to row 2, so Find Next goes on to the next match at 17. A
		// search with no match leaves the claim where it was.
		Module1.cig(*(CAllClaimsView**)((byte*)Module1.theFrame + 200), 2);
		Command(Module1.ID_FIND_NEXT);
		Assert.Equal(17, Claim);
		Module1.findText = "no such text";
		Command(Module1.ID_FIND_NEXT);
		Assert.Equal(17, Claim);
		Module1.findText = "Smith";
		foreach (uint view in new[] { Module1.ID_VIEW_ONECLAIM, Module1.ID_VIEW_BILLTYPE })
		{
			Command(view);
			Module1.PositionSetClaim((CSegmentFilePosition*)((byte*)Module1.theDoc + 216), 2);
			Command(Module1.ID_FIND_NEXT);
			Assert.Equal(17, Claim);
		}
	}

	[Fact]
	public void PrintingGivesEveryRowAndOneClaimModes()
	{
		byte* doc = Start();
		int n = Module1.SegmentFileGetClaimCount((CSegmentFile*)(doc + 244));
		string[] rows = new string[n];
		for (int i = 0; i < n; i++)
		{
			rows[i] = Module1.ClaimRowText((CPcp01Doc*)doc, i);
		}
		// Two prints give the same single page with one row per claim, so printing again neither
		// repeats nor loses rows.
		Assert.Equal(rows, Pages(Module1.ID_FILE_PRINT).Single().Split('\n'));
		Assert.Equal(rows, Pages(Module1.ID_FILE_PRINT).Single().Split('\n'));
		Command(Module1.ID_VIEW_ONECLAIM);
		byte* view = (byte*)*(int*)((byte*)Module1.theFrame + 204);
		Module1.ckf((COneClaimView*)view, 3);
		// Print claim outputs the one-claim view's lines at + 140 followed by those at + 160.
		Assert.Equal(Lines(view + 140).Concat(Lines(view + 160)), Pages(Module1.ID_PRINT_CLAIM).Single().Split('\n'));
		string[] all = Enumerable.Range(0, n).SelectMany(i =>
		{
			Module1.ckf((COneClaimView*)view, i);
			// Print all claims joins each claim's lines with a blank line between them. Pages hold
			// 60 lines, so 130 lines would give (130 + 59) / 60 = 3 pages, all full but the last.
			// The current claim returns to 3 afterwards.
			return (i > 0 ? new[] { "" } : new string[0]).Concat(Lines(view + 140)).Concat(Lines(view + 160));
		}).ToArray();
		Module1.ckf((COneClaimView*)view, 3);
		string[][] pages = Pages(Module1.ID_PRINT_ALL_CLAIMS).Select(p => p.Split('\n')).ToArray();
		Assert.Equal((all.Length + 59) / 60, pages.Length);
		Assert.All(pages.Take(pages.Length - 1), p => Assert.Equal(60, p.Length));
		Assert.Equal(all, pages.SelectMany(p => p));
		Assert.Equal(3, Claim);
	}
}
