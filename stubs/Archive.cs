// Stand-in for MFC's CFile and CArchive over a records file: the archive is an arena block
// (+24 mode, 1 = loading) and its file a managed stream kept by the block's address.
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

internal partial class Module1
{
	private static readonly Dictionary<int, FileStream> archiveFiles = new Dictionary<int, FileStream>();

	internal static unsafe CArchive* OpenArchive(string fileName, int nMode)
	{
		CArchive* ar = (CArchive*)malloc(32u);
		*(int*)((byte*)ar + 24) = nMode;
		archiveFiles[(int)ar] = new FileStream(fileName, (nMode & 1) != 0 ? FileMode.Open : FileMode.Create);
		return ar;
	}

	internal static unsafe void CloseArchive(CArchive* ar)
	{
		archiveFiles[(int)ar].Dispose();
		archiveFiles.Remove((int)ar);
		free(ar);
	}

	internal static unsafe void cpr(CArchive* e, void* lpBuf, uint nMax)
	{
		byte[] bytes = new byte[nMax];
		Marshal.Copy((nint)lpBuf, bytes, 0, (int)nMax);
		archiveFiles[(int)e].Write(bytes, 0, (int)nMax);
	}

	internal static unsafe uint ArchiveRead(CArchive* e, void* lpBuf, uint nMax)
	{
		byte[] bytes = new byte[nMax];
		int count = archiveFiles[(int)e].Read(bytes, 0, (int)nMax);
		Marshal.Copy(bytes, 0, (nint)lpBuf, count);
		return (uint)count;
	}

	// A byte below 255; else 0xFF and a 16-bit length below 0xFFFE; else 0xFF, 0xFFFF and 32 bits.
	internal static unsafe void AfxWriteStringLength(CArchive* ar, uint nLength, int bUnicode)
	{
		ulong prefix = nLength < 255u ? nLength : nLength < 65534u ? 255u | nLength << 8 : 16777215ul | (ulong)nLength << 24;
		cpr(ar, &prefix, nLength < 255u ? 1u : nLength < 65534u ? 3u : 7u);
	}

	internal static unsafe uint ReadStringLength(CArchive* ar)
	{
		uint length = 0u;
		ArchiveRead(ar, &length, 1u);
		if (length == 255u)
		{
			ArchiveRead(ar, &length, 2u);
			if (length == 65535u)
			{
				ArchiveRead(ar, &length, 4u);
			}
		}
		return length;
	}

	internal static unsafe CArchive* bnd(CArchive* ar, ATL.ce* str)
	{
		uint length = ReadStringLength(ar);
		free((void*)*(int*)str);
		*(int*)str = 0;
		if (length != 0u)
		{
			*(int*)str = (int)malloc(length + 1u);
			ArchiveRead(ar, (void*)*(int*)str, length);
		}
		return ar;
	}
}
