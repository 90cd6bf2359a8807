internal partial class Module1 {
    /// <summary>
    /// Returns the value of the element stored at offset 1040, the first of the three slots that
    /// GetAmtElements collects.
    /// </summary>
    internal static unsafe sbyte* GetAmtKey(CAmtSegment* segment) {
        return ElementGetValue((CElement*)((nint)segment + 1040));
    }
    /// <summary>
    /// Passes three element addresses spaced 24 bytes apart (1040, 1064, 1088) to cpf in layout
    /// order. Before every call the int at offset 8 of pElems is read again and used as the index
    /// argument, so each call sees the value left by the one before.
    /// </summary>
    internal static unsafe void GetAmtElements(CAmtSegment* segment, CPtrArray* pElems) {
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1040));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1064));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1088));
    }
    /// <summary>
    /// Reads the int at offset 8 before calling cpf and returns that value, so the caller gets the
    /// index the array held at the moment of insertion.
    /// </summary>
    internal static unsafe int AddToPtrArray(CPtrArray* array, void* newElement) {
        int index = *(int*)((nint)array + 8);
        cpf(array, index, newElement);
        return index;
    }
    /// <summary>
    /// Offset 1400 is (1400 - 1040) / 24 = 15, so the key is the sixteenth of the slots that
    /// GetBprElements collects.
    /// </summary>
    internal static unsafe sbyte* GetBprKey(CBprSegment* segment) {
        return ElementGetValue((CElement*)((nint)segment + 1400));
    }
    /// <summary>
    /// Collects 21 element slots, from 1040 to 1520 in steps of 24. The order of the calls fixes
    /// each element's position in pElems, so callers that index pElems depend on it.
    /// </summary>
    internal static unsafe void GetBprElements(CBprSegment* segment, CPtrArray* pElems) {
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1040));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1064));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1088));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1112));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1136));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1160));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1184));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1208));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1232));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1256));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1280));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1304));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1328));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1352));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1376));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1400));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1424));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1448));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1472));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1496));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1520));
    }
    /// <summary>
    /// Two conditions are equal only when both their ints match: offset 4, which MakeErrorCondition
    /// fills with the category pointer, and offset 0, which holds the value.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ErrorConditionEquals(std.error_condition* left, std.error_condition* _Right) {
        int result;
        if ((byte)(*(int*)((nint)left + 4) == *(int*)((nint)_Right + 4) ? 1 : 0) != 0 && *(int*)left == *(int*)_Right) {
            result = 1;
        } else {
            result = 0;
        }
        return (byte)result != 0;
    }
    /// <summary>
    /// Writes the value at offset 0 and the category pointer at offset 4. ErrorConditionEquals and
    /// ErrorCategoryEquivalent compare these same two slots.
    /// </summary>
    internal static unsafe std.error_condition* MakeErrorCondition(std.error_category* category, std.error_condition* condition, int _Errval) {
        *(int*)condition = _Errval;
        *(int*)((nint)condition + 4) = (int)category;
        return condition;
    }
    /// <summary>
    /// Returns true only when the code's category slot at offset 4 holds this category's address
    /// and the code's value at offset 0 equals _Errval.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ErrorCategoryEquivalent(std.error_category* category, std.error_code* _Code, int _Errval) {
        int result;
        if ((byte)((nint)category == *(int*)((nint)_Code + 4) ? 1 : 0) != 0 && *(int*)_Code == _Errval) {
            result = 1;
        } else {
            result = 0;
        }
        return (byte)result != 0;
    }
    /// <summary>
    /// Size (offset 16) and capacity (offset 20) are zeroed first so that TidyString, called with
    /// _Built false, never reads a stale heap pointer. It then leaves an empty inline string before
    /// blh runs.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.bf* ConstructString(std.bf* str, std.bf* _Right) {
        *(int*)((nint)str + 16) = 0;
        *(int*)((nint)str + 20) = 0;
        TidyString(str, false, 0u);
        blh(str, _Right, 0u, uint.MaxValue);
        return str;
    }
    /// <summary>
    /// An empty source gets length 0 without calling strlen. In both cases TidyString has already
    /// left str as a valid empty string.
    /// </summary>
    internal static unsafe std.bf* ConstructString(std.bf* str, sbyte* _Ptr) {
        *(int*)((nint)str + 16) = 0;
        *(int*)((nint)str + 20) = 0;
        TidyString(str, false, 0u);
        uint length;
        if (*_Ptr == 0) {
            length = 0u;
        } else {
            length = strlen(_Ptr);
        }
        blh(str, _Ptr, length);
        return str;
    }
    internal static unsafe void DestroyString(std.bf* str) {
        TidyString(str, true, 0u);
    }
    internal static unsafe void DestroyContainer(std.bd* container) {
        blk(container);
    }
    /// <summary>
    /// The string keeps up to 15 characters plus a terminator inline, starting at its own address.
    /// A capacity of 16 or more means offset 0 instead holds a heap pointer.
    /// </summary>
    internal static unsafe void TidyString(std.bf* str, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Built, uint _Newsize) {
        // Memory is released only when the string was built and uses a heap buffer. With _Built
        // false the fields may be garbage, and they are overwritten without being read.
        if (_Built && 16u <= (uint)(*(int*)((nint)str + 20))) {
            sbyte* buffer = (sbyte*)*(int*)str;
            // Up to _Newsize bytes are moved from the heap buffer back into the inline area before
            // it is freed. The inline area has room for 15 characters, so a larger _Newsize would
            // write past it.
            if (0u < _Newsize) {
                memcpy((void*)str, (void*)buffer, _Newsize);
            }
            delete((void*)buffer);
        }
        *(int*)((nint)str + 20) = 15;
        *(int*)((nint)str + 16) = (int)_Newsize;
        *(sbyte*)((int)_Newsize + (nint)str) = 0;
    }
    /// <summary>
    /// Gives true when _Ptr lies in [start, start + size), with start being the heap buffer or the
    /// inline area, chosen by the same capacity test as TidyString. For example, a 5-character
    /// inline string at address A accepts A+4 but rejects A+5, the terminator. A null pointer gives
    /// false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsInsideString(std.bf* str, sbyte* _Ptr) {
        if (_Ptr != null) {
            sbyte* end, start;
            uint capacity = (uint)(*(int*)((nint)str + 20));
            if (16u <= capacity) {
                start = (sbyte*)*(int*)str;
            } else {
                start = (sbyte*)str;
            }
            if ((nuint)(nint)_Ptr >= (nuint)(nint)start) {
                if (16u <= capacity) {
                    end = (sbyte*)*(int*)str;
                } else {
                    end = (sbyte*)str;
                }
                // The end bound uses the size at offset 16, not the capacity, so unused capacity
                // counts as outside.
                if ((nuint)(*(int*)((nint)str + 16) + (nint)end) > (nuint)(nint)_Ptr) {
                    return true;
                }
            }
        }
        return false;
    }
    internal static unsafe std.bf* AllocateStrings(std.bg* allocator, uint _Count) {
        void* block = null;
        // A count of zero returns null without calling cpj, while a failed or oversized request
        // calls cpj and then returns null.
        if (_Count != 0u) {
            if (178956970u >= _Count) {
                block = @new(_Count * 24u);
            }
            if (block == null) {
                cpj();
                return null;
            }
        }
        return (std.bf*)block;
    }
    /// <summary>
    /// Walks the range in 24-byte steps and tidies each string as built, which frees any heap
    /// buffers. An empty range does nothing, and _Last must be reachable from _First in whole
    /// 24-byte steps.
    /// </summary>
    internal static unsafe void DestroyStringRange(std.bf* _First, std.bf* _Last, std.bg* _Al) {
        std.bf* current = _First;
        if ((nint)_First != (nint)_Last) {
            do {
                TidyString(current, true, 0u);
                current = (std.bf*)((nint)current + 24);
            } while ((nint)current != (nint)_Last);
        }
    }
    internal static unsafe void delete(void* pointer, void* place) {
    }
    /// <summary>
    /// The key is the first of the 19 slots that GetCasElements collects.
    /// </summary>
    internal static unsafe sbyte* GetCasKey(CCasSegment* segment) {
        return ElementGetValue((CElement*)((nint)segment + 1040));
    }
    /// <summary>
    /// Collects 19 slots from 1040 to 1472 in 24-byte steps. As in the other collectors, the index
    /// is re-read from offset 8 of pElems before each call.
    /// </summary>
    internal static unsafe void GetCasElements(CCasSegment* segment, CPtrArray* pElems) {
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1040));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1064));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1088));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1112));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1136));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1160));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1184));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1208));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1232));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1256));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1280));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1304));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1328));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1352));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1376));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1400));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1424));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1448));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1472));
    }
    /// <summary>
    /// The key is the first of the 14 slots that GetClpElements collects.
    /// </summary>
    internal static unsafe sbyte* GetClpKey(CClpSegment* segment) {
        return ElementGetValue((CElement*)((nint)segment + 1040));
    }
    /// <summary>
    /// Collects 14 slots from 1040 to 1352 in 24-byte steps.
    /// </summary>
    internal static unsafe void GetClpElements(CClpSegment* segment, CPtrArray* pElems) {
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1040));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1064));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1088));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1112));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1136));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1160));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1184));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1208));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1232));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1256));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1280));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1304));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1328));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1352));
    }
    internal static unsafe CObject* CreateCompanyObject() {
        CCompany* company = (CCompany*)@new(32u);
        bool constructed = false;
        CCompany* result;
        // The flag is set only after CompanyConstruct returns. If CompanyConstruct throws, the
        // finally block frees the raw 32-byte block through DeletePointer. A null from @new skips
        // construction and returns null.
        try {
            if (company != null) {
                result = CompanyConstruct(company);
            } else {
                result = null;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&DeletePointer), (void*)company);
            }
        }
        return (CObject*)result;
    }
    /// <summary>
    /// Returns whatever cpy gives, cast to nothing else; the company class takes its base runtime
    /// class from here.
    /// </summary>
    internal static unsafe CRuntimeClass* GetCompanyBaseClass() {
        return cpy();
    }
    internal static unsafe void InitCompanyClass() {
        AfxClassInit(GetCompanyRuntimeClass());
    }
    /// <summary>
    /// Bit 0 of the int at offset 24 of the archive selects the branch: clear writes through
    /// WriteArchiveString, set reads through bnd. Both branches visit the string fields in the same
    /// order (4, 8, 16, 12, 20, 24, 28). Offset 16 comes before 12, and changing the order in only
    /// one branch would make files that were already written load into the wrong fields.
    /// </summary>
    internal static unsafe void SerializeCompany(CCompany* company, CArchive* ar) {
        if ((*(int*)((nint)ar + 24) & 1) == 0) {
            WriteArchiveString(ar, (ATL.ce*)((nint)company + 4));
            WriteArchiveString(ar, (ATL.ce*)((nint)company + 8));
            WriteArchiveString(ar, (ATL.ce*)((nint)company + 16));
            WriteArchiveString(ar, (ATL.ce*)((nint)company + 12));
            WriteArchiveString(ar, (ATL.ce*)((nint)company + 20));
            WriteArchiveString(ar, (ATL.ce*)((nint)company + 24));
            WriteArchiveString(ar, (ATL.ce*)((nint)company + 28));
        } else {
            bnd(ar, (ATL.ce*)((nint)company + 4));
            bnd(ar, (ATL.ce*)((nint)company + 8));
            bnd(ar, (ATL.ce*)((nint)company + 16));
            bnd(ar, (ATL.ce*)((nint)company + 12));
            bnd(ar, (ATL.ce*)((nint)company + 20));
            bnd(ar, (ATL.ce*)((nint)company + 24));
            bnd(ar, (ATL.ce*)((nint)company + 28));
        }
    }
    /// <summary>
    /// Linear search from iStartPos up to the count at offset 8 of the array. A company matches
    /// when cpt on its string at offset 4 and cpNumber gives 0. A start at or past the count
    /// returns null at once.
    /// </summary>
    internal static unsafe CCompany* FindCompanyByNumber(CCompanyArray* companies, sbyte* cpNumber, int iStartPos) {
        int index = iStartPos;
        while (index < *(int*)((nint)companies + 8)) {
            CCompany* company = CompanyArrayGetAt(companies, index);
            if (cpt((ATL.ce*)((nint)company + 4), cpNumber) == 0) {
                return company;
            }
            index = index + 1;
        }
        return null;
    }
    /// <summary>
    /// Valid indexes are 0 to count - 1. The slot address is the data pointer at offset 4 plus 4
    /// bytes per index, so index 3 lies 12 bytes past the start. Any other index goes to
    /// AfxThrowInvalidArgException.
    /// </summary>
    internal static unsafe CCompany** CompanyElementAt(CCompanyArray* companies, int iNdx) {
        if (iNdx >= 0 && iNdx < *(int*)((nint)companies + 8)) {
            return (CCompany**)(iNdx * 4 + *(int*)((nint)companies + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }
    /// <summary>
    /// Writes the length through AfxWriteStringLength first, then that many bytes from cps. Loading
    /// relies on this length-then-data order.
    /// </summary>
    internal static unsafe CArchive* WriteArchiveString(CArchive* archive, ATL.ce* str) {
        AfxWriteStringLength(archive, (uint)cpw((ATL.cf*)str), 0);
        cpr(archive, (void*)cps((ATL.cf*)str), (uint)cpw((ATL.cf*)str));
        return archive;
    }
    internal static unsafe void DumpObject(CObject* obj, CDumpContext* dc) {
    }
    internal static unsafe void AssertObjectValid(CObject* obj) {
    }
    /// <summary>
    /// A failed malloc is passed to ThrowHResult with the one value that ThrowHResult turns into
    /// AfxThrowMemoryException.
    /// </summary>
    internal static unsafe void AllocateWideHeap(ATL.ch* buffer, uint nBytes) {
        char* memory = (char*)malloc(nBytes);
        if (memory == null) {
            ThrowHResult(-2147024882);
        }
        *(int*)buffer = (int)memory;
    }
    /// <summary>
    /// Requests of up to 128 bytes use the inline storage that starts 4 bytes into the buffer
    /// object. For example, 64 elements are 128 bytes and stay inline, while 65 elements are 130
    /// bytes and go to the heap. The chosen address is stored at offset 0 and returned.
    /// </summary>
    internal static unsafe char* AllocateWideBuffer(ATL.ch* buffer, uint nElements) {
        // The byte count is computed with overflow checking, so an element count of 2^31 or more
        // throws instead of wrapping to a small size.
        uint size = MultiplyChecked(nElements, 2u);
        if (size > 128u) {
            AllocateWideHeap(buffer, size);
        } else {
            *(int*)buffer = (int)((nint)buffer + 4);
        }
        return (char*)*(int*)buffer;
    }
    internal static unsafe void AllocateCharHeap(ATL.cg* buffer, uint nBytes) {
        sbyte* memory = (sbyte*)malloc(nBytes);
        if (memory == null) {
            ThrowHResult(-2147024882);
        }
        *(int*)buffer = (int)memory;
    }
    /// <summary>
    /// Multiplies in 64 bits and accepts only products that fit in 32 bits. For example, 65535 *
    /// 65537 = 4294967295 passes, while 65536 * 65536 = 2^32 throws through ThrowHResult. The
    /// default 0 is returned only if the throw comes back.
    /// </summary>
    internal static uint MultiplyChecked(uint tLeft, uint tRight) {
        ulong product = (ulong)tLeft * (ulong)tRight;
        uint result = default;
        if (product <= 4294967295ul) {
            result = (uint)product;
        } else {
            ThrowHResult(-2147024362);
        }
        return result;
    }
    /// <summary>
    /// Same scheme as AllocateWideBuffer with one byte per element: 128 elements stay inline, 129
    /// go to the heap.
    /// </summary>
    internal static unsafe sbyte* AllocateCharBuffer(ATL.cg* buffer, uint nElements) {
        uint size = MultiplyChecked(nElements, 1u);
        if (size > 128u) {
            AllocateCharHeap(buffer, size);
        } else {
            *(int*)buffer = (int)((nint)buffer + 4);
        }
        return (sbyte*)*(int*)buffer;
    }
    internal static unsafe void FreeWideHeap(ATL.ch* buffer) {
        free((void*)*(int*)buffer);
    }
    /// <summary>
    /// Memory is freed only when the stored pointer is not the inline storage at offset 4. A buffer
    /// must therefore be released through this call, never through FreeWideHeap directly, unless
    /// its memory is known to be on the heap.
    /// </summary>
    internal static unsafe void FreeWideBuffer(ATL.ch* buffer) {
        if (!(*(int*)buffer == (nint)buffer + 4)) {
            FreeWideHeap(buffer);
        }
    }
    internal static unsafe void FreeCharHeap(ATL.cg* buffer) {
        free((void*)*(int*)buffer);
    }
    /// <summary>
    /// As with FreeWideBuffer, inline storage is recognised by comparing the stored pointer with
    /// the buffer's own address plus 4.
    /// </summary>
    internal static unsafe void FreeCharBuffer(ATL.cg* buffer) {
        if (!(*(int*)buffer == (nint)buffer + 4)) {
            FreeCharHeap(buffer);
        }
    }
    /// <summary>
    /// One value is routed to AfxThrowMemoryException, and every other value goes to
    /// AfxThrowOleException.
    /// </summary>
    internal static void ThrowHResult(int hr) {
        if (hr == -2147024882) {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }
    internal static unsafe void DestroyObject(CObject* obj) {
    }
    internal static unsafe void DeletePointer(void* p) {
        delete(p);
    }
    internal static unsafe void* AllocateObject(uint nSize) {
        return @new(nSize);
    }
    /// <summary>
    /// The template ID is narrowed to ushort, so only its low 16 bits reach bnt.
    /// </summary>
    internal static unsafe int ConstructDialog(CDialog* dialog, uint nIDTemplate, CWnd* pParentWnd) {
        return bnt(dialog, (ushort)nIDTemplate, pParentWnd);
    }
    internal static unsafe void SerializeObject(CObject* obj, CArchive* ar) {
    }
    internal static unsafe void WndDoDataExchange(CWnd* wnd, CDataExchange* pDX) {
    }
    /// <summary>
    /// The int at offset 32 of the window object is passed to the Win32 EnableWindow call as the
    /// window handle, with 0 to disable.
    /// </summary>
    internal static unsafe void DisableWnd(CWnd* wnd) {
        EnableWindow(*(int*)((nint)wnd + 32), 0);
    }
    internal static unsafe void EnableWnd(CWnd* wnd) {
        EnableWindow(*(int*)((nint)wnd + 32), 1);
    }
    /// <summary>
    /// Binds six edit controls to string fields at 152 through 172 and caps each field's length
    /// after binding. Control to offset and limit: 1005 at 152 (29), 1007 at 156 (16), 1006 at 160
    /// (29), 1010 at 164 (12), 1008 at 168 (2), 1009 at 172 (10).
    /// </summary>
    internal static unsafe void IntermediaryDialogDoDataExchange(CIntermediaryDialog* dialog, CDataExchange* pDX) {
        ATL.ce* edit1009, edit1008, edit1010, edit1006, edit1007;
        ATL.ce* edit1005 = (ATL.ce*)((nint)dialog + 152);
        DDX_Text(pDX, 1005, edit1005);
        DDV_MaxChars(pDX, edit1005, 29);
        edit1007 = (ATL.ce*)((nint)dialog + 156);
        DDX_Text(pDX, 1007, edit1007);
        DDV_MaxChars(pDX, edit1007, 16);
        edit1006 = (ATL.ce*)((nint)dialog + 160);
        DDX_Text(pDX, 1006, edit1006);
        DDV_MaxChars(pDX, edit1006, 29);
        edit1010 = (ATL.ce*)((nint)dialog + 164);
        DDX_Text(pDX, 1010, edit1010);
        DDV_MaxChars(pDX, edit1010, 12);
        edit1008 = (ATL.ce*)((nint)dialog + 168);
        DDX_Text(pDX, 1008, edit1008);
        DDV_MaxChars(pDX, edit1008, 2);
        edit1009 = (ATL.ce*)((nint)dialog + 172);
        DDX_Text(pDX, 1009, edit1009);
        DDV_MaxChars(pDX, edit1009, 10);
    }
    internal static unsafe AFX_MSGMAP* IntermediaryDialogGetMessageMap(CIntermediaryDialog* dialog) {
        return bod();
    }
    /// <summary>
    /// The company values are copied into the dialog fields before cpz and cqg run. The return
    /// value of 1 is the same on every path.
    /// </summary>
    internal static unsafe int IntermediaryDialogOnInitDialog(CIntermediaryDialog* dialog) {
        IntermediaryDialogTransfer(dialog, 0);
        cpz((CDialog*)dialog);
        cqg((CWnd*)dialog, 0);
        return 1;
    }
    /// <summary>
    /// cqa runs first, and only then are the dialog fields copied back to the company object.
    /// </summary>
    internal static unsafe void IntermediaryDialogOnOK(CIntermediaryDialog* dialog) {
        cqa((CDialog*)dialog);
        IntermediaryDialogTransfer(dialog, 1);
    }
    /// <summary>
    /// The pointer at dialog offset 176 locates the company object. Its string fields 8, 12, 16,
    /// 20, 24 and 28 pair with the dialog fields 160, 152, 156, 168, 172 and 164. With bStoring
    /// nonzero the company field is passed to cpp as the first argument; with zero the two
    /// arguments swap.
    /// </summary>
    internal static unsafe void IntermediaryDialogTransfer(CIntermediaryDialog* dialog, int bStoring) {
        CIntermediaryDialog* companySlot;
        if (bStoring != 0) {
            companySlot = (CIntermediaryDialog*)((nint)dialog + 176);
            cpp((ATL.ce*)(*(int*)companySlot + 8), (ATL.ce*)((nint)dialog + 160));
        } else {
            companySlot = (CIntermediaryDialog*)((nint)dialog + 176);
            cpp((ATL.ce*)((nint)dialog + 160), (ATL.ce*)(*(int*)companySlot + 8));
        }
        if (bStoring != 0) {
            cpp((ATL.ce*)(*(int*)companySlot + 12), (ATL.ce*)((nint)dialog + 152));
        } else {
            cpp((ATL.ce*)((nint)dialog + 152), (ATL.ce*)(*(int*)companySlot + 12));
        }
        if (bStoring != 0) {
            cpp((ATL.ce*)(*(int*)companySlot + 16), (ATL.ce*)((nint)dialog + 156));
        } else {
            cpp((ATL.ce*)((nint)dialog + 156), (ATL.ce*)(*(int*)companySlot + 16));
        }
        if (bStoring != 0) {
            cpp((ATL.ce*)(*(int*)companySlot + 20), (ATL.ce*)((nint)dialog + 168));
        } else {
            cpp((ATL.ce*)((nint)dialog + 168), (ATL.ce*)(*(int*)companySlot + 20));
        }
        if (bStoring != 0) {
            cpp((ATL.ce*)(*(int*)companySlot + 24), (ATL.ce*)((nint)dialog + 172));
        } else {
            cpp((ATL.ce*)((nint)dialog + 172), (ATL.ce*)(*(int*)companySlot + 24));
        }
        if (bStoring != 0) {
            cpp((ATL.ce*)(*(int*)companySlot + 28), (ATL.ce*)((nint)dialog + 164));
        } else {
            cpp((ATL.ce*)((nint)dialog + 164), (ATL.ce*)(*(int*)companySlot + 28));
        }
    }
    /// <summary>
    /// Same binding pattern as the intermediary dialog, with one more control. Control to offset
    /// and limit: 1005 at 152 (29), 1007 at 156 (16), 1006 at 160 (29), 1004 at 164 (13), 1010 at
    /// 168 (12), 1008 at 172 (2), 1009 at 176 (10).
    /// </summary>
    internal static unsafe void ProviderDialogDoDataExchange(CProviderDialog* dialog, CDataExchange* pDX) {
        ATL.ce* edit1009, edit1008, edit1010, edit1004, edit1006, edit1007;
        ATL.ce* edit1005 = (ATL.ce*)((nint)dialog + 152);
        DDX_Text(pDX, 1005, edit1005);
        DDV_MaxChars(pDX, edit1005, 29);
        edit1007 = (ATL.ce*)((nint)dialog + 156);
        DDX_Text(pDX, 1007, edit1007);
        DDV_MaxChars(pDX, edit1007, 16);
        edit1006 = (ATL.ce*)((nint)dialog + 160);
        DDX_Text(pDX, 1006, edit1006);
        DDV_MaxChars(pDX, edit1006, 29);
        edit1004 = (ATL.ce*)((nint)dialog + 164);
        DDX_Text(pDX, 1004, edit1004);
        DDV_MaxChars(pDX, edit1004, 13);
        edit1010 = (ATL.ce*)((nint)dialog + 168);
        DDX_Text(pDX, 1010, edit1010);
        DDV_MaxChars(pDX, edit1010, 12);
        edit1008 = (ATL.ce*)((nint)dialog + 172);
        DDX_Text(pDX, 1008, edit1008);
        DDV_MaxChars(pDX, edit1008, 2);
        edit1009 = (ATL.ce*)((nint)dialog + 176);
        DDX_Text(pDX, 1009, edit1009);
        DDV_MaxChars(pDX, edit1009, 10);
    }
    internal static unsafe AFX_MSGMAP* ProviderDialogGetMessageMap(CProviderDialog* dialog) {
        return bom();
    }
    internal static unsafe void ProviderDialogOnOK(CProviderDialog* dialog) {
        cqa((CDialog*)dialog);
        ProviderDialogTransfer(dialog, 1);
    }
    /// <summary>
    /// Does nothing when the counter at offset 184 is 0. Otherwise it saves the current fields,
    /// steps the counter down (for example from 3 to 2), loads that record and shows it. The save
    /// must come before the decrement so the edits land in the record being left.
    /// </summary>
    internal static unsafe void ProviderDialogOnPrevious(CProviderDialog* dialog) {
        if (*(int*)((nint)dialog + 184) != 0) {
            ProviderDialogTransfer(dialog, 1);
            *(int*)((nint)dialog + 184) = *(int*)((nint)dialog + 184) + -1;
            ProviderDialogTransfer(dialog, 0);
            ProviderDialogShowRecord(dialog);
        }
    }
    /// <summary>
    /// The key is offset 1064, the second of the six slots that GetDtmElements collects.
    /// </summary>
    internal static unsafe sbyte* GetDtmKey(CDtmSegment* segment) {
        return ElementGetValue((CElement*)((nint)segment + 1064));
    }
    internal static unsafe void GetDtmElements(CDtmSegment* segment, CPtrArray* pElems) {
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1040));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1064));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1088));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1112));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1136));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1160));
    }
    /// <summary>
    /// The key is the first of the two slots that GetGeElements collects.
    /// </summary>
    internal static unsafe sbyte* GetGeKey(CGeSegment* segment) {
        return ElementGetValue((CElement*)((nint)segment + 1040));
    }
    internal static unsafe void GetGeElements(CGeSegment* segment, CPtrArray* pElems) {
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1040));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1064));
    }
    /// <summary>
    /// Offset 1160 is (1160 - 1040) / 24 = 5, so the key is the sixth of the eight slots that
    /// GetGsElements collects.
    /// </summary>
    internal static unsafe sbyte* GetGsKey(CGsSegment* segment) {
        return ElementGetValue((CElement*)((nint)segment + 1160));
    }
    internal static unsafe void GetGsElements(CGsSegment* segment, CPtrArray* pElems) {
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1040));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1064));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1088));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1112));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1136));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1160));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1184));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1208));
    }
    /// <summary>
    /// Copies characters up to and including the terminator and returns cpDest. The source is read
    /// at dest plus the fixed distance between the two buffers, so one moving pointer serves both.
    /// An empty source writes only the terminator.
    /// </summary>
    internal static unsafe sbyte* _hstrcpy(sbyte* cpDest, sbyte* cpSrc) {
        sbyte* dest = cpDest;
        sbyte ch = *cpSrc;
        if (ch != 0) {
            sbyte next;
            int offset = (int)((nint)cpSrc - (nint)cpDest);
            do {
                *dest = ch;
                dest = (sbyte*)((nint)dest + 1);
                next = *(sbyte*)(offset + (nint)dest);
                ch = next;
            } while (next != 0);
        }
        *dest = 0;
        return cpDest;
    }
    /// <summary>
    /// Copies at most lMaxLength - 1 characters and then always writes a terminator. For example,
    /// "abcdef" with 4 gives "abc". A limit of 1 or less still writes one zero byte to cpDest.
    /// </summary>
    internal static unsafe sbyte* _hstrncpy(sbyte* cpDest, sbyte* cpSrc, int lMaxLength) {
        sbyte* dest = cpDest;
        sbyte ch = *cpSrc;
        if (ch != 0) {
            sbyte next;
            int offset = (int)((nint)cpSrc - (nint)cpDest);
            while (lMaxLength > 1) {
                *dest = ch;
                dest = (sbyte*)((nint)dest + 1);
                lMaxLength = lMaxLength - 1;
                next = *(sbyte*)(offset + (nint)dest);
                ch = next;
                if (next == 0) {
                    break;
                }
            }
        }
        *dest = 0;
        return cpDest;
    }
    /// <summary>
    /// A tokenizer that keeps its scan position in sb between calls. A non-null cpSrc restarts the
    /// scan, and null continues from the saved position. Only one delimiter is consumed per call,
    /// so "a,,b" with "," yields "a", then "", then "b", then null. The source is modified in
    /// place. A fresh empty string is returned as itself rather than null.
    /// </summary>
    internal static unsafe sbyte* _hstrtok2(sbyte* cpSrc, sbyte* cpDelims) {
        if (cpSrc != null) {
            sb = cpSrc;
        } else if (*sb == 0) {
            return null;
        }
        sbyte* token = sb;
        while (*sb != 0) {
            bool isDelimiter = false;
            for (sbyte* delim = cpDelims; *delim != 0; delim = (sbyte*)((nint)delim + 1)) {
                if (*sb == *delim) {
                    isDelimiter = true;
                    break;
                }
            }
            if (isDelimiter) {
                *sb = 0;
                sb = (sbyte*)((nint)sb + 1);
                break;
            }
            sb = (sbyte*)((nint)sb + 1);
        }
        return token;
    }
    /// <summary>
    /// Compacts the string in place, dropping every character that appears in cpRemoves; for
    /// example, "a-b-c" with "-" becomes "abc". The terminator is always copied, because the remove
    /// list stops at its own zero and the end test comes after the copy.
    /// </summary>
    internal static unsafe sbyte* _hstr_removechars(sbyte* cpSrc, sbyte* cpRemoves) {
        sbyte* src = cpSrc;
        sbyte* dest = cpSrc;
        while (true) {
            bool isRemoved = false;
            for (sbyte* remove = cpRemoves; *remove != 0; remove = (sbyte*)((nint)remove + 1)) {
                if (*src == *remove) {
                    isRemoved = true;
                    break;
                }
            }
            if (!isRemoved) {
                *dest = *src;
                dest = (sbyte*)((nint)dest + 1);
            }
            if (*src == 0) {
                break;
            }
            src = (sbyte*)((nint)src + 1);
        }
        return cpSrc;
    }
    /// <summary>
    /// Removes leading space characters (code 32) only; tabs and other whitespace stay. The
    /// remainder is shifted left in place, including its terminator. A string of only spaces
    /// becomes empty.
    /// </summary>
    internal static unsafe sbyte* _hstrltrim(sbyte* cpSrc) {
        if (*cpSrc != 32) {
            return cpSrc;
        }
        sbyte* scan = cpSrc;
        sbyte ch = 32;
        while (ch == 32) {
            scan = (sbyte*)((nint)scan + 1);
            ch = *scan;
            if (ch == 0) {
                break;
            }
        }
        *cpSrc = *scan;
        if (*scan != 0) {
            int offset = (int)((nint)cpSrc - (nint)scan);
            do {
                scan = (sbyte*)((nint)scan + 1);
                *(sbyte*)(offset + (nint)scan) = *scan;
            } while (*scan != 0);
        }
        return cpSrc;
    }
    /// <summary>
    /// Same tokenizing rules as _hstrtok2, but its position is kept in sa, so a scan here and one
    /// through _hstrtok2 can be interleaved without disturbing each other.
    /// </summary>
    internal static unsafe sbyte* strtok2(sbyte* cpSrc, sbyte* cpDelims) {
        if (cpSrc != null) {
            sa = cpSrc;
        } else if (*sa == 0) {
            return null;
        }
        sbyte* token = sa;
        while (*sa != 0) {
            bool isDelimiter = false;
            for (sbyte* delim = cpDelims; *delim != 0; delim = (sbyte*)((nint)delim + 1)) {
                if (*sa == *delim) {
                    isDelimiter = true;
                    break;
                }
            }
            if (isDelimiter) {
                *sa = 0;
                sa = (sbyte*)((nint)sa + 1);
                break;
            }
            sa = (sbyte*)((nint)sa + 1);
        }
        return token;
    }
    /// <summary>
    /// The key is the first of the two slots that GetIeaElements collects.
    /// </summary>
    internal static unsafe sbyte* GetIeaKey(CIeaSegment* segment) {
        return ElementGetValue((CElement*)((nint)segment + 1040));
    }
    internal static unsafe void GetIeaElements(CIeaSegment* segment, CPtrArray* pElems) {
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1040));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1064));
    }
    /// <summary>
    /// Offset 1328 is (1328 - 1040) / 24 = 12, so the key is the thirteenth of the 16 slots that
    /// GetIsaElements collects.
    /// </summary>
    internal static unsafe sbyte* GetIsaKey(CIsaSegment* segment) {
        return ElementGetValue((CElement*)((nint)segment + 1328));
    }
    /// <summary>
    /// Collects 16 slots from 1040 to 1400 in 24-byte steps.
    /// </summary>
    internal static unsafe void GetIsaElements(CIsaSegment* segment, CPtrArray* pElems) {
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1040));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1064));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1088));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1112));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1136));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1160));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1184));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1208));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1232));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1256));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1280));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1304));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1328));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1352));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1376));
        cpf(pElems, *(int*)((nint)pElems + 8), (void*)((nint)segment + 1400));
    }
    /// <summary>
    /// Copies the ints at offsets 4 and 8, then 11 bytes from offset 12 through 22. The first four
    /// bytes of target are never written, so whatever they hold stays as it was.
    /// </summary>
    internal static unsafe CElement* AssignElement(CElement* target, CElement* source) {
        *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
        *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
        CElement* dest = (CElement*)((nint)target + 12);
        uint remaining;
        int offset = (int)((nint)source - (nint)target);
        remaining = 11u;
        do {
            *(sbyte*)dest = *(sbyte*)(offset + (nint)dest);
            dest = (CElement*)((nint)dest + 1);
            remaining = remaining - 1u;
        } while (remaining > 0u);
        return target;
    }
}
