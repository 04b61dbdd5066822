using System.Runtime.InteropServices;

// The program's own code around the ATL runtime files (Module1.2-1.4): the media-share dialog's
// type and message map, the COM EXE module's type, the names those files call for routines they
// define under readable names, and the atexit destructors of their static objects.
[StructLayout(LayoutKind.Sequential, Size = 1244)] internal struct HWHAdvMediaShareDlg { }
// CComModule (lock count +8) with the shutdown monitor's thread id +48, event +52, activity byte +56.
[StructLayout(LayoutKind.Sequential, Size = 60)] internal struct CExeModule { }

internal unsafe partial class Module1
{
    private static unsafe AFX_MSGMAP* s_abrw;

    /// <summary>HWHAdvMediaShareDlg's message map: the skinned dialog base's, with its own colours.</summary>
    internal static unsafe AFX_MSGMAP* abrw()
    {
        return s_abrw != null ? s_abrw : s_abrw = MapWithCtlColor(&aaav, (void*)(delegate*<HWHAdvMediaShareDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&absb);
    }

    internal static void zxa(int hr) => AtlThrow(hr);
    internal static ATL.CComBSTR* abbr(ATL.CComBSTR* b, char* pSrc) => AssignComBstr(b, pSrc);
    internal static void acat(ATL.ex* b, int nIndex, ushort* t) => SetElement(b, nIndex, t);
    internal static void acaw(ATL.ez* b, int nIndex, char** key, char** val) => SetElement(b, nIndex, key, val);
    internal static void acaz(ATL.fc* b) => FreeHeap(b);
    internal static void acbb(ATL.fe* b) => FreeHeap(b);
    internal static void acdl(ATL.fc* b, uint nBytes) => AllocateHeap(b, nBytes);
    internal static void acdm(ATL.fe* b, uint nBytes) => AllocateHeap(b, nBytes);

    // atexit destructors of the ATL module object and of Module1.4's static object: not in the
    // sources, nothing to destroy.
    internal static void abds() { }
    internal static void achz() { }
}
