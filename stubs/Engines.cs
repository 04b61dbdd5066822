// Stand-in for what the engines call in Windows, MFC, ATL, the C runtime and the C++ library:
// kernel events and worker threads with their own message queues, console and help calls, CString,
// list, map, array and archive routines under their obfuscated names, std::string assign, WinInet
// over System.Net (bounded by a timeout), and NetShareEnum over a list of shares kept here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

/// <summary>A kernel event (or a thread's handle, signalled when it ends).</summary>
internal sealed class KEvent
{
    internal bool Manual, Signalled;
    internal void Set() { lock (this) { Signalled = true; Monitor.PulseAll(this); } }
    internal void Reset() { lock (this) Signalled = false; }
    internal bool Wait(uint ms)
    {
        lock (this)
        {
            var until = DateTime.UtcNow.AddMilliseconds(ms == uint.MaxValue ? int.MaxValue : ms);
            while (!Signalled)
            {
                int left = (int)Math.Min(int.MaxValue, Math.Max(0, (until - DateTime.UtcNow).TotalMilliseconds));
                if (left == 0 || !Monitor.Wait(this, left) && !Signalled) return false;
            }
            if (!Manual) Signalled = false;
            return true;
        }
    }
}

/// <summary>A worker thread's message queue; PostQuitMessage on that thread ends its loop.</summary>
internal sealed unsafe class WinThread
{
    internal static readonly Dictionary<int, WinThread> ById = new Dictionary<int, WinThread>();
    [ThreadStatic] internal static WinThread Current;
    internal readonly Queue<tagMSG> Queue = new Queue<tagMSG>();
    internal readonly KEvent Ended = new KEvent { Manual = true };
    internal bool Quit;

    /// <summary>PostQuitMessage: 1 when the caller is a worker thread, whose loop then ends.</summary>
    internal static bool PostQuit()
    {
        if (Current == null) return false;
        Current.Quit = true;
        return true;
    }

    internal void Post(tagMSG m) { lock (Queue) { Queue.Enqueue(m); Monitor.PulseAll(Queue); } }

    /// <summary>The thread's loop: each message goes to the entry of the object's message map for it,
    /// called as handler(object, wParam, lParam); WM_QUIT or PostQuitMessage ends it.</summary>
    internal void Run(void* obj)
    {
        while (!Quit)
        {
            tagMSG m;
            lock (Queue)
            {
                while (Queue.Count == 0) Monitor.Wait(Queue);
                m = Queue.Dequeue();
            }
            if (m.message == 0x0012) break;
            AFX_MSGMAP_ENTRY* e = Afx.Find(obj, m.message);
            if (e != null) ((delegate*<void*, uint, int, void>)e->pfn)(obj, m.wParam, m.lParam);
        }
    }
}

