// Stand-in for the 32-bit C runtime heap (operator new/delete): zeroed blocks from one arena mapped below 4 GiB.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    [DllImport("libc")] static extern nint mmap(nint addr, nuint length, int prot, int flags, int fd, nint offset);

    static nint s_arenaNext, s_arenaEnd;
    static readonly Dictionary<uint, Stack<nint>> s_freeBlocks = new();

    /// <summary>
    /// Unlike the C runtime's operator new, which leaves memory uninitialized and throws
    /// std::bad_alloc on failure, this returns zeroed blocks and throws OutOfMemoryException.
    /// </summary>
    internal static void* @new(uint nSize)
    {
        uint size = (nSize + 15u) & ~15u;
        if (s_freeBlocks.TryGetValue(size, out var free) && free.Count > 0)
        {
            nint block = free.Pop();
            new Span<byte>((void*)block, (int)size).Clear();
            return (void*)block;
        }
        if (s_arenaNext == 0)
        {
            for (nint hint = 0x10000000; s_arenaNext == 0 && hint < 0x70000000; hint += 0x10000000)
            {
                nint p = mmap(hint, 0x10000000, 3, 0x22, -1, 0);
                if (p != -1 && p + 0x10000000 <= 0x80000000) { s_arenaNext = p; s_arenaEnd = p + 0x10000000; }
            }
            if (s_arenaNext == 0) throw new OutOfMemoryException("no memory below 4 GiB");
        }
        if (s_arenaNext + 16 + size > s_arenaEnd) throw new OutOfMemoryException();
        *(uint*)s_arenaNext = size;
        nint result = s_arenaNext + 16;
        s_arenaNext += (nint)(16 + size);
        return (void*)result;
    }

    internal static void delete(void* p)
    {
        if (p == null) return;
        uint size = *(uint*)((nint)p - 16);
        if (!s_freeBlocks.TryGetValue(size, out var free)) s_freeBlocks[size] = free = new Stack<nint>();
        free.Push((nint)p);
    }

    internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> pfn, void* pThis)
    {
        pfn(pThis);
    }
}
