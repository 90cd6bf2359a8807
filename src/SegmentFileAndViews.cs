/*
 * Reads records at fixed byte offsets: segments and their elements, a segment file with its line
 * store, counts and separator bytes, and a claim/bill-type/provider position. It also holds the
 * handlers of the claim list, single-claim, bill-type summary and provider views. Segment methods
 * pass the addresses of their elements to cpf together with an element array; the elements sit 24
 * bytes apart starting at offset 1040. Every view reaches its document through the pointer at its
 * own offset 116 and uses the one CSegmentFilePosition at offset 216 of that document, so a move
 * made in one view changes what the others read next. The claim find commands share the static
 * findPosition, and each view factory frees its allocation if the constructor throws.
 */
#pragma warning disable 108

internal partial class Module1
{
	/// <summary>
	/// Passes four elements to cpf, at offsets 1040, 1064, 1088 and 1112, in that order. Each call
	/// also receives pElems and the int read at offset 8 of pElems at the moment of that call.
	/// </summary>
	internal static unsafe void cba(CRdmSegment* e, CPtrArray* pElems)
	{
		for (int offset = 1040; offset <= 1112; offset += 24)
		{
			cpf(pElems, *(int*)((byte*)pElems + 8), (byte*)e + offset);
		}
	}

	/// <summary>
	/// Offset 1064 is (1064 - 1040) / 24 = 1 element past the first, so this returns the value of
	/// the second element.
	/// </summary>
	internal static unsafe sbyte* cbc(CRefSegment* e)
	{
		return ElementGetValue((CElement*)((byte*)e + 1064));
	}

	/// <summary>
	/// Uses the same four offsets as cba, from 1040 to 1112 in steps of 24, for a CRefSegment.
	/// </summary>
	internal static unsafe void cbe(CRefSegment* e, CPtrArray* pElems)
	{
		for (int offset = 1040; offset <= 1112; offset += 24)
		{
			cpf(pElems, *(int*)((byte*)pElems + 8), (byte*)e + offset);
		}
	}

	/// <summary>
	/// SegmentFileGetLineCount and SegmentFileGetLine both use this to size the line store at
	/// offset 116 of a segment file.
	/// </summary>
	internal static unsafe int HugeArrayGetSize(CHugeArray* e)
	{
		return *(int*)((byte*)e + 20);
	}

	/// <summary>
	/// Unlocks the text before freeing the handle it was locked from. Each field is zeroed after
	/// use, so a second call skips both Win32 calls. After that it empties the line store and the
	/// three arrays at offsets 72, 52 and 32.
	/// </summary>
	internal static unsafe void SegmentFileClose(CSegmentFile* e)
	{
		if (*(int*)((byte*)e + 8) != 0)
		{
			GlobalUnlock(*(int*)((byte*)e + 4));
			*(int*)((byte*)e + 8) = 0;
		}
		int handle = *(int*)((byte*)e + 4);
		if (handle != 0)
		{
			GlobalFree(handle);
			*(int*)((byte*)e + 4) = 0;
		}
		HugeArrayRemoveAll((CHugeArray*)((byte*)e + 116));
		ctl((CDWordArray*)((byte*)e + 72), 0, -1);
		ctl((CDWordArray*)((byte*)e + 52), 0, -1);
		ctl((CDWordArray*)((byte*)e + 32), 0, -1);
	}

	internal static unsafe sbyte* SegmentFileGetLine(CSegmentFile* e, int iIndex, sbyte * cpTarget, int iMaxLen)
	{
		// A null target or a negative index returns null and copies nothing.
		if (cpTarget != null && iIndex >= 0)
		{
			CHugeArray* lines = (CHugeArray*)((byte*)e + 116);
			if (iIndex <= HugeArrayGetSize(lines))
			{
				// A negative iMaxLen copies the whole line. Any other value is passed to _hstrncpy
				// as the limit.
				if (iMaxLen < 0)
				{
					_hstrcpy(cpTarget, (sbyte*)HugeArrayGetAt(lines, iIndex));
				}
				else
				{
					_hstrncpy(cpTarget, (sbyte*)HugeArrayGetAt(lines, iIndex), iMaxLen);
				}
				return cpTarget;
			}
		}
		return null;
	}

	internal static unsafe int SegmentFileGetLineCount(CSegmentFile* e)
	{
		return HugeArrayGetSize((CHugeArray*)((byte*)e + 116));
	}

	/// <summary>
	/// Offset 80 lies 8 bytes into the array at 72, and offset 40 (claim count) lies 8 bytes into
	/// the array at 32. That is the same relative slot that the cpf callers read from pElems.
	/// </summary>
	internal static unsafe int SegmentFileGetProviderCount(CSegmentFile* e)
	{
		return *(int*)((byte*)e + 80);
	}

