// Stand-in for the MFC core that the program's raw objects rest on: arrays, CString, runtime
// classes, vtables, message maps and their dispatch, the Afx exceptions and Win32 global memory.
using System;
using System.Collections.Generic;

/// <summary>Vtable slots of the CObject family, one order for every class.</summary>
internal enum Slot
{
	GetRuntimeClass, Delete, Serialize, GetMessageMap, DoDataExchange, DestroyWindow, Create,
	OnInitDialog, OnOK, OnDraw, OnUpdate, OnActivateView, OnPreparePrinting, OnPrepareDC, OnPrint,
	OnNewDocument, OnOpenDocument, OnCloseDocument, DeleteContents, OnUpdateFrameTitle, AssertValid,
	Dump, Count
}

/// <summary>Vtable slots of the segment family.</summary>
internal enum SegmentSlot { GetKey, GetElements, Parse, Count }

/// <summary>How a message-map handler is called.</summary>
internal enum Sig { Command = 1, UpdateUI, Create, Size, Focus, Activate, Show, Scroll, Int }

internal partial class Module1
{
	internal const uint WM_CREATE = 1, WM_SIZE = 5, WM_ACTIVATE = 6, WM_SETFOCUS = 7, WM_SHOWWINDOW = 24;
	internal const uint WM_COMMAND = 273, WM_VSCROLL = 277, WM_USER = 1024, CN_UPDATE_COMMAND_UI = 0xFFFFFFFF;

	// ---- arrays: +4 data (4-byte slots), +8 count, +12 capacity ----

	internal static unsafe void cpf(CPtrArray* e, int nIndex, void* newElement)
	{
		if (nIndex >= *(int*)((byte*)e + 8))
		{
			ArraySetSize(e, nIndex + 1);
		}
		*(int*)(*(int*)((byte*)e + 4) + nIndex * 4) = (int)newElement;
	}

	/// <summary>
	/// nGrowBy is ignored in this stub, and ArraySetSize grows capacity by doubling instead; MFC's
	/// SetSize records a non-negative nGrowBy as the step for later growth.
	/// </summary>
	internal static unsafe void ctl(CDWordArray* e, int nNewSize, int nGrowBy)
	{
		ArraySetSize(e, nNewSize);
	}

	// Strings dropped by shrinking are freed; new slots are empty strings.
	internal static unsafe void cqt(CStringArray* e, int nNewSize, int nGrowBy)
	{
		for (int i = nNewSize; i < *(int*)((byte*)e + 8); i++)
		{
			free((void*)ArrayGetAt(e, i));
		}
		ArraySetSize(e, nNewSize);
	}

	internal static unsafe void ArraySetSize(void* array, int size)
	{
		int capacity = *(int*)((byte*)array + 12);
		if (size > capacity)
		{
			int newCapacity = Math.Max(size, capacity * 2);
			int* data = (int*)malloc((uint)newCapacity * 4u);
			if (*(int*)((byte*)array + 4) != 0)
			{
				memcpy(data, (void*)*(int*)((byte*)array + 4), (uint)*(int*)((byte*)array + 8) * 4u);
				free((void*)*(int*)((byte*)array + 4));
			}
			*(int*)((byte*)array + 4) = (int)data;
			*(int*)((byte*)array + 12) = newCapacity;
		}
		for (int i = *(int*)((byte*)array + 8); i < size; i++)
		{
			*(int*)(*(int*)((byte*)array + 4) + i * 4) = 0;
		}
		*(int*)((byte*)array + 8) = size;
	}

	internal static unsafe int ArrayGetSize(void* array)
	{
		return *(int*)((byte*)array + 8);
	}

	internal static unsafe int ArrayGetAt(void* array, int index)
	{
		if (index < 0 || index >= *(int*)((byte*)array + 8))
		{
			AfxThrowInvalidArgException();
		}
		return *(int*)(*(int*)((byte*)array + 4) + index * 4);
	}

	internal static unsafe int ArrayAdd(void* array, int value)
	{
		int index = *(int*)((byte*)array + 8);
		ArraySetSize(array, index + 1);
		*(int*)(*(int*)((byte*)array + 4) + index * 4) = value;
		return index;
	}

