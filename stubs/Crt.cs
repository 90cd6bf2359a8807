// Stand-in for the C runtime and the std string helpers: one arena of low memory, so that
// every object address fits the program's 4-byte pointer fields.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
	[DllImport("libc")]
	private static extern nint mmap(nint addr, nuint length, int prot, int flags, int fd, nint offset);

	private const int ArenaSize = 256 << 20;
	private static unsafe byte* arenaBase, arenaTop;
	private static readonly Dictionary<uint, Stack<nint>> freeBlocks = new Dictionary<uint, Stack<nint>>();

	// Blocks carry their rounded size in an 8-byte header before the address handed out; a freed
	// block waits on the free list of its size for the next request of that size.
	internal static unsafe void* malloc(uint size)
	{
		if (arenaBase == null)
		{
			nint mapped = mmap(0x10000000, ArenaSize, 3, 0x22 | 0x100000, -1, 0);
			if (mapped != 0x10000000)
			{
				throw new OutOfMemoryException("the low arena could not be mapped");
			}
			arenaBase = arenaTop = (byte*)mapped;
		}
		uint rounded = (size + 15u) & ~15u;
		byte* block;
		if (freeBlocks.TryGetValue(rounded, out Stack<nint> list) && list.Count > 0)
		{
			block = (byte*)list.Pop();
			for (uint i = 0u; i < rounded; i += 8u)
			{
				*(long*)(block + i) = 0L;
			}
		}
		else
		{
			if (arenaTop + rounded + 8 > arenaBase + ArenaSize)
			{
				throw new OutOfMemoryException();
			}
			*(uint*)arenaTop = rounded;
			block = arenaTop + 8;
			arenaTop = block + rounded;
		}
		return block;
	}

	internal static unsafe void free(void* pointer)
	{
		if (pointer == null)
		{
			return;
		}
		uint rounded = *(uint*)((byte*)pointer - 8);
		if (!freeBlocks.TryGetValue(rounded, out Stack<nint> list))
		{
			freeBlocks[rounded] = list = new Stack<nint>();
		}
		list.Push((nint)pointer);
	}

	internal static unsafe void* @new(uint size)
	{
		return malloc(size);
	}

	internal static unsafe void delete(void* pointer)
	{
		free(pointer);
	}

	internal static unsafe uint strlen(sbyte* text)
	{
		uint length = 0u;
		while (text[length] != 0)
		{
			length++;
		}
		return length;
	}

	internal static unsafe void* memcpy(void* dest, void* src, uint count)
	{
		Buffer.MemoryCopy(src, dest, count, count);
		return dest;
	}

	internal static unsafe int strcmp(sbyte* left, sbyte* right)
	{
		while (*left != 0 && *left == *right)
		{
			left++;
			right++;
		}
		return (byte)*left - (byte)*right;
	}

	// Leading white space, an optional sign, then digits; the first other character ends it.
	internal static unsafe int atoi(sbyte* text)
	{
		return (int)atof(text, true);
	}

	internal static unsafe double atof(sbyte* text)
	{
		return atof(text, false);
	}

	private static unsafe double atof(sbyte* text, bool digitsOnly)
	{
		while (*text == 32 || (*text >= 9 && *text <= 13))
		{
			text++;
		}
		int start = 0, length = 0;
		if (text[0] == 45 || text[0] == 43)
		{
			length = 1;
		}
		bool point = digitsOnly;
		while ((text[length] >= 48 && text[length] <= 57) || (text[length] == 46 && !point))
		{
			point |= text[length] == 46;
			length++;
		}
		string number = new string(text, start, length);
		double.TryParse(number, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double value);
		return value;
	}

	internal static unsafe int _atexit_m(delegate*<void> function)
	{
		AppDomain.CurrentDomain.ProcessExit += (sender, args) => function();
		return 0;
	}

	// Assigns count bytes from _Ptr. The bytes are copied out first, so a source inside this
	// string (IsInsideString) stays valid while the buffer grows past the 15 inline bytes.
	internal static unsafe std.bf* blh(std.bf* str, sbyte* _Ptr, uint _Count)
	{
		byte[] bytes = new byte[_Count];
		Marshal.Copy((nint)_Ptr, bytes, 0, (int)_Count);
		if (_Count > (uint)*(int*)((byte*)str + 20))
		{
			sbyte* buffer = (sbyte*)@new(_Count + 1u);
			TidyString(str, true, 0u);
			*(int*)str = (int)buffer;
			*(int*)((byte*)str + 20) = (int)_Count;
		}
		sbyte* target = 16 <= *(int*)((byte*)str + 20) ? (sbyte*)*(int*)str : (sbyte*)str;
		Marshal.Copy(bytes, 0, (nint)target, (int)_Count);
		target[_Count] = 0;
		*(int*)((byte*)str + 16) = (int)_Count;
		return str;
	}

	internal static unsafe std.bf* blh(std.bf* str, std.bf* _Right, uint _Roff, uint _Count)
	{
		uint size = (uint)*(int*)((byte*)_Right + 16);
		if (_Roff > size)
		{
			cpj();
		}
		uint count = Math.Min(_Count, size - _Roff);
		sbyte* source = 16 <= *(int*)((byte*)_Right + 20) ? (sbyte*)*(int*)_Right : (sbyte*)_Right;
		return blh(str, source + _Roff, count);
	}

	internal static unsafe void blk(std.bd* container)
	{
		if (*(int*)container != 0)
		{
			delete((void*)*(int*)container);
		}
		*(int*)container = 0;
		*(int*)((byte*)container + 4) = 0;
		*(int*)((byte*)container + 8) = 0;
	}

	internal static void cpj()
	{
		throw new ArgumentOutOfRangeException("string", "invalid string position or length");
	}

	// A NUL-terminated arena copy of a managed string.
	internal static unsafe sbyte* ArenaString(string text)
	{
		byte[] bytes = System.Text.Encoding.Default.GetBytes(text ?? "");
		sbyte* buffer = (sbyte*)malloc((uint)bytes.Length + 1u);
		Marshal.Copy(bytes, 0, (nint)buffer, bytes.Length);
		return buffer;
	}

	internal static unsafe string ManagedString(sbyte* text)
	{
		return text == null ? "" : Marshal.PtrToStringAnsi((nint)text);
	}
}