internal unsafe partial class Module1
{
    // kernel32: events, handles, threads
    internal static H CreateEventW(H sa, int bManualReset, int bInitialState, char* lpName) =>
        Handles.Add(new KEvent { Manual = bManualReset != 0, Signalled = bInitialState != 0 });
    internal static int SetEvent(H hEvent) { KEvent e = Handles.Get<KEvent>(hEvent); e?.Set(); return e != null ? 1 : 0; }
    internal static int ResetEvent(H hEvent) { KEvent e = Handles.Get<KEvent>(hEvent); e?.Reset(); return e != null ? 1 : 0; }
    internal static int CloseHandle(H h)
    {
        object o = Handles.Get<object>(h);
        (o as Stream)?.Dispose();
        Handles.Remove(h);
        return o != null ? 1 : 0;
    }
    // kernel32: files of the real file system (GENERIC_READ 0x80000000, GENERIC_WRITE 0x40000000;
    // CREATE_ALWAYS 2, OPEN_EXISTING 3); INVALID_HANDLE_VALUE (-1) and the error on failure.
    internal static void* CreateFileW(char* name, uint access, uint share, _SECURITY_ATTRIBUTES* sa, uint disposition, uint flags, void* template)
    {
        try
        {
            var mode = disposition == 2 ? FileMode.Create : disposition == 3 ? FileMode.Open : disposition == 1 ? FileMode.CreateNew : FileMode.OpenOrCreate;
            var fa = (access & 0x40000000) != 0 ? ((access & 0x80000000) != 0 ? FileAccess.ReadWrite : FileAccess.Write) : FileAccess.Read;
            return (void*)Handles.Add(new FileStream(Win32.Str(name), mode, fa, FileShare.ReadWrite));
        }
        catch (FileNotFoundException) { Win32.LastError = 2; }
        catch (DirectoryNotFoundException) { Win32.LastError = 3; }
        catch (Exception) { Win32.LastError = 5; }
        return (void*)-1;
    }
    internal static int ReadFile(void* h, void* buffer, uint toRead, uint* read, void* overlapped)
    {
        Stream s = Handles.Get<Stream>((int)h);
        if (s == null) { Win32.LastError = 6; return 0; }
        *read = (uint)StreamRead(s, buffer, toRead);
        return 1;
    }
    internal static int WriteFile(void* h, void* buffer, uint toWrite, uint* written, void* overlapped)
    {
        Stream s = Handles.Get<Stream>((int)h);
        if (s == null) { Win32.LastError = 6; return 0; }
        StreamWrite(s, buffer, toWrite);
        *written = toWrite;
        return 1;
    }
    internal static uint GetFileSize(void* h, uint* high)
    {
        Stream s = Handles.Get<Stream>((int)h);
        if (high != null) *high = 0;
        return s == null ? 0xFFFFFFFF : (uint)s.Length;
    }
    /// <summary>0 (WAIT_OBJECT_0) when the event or thread is signalled in time, 0x102 on time-out,
    /// 0xFFFFFFFF (WAIT_FAILED) for a handle that is neither.</summary>
    internal static uint WaitForSingleObject(H h, uint dwMilliseconds)
    {
        KEvent e = Handles.Get<KEvent>(h) ?? Handles.Get<WinThread>(h)?.Ended;
        if (e == null) { Win32.LastError = 6; return 0xFFFFFFFF; }
        return e.Wait(dwMilliseconds) ? 0u : 0x102u;
    }
    /// <summary>The id of the program's own (user interface) thread, whose queue is Win32.Queue.</summary>
    internal const uint MainThreadId = 1;
    internal static int PostThreadMessageW(uint idThread, uint Msg, uint wParam, H lParam)
    {
        WinThread t;
        lock (WinThread.ById) WinThread.ById.TryGetValue((int)idThread, out t);
        if (t == null && idThread == MainThreadId)
        {
            lock (Win32.Queue) Win32.Queue.Enqueue(new tagMSG { message = Msg, wParam = wParam, lParam = lParam });
            return 1;
        }
        if (t == null) { Win32.LastError = 1444; return 0; }     // ERROR_INVALID_THREAD_ID
        t.Post(new tagMSG { message = Msg, wParam = wParam, lParam = lParam });
        return 1;
    }

    /// <summary>CWinThread::CreateThread: a real thread running the object's message loop; its
    /// handle at +44 is signalled when the loop ends, its id at +48 takes thread messages.</summary>
    internal static int CreateWinThread(CWinThread* t)
    {
        var wt = new WinThread();
        int h = Handles.Add(wt);
        *(int*)((byte*)t + 44) = h;
        *(int*)((byte*)t + 48) = h;
        lock (WinThread.ById) WinThread.ById[h] = wt;
        int obj = (int)t;
        var thread = new Thread(() =>
        {
            WinThread.Current = wt;
            try { wt.Run((void*)obj); }
            finally { lock (WinThread.ById) WinThread.ById.Remove(h); wt.Ended.Set(); }
        }) { IsBackground = true };
        thread.Start();
        return 1;
    }

