// Stand-in for the Windows registry (advapi32 Reg* calls): an in-memory tree of keys and values.
// Predefined roots are the usual 0x80000000.. handles; opened keys are handles in the handle table.
// RegNotifyChangeKeyValue arms a one-shot watch that signals its event on the next change.
using System;
using System.Collections.Generic;

internal sealed class RegKey
{
    internal readonly Dictionary<string, RegKey> Keys = new Dictionary<string, RegKey>(StringComparer.OrdinalIgnoreCase);
    internal readonly Dictionary<string, KeyValuePair<uint, byte[]>> Values = new Dictionary<string, KeyValuePair<uint, byte[]>>(StringComparer.OrdinalIgnoreCase);
    internal readonly List<KeyValuePair<bool, int>> Watches = new List<KeyValuePair<bool, int>>();
    internal RegKey Parent;

    internal static readonly Dictionary<int, RegKey> Roots = new Dictionary<int, RegKey>();

    internal static RegKey Of(int h)
    {
        if ((uint)h >= 0x80000000u && (uint)h <= 0x80000005u)
        {
            lock (Roots) { if (!Roots.TryGetValue(h, out RegKey r)) Roots[h] = r = new RegKey(); return r; }
        }
        return Handles.Get<RegKey>(h);
    }

    /// <summary>A change here: the watches of this key and the subtree watches above it fire once.</summary>
    internal void Changed()
    {
        for (RegKey k = this; k != null; k = k.Parent)
        {
            foreach (var w in k.Watches.ToArray())
            {
                if (k != this && !w.Key) continue;
                k.Watches.Remove(w);
                Module1.SetEvent(w.Value);
            }
        }
    }
}

internal unsafe partial class Module1
{
    private static RegKey Walk(RegKey k, string path, bool create)
    {
        if (string.IsNullOrEmpty(path)) return k;
        foreach (string part in path.Split('\\'))
        {
            if (part.Length == 0) continue;
            if (!k.Keys.TryGetValue(part, out RegKey sub))
            {
                if (!create) return null;
                k.Keys[part] = sub = new RegKey { Parent = k };
                k.Changed();
            }
            k = sub;
        }
        return k;
    }

    internal static int RegOpenKeyExW(H hKey, char* lpSubKey, uint ulOptions, uint samDesired, HKEY__** phkResult)
    {
        RegKey k = RegKey.Of(hKey);
        if (k == null) return 6;                                  // ERROR_INVALID_HANDLE
        k = Walk(k, Win32.Str(lpSubKey), false);
        if (k == null) return 2;                                  // ERROR_FILE_NOT_FOUND
        *(int*)phkResult = Handles.Add(k);
        return 0;
    }

    internal static int RegCreateKeyExW(H hKey, char* lpSubKey, uint reserved, char* lpClass, uint options, uint samDesired, _SECURITY_ATTRIBUTES* sa, HKEY__** phkResult, uint* lpdwDisposition)
    {
        RegKey k = RegKey.Of(hKey);
        if (k == null) return 6;
        *(int*)phkResult = Handles.Add(Walk(k, Win32.Str(lpSubKey), true));
        // Always reports 1, REG_CREATED_NEW_KEY, even for a key that already existed; Windows
        // reports REG_OPENED_EXISTING_KEY then.
        if (lpdwDisposition != null) *lpdwDisposition = 1;
        return 0;
    }

    internal static int RegCloseKey(H hKey)
    {
        if (Handles.Get<RegKey>(hKey) == null) return 6;
        Handles.Remove(hKey);
        return 0;
    }

    internal static int RegSetValueExW(H hKey, char* lpValueName, uint reserved, uint dwType, byte* lpData, uint cbData)
    {
        RegKey k = RegKey.Of(hKey);
        if (k == null) return 6;
        byte[] data = new byte[cbData];
        for (int i = 0; i < cbData; i++) data[i] = lpData[i];
        k.Values[Win32.Str(lpValueName) ?? ""] = new KeyValuePair<uint, byte[]>(dwType, data);
        k.Changed();
        return 0;
    }

