// The document: loading an 835 file, the position's moves and the text the views show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;

internal partial class Module1
{
	/// <summary>
	/// lastClaim and lastPage are set on each open. findPosition holds the last find hit, or -1.
	/// </summary>
	internal static int claimsPerPage = 20, lastPage, findPosition = -1, lastClaim;
	internal static unsafe sbyte* sa, sb, crCodeText, noCrCodeText;
	internal static string findText = "";
	/// <summary>
	/// Kept as a replaceable delegate, so the read error in DocOnOpenDocument can be reported some
	/// other way.
	/// </summary>
	internal static Action<string> ShowMessage = message => System.Windows.Forms.MessageBox.Show(message);

	internal static unsafe int DocOnOpenDocument(CDocument* e, sbyte* lpszPathName)
	{
		CSegmentFile* file = (CSegmentFile*)((byte*)e + 244);
		CSegmentFilePosition* position = (CSegmentFilePosition*)((byte*)e + 216);
		// Earlier content is closed first. If the read then fails, the message is shown and 0 is
		// returned, so the open fails.
		SegmentFileClose(file);
		byte[] bytes;
		try
		{
			bytes = File.ReadAllBytes(ManagedString(lpszPathName));
		}
		catch (Exception exception)
		{
			ShowMessage(exception.Message);
			return 0;
		}
		*(int*)((byte*)file + 4) = GlobalAlloc(2u, (uint)bytes.Length + 1u);
		sbyte* text = (sbyte*)GlobalLock(*(int*)((byte*)file + 4));
		*(int*)((byte*)file + 8) = (int)text;
		Marshal.Copy(bytes, 0, (nint)text, bytes.Length);
		*(int*)((byte*)file + 20) = bytes.Length;
		// The separators are read from the raw text before the CR and LF characters are stripped,
		// and the segment terminator is taken from +92.
		SegmentFileReadSeparators(file);
		sbyte* crlf = stackalloc sbyte[] { 13, 10, 0 };
		sbyte* terminator = stackalloc sbyte[] { *((sbyte*)file + 92), 0 };
		// Line breaks between segments are removed, so no segment id starts with CR or LF.
		_hstr_removechars(text, crlf);
		for (sbyte* line = _hstrtok2(text, terminator); line != null; line = _hstrtok2(null, terminator))
		{
			string id = SegmentId(line, SegmentFileGetElementSeparator(file));
			int offset = id == "CLP" ? 32 : id == "LX" ? 52 : id == "ST" ? 72 : 0;
			if (offset != 0)
			{
				// Recorded before the line is added, so the number stored in the CLP, LX or ST
				// array equals the index that line is about to get.
				ArrayAdd((byte*)file + offset, SegmentFileGetLineCount(file));
			}
			HugeArrayAdd((CHugeArray*)((byte*)file + 116), line);
		}
		*(int*)((byte*)position + 4) = (int)file;
		PositionReset(position);
		PositionSetClaim(position, 0);
		PositionSetBillType(position, 0);
		PositionSetProvider(position, 0);
		// For example, 45 claims at 20 a page give lastClaim 44 and lastPage 2. With no claims,
		// lastClaim is -1 and lastPage is 0, because integer division truncates toward zero.
		lastClaim = SegmentFileGetClaimCount(file) - 1;
		lastPage = (SegmentFileGetClaimCount(file) - 1) / claimsPerPage;
		// Built on the first open only and reused afterwards.
		if (crCodeText == null)
		{
			crCodeText = ArenaString("Claim has a reason code on the CR list");
			noCrCodeText = ArenaString("No CR reason code");
		}
		return 1;
	}

	// The line number at index of the file's array at offset (32 claims, 52 bill types, 72
	// providers); 0 when the array is empty.
	private static unsafe int LineAt(CSegmentFile* file, int offset, int index)
	{
		return index < ArrayGetSize((byte*)file + offset) ? ArrayGetAt((byte*)file + offset, index) : 0;
	}

	// The index of the last entry of the array at offset at or before line (-1 when none).
	private static unsafe int IndexBefore(CSegmentFile* file, int offset, int line)
	{
		int index = 0;
		while (index < ArrayGetSize((byte*)file + offset) && LineAt(file, offset, index) <= line)
		{
			index++;
		}
		return index - 1;
	}