    // kernel32: console; user32: windows and menus; the help viewer
    internal static void* GetStdHandle(uint nStdHandle) => (void*)(nStdHandle == 0xFFFFFFF6u ? 0x0F0 : -1);
    internal static int FlushConsoleInputBuffer(void* hConsoleInput) => 1;
    /// <summary>No message tables here: nothing is formatted.</summary>
    internal static uint FormatMessageW(uint dwFlags, void* lpSource, uint dwMessageId, uint dwLanguageId, char* lpBuffer, uint nSize, sbyte** Arguments)
    {
        Win32.LastError = 317;                                     // ERROR_MR_MID_NOT_FOUND
        return 0;
    }
    /// <summary>No help viewer here: no window opens.</summary>
    /// <summary>GW_HWNDNEXT (2) and GW_CHILD (5) over the window table.</summary>
    internal static H GetWindow(H hWnd, uint uCmd)
    {
        Wnd w = Win32.W(hWnd);
        if (w == null) return 0;
        if (uCmd == 5) return Win32.Windows.Find(c => c.Parent == w.Handle)?.Handle ?? 0;
        if (uCmd != 2) return 0;
        int i = Win32.Windows.IndexOf(w);
        return Win32.Windows.FindIndex(i + 1, c => c.Parent == w.Parent) is int n && n >= 0 ? Win32.Windows[n].Handle : 0;
    }
    internal static int IsMenu(H hMenu) => Handles.Get<Menu>(hMenu) != null ? 1 : 0;
    /// <summary>The item's flags (MF_SEPARATOR 0x800 for a separator), 0xFFFFFFFF when there is none.</summary>
    internal static uint GetMenuState(H hMenu, uint uId, uint uFlags)
    {
        Menu m = Handles.Get<Menu>(hMenu);
        Menu.Item i = m == null ? null : (uFlags & 0x400) != 0 ? (uId < m.Items.Count ? m.Items[(int)uId] : null) : m.Items.Find(x => x.Id == uId);
        return i == null ? 0xFFFFFFFF : i.State | (i.Text == "-" ? 0x800u : 0u) | (i.Popup != 0 ? 0x10u : 0u);
    }

    // C runtime
    internal static double ceil(double x) => Math.Ceiling(x);
    internal static char* _wcsupr(char* s)
    {
        for (char* p = s; *p != 0; p++) *p = char.ToUpperInvariant(*p);
        return s;
    }
    /// <summary>Not stood in: the only caller is an uncalled wrapper.</summary>
    internal static int _vswprintf(char* dest, char* format, sbyte* args) => throw new NotSupportedException("vswprintf");
    internal static int MultiByteToWideChar(uint cp, uint flags, sbyte* src, int n, char* dst, int cch)
    {
        if (n < 0) { n = 0; while (src[n] != 0) n++; n++; }
        byte[] b = new byte[n];
        Marshal.Copy((IntPtr)src, b, 0, n);
        string s = Encoding.Default.GetString(b);
        if (cch == 0) return s.Length;
        if (s.Length > cch) { Win32.LastError = 122; return 0; }
        for (int i = 0; i < s.Length; i++) dst[i] = s[i];
        return s.Length;
    }

    // MFC, ATL and the C++ runtime
    internal static void* OperatorNew(uint n) => LowHeap.Alloc(n);
    /// <summary>Debug output: nothing shows it here.</summary>
    internal static void DebugTrace(char* s) { }
    internal static int AfxOleInit() => 1;
    internal static CRuntimeClass* GetWinThreadClass() => RuntimeClass("CWinThread");
    internal static void WinThreadDestruct(CWinThread* t) { }

    // CString (text slot; length 12 bytes before the text, capacity 8 bytes before)
    internal static int CSimpleStringGetLength(ATL.CSimpleStringT* s) => *(int*)s == 0 ? 0 : *(int*)(*(int*)s - 12);
    internal static bool CSimpleStringIsEmpty(ATL.CSimpleStringT* s) => CSimpleStringGetLength(s) == 0;
    internal static bool CStringOperatorEquals(ATL.CStringT* a, ATL.CStringT* b) => CStr(a) == CStr(b);
    /// <summary>CString::Compare: ordinal, as wcscmp.</summary>
    internal static int CStringCompare(ATL.CStringT* s, char* psz) => Math.Sign(string.CompareOrdinal(CStr(s), Win32.Str(psz) ?? ""));
    internal static void CStringAppend(ATL.CStringT* s, ATL.CSimpleStringT* add) => SetCStr(s, CStr(s) + CStr(add));
    /// <summary>CString::GetBuffer(n): the text, with room for n characters and a terminator.</summary>
    internal static char* CSimpleStringGetBuffer(ATL.CSimpleStringT* s, int n)
    {
        if (*(int*)s == 0 || *(int*)(*(int*)s - 8) < n)
        {
            string old = CStr(s);
            SetCStr(s, old.PadRight(Math.Max(n, old.Length), '\0'));
            *(int*)(*(int*)s - 12) = old.Length;
            ((char*)*(int*)s)[old.Length] = '\0';
        }
        return (char*)*(int*)s;
    }
    /// <summary>CString::ReleaseBuffer(n): the length is n, or up to the terminator for -1.</summary>
    internal static void CSimpleStringReleaseBuffer(ATL.CSimpleStringT* s, int n)
    {
        char* t = (char*)*(int*)s;
        if (t == null) return;
        if (n < 0) { n = 0; while (t[n] != 0) n++; }
        t[n] = '\0';
        *(int*)((byte*)t - 12) = n;
    }

