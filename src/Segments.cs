// The segment file's line array (CHugeArray) and the segments: classes, vtables, the factory and
// the base parse.
using System.Collections.Generic;

internal partial class Module1
{
	/// <summary>
	/// Maps a segment id to its allocation size and vtable; SegmentClassOf fills it once.
	/// </summary>
	private static Dictionary<string, (uint size, nint vtable)> segmentClasses;
	/// <summary>
	/// MakeSegment rewrites elementSeparator's first byte before each parse; noLine is one shared
	/// buffer returned for any out-of-range line.
	/// </summary>
	private static unsafe sbyte* elementSeparator, noLine;

	internal static unsafe sbyte* ElementGetValue(CElement* e)
	{
		return (sbyte*)*(int*)((byte*)e + 8);
	}

	internal static unsafe sbyte* HugeArrayGetAt(CHugeArray* e, int iIndex)
	{
		// The count lives at +20; an index below 0, or at or past the count, never reads the
		// pointer block.
		if (iIndex < 0 || iIndex >= *(int*)((byte*)e + 20))
		{
			return noLine != null ? noLine : (noLine = (sbyte*)malloc(1u));
		}
		return (sbyte*)*(int*)(*(int*)((byte*)e + 4) + iIndex * 4);
	}

	internal static unsafe void HugeArrayRemoveAll(CHugeArray* e)
	{
		// Frees only the pointer block and zeroes data (+4), capacity (+8) and count (+20); the
		// lines themselves are not freed here.
		free((void*)*(int*)((byte*)e + 4));
		*(int*)((byte*)e + 4) = 0;
		*(int*)((byte*)e + 8) = 0;
		*(int*)((byte*)e + 20) = 0;
	}

	internal static unsafe void HugeArrayAdd(CHugeArray* e, sbyte* line)
	{
		int count = *(int*)((byte*)e + 20);
		if (count == *(int*)((byte*)e + 8))
		{
			// Capacity goes 256, 512, 1024 and so on. Adding the 257th line allocates 2048 bytes
			// and copies the first 1024.
			int capacity = count == 0 ? 256 : count * 2;
			void* data = malloc((uint)capacity * 4u);
			// On the first growth the old block is null and count is 0, so nothing is copied and
			// free(null) does nothing.
			memcpy(data, (void*)*(int*)((byte*)e + 4), (uint)count * 4u);
			free((void*)*(int*)((byte*)e + 4));
			*(int*)((byte*)e + 4) = (int)data;
			*(int*)((byte*)e + 8) = capacity;
		}
		*(int*)(*(int*)((byte*)e + 4) + count * 4) = (int)line;
		*(int*)((byte*)e + 20) = count + 1;
	}

	internal static unsafe nint SegmentFunction(CSegment* e, SegmentSlot slot)
	{
		// An object's first word is its vtable address, and slot picks one pointer-sized entry.
		return ((nint*)*(int*)e)[(int)slot];
	}

	internal static unsafe sbyte* SegmentKey(CSegment* e)
	{
		return ((delegate*<CSegment*, sbyte*>)SegmentFunction(e, SegmentSlot.GetKey))(e);
	}

	// The key of a segment type with no key function of its own: its first element's value.
	internal static unsafe sbyte* GetSegmentKey(CSegment* e)
	{
		// A derived segment's elements start right after the 1040-byte base, so this is element 0.
		return ElementGetValue((CElement*)((byte*)e + 1040));
	}

	// The id, then one token per element; a line with fewer tokens leaves the rest absent (null).
	internal static unsafe void ParseSegment(CSegment* e)
	{
		// A temporary array that the class's GetElements fills with its element objects, in order.
		CPtrArray* elements = (CPtrArray*)malloc(20u);
		((delegate*<CSegment*, CPtrArray*, void>)SegmentFunction(e, SegmentSlot.GetElements))(e, elements);
		// The first token is the segment id and is discarded; splitting works on the segment's
		// copy at +12, not on the file's stored line.
		_hstrtok2((sbyte*)((byte*)e + 12), elementSeparator);
		sbyte* token;
		// The loop stops at whichever runs out first: "CLP*A*B" with seven elements sets only
		// elements 0 and 1.
		for (int i = 0; i < ArrayGetSize(elements) && (token = _hstrtok2(null, elementSeparator)) != null; i++)
		{
			ElementSetValue((CElement*)ArrayGetAt(elements, i), token);
		}
		// Frees the array's data block at +4 and then the array, but not the elements it pointed
		// to.
		free((void*)*(int*)((byte*)elements + 4));
		free(elements);
	}