	private static unsafe int Clamp(CSegmentFilePosition* e, int offset, int index)
	{
		// Limits the index to the range 0 to size-1. With an empty array, Min gives -1 and Max
		// returns 0, so a stored index is never negative.
		return Math.Max(0, Math.Min(index, ArrayGetSize((byte*)*(int*)((byte*)e + 4) + offset) - 1));
	}

	internal static unsafe void PositionSetClaim(CSegmentFilePosition* e, int iClaim)
	{
		CSegmentFile* file = (CSegmentFile*)*(int*)((byte*)e + 4);
		*(int*)((byte*)e + 12) = Clamp(e, 32, iClaim);
		*(int*)((byte*)e + 8) = LineAt(file, 32, *(int*)((byte*)e + 12));
		PositionSetBillType(e, IndexBefore(file, 52, PositionGetClaimLine(e)));
		PositionSetProvider(e, IndexBefore(file, 72, PositionGetClaimLine(e)));
	}

	internal static unsafe void PositionSetBillType(CSegmentFilePosition* e, int iBillType)
	{
		*(int*)((byte*)e + 16) = Clamp(e, 52, iBillType);
		*(int*)((byte*)e + 20) = LineAt((CSegmentFile*)*(int*)((byte*)e + 4), 52, *(int*)((byte*)e + 16));
	}

	internal static unsafe void PositionSetProvider(CSegmentFilePosition* e, int iProvider)
	{
		*(int*)((byte*)e + 24) = Clamp(e, 72, iProvider);
	}

	internal static unsafe int PositionIsLastClaim(CSegmentFilePosition* e)
	{
		// Clamp(int.MaxValue) is the last index, or 0 when the array is empty, so a one-entry or
		// empty array always counts as last.
		return *(int*)((byte*)e + 12) == Clamp(e, 32, int.MaxValue) ? 1 : 0;
	}

	internal static unsafe int PositionIsLastBillType(CSegmentFilePosition* e)
	{
		return *(int*)((byte*)e + 16) == Clamp(e, 52, int.MaxValue) ? 1 : 0;
	}

	internal static unsafe int PositionIsLastProvider(CSegmentFilePosition* e)
	{
		return *(int*)((byte*)e + 24) == Clamp(e, 72, int.MaxValue) ? 1 : 0;
	}

	// The id and the element values ("" when absent) of the line's segment, padded to 25; an
	// unknown segment's one value, the whole line, is split at the element separator.
	private static unsafe string[] Fields(CSegmentFile* file, int line)
	{
		CSegment* segment = MakeSegment(file, line);
		CPtrArray* elements = (CPtrArray*)malloc(20u);
		((delegate*<CSegment*, CPtrArray*, void>)SegmentFunction(segment, SegmentSlot.GetElements))(segment, elements);
		List<string> fields = new List<string> { ManagedString(SegmentGetId(segment)) };
		for (int i = 0; i < ArrayGetSize(elements); i++)
		{
			fields.Add(ManagedString(ElementGetValue((CElement*)ArrayGetAt(elements, i))));
		}
		// The elements array's buffer at +4 is freed first, then the array, then the segment.
		free((void*)*(int*)((byte*)elements + 4));
		free(elements);
		delete(segment);
		if (fields.Count == 2)
		{
			// The split replaces the id as well. For example, "XYZ*1*2" becomes XYZ, 1, 2 when "*"
			// is the separator.
			fields = new List<string>(fields[1].Split((char)(byte)SegmentFileGetElementSeparator(file)));
		}
		// The padding lets callers index fixed positions, such as f[16] or cas[k + 1], without
		// checking lengths.
		while (fields.Count < 25)
		{
			fields.Add("");
		}
		return fields.ToArray();
	}

	// The fields of the claim's segments, from its CLP to the next CLP, LX or SE.
	private static unsafe List<string[]> ClaimFields(CSegmentFile* file, int line)
	{
		List<string[]> claim = new List<string[]> { Fields(file, line) };
		// Stops at the next CLP, LX or SE, or at the end of the file. For example, CLP at 100, CAS
		// at 101, NM1 at 102 and LX at 103 give three entries.
		for (string[] f = Fields(file, ++line); line < SegmentFileGetLineCount(file) && f[0] != "CLP" && f[0] != "LX" && f[0] != "SE"; f = Fields(file, ++line))
		{
			claim.Add(f);
		}
		return claim;
	}