    // CPtrList, CPlex, CMapStringToPtr (kept by key in the handle table from slot +4), CByteArray
    internal static void PtrListRemoveAll(CPtrList* list) => PtrListDestruct(list);
    internal static void PlexFreeDataChain(H plex)
    {
        for (int p = plex; p != 0;) { int next = *(int*)p; LowHeap.Free((void*)p); p = next; }
    }
    /// <summary>CPtrList::InsertAfter (a null position adds at the tail).</summary>
    internal static __POSITION* PtrListInsertAfter(CPtrList* list, __POSITION* position, void* data)
    {
        if (position == null || *(int*)position == 0) return PtrListAddTail(list, data);
        int* node = (int*)LowHeap.Alloc(12), prev = (int*)position, next = (int*)*prev;
        node[0] = (int)next; node[1] = (int)prev; node[2] = (int)data;
        prev[0] = (int)node; next[1] = (int)node;
        *(int*)((byte*)list + 12) += 1;
        return (__POSITION*)node;
    }
    private static Dictionary<string, IntPtr> StrMap(CMapStringToPtr* map, bool create = false)
    {
        var table = Handles.Get<Dictionary<string, IntPtr>>(*(int*)((byte*)map + 4));
        if (table == null && create) *(int*)((byte*)map + 4) = Handles.Add(table = new Dictionary<string, IntPtr>());
        return table;
    }
    internal static int MapStringToPtrLookup(CMapStringToPtr* map, char* key, void** rValue)
    {
        var t = StrMap(map);
        if (t == null || !t.TryGetValue(Win32.Str(key), out IntPtr slot)) return 0;
        *(int*)rValue = *(int*)slot;
        return 1;
    }
    /// <summary>GetNextAssoc: the position is the 1-based index of the entry in key order, 0 after the last.</summary>
    internal static void MapStringToPtrGetNextAssoc(CMapStringToPtr* map, __POSITION** rPosition, ATL.CStringT* rKey, void** rValue)
    {
        var t = StrMap(map);
        var keys = new List<string>(t.Keys);
        int i = *(int*)rPosition - 1;
        SetCStr(rKey, keys[i]);
        *(int*)rValue = *(int*)t[keys[i]];
        *(int*)rPosition = i + 1 < keys.Count ? i + 2 : 0;
    }
    internal static void MapStringToPtrDestruct(CMapStringToPtr* map)
    {
        var t = StrMap(map);
        if (t != null) { foreach (IntPtr slot in t.Values) LowHeap.Free((void*)slot); Handles.Remove(*(int*)((byte*)map + 4)); }
        *(int*)((byte*)map + 4) = 0;
        *(int*)((byte*)map + 12) = 0;
    }
    /// <summary>CList&lt;T&gt;::AddTail for elements kept in the node (next +0, prev +4, element +8;
    /// head +4, tail +8, count +12): the new zeroed element, for the caller to copy into.</summary>
    internal static void* ListAddTailInline(void* list, int elemSize)
    {
        int* node = (int*)LowHeap.Alloc((uint)(8 + elemSize));
        int tail = *(int*)((byte*)list + 8);
        node[1] = tail;
        if (tail != 0) *(int*)tail = (int)node; else *(int*)((byte*)list + 4) = (int)node;
        *(int*)((byte*)list + 8) = (int)node;
        *(int*)((byte*)list + 12) += 1;
        return node + 2;
    }
    internal static void ByteArrayDestruct(CByteArray* a) => ArraySetSize(a, 0, -1, 1);