	/// <summary>
	/// This stub checks neither the index nor the count, and removes exactly one slot; MFC's
	/// RemoveAt also takes a count and throws an invalid-argument exception for an index outside
	/// the array.
	/// </summary>
	internal static unsafe void ArrayRemoveAt(void* array, int index)
	{
		int count = ArrayGetSize(array);
		int* data = (int*)*(int*)((byte*)array + 4);
		for (int i = index; i < count - 1; i++)
		{
			data[i] = data[i + 1];
		}
		*(int*)((byte*)array + 8) = count - 1;
	}

	// CStringArray::Add of a copy of the text.
	internal static unsafe int StringArrayAdd(CStringArray* array, string text)
	{
		return ArrayAdd(array, text.Length == 0 ? 0 : (int)ArenaString(text));
	}

	internal static unsafe string StringArrayGetAt(CStringArray* array, int index)
	{
		return ManagedString((sbyte*)ArrayGetAt(array, index));
	}

	// ---- CString: 4 bytes, a pointer to a NUL-terminated malloc'd buffer, 0 = empty ----

	internal static unsafe ATL.ce* cpp(ATL.ce* e, ATL.ce* stringSrc)
	{
		if (e != stringSrc)
		{
			SetString(e, ManagedString(cps((ATL.cf*)stringSrc)));
		}
		return e;
	}

	internal static unsafe int cpt(ATL.ce* e, sbyte* psz)
	{
		return strcmp(cps((ATL.cf*)e), psz);
	}

	internal static unsafe int cpw(ATL.cf* e)
	{
		return *(int*)e == 0 ? 0 : (int)strlen((sbyte*)*(int*)e);
	}

	private static unsafe sbyte* emptyString;

	internal static unsafe sbyte* cps(ATL.cf* e)
	{
		if (emptyString == null)
		{
			emptyString = (sbyte*)malloc(1u);
		}
		return *(int*)e == 0 ? emptyString : (sbyte*)*(int*)e;
	}

	internal static unsafe void SetString(ATL.ce* e, string text)
	{
		free((void*)*(int*)e);
		*(int*)e = text.Length == 0 ? 0 : (int)ArenaString(text);
	}

	internal static unsafe string GetString(ATL.ce* e)
	{
		return ManagedString(cps((ATL.cf*)e));
	}

	// ---- vtables ----

	// A class's vtable: its base's slots with its own functions put in.
	internal static unsafe nint* MakeVtable(nint* baseVtable, int count, params (int slot, nint function)[] own)
	{
		nint* vtable = (nint*)malloc((uint)count * 8u);
		if (baseVtable != null)
		{
			memcpy(vtable, baseVtable, (uint)count * 8u);
		}
		foreach ((int slot, nint function) in own)
		{
			vtable[slot] = function;
		}
		return vtable;
	}

	internal static unsafe nint* MakeVtable(nint* baseVtable, params (Slot slot, nint function)[] own)
	{
		nint* vtable = MakeVtable(baseVtable, (int)Slot.Count);
		foreach ((Slot slot, nint function) in own)
		{
			vtable[(int)slot] = function;
		}
		return vtable;
	}

	internal static unsafe nint VirtualFunction(void* obj, Slot slot)
	{
		return ((nint*)*(int*)obj)[(int)slot];
	}

	private static unsafe nint* objectVtable;

	internal static unsafe nint* ObjectVtable()
	{
		if (objectVtable == null)
		{
			objectVtable = MakeVtable(null,
				(Slot.GetRuntimeClass, (nint)(delegate*<CRuntimeClass*>)&cpy),
				(Slot.Delete, (nint)(delegate*<CObject*, void>)&DestroyObject),
				(Slot.Serialize, (nint)(delegate*<CObject*, CArchive*, void>)&SerializeObject),
				(Slot.AssertValid, (nint)(delegate*<CObject*, void>)&AssertObjectValid),
				(Slot.Dump, (nint)(delegate*<CObject*, CDumpContext*, void>)&DumpObject));
		}
		return objectVtable;
	}

	// The virtual destructor, then the memory goes back to the heap.
	internal static unsafe void DeleteObject(void* obj)
	{
		if (obj != null)
		{
			((delegate*<void*, void>)VirtualFunction(obj, Slot.Delete))(obj);
			delete(obj);
		}
	}