    internal static int RegQueryValueExW(H hKey, char* lpValueName, uint* reserved, uint* lpType, byte* lpData, uint* lpcbData)
    {
        RegKey k = RegKey.Of(hKey);
        if (k == null) return 6;
        if (!k.Values.TryGetValue(Win32.Str(lpValueName) ?? "", out var v)) return 2;
        if (lpType != null) *lpType = v.Key;
        if (lpcbData == null) return 0;
        uint cap = *lpcbData;
        *lpcbData = (uint)v.Value.Length;
        if (lpData == null) return 0;
        if (cap < v.Value.Length) return 234;                     // ERROR_MORE_DATA
        for (int i = 0; i < v.Value.Length; i++) lpData[i] = v.Value[i];
        return 0;
    }

    internal static int RegDeleteValueW(H hKey, char* lpValueName)
    {
        RegKey k = RegKey.Of(hKey);
        if (k == null) return 6;
        if (!k.Values.Remove(Win32.Str(lpValueName) ?? "")) return 2;
        k.Changed();
        return 0;
    }

    /// <summary>Deletes a subkey that has no subkeys of its own.</summary>
    internal static int RegDeleteKeyW(H hKey, char* lpSubKey)
    {
        RegKey k = RegKey.Of(hKey);
        if (k == null) return 6;
        RegKey sub = Walk(k, Win32.Str(lpSubKey), false);
        if (sub == null || sub == k) return 2;
        if (sub.Keys.Count != 0) return 5;                        // ERROR_ACCESS_DENIED
        foreach (var e in sub.Parent.Keys) if (e.Value == sub) { sub.Parent.Keys.Remove(e.Key); break; }
        sub.Parent.Changed();
        return 0;
    }

    /// <summary>One-shot watch: the event is signalled at the next change (of the subtree when asked).</summary>
    internal static int RegNotifyChangeKeyValue(H hKey, int bWatchSubtree, uint dwNotifyFilter, H hEvent, int fAsynchronous)
    {
        RegKey k = RegKey.Of(hKey);
        if (k == null) return 6;
        // dwNotifyFilter is ignored, so any change fires the watch, and the synchronous form
        // fails; Windows honours the filter and lets a synchronous call block until a change.
        if (fAsynchronous == 0 || hEvent.V == 0) return 87;       // only the asynchronous form
        k.Watches.Add(new KeyValuePair<bool, int>(bWatchSubtree != 0, hEvent));
        return 0;
    }

    internal static int RegQueryInfoKeyW(H hKey, char* lpClass, uint* lpcClass, uint* reserved, uint* lpcSubKeys, uint* lpcMaxSubKeyLen, uint* lpcMaxClassLen, uint* lpcValues, uint* lpcMaxValueNameLen, uint* lpcMaxValueLen, uint* lpcbSecurityDescriptor, _FILETIME* lpftLastWriteTime)
    {
        RegKey k = RegKey.Of(hKey);
        if (k == null) return 6;
        if (lpcClass != null) { if (lpClass != null && *lpcClass > 0) *lpClass = '\0'; *lpcClass = 0; }
        if (lpcSubKeys != null) *lpcSubKeys = (uint)k.Keys.Count;
        if (lpcMaxSubKeyLen != null) { uint m = 0; foreach (string s in k.Keys.Keys) m = Math.Max(m, (uint)s.Length); *lpcMaxSubKeyLen = m; }
        if (lpcMaxClassLen != null) *lpcMaxClassLen = 0;
        if (lpcValues != null) *lpcValues = (uint)k.Values.Count;
        if (lpcMaxValueNameLen != null) { uint m = 0; foreach (string s in k.Values.Keys) m = Math.Max(m, (uint)s.Length); *lpcMaxValueNameLen = m; }
        if (lpcMaxValueLen != null) { uint m = 0; foreach (var v in k.Values.Values) m = Math.Max(m, (uint)v.Value.Length); *lpcMaxValueLen = m; }
        if (lpcbSecurityDescriptor != null) *lpcbSecurityDescriptor = 0;
        // The last write time is always zero here; Windows returns when the key was last written.
        if (lpftLastWriteTime != null) *(long*)lpftLastWriteTime = 0;
        return 0;
    }
}