	private static unsafe int FindLine(CSegmentFile* file, int from, string id)
	{
		// Returns the line count when no segment has the id; CompanyLines tests for that value.
		while (from < SegmentFileGetLineCount(file) && SegmentId(HugeArrayGetAt((CHugeArray*)((byte*)file + 116), from), SegmentFileGetElementSeparator(file)) != id)
		{
			from++;
		}
		return from;
	}

	private static double Amount(string text)
	{
		// Empty or unparsable text gives 0, because TryParse sets the value to 0 on failure; the
		// invariant culture reads "." as the decimal point.
		double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double value);
		return value;
	}

	private static string Money(double value)
	{
		// For example, 1234.5 becomes "1234.50".
		return value.ToString("0.00", CultureInfo.InvariantCulture);
	}

	private static string Patient(List<string[]> claim)
	{
		string[] nm1 = claim.Find(f => f[0] == "NM1" && f[1] == "QC");
		// For example, last name DOE and first name JOHN give "DOE, JOHN".
		return nm1 == null ? "" : nm1[3] + ", " + nm1[4];
	}

	// "  CO-45 30.00" for each reason code of a CAS.
	private static string Adjustments(string[] cas)
	{
		string text = "";
		// After the group code at index 1, elements come in triples of code, amount and quantity,
		// so k takes the values 2, 5, … 17. The highest index read, 18, stays within the 25-field
		// padding.
		for (int k = 2; k < 20; k += 3)
		{
			text += cas[k] == "" ? "" : "  " + cas[1] + "-" + cas[k] + " " + cas[k + 1];
		}
		return text;
	}

	internal static unsafe int ClaimHasCRCode(CPcp01Doc* e, int iLine)
	{
		string list = Interaction.GetSetting("Pcp01", "CARC", "CR", "EMPTY");
		foreach (string[] cas in ClaimFields((CSegmentFile*)((byte*)e + 244), iLine).FindAll(f => f[0] == "CAS"))
		{
			for (int k = 2; k < 20; k += 3)
			{
				// The "~" and "#" delimiters make the match exact, so code 4 does not match
				// "~45#". "EMPTY" never matches.
				if (cas[k] != "" && list.IndexOf("~" + cas[k] + "#") >= 0)
				{
					return 1;
				}
			}
		}
		return 0;
	}

	// The count and billed and paid totals of the claims whose CLP lies between two lines; with bs,
	// each claim's row first and its CAS amounts added to the totals of the BS lists of their codes.
	private static unsafe void ClaimTotals(CPcp01Doc* e, CStringArray* lines, int from, int to, double[] bs)
	{
		CSegmentFile* file = (CSegmentFile*)((byte*)e + 244);
		int count = 0;
		double billed = 0d, paid = 0d;
		int* flags = stackalloc int[4];
		for (int i = 0; i < SegmentFileGetClaimCount(file); i++)
		{
			int line = LineAt(file, 32, i);
			// The bounds are strict: a CLP exactly on from or to is not counted. Every claim is
			// tested, not only those in the range.
			if (line <= from || line >= to)
			{
				continue;
			}
			List<string[]> claim = ClaimFields(file, line);
			count++;
			billed += Amount(claim[0][3]);
			paid += Amount(claim[0][4]);
			if (bs == null)
			{
				continue;
			}
			StringArrayAdd(lines, ClaimRowText(e, i));
			foreach (string[] cas in claim.FindAll(f => f[0] == "CAS"))
			{
				for (int k = 2; k < 20; k += 3)
				{
					if (cas[k] != "")
					{
						// The flags are reset before each code, so each code's amount is added
						// only to the lists CheckForBSCarc flags for it.
						flags[0] = flags[1] = flags[2] = flags[3] = 0;
						CheckForBSCarc(cas[k], flags, flags + 1, flags + 2, flags + 3);
						for (int n = 0; n < 4; n++)
						{
							bs[n] += flags[n] * Amount(cas[k + 1]);
						}
					}
				}
			}
		}
		// Always added, even with no claims, as "Claims 0   Billed 0.00   Paid 0.00".
		StringArrayAdd(lines, "Claims " + count + "   Billed " + Money(billed) + "   Paid " + Money(paid));
	}

	internal static unsafe void BillTypeSummary(CPcp01Doc* e, CStringArray* lines, int bAppend)
	{
		CSegmentFile* file = (CSegmentFile*)((byte*)e + 244);
		CSegmentFilePosition* position = (CSegmentFilePosition*)((byte*)e + 216);
		if (bAppend == 0)
		{
			cqt(lines, 0, -1);
		}
		int lx = PositionGetBillTypeLine(position), billType = *(int*)((byte*)position + 16);
		StringArrayAdd(lines, "Bill type " + Fields(file, lx)[1]);
		// Adds a line for each non-empty element of each TS3 or TS2 segment following the LX. For
		// example, element 1 of TS3 holding 123 gives "TS3-01 123".
		for (string[] f = Fields(file, lx + 1); f[0] == "TS3" || f[0] == "TS2"; f = Fields(file, ++lx + 1))
		{
			// lx moves to the last of them; the group's claims follow
			for (int n = 1; n < f.Length; n++)
			{
				if (f[n] != "")
				{
					StringArrayAdd(lines, f[0] + "-" + n.ToString("00") + " " + f[n]);
				}
			}
		}
		double[] bs = new double[4];
		// The range ends at the next LX, or at int.MaxValue for the last bill type.
		int to = billType + 1 < ArrayGetSize((byte*)file + 52) ? LineAt(file, 52, billType + 1) : int.MaxValue;
		ClaimTotals(e, lines, lx, to, bs);
		for (int n = 0; n < 4; n++)
		{
			StringArrayAdd(lines, "BS" + (n + 1) + " total " + Money(bs[n]));
		}
	}

	// Name and address of the record (theApp +160 intermediaries, +164 providers) whose number is
	// the key of the segment at line.
	private static unsafe void CompanyLines(CStringArray* lines, string title, CSegmentFile* file, int line, int offset)
	{
		// Adds nothing when there is no app, no record array at offset, or when FindLine found no
		// segment.
		if (theApp == null || *(int*)((byte*)theApp + offset) == 0 || line >= SegmentFileGetLineCount(file))
		{
			return;
		}
		CSegment* segment = MakeSegment(file, line);
		CCompany* company = FindCompanyByNumber((CCompanyArray*)*(int*)((byte*)theApp + offset), SegmentKey(segment), 0);
		delete(segment);
		if (company != null)
		{
			// Writes three lines: the field at +12 after the title, then +8, then +16, +20 and +24
			// laid out as "X, Y Z".
			StringArrayAdd(lines, title + GetString((ATL.ce*)((byte*)company + 12)));
			StringArrayAdd(lines, "   " + GetString((ATL.ce*)((byte*)company + 8)));
			StringArrayAdd(lines, "   " + GetString((ATL.ce*)((byte*)company + 16)) + ", " + GetString((ATL.ce*)((byte*)company + 20)) + " " + GetString((ATL.ce*)((byte*)company + 24)));
		}
	}

	// Header: the claim, its dates and claim-level CAS, the intermediary (the file's TRN03) and the
	// provider (the bill type's TS301); detail: a line per SVC with its dates and CAS.
	internal static unsafe void ClaimLines(CPcp01Doc* e, CStringArray* header, CStringArray* detail, int bAppend)
	{
		CSegmentFile* file = (CSegmentFile*)((byte*)e + 244);
		CSegmentFilePosition* position = (CSegmentFilePosition*)((byte*)e + 216);
		if (bAppend == 0)
		{
			cqt(header, 0, -1);
			cqt(detail, 0, -1);
		}
		List<string[]> claim = ClaimFields(file, PositionGetClaimLine(position));
		string[] clp = claim[0];
		StringArrayAdd(header, "Claim " + clp[1] + "   Patient " + Patient(claim) + "   Status " + clp[2]);
		StringArrayAdd(header, "ICN " + clp[7] + "   Bill type " + clp[8] + clp[9]);
		StringArrayAdd(header, "Billed " + clp[3] + "   Paid " + clp[4] + "   Patient responsibility " + clp[5]);
		List<string> services = new List<string>();
		foreach (string[] f in claim)
		{
			// DTM and CAS segments before the first SVC go to the header as claim-level lines;
			// after an SVC, they are appended to that service's line.
			string text = f[0] == "DTM" ? "  Date " + f[1] + " " + f[2] : f[0] == "CAS" ? Adjustments(f) : null;
			if (f[0] == "SVC")
			{
				// Keeps the text after the first component separator, so "HC:99213" gives "99213".
				// Without a separator, IndexOf returns -1 and the whole element is kept.
				services.Add(f[1].Substring(f[1].IndexOf((char)(byte)SegmentFileGetComponentSeparator(file)) + 1) + "   Billed " + f[2] + "   Paid " + f[3]);
			}
			else if (text != null && services.Count > 0)
			{
				services[services.Count - 1] += text;
			}
			else if (text != null)
			{
				StringArrayAdd(header, text.Trim());
			}
		}
		foreach (string service in services)
		{
			StringArrayAdd(detail, service);
		}
		// The intermediary comes from the file's first TRN; the provider comes from the first TS3
		// at or after the bill type's LX.
		CompanyLines(header, "Intermediary ", file, FindLine(file, 0, "TRN"), 160);
		CompanyLines(header, "Provider ", file, FindLine(file, PositionGetBillTypeLine(position), "TS3"), 164);
	}

	internal static unsafe string FindBSList(string code)
	{
		for (int n = 1; n <= 4; n++)
		{
			// BS1 is checked first, so a code present in several lists reports the lowest-numbered
			// one.
			if (Interaction.GetSetting("Pcp01", "CARC", "BS" + n, "EMPTY").IndexOf("~" + code + "#") >= 0)
			{
				return "BS" + n;
			}
		}
		return "";
	}

	// Number, patient, status, billed, paid.
	internal static unsafe string ClaimRowText(CPcp01Doc* e, int iClaim)
	{
		CSegmentFile* file = (CSegmentFile*)((byte*)e + 244);
		List<string[]> claim = ClaimFields(file, LineAt(file, 32, iClaim));
		// The number, patient and status are left-aligned in 12, 24 and 4 columns; billed and paid
		// are right-aligned in 10 columns each.
		return string.Format("{0,-12}{1,-24}{2,-4}{3,10}{4,10}", claim[0][1], Patient(claim), claim[0][2], claim[0][3], claim[0][4]);
	}

	internal static unsafe int FindClaim(CPcp01Doc* e, string text, int iStart)
	{
		// A case-insensitive substring search of each row from iStart through lastClaim, with no
		// wrap. A start beyond lastClaim returns -1 at once.
		for (int i = iStart; i <= lastClaim; i++)
		{
			if (ClaimRowText(e, i).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return i;
			}
		}
		return -1;
	}

	// The transaction of the current provider: payer and payee, payment, check/EFT and its claims.
	internal static unsafe void ProviderSummary(CPcp01Doc* e, CStringArray* lines)
	{
		CSegmentFile* file = (CSegmentFile*)((byte*)e + 244);
		int provider = *(int*)((byte*)e + 240);
		int from = LineAt(file, 72, provider);
		// Covers the ST at the document's provider index (+240) up to the next ST, or to the end
		// of the file.
		int to = provider + 1 < SegmentFileGetProviderCount(file) ? LineAt(file, 72, provider + 1) : SegmentFileGetLineCount(file);
		cqt(lines, 0, -1);
		for (int i = from; i < to; i++)
		{
			string[] f = Fields(file, i);
			if (f[0] == "N1")
			{
				StringArrayAdd(lines, (f[1] == "PR" ? "Payer " : "Payee ") + (f[2] + " " + f[4]).Trim());
			}
			else if (f[0] == "BPR")
			{
				StringArrayAdd(lines, "Payment " + f[2] + "   " + f[4] + "   " + f[16]);
			}
			else if (f[0] == "TRN")
			{
				StringArrayAdd(lines, "Check/EFT " + f[2]);
			}
		}
		// With a null bs, only the count and totals line is added, without claim rows.
		ClaimTotals(e, lines, from, to, null);
	}
}