	internal static unsafe int SegmentFileGetClaimCount(CSegmentFile* e)
	{
		return *(int*)((byte*)e + 40);
	}

	internal static unsafe int SegmentFileGetLength(CSegmentFile* e)
	{
		return *(int*)((byte*)e + 20);
	}

	internal static unsafe sbyte SegmentFileGetElementSeparator(CSegmentFile* e)
	{
		return *((sbyte*)e + 93);
	}

	internal static unsafe sbyte SegmentFileGetComponentSeparator(CSegmentFile* e)
	{
		return *((sbyte*)e + 94);
	}

	/// <summary>
	/// Scans at most 106 counted characters of the buffer, stopping early at a NUL. CR and LF are
	/// skipped without advancing position, so a header broken across lines is indexed as one run of
	/// text. Characters 3, 104 and 105 are kept at bytes 93, 94 and 92;
	/// SegmentFileGetElementSeparator and SegmentFileGetComponentSeparator read the first two.
	/// </summary>
	internal static unsafe void SegmentFileReadSeparators(CSegmentFile* e)
	{
		// The text pointer is the same field at offset 8 that SegmentFileClose unlocks, so this
		// must run while the text is locked.
		sbyte* text = (sbyte*)*(int*)((byte*)e + 8);
		int position = 0;
		for (; *text != 0 && position <= 105; text++)
		{
			sbyte c = *text;
			if (c == 13 || c == 10)
			{
				continue;
			}
			if (position == 3)
			{
				*((sbyte*)e + 93) = c;
			}
			else if (position == 104)
			{
				*((sbyte*)e + 94) = c;
			}
			else if (position == 105)
			{
				*((sbyte*)e + 92) = c;
			}
			// Only characters other than CR and LF advance the position. For the text "AB", CR,
			// LF, "CD", C gets position 2 and D gets position 3, so D is stored at byte 93.
			position++;
		}
	}

	internal static unsafe sbyte* SegmentGetId(CSegment* e)
	{
		return (sbyte*)*(int*)((byte*)e + 4);
	}

	internal static unsafe int SegmentIsEmpty(CSegment* e)
	{
		// Returns 1 while the byte at offset 12 is zero; SegmentSetEmpty clears that byte.
		return *((sbyte*)e + 12) == 0 ? 1 : 0;
	}

	internal static unsafe void SegmentSetEmpty(CSegment* e)
	{
		*((sbyte*)e + 12) = 0;
	}

	/// <summary>
	/// A missing value reads as 0, same as in ElementGetInt.
	/// </summary>
	internal static unsafe double ElementGetDouble(CElement* e)
	{
		sbyte* value = (sbyte*)*(int*)((byte*)e + 8);
		return value != null ? atof(value) : 0d;
	}

	internal static unsafe int ElementGetInt(CElement* e)
	{
		sbyte* value = (sbyte*)*(int*)((byte*)e + 8);
		return value != null ? atoi(value) : 0;
	}

	internal static unsafe sbyte* ElementGetHeader(CElement* e)
	{
		return (sbyte*)*(int*)((byte*)e + 4);
	}

	internal static unsafe void ElementSetHeader(CElement* e, sbyte * cpHeader)
	{
		*(int*)((byte*)e + 4) = (int)cpHeader;
	}

	/// <summary>
	/// A null cpCompare matches only a null value. A non-null cpCompare never matches a null value.
	/// Two non-null strings match when strcmp returns 0, which gives 1.
	/// </summary>
	internal static unsafe int ElementEquals(CElement* e, sbyte * cpCompare)
	{
		sbyte* value = (sbyte*)*(int*)((byte*)e + 8);
		if (cpCompare == null)
		{
			return value == null ? 1 : 0;
		}
		if (value != null)
		{
			return strcmp(cpCompare, value) == 0 ? 1 : 0;
		}
		return 0;
	}

	/// <summary>
	/// Only the pointer is stored and nothing is copied, so the buffer must stay alive as long as
	/// the element reads it. ElementSetHeader stores its pointer at offset 4 in the same way.
	/// </summary>
	internal static unsafe sbyte* ElementSetValue(CElement* e, sbyte * cpBuffer)
	{
		*(int*)((byte*)e + 8) = (int)cpBuffer;
		return cpBuffer;
	}

	/// <summary>
	/// Zeroes the claim line (8), claim (12), bill type (16), bill type line (20) and provider (24)
	/// fields. The Position getters and the IsFirst checks read these same fields.
	/// </summary>
	internal static unsafe void PositionReset(CSegmentFilePosition* e)
	{
		*(int*)((byte*)e + 8) = 0;
		*(int*)((byte*)e + 12) = 0;
		*(int*)((byte*)e + 16) = 0;
		*(int*)((byte*)e + 20) = 0;
		*(int*)((byte*)e + 24) = 0;
	}

