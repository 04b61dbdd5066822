// Stand-in for the Windows, MFC, ATL, STL and remoting-library types the engines use (winnetwk.h,
// lmshare.h, afxmt.h, <string>, <utility>, the VPN library's enums). 32-bit layouts.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _FILETIME { }
[StructLayout(LayoutKind.Sequential, Size = 532)] internal struct tagRASENTRYNAMEW { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CException { }
[StructLayout(LayoutKind.Sequential, Size = 544)] internal struct CFileStatus { }
// CByteArray: data +4, size +8, capacity +12, grow-by +16.
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CByteArray { }
// CEvent: handle +4. CCriticalSection: critical section +8.
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct CCriticalSection { }

/// <summary>SHARE_INFO_2 of a 32-bit process: netname 0, type 4, remark 8, permissions 12, max_uses
/// 16, current_uses 20, path 24, passwd 28; the strings are 4-byte slots.</summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal unsafe struct _SHARE_INFO_2
{
    private fixed int _slot[8];
    internal char* shi2_netname => (char*)_slot[0];
    internal char* shi2_remark => (char*)_slot[2];
    internal char* shi2_path => (char*)_slot[6];
}

namespace ATL
{
    // CTempBuffer<char>, CTempBuffer<wchar_t>: pointer +0, 128 bytes inline from +4.
    [StructLayout(LayoutKind.Sequential, Size = 132)] internal struct CTempBuffer_char { }
    [StructLayout(LayoutKind.Sequential, Size = 132)] internal struct CTempBuffer_wchar_t { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CTimeSpan { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CTime { }
}

namespace std
{
    // string: buffer +0 (inline when capacity < 16), size +16, capacity +20.
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct basic_string_char { }
    // pair<int, string>: code +0, string +4.
    [StructLayout(LayoutKind.Sequential, Size = 28)] internal struct pair_int_string { }
    internal struct _String_val_char { }
    // map<CString, ProcessInfo*> internals, as the tree shims of Module1.RegistryLogAndNetwork.cs name them.
    internal struct _Tmap_traits_CString_ProcessInfo_ptr { }
    internal struct pair_CString_ProcessInfo_ptr { }
    internal struct hld { }
    internal struct pair_map_CString_ProcessInfo_ptr_iterator_bool { }
}

namespace bcmwlrmt
{
    internal static class VpnEnums
    {
        internal enum Results { }
        internal enum States { }
        internal enum OpType { }
    }
}

internal enum vpn_nat_mode_t { }
internal enum vpn_crypto_t { }
internal enum vpn_hash_t { }

/// <summary>The label types of the VPN name tables: C++ character arrays of each label's length.</summary>
namespace a
{
    internal struct kfw { } internal struct kfx { } internal struct kfy { } internal struct ibw { }
    internal struct us { } internal struct kfz { } internal struct kga { } internal struct ug { }
    internal struct kgb { } internal struct kcj { } internal struct at { } internal struct kgc { }
    internal struct kgd { } internal struct au { } internal struct bj { } internal struct kge { }
    internal struct kgf { } internal struct kcl { } internal struct an { } internal struct kgg { }
    internal struct bg { } internal struct bh { } internal struct ccq { } internal struct bn { }
    internal struct bm { } internal struct bl { } internal struct bf { } internal struct ud { }
    internal struct bk { } internal struct aw { } internal struct bo { } internal struct be { }
}
