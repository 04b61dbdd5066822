using System.Runtime.InteropServices;

// The program's own code around the ATL runtime files (Module1.AtlRuntime.cs,
// Module1.AxHostWindow.cs, Module1.AtlTemplates.cs): the media-share dialog's type and message map,
// the COM EXE module's type, the names those files call for routines they define under readable
// names, and the atexit destructors of their static objects.
[StructLayout(LayoutKind.Sequential, Size = 1244)] internal struct HWHAdvMediaShareDlg { }
// CComModule (lock count +8) with the shutdown monitor's thread id +48, event +52, activity byte +56.
[StructLayout(LayoutKind.Sequential, Size = 60)] internal struct CExeModule { }

internal unsafe partial class Module1
{
    private static unsafe AFX_MSGMAP* s_HWHAdvMediaShareDlgMessageMap;

    /// <summary>HWHAdvMediaShareDlg's message map: the skinned dialog base's, with its own colours.</summary>
    internal static unsafe AFX_MSGMAP* HWHAdvMediaShareDlg_GetThisMessageMap()
    {
        return s_HWHAdvMediaShareDlgMessageMap != null ? s_HWHAdvMediaShareDlgMessageMap : s_HWHAdvMediaShareDlgMessageMap = MapWithCtlColor(&CusBaseDlgGetThisMessageMap, (void*)(delegate*<HWHAdvMediaShareDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&AdvMediaShareDlgOnCtlColor);
    }


    // atexit destructors of the ATL module object and of Module1.AtlTemplates.cs's static object: not in the
    // sources, nothing to destroy.
    internal static void DestroyAtlModuleStatic() { }
    internal static void DestroyAtlRuntimeStatic() { }
}