	internal static unsafe int PositionGetClaimLine(CSegmentFilePosition* e)
	{
		return *(int*)((byte*)e + 8);
	}

	internal static unsafe int PositionGetClaim(CSegmentFilePosition* e)
	{
		return *(int*)((byte*)e + 12);
	}

	internal static unsafe int PositionGetBillTypeLine(CSegmentFilePosition* e)
	{
		return *(int*)((byte*)e + 20);
	}

	/// <summary>
	/// Moves the claim index at offset 12 forward by one; PositionNextBillType and
	/// PositionNextProvider do the same for offsets 16 and 24.
	/// </summary>
	internal static unsafe void PositionNextClaim(CSegmentFilePosition* e)
	{
		PositionIsLastClaim(e);
		PositionSetClaim(e, *(int*)((byte*)e + 12) + 1);
	}

	internal static unsafe void PositionNextBillType(CSegmentFilePosition* e)
	{
		PositionIsLastBillType(e);
		PositionSetBillType(e, *(int*)((byte*)e + 16) + 1);
	}

	internal static unsafe void PositionNextProvider(CSegmentFilePosition* e)
	{
		PositionIsLastProvider(e);
		PositionSetProvider(e, *(int*)((byte*)e + 24) + 1);
	}

	/// <summary>
	/// This is the reverse of the Next methods: it steps the index at offset 12 back by one through
	/// PositionSetClaim. PositionIsFirstClaim reports index 0.
	/// </summary>
	internal static unsafe void PositionPreviousClaim(CSegmentFilePosition* e)
	{
		PositionIsFirstClaim(e);
		PositionSetClaim(e, *(int*)((byte*)e + 12) - 1);
	}

	internal static unsafe void PositionPreviousBillType(CSegmentFilePosition* e)
	{
		PositionIsFirstBillType(e);
		PositionSetBillType(e, *(int*)((byte*)e + 16) - 1);
	}

	internal static unsafe void PositionPreviousProvider(CSegmentFilePosition* e)
	{
		PositionIsFirstProvider(e);
		PositionSetProvider(e, *(int*)((byte*)e + 24) - 1);
	}

	internal static unsafe int PositionIsFirstClaim(CSegmentFilePosition* e)
	{
		return *(int*)((byte*)e + 12) == 0 ? 1 : 0;
	}

	internal static unsafe int PositionIsFirstBillType(CSegmentFilePosition* e)
	{
		return *(int*)((byte*)e + 16) == 0 ? 1 : 0;
	}

	internal static unsafe int PositionIsFirstProvider(CSegmentFilePosition* e)
	{
		return *(int*)((byte*)e + 24) == 0 ? 1 : 0;
	}

	internal static unsafe void ExceptionLinkDestruct(AFX_EXCEPTION_LINK* e)
	{
		AfxTryCleanup();
	}

	internal static unsafe sbyte* cea(CSeSegment* e)
	{
		return ElementGetValue((CElement*)((byte*)e + 1040));
	}

	/// <summary>
	/// Gives cpf the two elements at offsets 1040 and 1064. The first of them is the one that cea
	/// reads.
	/// </summary>
	internal static unsafe void cec(CSeSegment* e, CPtrArray* pElems)
	{
		cpf(pElems, *(int*)((byte*)pElems + 8), (byte*)e + 1040);
		cpf(pElems, *(int*)((byte*)pElems + 8), (byte*)e + 1064);
	}

	/// <summary>
	/// Registers AppDestruct to run at process exit.
	/// </summary>
	internal static unsafe void RegisterAppDestruct()
	{
		_atexit_m(&AppDestruct);
	}

	internal static unsafe sbyte* cfq(CStSegment* e)
	{
		return ElementGetValue((CElement*)((byte*)e + 1064));
	}

	/// <summary>
	/// Offsets 1040 to 1088 in steps of 24 give three elements.
	/// </summary>
	internal static unsafe void cfs(CStSegment* e, CPtrArray* pElems)
	{
		for (int offset = 1040; offset <= 1088; offset += 24)
		{
			cpf(pElems, *(int*)((byte*)pElems + 8), (byte*)e + offset);
		}
	}

	/// <summary>
	/// Offsets 1040 to 1520 give (1520 - 1040) / 24 + 1 = 21 elements.
	/// </summary>
	internal static unsafe void cfw(CSvcSegment* e, CPtrArray* pElems)
	{
		for (int offset = 1040; offset <= 1520; offset += 24)
		{
			cpf(pElems, *(int*)((byte*)pElems + 8), (byte*)e + offset);
		}
	}