	// ---- runtime classes: +0 name, +4 size, +8 schema, +16 CreateObject, +24 base getter ----

	private static readonly List<nint> classList = new List<nint>();

	internal static unsafe CRuntimeClass* MakeRuntimeClass(string name, int size, nint createObject, nint baseGetter)
	{
		CRuntimeClass* runtimeClass = (CRuntimeClass*)malloc(32u);
		*(int*)runtimeClass = (int)ArenaString(name);
		*(int*)((byte*)runtimeClass + 4) = size;
		*(int*)((byte*)runtimeClass + 8) = -1;
		*(nint*)((byte*)runtimeClass + 16) = createObject;
		*(nint*)((byte*)runtimeClass + 24) = baseGetter;
		return runtimeClass;
	}

	internal static unsafe CObject* CreateObjectOf(CRuntimeClass* runtimeClass)
	{
		nint create = *(nint*)((byte*)runtimeClass + 16);
		return create == 0 ? null : ((delegate*<CObject*>)create)();
	}

	internal static unsafe void AfxClassInit(CRuntimeClass* pNewClass)
	{
		classList.Add((nint)pNewClass);
	}

	private static unsafe CRuntimeClass* objectClass, viewClass, editViewClass, documentClass, frameClass;

	internal static unsafe CRuntimeClass* cpy()
	{
		return objectClass != null ? objectClass : (objectClass = MakeRuntimeClass("CObject", 4, 0, 0));
	}

	internal static unsafe CRuntimeClass* ctg()
	{
		return viewClass != null ? viewClass : (viewClass = MakeRuntimeClass("CView", 124, 0, (nint)(delegate*<CRuntimeClass*>)&cpy));
	}

	internal static unsafe CRuntimeClass* ctj()
	{
		return editViewClass != null ? editViewClass : (editViewClass = MakeRuntimeClass("CEditView", 172, 0, (nint)(delegate*<CRuntimeClass*>)&ctg));
	}

	internal static unsafe CRuntimeClass* csm()
	{
		return documentClass != null ? documentClass : (documentClass = MakeRuntimeClass("CDocument", 216, 0, (nint)(delegate*<CRuntimeClass*>)&cpy));
	}

	internal static unsafe CRuntimeClass* ctc()
	{
		return frameClass != null ? frameClass : (frameClass = MakeRuntimeClass("CFrameWnd", 200, 0, (nint)(delegate*<CRuntimeClass*>)&cpy));
	}

	// ---- message maps: AFX_MSGMAP = {+0 nint base getter, +8 entries}; entry (24 bytes) =
	// {+0 message, +4 code, +8 id, +12 signature, +16 nint handler}, ended by message 0 ----

	internal static unsafe AFX_MSGMAP* MakeMessageMap(nint baseGetter, params (uint message, uint code, uint id, Sig sig, nint handler)[] entries)
	{
		AFX_MSGMAP* map = (AFX_MSGMAP*)malloc(16u);
		byte* entry = (byte*)malloc((uint)(entries.Length + 1) * 24u);
		*(nint*)map = baseGetter;
		*(int*)((byte*)map + 8) = (int)entry;
		foreach (var item in entries)
		{
			*(uint*)entry = item.message;
			*(uint*)(entry + 4) = item.code;
			*(uint*)(entry + 8) = item.id;
			*(int*)(entry + 12) = (int)item.sig;
			*(nint*)(entry + 16) = item.handler;
			entry += 24;
		}
		return map;
	}

	// Walks the maps from the object's GetMessageMap through the base getters; null when none.
	internal static unsafe byte* FindMessageEntry(void* obj, uint message, uint code, uint id)
	{
		nint getMap = obj == null ? 0 : VirtualFunction(obj, Slot.GetMessageMap);
		AFX_MSGMAP* map = getMap == 0 ? null : ((delegate*<void*, AFX_MSGMAP*>)getMap)(obj);
		while (map != null)
		{
			for (byte* entry = (byte*)*(int*)((byte*)map + 8); *(uint*)entry != 0; entry += 24)
			{
				if (*(uint*)entry == message && *(uint*)(entry + 4) == code && *(uint*)(entry + 8) == id)
				{
					return entry;
				}
			}
			nint baseGetter = *(nint*)map;
			map = baseGetter == 0 ? null : ((delegate*<void*, AFX_MSGMAP*>)baseGetter)(null);
		}
		return null;
	}

