// The start and the application's own code that the decompiled files call but do not hold: Main,
// ClientApp's InitInstance and ExitInstance, the main frame's constructor and message map, and the
// application's statics.
using System;
using System.IO;

internal unsafe partial class Module1
{
    // Statics of the module
    internal static int s_appIsExiting;          // the application is exiting
    internal static H s_initHandle;           // set to null by MarkUninitialized, tested against 0 by IsUninitialized
    internal static int s_listRequired, s_count, s_errorMsg;
    internal static CWnd* s_errorCallbackWnd;

    internal static int Main(string[] args)
    {
        string settings = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "adapters.txt");
        WLRemoting.ServerApp.Load(settings);
        ClientApp* app = (ClientApp*)@new((uint)sizeof(ClientApp));
        *(int*)((byte*)AfxGetModuleState() + 4) = (int)app;
        if (InitInstance(app) == 0) return 1;
        RunClientAppThread(app);
        return ExitInstance(app);
    }

    /// <summary>The main frame, then one tray frame per adapter that the service reports.</summary>
    internal static int InitInstance(ClientApp* app)
    {
        CMainFrame* main = (CMainFrame*)MainFrameCreateObject();
        if (main == null) return 0;
        *(int*)((byte*)app + 32) = (int)main;
        Afx.CreateWindow(main, "CMainFrame", 0, 0, 0);
        SetTimer(*(int*)((byte*)main + 32), 1u, 1000u, null);
        int id = 1;
        foreach (WLRemoting.IAdapterObject adapter in WLRemoting.ServerApp.Current.GetAdapters())
        {
            CTrayFrame* frame = CreateTrayFrame(adapter, id++);
            TrayFrameVectorPushBack((std.vector_CTrayFrame_ptr*)((byte*)main + 272), &frame);
        }
        return 1;
    }

    /// <summary>CWinThread::Run: the message loop, until WM_QUIT or the end of input.</summary>
    internal static int WinThreadRun(CWinThread* b)
    {
        Host.RunLoop(() => false);
        return 0;
    }

    /// <summary>Closes every tray frame (their child windows close with them), then the main frame.</summary>
    internal static int ExitInstance(ClientApp* app)
    {
        SetAppIsExiting(1);
        CMainFrame* main = (CMainFrame*)*(int*)((byte*)app + 32);
        int* first = (int*)*(int*)((byte*)main + 272), last = (int*)*(int*)((byte*)main + 276);
        for (int* p = first; p < last; p++) DestroyWindow(*(int*)(*p + 32));
        DestroyWindow(*(int*)((byte*)main + 32));
        RunAtExit();
        Host.Print();
        return 0;
    }

    /// <summary>Shutdown work when the session ends: the app is exiting and the loop ends.</summary>
    internal static void ClientAppShutdown()
    {
        SetAppIsExiting(1);
        PostQuitMessage(0);
    }

    /// <summary>The Wi-Fi Direct session's two states; no session is open at the start.</summary>
    internal static int ClientAppQueryFirstState() => 0;
    internal static int ClientAppQuerySecondState() => 0;

    /// <summary>The main frame's start-up retry: done once the wireless service answers.</summary>
    internal static int ClientAppTryConnectService(int app) => WLRemoting.ServerApp.Current != null ? 1 : 0;

    /// <summary>The AppParam value used as the tray mask.</summary>
    internal static int AppParamGetTrayMask(int pAppParam) => pAppParam == 0 ? 0 : *(int*)pAppParam;

    private static AFX_MSGMAP* s_ClientAppMessageMap, s_MainFrameMessageMap;
    internal static AFX_MSGMAP* ClientAppGetThisMessageMap() => s_ClientAppMessageMap != null ? s_ClientAppMessageMap : s_ClientAppMessageMap = Afx.Map(null);

    private static Vtbl s_mainFrame;
    /// <summary>CMainFrame's constructor: the tray vector at +272 starts empty.</summary>
    internal static CMainFrame* MainFrameConstruct(CMainFrame* b)
    {
        *(int*)b = (s_mainFrame ??= new Vtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<CMainFrame*, AFX_MSGMAP*>)&MainFrameGetMessageMap }.Register()).Id;
        TrayFrameVectorConstruct((std.vector_CTrayFrame_ptr*)((byte*)b + 272));
        return b;
    }

    internal static AFX_MSGMAP* MainFrameGetThisMessageMap() => s_MainFrameMessageMap != null ? s_MainFrameMessageMap : s_MainFrameMessageMap = Afx.Map(null,
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<CMainFrame*, uint, void>)&MainFrameOnTimer),
        Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<CMainFrame*, void>)&MainFrameOnDestroy),
        Afx.On(0x8404, AfxSig.lwl, (void*)(delegate*<CMainFrame*, uint, int, int>)&MainFrameOnPeernetNotification),
        Afx.On(0x8405, AfxSig.lwl, (void*)(delegate*<CMainFrame*, uint, int, int>)&MainFrameOnRefreshTrays));

    /// <summary>Refreshes every tray frame.</summary>
    internal static void MainFrameRefreshTrayFrames(CMainFrame* b)
    {
        int* first = (int*)*(int*)((byte*)b + 272), last = (int*)*(int*)((byte*)b + 276);
        for (int* p = first; p < last; p++) TrayFrameRefresh((CTrayFrame*)*p);
    }

    /// <summary>A heap copy of a Wi-Fi Direct notification, posted to the main frame.</summary>
    internal static _PEERNET_NOTIFICATION_DATA* CopyPeernetNotification(_PEERNET_NOTIFICATION_DATA* p)
    {
        var copy = (_PEERNET_NOTIFICATION_DATA*)@new((uint)sizeof(_PEERNET_NOTIFICATION_DATA));
        *copy = *p;
        return copy;
    }
}