    /// <summary>CArray::SetSize for elem-byte elements (data +4, size +8, capacity +12, grow-by +16); new elements are zero,
    /// size 0 frees the data.</summary>
    internal static void ArraySetSize(void* a, int size, int growBy, int elem)
    {
        int* f = (int*)a;
        if (size < 0) AfxThrowInvalidArgException();
        if (growBy >= 0) f[4] = growBy;
        if (size == 0)
        {
            LowHeap.Free((void*)f[1]);
            f[1] = f[2] = f[3] = 0;
            return;
        }
        if (size > f[3])
        {
            int want = Math.Max(size, f[3] + (f[4] > 0 ? f[4] : Math.Max(4, Math.Min(1024, f[2] / 8))));
            byte* nb = (byte*)LowHeap.Alloc((uint)(want * elem));
            if (f[1] != 0) { Buffer.MemoryCopy((void*)f[1], nb, (long)want * elem, (long)f[2] * elem); LowHeap.Free((void*)f[1]); }
            f[1] = (int)nb;
            f[3] = want;
        }
        for (int i = f[2]; i < size; i++) for (int j = 0; j < elem; j++) ((byte*)f[1])[i * elem + j] = 0;
        f[2] = size;
    }
    /// <summary>CArray::SetAtGrow's first half: grows to index + 1 when needed; the element's address.</summary>
    internal static byte* ArrayAtGrow(void* a, int index, int elem)
    {
        if (index < 0) AfxThrowInvalidArgException();
        if (index >= ((int*)a)[2]) ArraySetSize(a, index + 1, -1, elem);
        return (byte*)((int*)a)[1] + index * elem;
    }
    internal static void DWordArraySetSize(CDWordArray* a, int size, int growBy) => ArraySetSize(a, size, growBy, 4);
    internal static void DWordArraySetAtGrow(CDWordArray* a, int index, uint value) => *(uint*)ArrayAtGrow(a, index, 4) = value;
    internal static void DiffArraySetSize(CArray_diff_t* a, int size, int growBy) => ArraySetSize(a, size, growBy, 8);

    /// <summary>SerializeElements for DWORDs: a short read throws the archive's end-of-file exception (3).</summary>
    internal static void DWordArraySerializeElements(CArchive* ar, int data, int count)
    {
        if ((*(int*)((byte*)ar + 24) & 1) == 0) { ArchiveWrite(ar, (void*)data, (uint)count * 4); return; }
        if (ArchiveRead(ar, (void*)data, (uint)count * 4) != (uint)count * 4) AfxThrowArchiveException(3, 0);
    }
    /// <summary>AfxWriteStringLength: a Unicode string carries the 0xFF 0xFFFE mark, then the length
    /// as a byte, a word after 0xFF, or a dword after 0xFFFF.</summary>
    internal static void AfxWriteStringLength(CArchive* ar, uint len, int unicode)
    {
        var b = new List<byte>();
        if (unicode != 0) b.AddRange(new byte[] { 0xFF, 0xFE, 0xFF });
        if (len < 0xFF) b.Add((byte)len);
        else if (len < 0xFFFE) { b.Add(0xFF); b.AddRange(BitConverter.GetBytes((ushort)len)); }
        else { b.Add(0xFF); b.AddRange(new byte[] { 0xFF, 0xFF }); b.AddRange(BitConverter.GetBytes(len)); }
        fixed (byte* p = b.ToArray()) ArchiveWrite(ar, p, (uint)b.Count);
    }
    /// <summary>The length that AfxWriteStringLength wrote: the Unicode mark is passed over; a short
    /// read throws the archive's end-of-file exception (3).</summary>
    internal static uint AfxReadStringLength(CArchive* ar)
    {
        byte b = 0; ushort w = 0; uint d = 0;
        if (ArchiveRead(ar, &b, 1) != 1) AfxThrowArchiveException(3, 0);
        if (b < 0xFF) return b;
        if (ArchiveRead(ar, &w, 2) != 2) AfxThrowArchiveException(3, 0);
        if (w == 0xFFFE) return AfxReadStringLength(ar);
        if (w < 0xFFFF) return w;
        if (ArchiveRead(ar, &d, 4) != 4) AfxThrowArchiveException(3, 0);
        return d;
    }
    /// <summary>CArchive::WriteObject: no runtime classes are registered here, so only a null object
    /// (its tag, 0) is written; any other object throws badClass (5).</summary>
    internal static void ArchiveWriteObject(CArchive* ar, CObject* pOb)
    {
        if (pOb != null) AfxThrowArchiveException(5, 0);
        ushort tag = 0;
        ArchiveWrite(ar, &tag, 2);
    }
    /// <summary>An archive over a stream (mode +24: 1 load, 0 store), as CArchive's constructor over a CFile.</summary>
    internal static CArchive* ArchiveOver(Stream s, bool load)
    {
        var ar = (CArchive*)LowHeap.Alloc((uint)sizeof(CArchive));
        *(int*)((byte*)ar + 4) = Handles.Add(s);
        *(int*)((byte*)ar + 24) = load ? 1 : 0;
        return ar;
    }