	// Calls the object's handler of the message by its signature; false when it has none.
	internal static unsafe bool DispatchMessage(void* obj, uint message, uint code, uint id, nint wParam, nint lParam, out int result)
	{
		result = 0;
		byte* entry = FindMessageEntry(obj, message, code, id);
		if (entry == null)
		{
			return false;
		}
		nint handler = *(nint*)(entry + 16);
		switch ((Sig)(*(int*)(entry + 12)))
		{
			case Sig.Command: ((delegate*<void*, void>)handler)(obj); break;
			case Sig.UpdateUI: ((delegate*<void*, CCmdUI*, void>)handler)(obj, (CCmdUI*)lParam); break;
			case Sig.Create: result = ((delegate*<void*, tagCREATESTRUCTA*, int>)handler)(obj, (tagCREATESTRUCTA*)lParam); break;
			case Sig.Size: ((delegate*<void*, uint, int, int, void>)handler)(obj, (uint)wParam, (int)(lParam & 0xFFFF), (int)((lParam >> 16) & 0xFFFF)); break;
			case Sig.Focus: ((delegate*<void*, CWnd*, void>)handler)(obj, (CWnd*)wParam); break;
			case Sig.Activate: ((delegate*<void*, uint, CWnd*, int, void>)handler)(obj, (uint)(wParam & 0xFFFF), (CWnd*)lParam, (int)(wParam >> 16)); break;
			case Sig.Show: ((delegate*<void*, int, uint, void>)handler)(obj, (int)wParam, (uint)lParam); break;
			case Sig.Scroll: ((delegate*<void*, uint, uint, CScrollBar*, void>)handler)(obj, (uint)(wParam & 0xFFFF), (uint)(wParam >> 16), (CScrollBar*)lParam); break;
			case Sig.Int: ((delegate*<void*, int, void>)handler)(obj, (int)wParam); break;
		}
		return true;
	}

	// ---- CCmdUI: +0 id, +4 enabled, +8 checked ----

	internal static unsafe void CmdUIEnable(CCmdUI* cmdUI, int bOn)
	{
		*(int*)((byte*)cmdUI + 4) = bOn;
	}

	/// <summary>
	/// Enable and SetCheck here only store the flag in the CCmdUI block; MFC's CCmdUI also applies
	/// the state to the menu item or control being updated.
	/// </summary>
	internal static unsafe void CmdUISetCheck(CCmdUI* cmdUI, int nCheck)
	{
		*(int*)((byte*)cmdUI + 8) = nCheck;
	}

	// ---- exceptions and cleanup ----

	internal static void AfxThrowInvalidArgException()
	{
		throw new ArgumentException("invalid argument");
	}

	internal static void AfxThrowMemoryException()
	{
		throw new OutOfMemoryException();
	}

	internal static void AfxThrowOleException(int sc)
	{
		throw new System.Runtime.InteropServices.COMException("OLE error", sc);
	}

	/// <summary>
	/// The body is empty in this stub; MFC's AfxTryCleanup unlinks the current TRY block's
	/// exception context and deletes any exception still pending there.
	/// </summary>
	internal static void AfxTryCleanup()
	{
	}

	internal static unsafe void ___CxxCallUnwindDelDtor(delegate*<void*, void> pFunc, void* pObj)
	{
		pFunc(pObj);
	}

	// ---- Win32 global memory: a handle is the block ----

	internal static unsafe int GlobalAlloc(uint uFlags, uint dwBytes)
	{
		// uFlags is ignored, so a handle is always the block's own address; in Win32 a
		// GMEM_MOVEABLE handle differs from the pointer GlobalLock returns.
		return (int)malloc(dwBytes);
	}

	internal static int GlobalLock(int hMem)
	{
		return hMem;
	}

	/// <summary>
	/// No lock count is kept, so 0 comes back even when a block has been locked more than once;
	/// Win32 returns nonzero while locks remain.
	/// </summary>
	internal static int GlobalUnlock(int hMem)
	{
		return 0;
	}

	internal static unsafe int GlobalFree(int hMem)
	{
		free((void*)hMem);
		return 0;
	}
}
