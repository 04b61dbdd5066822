/*
 * Gives the engines' native structures names and fixed sizes but no fields, so other code can hold
 * typed pointers to them and reach their contents by adding byte offsets to those pointers. The
 * Size in each StructLayout attribute is what sizeof returns and what pointer arithmetic steps by,
 * so T* + 1 or an array index moves past one whole record. Nested types are declared separately
 * and take no space in the struct that encloses them. Two enums at the end name the status and
 * match results that the engine code works with.
 */
using System.Runtime.InteropServices;

// The engines' own native types (Module1.RegistryLogAndNetwork.cs, Module1.ManagersAndThreads.cs,
// Module1.MakePair.cs, Module1.ActionInfoRecords.cs), opaque to the code, which reads them by byte
// offset. Each size is at least the largest offset the code touches.
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Registry { }
/// <summary>
/// Size fixes the stride: for AdapterInfo* p, p + 1 lies 36 bytes further on, and for AdapterBase
/// it lies 48 bytes further on.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct AdapterInfo { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct AdapterBase { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct HttpInfo { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct Http { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Hsm { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct State { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CBasePing { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct IEEnumerator { }
// Action records and the databases they come from.
[StructLayout(LayoutKind.Sequential, Size = 112)] internal struct ActionRecord { [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct diff_t { } }
/// <summary>
/// Both database info types are plain byte blocks, so a pointer to one cannot be used as a pointer
/// to the other without a cast.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ActDBInfo { }
[StructLayout(LayoutKind.Sequential, Size = 80)] internal struct ContDBInfo { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ActDBRsImpl { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ContDBRsImpl { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ActDBRsBase { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ContDBRsBase { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ProfDBInt { }
// Rules, counters and string lists.
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct ConnRuleMgr { }
/// <summary>
/// The nested counterData_t is a separate 4-byte type rather than a field, so CRuleCounter stays 16
/// bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CRuleCounter { [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct counterData_t { } }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CRuleCounterMark { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct CStrEncList { }
[StructLayout(LayoutKind.Sequential, Size = 124)] internal struct RuleMatchInfoCache { }
// Action managers and their info records.
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct HotSpotInfo { }
[StructLayout(LayoutKind.Sequential, Size = 44)] internal struct VPNInfo { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ScriptInfo { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct MapDriveData { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct ShareInfo { }
[StructLayout(LayoutKind.Sequential, Size = 56)] internal struct HotSpot { }
[StructLayout(LayoutKind.Sequential, Size = 108)] internal struct Vpn { }
/// <summary>
/// PptpVpn, CiscoVpn and OtherVpn share Vpn's 108 bytes, so stepping through an array of any of
/// them moves by the same amount.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 108)] internal struct PptpVpn { }
[StructLayout(LayoutKind.Sequential, Size = 108)] internal struct CiscoVpn { }
[StructLayout(LayoutKind.Sequential, Size = 108)] internal struct OtherVpn { }
/// <summary>
/// The nested thread-info struct is its own 32-byte type and adds nothing to ShareMgr's 172 bytes;
/// the same holds for the nested types of ScriptMgr and MapDriveMgr.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 172)] internal struct ShareMgr { [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct tagLAUNCH_SHARE_THREAD_INFO { } }
[StructLayout(LayoutKind.Sequential, Size = 80)] internal struct ScriptMgr { [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct tagLAUNCH_SCRIPTS_THREAD_INFO { } }
[StructLayout(LayoutKind.Sequential, Size = 104)] internal partial struct MapDriveMgr { [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct tagLAUNCH_MAP_THREAD_INFO { } }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct ApiStateChange { }
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct Shares { }
// Threads, events and the policy manager.
[StructLayout(LayoutKind.Sequential, Size = 120)] internal struct ConnMgrThread { }
[StructLayout(LayoutKind.Sequential, Size = 104)] internal struct CEvGThBase { }
/// <summary>
/// CEvGThWork and CEvGTh are given the same 104 bytes as CEvGThBase.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 104)] internal struct CEvGThWork { }
[StructLayout(LayoutKind.Sequential, Size = 104)] internal struct CEvGTh { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CEvGState { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CEvGOb { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CEvGSink { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct COMMAND_NOTIFY { }
/// <summary>
/// At 1704 bytes this is the largest type here; a local or field of this type reserves all of those
/// bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1704)] internal struct PolicyMgr { }
[StructLayout(LayoutKind.Sequential, Size = 60)] internal struct PolicyHsm { }

/// <summary>
/// Ok is 0, so zeroed memory or default(tagACTION_STATUS) reads as Ok, and any other integer cast
/// in matches neither name.
/// </summary>
internal enum tagACTION_STATUS { Ok = 0, Failed = 1 }
/// <summary>
/// Zero is NoMatch, so a result left at its default reads as no match.
/// </summary>
internal enum tagRESULTCODE { NoMatch = 0, Match = 1 }