    // std::string: buffer +0 (inline when capacity < 16), size +16, capacity +20
    private static sbyte* WsText(std.basic_string_char* s) => *(uint*)((byte*)s + 20) >= 16 ? (sbyte*)*(int*)s : (sbyte*)s;
    internal static std.basic_string_char* StdStringAssign(std.basic_string_char* s, sbyte* ptr, uint n)
    {
        byte[] b = new byte[n];
        Marshal.Copy((IntPtr)ptr, b, 0, (int)n);
        sbyte* dst = n < 16 ? (sbyte*)s : (sbyte*)LowHeap.Alloc(n + 1);
        if (*(uint*)((byte*)s + 20) >= 16) LowHeap.Free((void*)*(int*)s);
        if (n >= 16) *(int*)s = (int)dst;
        Marshal.Copy(b, 0, (IntPtr)dst, (int)n);
        dst[n] = 0;
        *(uint*)((byte*)s + 16) = n;
        *(uint*)((byte*)s + 20) = n < 16 ? 15u : n;
        return s;
    }
    internal static std.basic_string_char* StdStringAssign(std.basic_string_char* s, std.basic_string_char* right, uint pos, uint n)
    {
        uint size = *(uint*)((byte*)right + 16);
        if (pos > size) throw new ArgumentOutOfRangeException(nameof(pos));
        return StdStringAssign(s, WsText(right) + pos, Math.Min(n, size - pos));
    }
    // std::map internals of the uncalled tree shims of Module1.RegistryLogAndNetwork.cs: not stood in.
    internal static std._Tree_nod_CString_ProcessInfo_ptr._Node* StdAllocateTreeNodes(uint count, int hint) => throw new NotSupportedException("std::map");
    internal static void TreeInit(std._Tree_unchecked_const_iterator_CString_ProcessInfo_ptr* tree) => throw new NotSupportedException("std::map");
    internal static std.pair_const_CString_ProcessInfo_ptr* TreeBuyNode(std._Tree_val_CString_ProcessInfo_ptr* tree, std.pair_CString_ProcessInfo_ptr* val) => throw new NotSupportedException("std::map");
    internal static std.pair_map_CString_ProcessInfo_ptr_iterator_bool* TreeInsertNoHint(std.map_CString_ProcessInfo_ptr* tree, std.pair_map_CString_ProcessInfo_ptr_iterator_bool* result, std.pair_const_CString_ProcessInfo_ptr* node, bool left) => throw new NotSupportedException("std::map");

