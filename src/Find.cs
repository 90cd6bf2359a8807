using System.Windows.Forms;

internal partial class Module1
{
	// Set by tests: "not found" is not shown.
	internal static bool quiet;

	internal static void NotFound(string text)
	{
		if (!quiet)
		{
			MessageBox.Show(text + " not found");
		}
	}

	/// <summary>
	/// Find Next: the last find text from the claim given; the hit (or -1) is kept in results.
	/// </summary>
	internal static unsafe int FindNext(CView* e, int iStart, FindDlgResults* results)
	{
		int claim = *(int*)results = FindClaim((CPcp01Doc*)*(int*)((byte*)e + 116), findText, iStart);
		if (claim == -1)
		{
			NotFound(findText);
		}
		else
		{
			PositionSetClaim((CSegmentFilePosition*)(*(int*)((byte*)e + 116) + 216), claim);
		}
		return claim;
	}

	internal static unsafe void AllClaimsViewFindNext(CAllClaimsView* e, int iStart, FindDlgResults* results)
	{
		int claim = FindNext((CView*)e, iStart, results);
		if (claim != -1)
		{
			cig(e, claim);
		}
	}

	internal static unsafe void BillTypeSummaryViewFindNext(CBillTypeSummaryView* e, int iStart, FindDlgResults* results)
	{
		if (FindNext((CView*)e, iStart, results) != -1)
		{
			ciq(e, null, 0, null);
		}
	}

	internal static unsafe void OneClaimViewFindNext(COneClaimView* e, int iStart, FindDlgResults* results)
	{
		if (FindNext((CView*)e, iStart, results) != -1)
		{
			cke(e);
		}
	}
}
