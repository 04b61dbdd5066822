// Stand-in for the C runtime heap (operator new/delete, malloc/free) of a 32-bit process: one
// anonymous mapping below 4 GB, so every address the program keeps in a 4-byte slot fits.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal static unsafe class LowHeap
{
    [DllImport("libc", SetLastError = true)]
    private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

    private const int Size = 256 << 20;
    private static byte* s_base, s_top, s_end;
    private static readonly Dictionary<uint, Stack<IntPtr>> s_free = new Dictionary<uint, Stack<IntPtr>>();
    private static readonly object s_lock = new object();

    private static void Init()
    {
        // PROT_READ|PROT_WRITE, MAP_PRIVATE|MAP_ANONYMOUS|MAP_32BIT
        IntPtr p = mmap(IntPtr.Zero, (UIntPtr)Size, 3, 0x02 | 0x20 | 0x40, -1, IntPtr.Zero);
        if (p == new IntPtr(-1) || (ulong)p + Size > 0xFFFFFFFFUL)
        {
            throw new OutOfMemoryException("no memory below 4 GB");
        }
        s_base = (byte*)p;
        s_top = s_base + 16;
        s_end = s_base + Size;
    }

    internal static void* Alloc(uint size)
    {
        uint rounded = (size + 15u) & ~15u;
        if (rounded == 0) rounded = 16;
        lock (s_lock)
        {
            if (s_base == null) Init();
            byte* block;
            if (s_free.TryGetValue(rounded, out Stack<IntPtr> list) && list.Count > 0)
            {
                block = (byte*)list.Pop();
            }
            else
            {
                if (s_top + rounded + 16 > s_end) return null;
                block = s_top + 16;
                s_top += rounded + 16;
            }
            *(uint*)(block - 16) = rounded;
            *(uint*)(block - 12) = size;
            // Blocks come back zeroed, reused ones too, unlike malloc and operator new, which
            // leave the contents indeterminate.
            for (ulong* q = (ulong*)block; q < (ulong*)(block + rounded); q++) *q = 0;
            return block;
        }
    }

    internal static void Free(void* p)
    {
        if (p == null) return;
        lock (s_lock)
        {
            uint rounded = *(uint*)((byte*)p - 16);
            if (!s_free.TryGetValue(rounded, out Stack<IntPtr> list))
            {
                s_free[rounded] = list = new Stack<IntPtr>();
            }
            list.Push((IntPtr)p);
        }
    }

    internal static uint SizeOf(void* p) => p == null ? 0u : *(uint*)((byte*)p - 12);

    internal static bool Owns(void* p) => s_base != null && (byte*)p >= s_base && (byte*)p < s_end;
}

internal unsafe partial class Module1
{
    /// <summary>
    /// A full heap gives null here, where C++ operator new throws bad_alloc.
    /// </summary>
    internal static unsafe void* @new(uint size) => LowHeap.Alloc(size);
    internal static unsafe void delete(void* p) => LowHeap.Free(p);
    internal static unsafe void delete(int p) => LowHeap.Free((void*)p);
    internal static unsafe void* malloc(uint size) => LowHeap.Alloc(size);
    internal static unsafe void free(void* p) => LowHeap.Free(p);
    internal static unsafe void free(int p) => LowHeap.Free((void*)p);
}
