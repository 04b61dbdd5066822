// Stand-in for the Windows registry (advapi32): an in-memory tree of keys with typed values under
// the predefined roots; an open key is a handle in the handle table.
using System;
using System.Collections.Generic;

internal sealed class RegKey
{
    internal readonly Dictionary<string, RegKey> Keys = new Dictionary<string, RegKey>(StringComparer.OrdinalIgnoreCase);
    internal readonly Dictionary<string, KeyValuePair<uint, byte[]>> Values = new Dictionary<string, KeyValuePair<uint, byte[]>>(StringComparer.OrdinalIgnoreCase);
    internal static readonly Dictionary<int, RegKey> Roots = new Dictionary<int, RegKey>();

    internal static RegKey Of(int h)
    {
        if (h < 0 && h >= unchecked((int)0x80000000) && h <= unchecked((int)0x80000006))
        {
            if (!Roots.TryGetValue(h, out RegKey r)) Roots[h] = r = new RegKey();
            return r;
        }
        return Handles.Get<RegKey>(h);
    }

    internal RegKey Find(string path, bool create)
    {
        RegKey k = this;
        foreach (string part in (path ?? "").Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
        {
            if (!k.Keys.TryGetValue(part, out RegKey next))
            {
                if (!create) return null;
                k.Keys[part] = next = new RegKey();
            }
            k = next;
        }
        return k;
    }
}

internal unsafe partial class Module1
{
    internal static int RegCreateKeyExW(H hKey, char* lpSubKey, uint reserved, char* lpClass, uint options, uint sam, void* sa, HKEY__** phkResult, uint* disposition)
    {
        RegKey k = RegKey.Of(hKey);
        if (k == null) return 6;
        bool existed = k.Find(Win32.Str(lpSubKey), false) != null;
        *(int*)phkResult = Handles.Add(k.Find(Win32.Str(lpSubKey), true));
        if (disposition != null) *disposition = existed ? 2u : 1u;
        return 0;
    }
    internal static int RegOpenKeyExW(H hKey, char* lpSubKey, uint options, uint sam, HKEY__** phkResult)
    {
        RegKey k = RegKey.Of(hKey)?.Find(Win32.Str(lpSubKey), false);
        *(int*)phkResult = k == null ? 0 : Handles.Add(k);
        return RegKey.Of(hKey) == null ? 6 : k == null ? 2 : 0;
    }
    internal static int RegCloseKey(H hKey)
    {
        if (Handles.Get<RegKey>(hKey) == null) return RegKey.Of(hKey) != null ? 0 : 6;
        Handles.Remove(hKey);
        return 0;
    }
    internal static int RegSetValueExW(H hKey, char* lpValueName, uint reserved, uint type, byte* data, uint cb)
    {
        RegKey k = RegKey.Of(hKey);
        if (k == null) return 6;
        var bytes = new byte[cb];
        for (int i = 0; i < cb; i++) bytes[i] = data[i];
        k.Values[Win32.Str(lpValueName) ?? ""] = new KeyValuePair<uint, byte[]>(type, bytes);
        return 0;
    }
    /// <summary>ERROR_MORE_DATA (234) with the needed size when the buffer is short.</summary>
    internal static int RegQueryValueExW(H hKey, char* lpValueName, uint* reserved, uint* type, byte* data, uint* cb)
    {
        RegKey k = RegKey.Of(hKey);
        if (k == null) return 6;
        if (!k.Values.TryGetValue(Win32.Str(lpValueName) ?? "", out var v)) return 2;
        if (type != null) *type = v.Key;
        if (cb == null) return data == null ? 0 : 87;
        uint room = *cb;
        *cb = (uint)v.Value.Length;
        if (data == null) return 0;
        if (room < v.Value.Length) return 234;
        for (int i = 0; i < v.Value.Length; i++) data[i] = v.Value[i];
        return 0;
    }
    internal static int RegDeleteValueW(H hKey, char* lpValueName)
    {
        RegKey k = RegKey.Of(hKey);
        return k == null ? 6 : k.Values.Remove(Win32.Str(lpValueName) ?? "") ? 0 : 2;
    }
    internal static int RegDeleteKeyW(H hKey, char* lpSubKey)
    {
        RegKey k = RegKey.Of(hKey);
        return k == null ? 6 : k.Keys.Remove(Win32.Str(lpSubKey) ?? "") ? 0 : 2;
    }
}