	private static unsafe void SegmentClass<T>(string id, delegate*<T*, sbyte*> getKey, delegate*<T*, CPtrArray*, void> getElements, delegate*<T*, void> parse) where T : unmanaged
	{
		nint* vtable = (nint*)malloc((uint)SegmentSlot.Count * 8u);
		// A null getKey or parse falls back to GetSegmentKey or ParseSegment; getElements is
		// stored as given.
		vtable[(int)SegmentSlot.GetKey] = getKey != null ? (nint)getKey : (nint)(delegate*<CSegment*, sbyte*>)&GetSegmentKey;
		vtable[(int)SegmentSlot.GetElements] = (nint)getElements;
		vtable[(int)SegmentSlot.Parse] = parse != null ? (nint)parse : (nint)(delegate*<CSegment*, void>)&ParseSegment;
		// sizeof(T) is the StructLayout Size, so changing a layout's Size changes what MakeSegment
		// allocates.
		segmentClasses[id] = ((uint)sizeof(T), (nint)vtable);
	}

	// The size and vtable of the class of a segment id; unknown ids (key "") get CUnknownSegment's.
	private static unsafe (uint size, nint vtable) SegmentClassOf(string id)
	{
		// The first call registers 18 classes; only the unknown class supplies its own parse, cgn.
		if (segmentClasses == null)
		{
			segmentClasses = new Dictionary<string, (uint, nint)>();
			elementSeparator = (sbyte*)malloc(2u);
			SegmentClass<CAmtSegment>("AMT", &GetAmtKey, &GetAmtElements, null);
			SegmentClass<CBprSegment>("BPR", &GetBprKey, &GetBprElements, null);
			SegmentClass<CCasSegment>("CAS", &GetCasKey, &GetCasElements, null);
			SegmentClass<CClpSegment>("CLP", &GetClpKey, &GetClpElements, null);
			SegmentClass<CDtmSegment>("DTM", &GetDtmKey, &GetDtmElements, null);
			SegmentClass<CGeSegment>("GE", &GetGeKey, &GetGeElements, null);
			SegmentClass<CGsSegment>("GS", &GetGsKey, &GetGsElements, null);
			SegmentClass<CIeaSegment>("IEA", &GetIeaKey, &GetIeaElements, null);
			SegmentClass<CIsaSegment>("ISA", &GetIsaKey, &GetIsaElements, null);
			SegmentClass<CRdmSegment>("RDM", null, &cba, null);
			SegmentClass<CRefSegment>("REF", &cbc, &cbe, null);
			SegmentClass<CSeSegment>("SE", &cea, &cec, null);
			SegmentClass<CStSegment>("ST", &cfq, &cfs, null);
			SegmentClass<CSvcSegment>("SVC", null, &cfw, null);
			SegmentClass<CTrnSegment>("TRN", &cga, &cgc, null);
			SegmentClass<CTs2Segment>("TS2", null, &cgf, null);
			SegmentClass<CTs3Segment>("TS3", &cgh, &cgj, null);
			SegmentClass<CUnknownSegment>("", null, &cgo, &cgn);
		}
		// Any id that is not registered, such as "XYZ", gets the unknown class.
		return segmentClasses.TryGetValue(id, out (uint, nint) segmentClass) ? segmentClass : segmentClasses[""];
	}

	internal static unsafe string SegmentId(sbyte* line, sbyte separator)
	{
		string text = ManagedString(line);
		int end = text.IndexOf((char)(byte)separator);
		// With separator '*', "CLP*7*1" gives "CLP"; a line without the separator is its own id.
		return end < 0 ? text : text.Substring(0, end);
	}

	// The segment of line iLine of the file, parsed; freed with delete.
	internal static unsafe CSegment* MakeSegment(CSegmentFile* file, int iLine)
	{
		// The file's lines are at +116; an out-of-range iLine yields the shared noLine buffer.
		sbyte* line = HugeArrayGetAt((CHugeArray*)((byte*)file + 116), iLine);
		(uint size, nint vtable) segmentClass = SegmentClassOf(SegmentId(line, SegmentFileGetElementSeparator(file)));
		CSegment* segment = (CSegment*)@new(segmentClass.size);
		*(int*)segment = (int)segmentClass.vtable;
		// The copy fills the base's buffer from +12 to +1040, and +4 is then pointed at it. The
		// separator is stored before the Parse slot runs, because ParseSegment splits on
		// elementSeparator.
		_hstrncpy((sbyte*)((byte*)segment + 12), line, 1028);
		*(int*)((byte*)segment + 4) = (int)((byte*)segment + 12);
		*elementSeparator = SegmentFileGetElementSeparator(file);
		((delegate*<CSegment*, void>)SegmentFunction(segment, SegmentSlot.Parse))(segment);
		return segment;
	}
}
