/*
 * Prints the All Claims and One Claim views one page of PageLines lines at a time, taking the
 * 1-based page number from pInfo offset 20. After each page, a view sets its more-pages flag
 * (offset 428 or 248) to 1 only while lines remain past that page, and cif and cld copy that flag
 * into pInfo.
 */
using System.Collections.Generic;

internal partial class Module1
{
	/// <summary>
	/// File › Print in All Claims: cif stops at page 1 unless +428 is set, so the job sets it first.
	/// </summary>
	internal static unsafe void AllClaimsViewOnFilePrint(CAllClaimsView* e)
	{
		*(int*)((byte*)e + 428) = 1;
		ViewOnFilePrint((CView*)e);
	}

	internal static unsafe void AllClaimsViewOnPrint(CAllClaimsView* e, CDC* pDC, CPrintInfo* pInfo)
	{
		CPcp01Doc* document = (CPcp01Doc*)*(int*)((byte*)e + 116);
		// Example: with PageLines 50, page 3 starts at claim 100 and prints claims 100 to 149, or
		// fewer if the file ends first.
		int first = (*(int*)((byte*)pInfo + 20) - 1) * PageLines, claims = SegmentFileGetClaimCount((CSegmentFile*)((byte*)document + 244));
		for (int claim = first; claim < claims && claim < first + PageLines; claim++)
		{
			TextOut(pDC, 0, claim - first, ClaimRowText(document, claim));
		}
		*(int*)((byte*)e + 428) = first + PageLines < claims ? 1 : 0;
	}

	/// <summary>
	/// Mode 2 builds every claim's lines, else the current claim's; the position is put back.
	/// </summary>
	internal static unsafe void OneClaimViewOnPrint(COneClaimView* e, CDC* pDC, CPrintInfo* pInfo)
	{
		CPcp01Doc* document = (CPcp01Doc*)*(int*)((byte*)e + 116);
		CSegmentFilePosition* position = (CSegmentFilePosition*)((byte*)document + 216);
		bool all = *(int*)((byte*)e + 124) == 2;
		int current = PositionGetClaim(position), page = *(int*)((byte*)pInfo + 20), first = (page - 1) * PageLines;
		List<string> lines = new List<string>();
		for (int claim = all ? 0 : current; claim < (all ? SegmentFileGetClaimCount((CSegmentFile*)((byte*)document + 244)) : current + 1); claim++)
		{
			// ClaimLines reads the document's current claim, so the position is moved to each
			// claim in turn.
			PositionSetClaim(position, claim);
			ClaimLines(document, (CStringArray*)((byte*)e + 140), (CStringArray*)((byte*)e + 160), 0);
			if (lines.Count > 0)
			{
				lines.Add("");
			}
			for (int offset = 140; offset <= 160; offset += 20)
			{
				for (int i = 0; i < ArrayGetSize((byte*)e + offset); i++)
				{
					lines.Add(StringArrayGetAt((CStringArray*)((byte*)e + offset), i));
				}
			}
		}
		// The loop left the view's arrays holding the last claim, so the position and lines are
		// restored.
		PositionSetClaim(position, current);
		ClaimLines(document, (CStringArray*)((byte*)e + 140), (CStringArray*)((byte*)e + 160), 0);
		for (int i = 0; i < lines.Count; i++)
		{
			if (clg(e, page, i, first, first + PageLines, PageLines) != 0)
			{
				TextOut(pDC, 0, i - first, lines[i]);
			}
		}
		*(int*)((byte*)e + 248) = first + PageLines < lines.Count ? 1 : 0;
	}
}