	/// <summary>
	/// Offset 1088 is the third element, since (1088 - 1040) / 24 = 2.
	/// </summary>
	internal static unsafe sbyte* cga(CTrnSegment* e)
	{
		return ElementGetValue((CElement*)((byte*)e + 1088));
	}

	internal static unsafe void cgc(CTrnSegment* e, CPtrArray* pElems)
	{
		for (int offset = 1040; offset <= 1112; offset += 24)
		{
			cpf(pElems, *(int*)((byte*)pElems + 8), (byte*)e + offset);
		}
	}

	/// <summary>
	/// Offsets 1040 to 1472 give 432 / 24 + 1 = 19 elements.
	/// </summary>
	internal static unsafe void cgf(CTs2Segment* e, CPtrArray* pElems)
	{
		for (int offset = 1040; offset <= 1472; offset += 24)
		{
			cpf(pElems, *(int*)((byte*)pElems + 8), (byte*)e + offset);
		}
	}

	internal static unsafe sbyte* cgh(CTs3Segment* e)
	{
		return ElementGetValue((CElement*)((byte*)e + 1040));
	}

	/// <summary>
	/// Offsets 1040 to 1592 give 552 / 24 + 1 = 24 elements. cgh reads the first of them.
	/// </summary>
	internal static unsafe void cgj(CTs3Segment* e, CPtrArray* pElems)
	{
		for (int offset = 1040; offset <= 1592; offset += 24)
		{
			cpf(pElems, *(int*)((byte*)pElems + 8), (byte*)e + offset);
		}
	}

	/// <summary>
	/// Points the single element at offset 1040 at the bytes from offset 12 of the same segment.
	/// The value therefore lives exactly as long as the segment does.
	/// </summary>
	internal static unsafe void cgn(CUnknownSegment* e)
	{
		ElementSetValue((CElement*)((byte*)e + 1040), (sbyte*)((byte*)e + 12));
	}

	internal static unsafe void cgo(CUnknownSegment* e, CPtrArray* pElems)
	{
		cpf(pElems, *(int*)((byte*)pElems + 8), (byte*)e + 1040);
	}