    // WinInet over System.Net: one request a handle, sent by HttpSendRequestW, bounded by a timeout.
    private sealed class NetHandle { internal string Host, Object, Verb, User, Password; internal int Port; internal HttpWebResponse Response; internal Stream Body; }
    internal static int InternetTimeoutMs = 5000;
    internal static void* InternetOpenW(char* agent, uint accessType, char* proxy, char* bypass, uint flags) => (void*)Handles.Add(new NetHandle());
    internal static void* InternetConnectW(void* hInternet, char* server, ushort port, char* user, char* password, uint service, uint flags, uint context) =>
        Handles.Get<NetHandle>((int)hInternet) == null ? null : (void*)Handles.Add(new NetHandle { Host = Win32.Str(server), Port = port == 0 ? 80 : port, User = Win32.Str(user), Password = Win32.Str(password) });
    internal static void* HttpOpenRequestW(void* hConnect, char* verb, char* objectName, char* version, char* referrer, char** acceptTypes, uint flags, uint context)
    {
        NetHandle c = Handles.Get<NetHandle>((int)hConnect);
        if (c == null) return null;
        return (void*)Handles.Add(new NetHandle { Host = c.Host, Port = c.Port, User = c.User, Password = c.Password, Verb = Win32.Str(verb) ?? "GET", Object = Win32.Str(objectName) ?? "/" });
    }
    /// <summary>Sends the request with the optional body; 0 and ERROR_INTERNET_CANNOT_CONNECT (12029) or
    /// ERROR_INTERNET_TIMEOUT (12002) when no answer comes.</summary>
    internal static int HttpSendRequestW(void* hRequest, char* headers, uint headersLength, void* optional, uint optionalLength)
    {
        NetHandle r = Handles.Get<NetHandle>((int)hRequest);
        if (r == null) { Win32.LastError = 6; return 0; }
        try
        {
            var req = (HttpWebRequest)WebRequest.Create(new UriBuilder("http", r.Host, r.Port, r.Object.TrimStart('/')).Uri);
            req.Method = r.Verb;
            req.Timeout = req.ReadWriteTimeout = InternetTimeoutMs;
            req.Proxy = null;
            req.KeepAlive = false;
            if (!string.IsNullOrEmpty(r.User)) req.Credentials = new NetworkCredential(r.User, r.Password ?? "");
            if (optional != null || r.Verb != "GET")
            {
                req.ContentLength = optionalLength;
                using (Stream s = req.GetRequestStream()) StreamWrite(s, optional, optionalLength);
            }
            try { r.Response = (HttpWebResponse)req.GetResponse(); }
            catch (WebException e) when (e.Response is HttpWebResponse hr) { r.Response = hr; }
            r.Body = r.Response.GetResponseStream();
            return 1;
        }
        catch (WebException e)
        {
            Win32.LastError = e.Status == WebExceptionStatus.Timeout ? 12002 : 12029;
            return 0;
        }
    }
    /// <summary>HTTP_QUERY_STATUS_CODE (19) with HTTP_QUERY_FLAG_NUMBER (0x20000000).</summary>
    internal static int HttpQueryInfoW(void* hRequest, uint infoLevel, void* buffer, uint* bufferLength, uint* index)
    {
        NetHandle r = Handles.Get<NetHandle>((int)hRequest);
        if (r?.Response == null || infoLevel != 0x20000013) { Win32.LastError = 12150; return 0; }
        *(int*)buffer = (int)r.Response.StatusCode;
        *bufferLength = 4;
        return 1;
    }
    internal static int InternetReadFile(void* hFile, void* buffer, uint toRead, uint* read)
    {
        NetHandle r = Handles.Get<NetHandle>((int)hFile);
        if (r?.Body == null) { Win32.LastError = 6; return 0; }
        int n;
        try { n = StreamRead(r.Body, buffer, toRead); } catch (IOException) { Win32.LastError = 12002; return 0; }
        *read = (uint)n;
        return 1;
    }
    internal static int InternetCloseHandle(void* h)
    {
        NetHandle r = Handles.Get<NetHandle>((int)h);
        if (r == null) return 0;
        r.Body?.Dispose();
        r.Response?.Close();
        Handles.Remove((int)h);
        return 1;
    }

    // netapi32: the shares this machine reports (name, type, remark, path); none by default.
    internal static readonly List<Tuple<string, uint, string, string>> NetShares = new List<Tuple<string, uint, string, string>>();
    /// <summary>NetShareEnum level 2: one low-heap buffer of 32-byte SHARE_INFO_2 entries and their strings.</summary>
    internal static uint NetShareEnum(char* server, uint level, byte** bufptr, uint prefmaxlen, uint* entriesread, uint* totalentries, uint* resume)
    {
        if (level != 2) return 124;                                // ERROR_INVALID_LEVEL
        int n = NetShares.Count;
        byte* buf = (byte*)LowHeap.Alloc((uint)Math.Max(1, n * 32));
        for (int i = 0; i < n; i++)
        {
            var s = NetShares[i];
            int* e = (int*)(buf + i * 32);
            e[0] = (int)NetString(s.Item1);
            e[1] = (int)s.Item2;
            e[2] = (int)NetString(s.Item3);
            e[3] = 0;
            e[4] = -1;
            e[5] = 0;
            e[6] = (int)NetString(s.Item4);
        }
        *(int*)bufptr = (int)buf;
        *entriesread = *totalentries = (uint)n;
        return 0;
    }
    private static char* NetString(string s)
    {
        char* p = (char*)LowHeap.Alloc((uint)(s.Length * 2 + 2));
        Win32.CopyStr(s, p, s.Length + 1);
        return p;
    }
    internal static uint NetApiBufferFree(void* buffer) { LowHeap.Free(buffer); return 0; }
}
