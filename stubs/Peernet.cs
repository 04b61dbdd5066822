// Stand-in for the Wi-Fi Direct library (Peernet), the file-share server and the MFC routines that Module1.PeerInfoAndBcmFrame.cs calls.
using System;
using System.Runtime.InteropServices;

// Peernet: the spellings the code uses name the same values.
internal enum _PEERNET_WFD_STATE
{
    PEERNET_WFD_STATE_IDLE = 0, PEERNET_WFD_STATE_DISCONNECTED = 0, wfd_IDLE = 0,
    PEERNET_WFD_STATE_CONNECTED = 2, wfd_CONNECTED = 2,
}
internal enum _PEERNET_WFD_STATE_CHANGE_REASON
{
    PEERNET_WFD_STATE_CHANGE_REASON_CONNECT_COMPLETE = 1,
    wfdStateChangedByRemote, wfdStateChangedByTimeout, PEERNET_WFD_STATE_CHANGE_REASON_SERVICE_STOPPED,
}
internal enum _PEERNET_SOFTAP_NETWORK_AUTHENTICATION { PEERNET_SOFTAP_NETWORK_AUTHENTICATION_OPEN, PEERNET_SOFTAP_NETWORK_AUTHENTICATION_WPAPSK, PEERNET_SOFTAP_NETWORK_AUTHENTICATION_WPA2PSK }
internal enum _PEERNET_SOFTAP_NETWORK_ENCRYPTION { PEERNET_SOFTAP_NETWORK_ENCRYPTION_NONE, PEERNET_SOFTAP_NETWORK_ENCRYPTION_WEP, PEERNET_SOFTAP_NETWORK_ENCRYPTION_TKIP, PEERNET_SOFTAP_NETWORK_ENCRYPTION_AES }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _PEERNET_WFD_DATA_CONNECTING_INFO_CHANGE { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct _PEERNET_NOTIFICATION_DATA { }
// MFC and Windows
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CListBox { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct tagMEASUREITEMSTRUCT { }

internal unsafe partial class Module1
{
    // Peernet: status 0 is success.
    internal static uint PeernetCloseHandle(uint hPeernet, int reserved) => 0;

    private static readonly Random s_pinRandom = new Random();

    /// <summary>The WPS checksum digit of a 7-digit PIN: digits weighted 3,1,3,1,3,1,3.</summary>
    private static int WpsChecksum(int pin7)
    {
        int accum = 0;
        for (int i = 0, w = 3; i < 7; i++, pin7 /= 10, w = 4 - w) accum += w * (pin7 % 10);
        return (10 - accum % 10) % 10;
    }

    /// <summary>Writes a random 8-digit PIN whose last digit is the WPS checksum.</summary>
    internal static uint PeernetGenerateWpsPin(char* szPin, int iBufLen)
    {
        if (szPin == null || iBufLen < 9) return 122;   // ERROR_INSUFFICIENT_BUFFER
        int pin7;
        lock (s_pinRandom) pin7 = s_pinRandom.Next(0, 10000000);
        Win32.CopyStr((pin7 * 10 + WpsChecksum(pin7)).ToString("D8"), szPin, iBufLen);
        return 0;
    }

    /// <summary>0 for an 8-digit PIN whose checksum digit matches, else ERROR_INVALID_DATA.</summary>
    internal static uint PeernetValidateWpsPin(char* szPin)
    {
        string pin = Win32.Str(szPin);
        if (pin == null || pin.Length != 8) return 13;
        foreach (char c in pin) if (c < '0' || c > '9') return 13;
        int pin8 = int.Parse(pin);
        return WpsChecksum(pin8 / 10) == pin8 % 10 ? 0u : 13u;
    }

    /// <summary>A peer asks the named adapter to connect: the notification callback (PeernetNotificationCallback) gets a
    /// connecting-info change (+28) with the adapter's tray frame as its client context.</summary>
    internal static bool PeernetConnectRequest(string adapterName)
    {
        foreach (TrayIcon t in Win32.Tray)
        {
            int frame = Win32.W(t.Hwnd)?.Object ?? 0;
            if (frame == 0 || CStr((byte*)frame + 116) != adapterName) continue;
            var n = (_PEERNET_NOTIFICATION_DATA*)@new((uint)sizeof(_PEERNET_NOTIFICATION_DATA));
            *(int*)((byte*)n + 28) = (int)@new((uint)sizeof(_PEERNET_WFD_DATA_CONNECTING_INFO_CHANGE));
            PeernetNotificationCallback(n, (void*)frame);
            delete(n);   // the posted copy owns the data at +28
            return true;
        }
        return false;
    }

    // The file-share server: none runs here.
    internal static int fsh_stop_server() => 0;

    // Windows: a null rectangle passed as 0.
    internal static int InvalidateRect(H hWnd, int lpRect, int bErase) => InvalidateRect(hWnd, (tagRECT*)lpRect, bErase);

    // MFC
    private static char* s_emptyString;
    /// <summary>CSimpleString::GetString: the text, or an empty string for an empty slot.</summary>
    internal static char* CSimpleStringGetString(ATL.CSimpleStringT* s) => *(int*)s != 0 ? (char*)*(int*)s : s_emptyString != null ? s_emptyString : s_emptyString = (char*)LowHeap.Alloc(2);
    internal static int CStringCompareNoCase(ATL.CStringT* s, char* psz) => CStringCompare(s, psz);
    /// <summary>CWnd::DefWindowProc: the window's previous procedure, else the default one.</summary>
    internal static int WndDefWindowProc(CWnd* w, uint message, uint wParam, int lParam) => Afx.Default(Hwnd(w), message, wParam, lParam);
    /// <summary>CBitmapButton's runtime class.</summary>
    internal static CRuntimeClass* GetBitmapButtonClass() => RuntimeClass("CBitmapButton");
    /// <summary>CPtrList::RemoveHead (head +4, tail +8, count +12; node next +0, prev +4, data +8).</summary>
    internal static void* PtrListRemoveHead(CPtrList* list)
    {
        int* node = (int*)*(int*)((byte*)list + 4);
        void* data = (void*)node[2];
        *(int*)((byte*)list + 4) = node[0];
        if (node[0] != 0) ((int*)node[0])[1] = 0; else *(int*)((byte*)list + 8) = 0;
        *(int*)((byte*)list + 12) -= 1;
        LowHeap.Free(node);
        return data;
    }
    /// <summary>CPtrList's destructor: RemoveAll.</summary>
    internal static void PtrListDestruct(CPtrList* list)
    {
        PlexFreeDataChain(*(int*)((byte*)list + 4));
        *(int*)((byte*)list + 4) = *(int*)((byte*)list + 8) = *(int*)((byte*)list + 12) = 0;
    }
    /// <summary>CArray&lt;ColumnSpec&gt;::SetSize (8-byte elements: data +4, size +8, capacity +12): removed elements are destroyed, new ones start zeroed (an empty CString).</summary>
    internal static void PeerInfoColumnSpecArraySetSize(CArray_PeerInfoDisplayList_ColumnSpec* a, int size, int growBy)
    {
        if (size < 0) AfxThrowInvalidArgException();
        int* f = (int*)a;
        for (int i = size; i < f[2]; i++) DestroyColumnSpec((PeerInfoDisplayList.ColumnSpec*)(f[1] + i * 8));
        ArraySetSize(a, size, growBy, 8);
    }
}