	/// <summary>
	/// Allocates 436 bytes and constructs the view in them with cgs. If the allocation returns
	/// null, the result is null. If cgs throws, constructed stays false and the finally block frees
	/// the memory with DeletePointer before the exception continues. cii, cjf, cjt and cll follow
	/// the same pattern with their own sizes.
	/// </summary>
	internal static unsafe CObject* cgp()
	{
		CAllClaimsView* memory = (CAllClaimsView*)@new(436u);
		bool constructed = false;
		CAllClaimsView* view;
		try
		{
			view = memory != null ? cgs(memory) : null;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor(&DeletePointer, memory);
			}
		}
		return (CObject*)view;
	}

	internal static unsafe CRuntimeClass* cgq()
	{
		return ctg();
	}

	/// <summary>
	/// Zeroes the ints at offsets 4 to 36, except offset 20, which is not written. It returns the
	/// same pointer so it can be chained.
	/// </summary>
	internal static unsafe CAllClaimsView.tag_m_Prt* cgu(CAllClaimsView.tag_m_Prt* e)
	{
		*(int*)((byte*)e + 4) = 0;
		*(int*)((byte*)e + 8) = 0;
		*(int*)((byte*)e + 12) = 0;
		*(int*)((byte*)e + 16) = 0;
		*(int*)((byte*)e + 24) = 0;
		*(int*)((byte*)e + 28) = 0;
		*(int*)((byte*)e + 32) = 0;
		*(int*)((byte*)e + 36) = 0;
		return e;
	}

	internal static unsafe AFX_MSGMAP* cgw(CAllClaimsView* e)
	{
		return cgx();
	}

	/// <summary>
	/// Both resizing and scrolling (chg) end in chh. Resizing passes the new size, and scrolling
	/// passes 0, 0.
	/// </summary>
	internal static unsafe void chb(CAllClaimsView* e, uint nType, int cx, int cy)
	{
		ctd((CWnd*)e);
		chh(e, cx, cy);
	}

	internal static unsafe void chc(CAllClaimsView* e, CDC* pDC)
	{
	}

	internal static unsafe void chd(CAllClaimsView* e, CWnd* pOldWnd)
	{
		cub((CWnd*)e, pOldWnd);
		cql((CWnd*)((byte*)e + 132));
	}

	internal static unsafe void che(CAllClaimsView* e, int claim)
	{
		cig(e, claim);
	}

	internal static unsafe void chf(CAllClaimsView* e, uint nState, CWnd* pWndOther, int bMinimized)
	{
		// The values 1 and 2 are the Win32 WA_ACTIVE and WA_CLICKACTIVE states. A deactivation (0)
		// leaves focus alone.
		if (nState == 1u || nState == 2u)
		{
			cql((CWnd*)((byte*)e + 132));
		}
	}

	internal static unsafe void chg(CAllClaimsView* e, uint nSBCode, uint nPos, CScrollBar* pScrollBar)
	{
		chh(e, 0, 0);
	}

	/// <summary>
	/// LB_SETCURSEL and LB_GETCURSEL go to the list at offset 164. A claim maps to
	/// page claim / claimsPerPage and row claim % claimsPerPage. For example, with claimsPerPage at
	/// 20, claim 45 is page 2, row 5.
	/// </summary>
	internal static unsafe void chk(CAllClaimsView* e, CView* pSender, int lHint, CObject* pHint)
	{
		IsWindowVisible(*(int*)((byte*)e + 32));
		CPcp01Doc* document = (CPcp01Doc*)*(int*)((byte*)e + 116);
		cql((CWnd*)((byte*)e + 132));
		CSegmentFilePosition* position = (CSegmentFilePosition*)((byte*)document + 216);
		int claim = PositionGetClaim(position);
		*(int*)((byte*)e + 372) = claim / claimsPerPage;
		// chj runs after the page is stored at 372 and before LB_SETCURSEL, which picks a row
		// inside that page.
		chj(e);
		SendMessageA(*(int*)((byte*)e + 164), LB_SETCURSEL, (uint)(claim % claimsPerPage), 0);
		int selected = SendMessageA(*(int*)((byte*)e + 164), LB_GETCURSEL, 0u, 0);
		// The claim is rebuilt from the row the list box actually reports, so the document
		// position follows the visible selection. With claimsPerPage 20, page 2 and row 5 give 45
		// again.
		PositionSetClaim(position, *(int*)((byte*)e + 372) * claimsPerPage + selected);
		chi(e);
	}

	/// <summary>
	/// Runs when the list selection changes. It turns the page at 372 and the selected row into a
	/// claim index and stores it in the shared position. It sets the label at 256 from that claim's
	/// CR-code check. It also saves the same index at 416, where cid starts its next search.
	/// </summary>
	internal static unsafe void chl(CAllClaimsView* e)
	{
		CPcp01Doc* document = (CPcp01Doc*)*(int*)((byte*)e + 116);
		int selected = SendMessageA(*(int*)((byte*)e + 164), LB_GETCURSEL, 0u, 0);
		CSegmentFilePosition* position = (CSegmentFilePosition*)((byte*)document + 216);
		PositionSetClaim(position, *(int*)((byte*)e + 372) * claimsPerPage + selected);
		if (ClaimHasCRCode(document, PositionGetClaimLine(position)) != 0)
		{
			SetWindowText((CWnd*)((byte*)e + 256), crCodeText);
		}
		else
		{
			SetWindowText((CWnd*)((byte*)e + 256), noCrCodeText);
		}
		selected = SendMessageA(*(int*)((byte*)e + 164), LB_GETCURSEL, 0u, 0);
		*(int*)((byte*)e + 416) = *(int*)((byte*)e + 372) * claimsPerPage + selected;
		chi(e);
	}

	/// <summary>
	/// Flips the int at 124 between 0 and 1. Any nonzero value becomes 0, and 0 becomes 1.
	/// </summary>
	internal static unsafe void chn(CAllClaimsView* e)
	{
		*(int*)((byte*)e + 124) = *(int*)((byte*)e + 124) == 0 ? 1 : 0;
		chh(e, 0, 0);
	}

	internal static unsafe void cho(CAllClaimsView* e)
	{
		int page = *(int*)((byte*)e + 372);
		// Paging forward stops at lastPage; paging back (chp) stops at 0.
		if (page != lastPage)
		{
			*(int*)((byte*)e + 372) = page + 1;
		}
		chj(e);
	}

	internal static unsafe void chp(CAllClaimsView* e)
	{
		// chj runs even when the page is already 0 and does not change.
		int page = *(int*)((byte*)e + 372);
		if (page != 0)
		{
			*(int*)((byte*)e + 372) = page - 1;
		}
		chj(e);
	}

	/// <summary>
	/// The int at offset 8 of pInfo is 1 only while ctw runs. It is cleared before ctw's result is
	/// returned. cjb and clc do the same.
	/// </summary>
	internal static unsafe int chv(CAllClaimsView* e, CPrintInfo* pInfo)
	{
		*(int*)((byte*)pInfo + 8) = 1;
		int result = ctw((CView*)e, pInfo);
		*(int*)((byte*)pInfo + 8) = 0;
		return result;
	}

	internal static unsafe void cib(CAllClaimsView* e)
	{
		int selected = SendMessageA(*(int*)((byte*)e + 164), LB_GETCURSEL, 0u, 0);
		int claim = *(int*)((byte*)e + 372) * claimsPerPage + selected;
		// The search wraps: from claim lastClaim it restarts at 0, otherwise it starts at the next
		// claim. The dialog leaves findPosition at -1 when nothing is found, and the view then stays put.
		if (claim == lastClaim)
		{
			findPosition = 0;
		}
		else
		{
			findPosition = claim + 1;
		}
		// The using block disposes the dialog after ShowDialog returns, on both the found and the
		// not-found path.
		using (Pcp01.AllClaimFind dialog = new Pcp01.AllClaimFind())
		{
			dialog.ShowDialog();
			if (findPosition != -1)
			{
				cig(e, findPosition);
			}
		}
	}

	/// <summary>
	/// Searches from the claim after the one last stored at 416, with the find results kept at
	/// offset 420.
	/// </summary>
	internal static unsafe void cid(CAllClaimsView* e)
	{
		AllClaimsViewFindNext(e, *(int*)((byte*)e + 416) + 1, (FindDlgResults*)((byte*)e + 420));
	}

	/// <summary>
	/// Copies the int at 428 into offset 16 of pInfo, but only after ctv has run and only when
	/// pInfo is not null.
	/// </summary>
	internal static unsafe void cif(CAllClaimsView* e, CDC* pDC, CPrintInfo* pInfo)
	{
		ctv((CView*)e, pDC, pInfo);
		if (pInfo != null)
		{
			*(int*)((byte*)pInfo + 16) = *(int*)((byte*)e + 428);
		}
	}

	/// <summary>
	/// Moves every view to the given claim, because the claim is written to the document's shared
	/// position. It also records the claim at 416, then shows its page and selects its row. For
	/// example, claim 19 with claimsPerPage 20 gives page 0, row 19.
	/// </summary>
	internal static unsafe void cig(CAllClaimsView* e, int claim)
	{
		CPcp01Doc* document = (CPcp01Doc*)*(int*)((byte*)e + 116);
		PositionSetClaim((CSegmentFilePosition*)((byte*)document + 216), claim);
		*(int*)((byte*)e + 416) = claim;
		cql((CWnd*)((byte*)e + 132));
		*(int*)((byte*)e + 372) = claim / claimsPerPage;
		chj(e);
		SendMessageA(*(int*)((byte*)e + 164), LB_SETCURSEL, (uint)(claim % claimsPerPage), 0);
		chi(e);
	}

	internal static unsafe CObject* cii()
	{
		CBillTypeSummaryView* memory = (CBillTypeSummaryView*)@new(208u);
		bool constructed = false;
		CBillTypeSummaryView* view;
		try
		{
			view = memory != null ? cil(memory) : null;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor(&DeletePointer, memory);
			}
		}
		return (CObject*)view;
	}

	/// <summary>
	/// cij and clm both return cjh(), and cgq and cju both return ctg(). Each pair of view types
	/// therefore reports the same runtime class.
	/// </summary>
	internal static unsafe CRuntimeClass* cij()
	{
		return cjh();
	}

	internal static unsafe AFX_MSGMAP* cio(CBillTypeSummaryView* e)
	{
		return cip();
	}

	/// <summary>
	/// Clears the lines before BillTypeSummary rebuilds them, so an update never appends to stale text.
	/// </summary>
	internal static unsafe void ciq(CBillTypeSummaryView* e, CView* pSender, int lHint, CObject* pHint)
	{
		CStringArray* lines = (CStringArray*)((byte*)e + 172);
		cqt(lines, 0, -1);
		BillTypeSummary((CPcp01Doc*)*(int*)((byte*)e + 116), lines, 0);
		cjn((CEditViewEx*)e);
		cja(e);
	}

	/// <summary>
	/// Steps the bill type in the position shared by every view, then rebuilds the lines at 172 and
	/// calls cjn. civ does the same one step back.
	/// </summary>
	internal static unsafe void ciu(CBillTypeSummaryView* e)
	{
		CPcp01Doc* document = (CPcp01Doc*)*(int*)((byte*)e + 116);
		PositionNextBillType((CSegmentFilePosition*)((byte*)document + 216));
		BillTypeSummary(document, (CStringArray*)((byte*)e + 172), 0);
		cjn((CEditViewEx*)e);
	}

	internal static unsafe void civ(CBillTypeSummaryView* e)
	{
		CPcp01Doc* document = (CPcp01Doc*)*(int*)((byte*)e + 116);
		PositionPreviousBillType((CSegmentFilePosition*)((byte*)document + 216));
		BillTypeSummary(document, (CStringArray*)((byte*)e + 172), 0);
		cjn((CEditViewEx*)e);
	}

	/// <summary>
	/// Searches from the claim after the current shared position, with the results kept at offset
	/// 200.
	/// </summary>
	internal static unsafe void ciy(CBillTypeSummaryView* e)
	{
		CPcp01Doc* document = (CPcp01Doc*)*(int*)((byte*)e + 116);
		BillTypeSummaryViewFindNext(e, PositionGetClaim((CSegmentFilePosition*)((byte*)document + 216)) + 1, (FindDlgResults*)((byte*)e + 200));
	}

	internal static unsafe int cjb(CBillTypeSummaryView* e, CPrintInfo* pInfo)
	{
		*(int*)((byte*)pInfo + 8) = 1;
		int result = ctw((CView*)e, pInfo);
		*(int*)((byte*)pInfo + 8) = 0;
		return result;
	}

	internal static unsafe CObject* cjf()
	{
		CEditViewEx* memory = (CEditViewEx*)@new(196u);
		bool constructed = false;
		CEditViewEx* view;
		try
		{
			view = memory != null ? cjj(memory) : null;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor(&DeletePointer, memory);
			}
		}
		return (CObject*)view;
	}

	internal static unsafe CRuntimeClass* cjg()
	{
		return ctj();
	}

	internal static unsafe AFX_MSGMAP* cjo(CEditViewEx* e)
	{
		return cjp();
	}

	internal static unsafe CObject* cjt()
	{
		COneClaimView* memory = (COneClaimView*)@new(256u);
		bool constructed = false;
		COneClaimView* view;
		try
		{
			view = memory != null ? cjw(memory) : null;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor(&DeletePointer, memory);
			}
		}
		return (CObject*)view;
	}

	internal static unsafe CRuntimeClass* cju()
	{
		return ctg();
	}

	internal static unsafe COneClaimView.tag_m_Prt* cjy(COneClaimView.tag_m_Prt* e)
	{
		*(int*)((byte*)e + 12) = 0;
		*(int*)((byte*)e + 16) = 0;
		*(int*)((byte*)e + 20) = 0;
		*(int*)((byte*)e + 24) = 0;
		*(int*)((byte*)e + 28) = 0;
		*(int*)((byte*)e + 32) = 0;
		*(int*)((byte*)e + 36) = 0;
		*(int*)((byte*)e + 40) = 0;
		return e;
	}

	internal static unsafe AFX_MSGMAP* cka(COneClaimView* e)
	{
		return ckb();
	}

	/// <summary>
	/// Refills the two string arrays at 140 and 160 from the document's current position, then
	/// calls cks. cke does the same, so any handler that moves the position ends by calling cke.
	/// </summary>
	internal static unsafe void ckc(COneClaimView* e, CView* pSender, int lHint, CObject* pHint)
	{
		ClaimLines((CPcp01Doc*)*(int*)((byte*)e + 116), (CStringArray*)((byte*)e + 140), (CStringArray*)((byte*)e + 160), 0);
		cks(e);
	}

	internal static unsafe void ckd(COneClaimView* e, CDC* pDC)
	{
	}

	internal static unsafe void cke(COneClaimView* e)
	{
		ClaimLines((CPcp01Doc*)*(int*)((byte*)e + 116), (CStringArray*)((byte*)e + 140), (CStringArray*)((byte*)e + 160), 0);
		cks(e);
	}

	internal static unsafe void ckf(COneClaimView* e, int claim)
	{
		CPcp01Doc* document = (CPcp01Doc*)*(int*)((byte*)e + 116);
		PositionSetClaim((CSegmentFilePosition*)((byte*)document + 216), claim);
		cke(e);
	}

	/// <summary>
	/// Stores print mode 1 (ckn stores 2) at 124, then sends WM_COMMAND with ID_FILE_PRINT to the
	/// window handle at offset 32. The mode must be set before the message is sent.
	/// </summary>
	internal static unsafe void ckm(COneClaimView* e)
	{
		*(int*)((byte*)e + 124) = 1;
		SendMessageA(*(int*)((byte*)e + 32), WM_COMMAND, ID_FILE_PRINT, 0);
	}

	internal static unsafe void ckn(COneClaimView* e)
	{
		*(int*)((byte*)e + 124) = 2;
		SendMessageA(*(int*)((byte*)e + 32), WM_COMMAND, ID_FILE_PRINT, 0);
	}

	/// <summary>
	/// A -1 from cue is passed back and cko is skipped. cko runs only after cue succeeds.
	/// </summary>
	internal static unsafe int ckp(COneClaimView* e, tagCREATESTRUCTA* lpCreateStruct)
	{
		if (cue((CView*)e, lpCreateStruct) == -1)
		{
			return -1;
		}
		cko(e);
		return 0;
	}

	/// <summary>
	/// Moves the shared claim one step forward, and ckr one step back, then refreshes through cke.
	/// </summary>
	internal static unsafe void ckq(COneClaimView* e)
	{
		CPcp01Doc* document = (CPcp01Doc*)*(int*)((byte*)e + 116);
		PositionNextClaim((CSegmentFilePosition*)((byte*)document + 216));
		cke(e);
	}

	internal static unsafe void ckr(COneClaimView* e)
	{
		CPcp01Doc* document = (CPcp01Doc*)*(int*)((byte*)e + 116);
		PositionPreviousClaim((CSegmentFilePosition*)((byte*)document + 216));
		cke(e);
	}

	/// <summary>
	/// If the dialog finds nothing, findPosition is put back so the next search starts from the same place.
	/// </summary>
	internal static unsafe void ckt(COneClaimView* e)
	{
		int previous = findPosition;
		if (findPosition == lastClaim)
		{
			findPosition = 0;
		}
		else
		{
			findPosition = findPosition + 1;
		}
		using (Pcp01.AllClaimFind dialog = new Pcp01.AllClaimFind())
		{
			dialog.ShowDialog();
			if (findPosition != -1)
			{
				CPcp01Doc* document = (CPcp01Doc*)*(int*)((byte*)e + 116);
				PositionSetClaim((CSegmentFilePosition*)((byte*)document + 216), findPosition);
				cke(e);
			}
			else
			{
				findPosition = previous;
			}
		}
	}

	internal static unsafe void ckv(COneClaimView* e)
	{
		// Searches from the claim after the current shared position, with the results kept at
		// offset 232.
		CPcp01Doc* document = (CPcp01Doc*)*(int*)((byte*)e + 116);
		OneClaimViewFindNext(e, PositionGetClaim((CSegmentFilePosition*)((byte*)document + 216)) + 1, (FindDlgResults*)((byte*)e + 232));
	}

	internal static unsafe void cky(COneClaimView* e, uint nType, int cx, int cy)
	{
		ctd((CWnd*)e);
		ckz(e);
	}

	internal static unsafe void cla(COneClaimView* e, uint nState, CWnd* pWndOther, int bMinimized)
	{
	}

	/// <summary>
	/// Also sets the int at 248 to 1. cld later copies that value into offset 16 of pInfo after
	/// ctv.
	/// </summary>
	internal static unsafe int clc(COneClaimView* e, CPrintInfo* pInfo)
	{
		*(int*)((byte*)pInfo + 8) = 1;
		int result = ctw((CView*)e, pInfo);
		*(int*)((byte*)pInfo + 8) = 0;
		*(int*)((byte*)e + 248) = 1;
		return result;
	}

	internal static unsafe void cld(COneClaimView* e, CDC* pDC, CPrintInfo* pInfo)
	{
		ctv((CView*)e, pDC, pInfo);
		if (pInfo != null)
		{
			*(int*)((byte*)pInfo + 16) = *(int*)((byte*)e + 248);
		}
	}

	internal static unsafe int clg(COneClaimView* e, int page, int line, int lBound, int uBound, int pageSize)
	{
		return line >= lBound && line < uBound ? 1 : 0;
	}

	/// <summary>
	/// The two windows at 132 and 136 are hidden together or shown together, using ShowWindow
	/// values 0 and 1. When showing, ckz runs first.
	/// </summary>
	internal static unsafe void cli(COneClaimView* e, int bShow, uint nStatus)
	{
		ctd((CWnd*)e);
		if (bShow == 0)
		{
			ShowWindow((CWnd*)*(int*)((byte*)e + 132), 0);
			ShowWindow((CWnd*)*(int*)((byte*)e + 136), 0);
		}
		else
		{
			ckz(e);
			ShowWindow((CWnd*)*(int*)((byte*)e + 132), 1);
			ShowWindow((CWnd*)*(int*)((byte*)e + 136), 1);
		}
	}

	internal static unsafe void clj(COneClaimView* e, int activate, CView* old, CView* newView)
	{
		// When this view is losing activation to either of the two windows at 132 or 136, cql is
		// called on this view and cuk is skipped. Every other case goes to cuk.
		if (activate == 0 && (byte*)old == (byte*)e)
		{
			if ((byte*)newView == (byte*)*(int*)((byte*)e + 132) || (byte*)newView == (byte*)*(int*)((byte*)e + 136))
			{
				cql((CWnd*)old);
				return;
			}
		}
		cuk((CView*)e, activate, old, newView);
	}

	internal static unsafe CObject* cll()
	{
		CProviderSummaryView* memory = (CProviderSummaryView*)@new(196u);
		bool constructed = false;
		CProviderSummaryView* view;
		try
		{
			view = memory != null ? clo(memory) : null;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor(&DeletePointer, memory);
			}
		}
		return (CObject*)view;
	}

	internal static unsafe CRuntimeClass* clm()
	{
		return cjh();
	}
}
