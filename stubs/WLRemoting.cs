// Stand-in for the wireless service's remoting objects (WLRemoting). It reports the adapters listed
// in adapters.txt beside the program (kind, name, link, radio, peers, channel, RSSI), takes the calls the program
// makes, and raises Changed when a typed "link" or "radio" action changes an adapter, or a Wi-Fi
// Direct session starts or ends. A virtual adapter keeps the settings the program sets on it (0 until
// set) for as long as the program runs.
using System;
using System.Collections.Generic;
using System.IO;

namespace WLRemoting
{
    internal enum AdapterKind { Wl, Eth, WWan, Bcm, Hwh, Hsm, Ism, Sap }

    /// <summary>What a virtual adapter keeps: the hotspot's shared settings, the ISM pages' mode and toggle.</summary>
    internal enum AdapterSetting { SharedPort, SharedGuest, SharedInband, SharedW70, Mode, Toggle }

    internal interface IAdapterObject
    {
        AdapterKind Kind { get; }
        string Name { get; }
        int IsLinkUp();
        event System.Action Changed;
    }

    internal interface IWlAdapterObject : IAdapterObject
    {
        int GetRadioState();
    }

    internal interface IEthAdapterObject : IAdapterObject { }

    internal interface IWWanAdapterObject : IAdapterObject
    {
        int IsRadioEnabled();
    }

    internal interface IVirtualWlAdapterObject : IAdapterObject
    {
        int IsPhysicalAdapterAvailable();
        int IsRadioEnabled();
        int IsWPSWindowOpen();
        uint GetPeerConnected();
        uint GetSetting(AdapterSetting setting);
        void SetSetting(AdapterSetting setting, uint value);
        int StartWiFiDirect(int bStart);
    }

    internal interface IServerAppObject
    {
        IList<IAdapterObject> GetAdapters();
        void MWNCPNamespace(int enable);
        int DoesMWNCPNamespaceExist();
    }

    internal sealed class P2PConfigurationInfo { }

    internal sealed class Adapter : IWlAdapterObject, IEthAdapterObject, IWWanAdapterObject, IVirtualWlAdapterObject
    {
        public AdapterKind Kind { get; set; }
        public string Name { get; set; }
        public bool Link, Radio = true, Wps, Physical = true;
        public int Peers, Channel, Rssi;
        public event System.Action Changed;
        private readonly Dictionary<AdapterSetting, uint> _settings = new Dictionary<AdapterSetting, uint>();

        public int IsLinkUp() => Link ? 1 : 0;
        // Bit 0: software radio on, bit 1: hardware radio on.
        public int GetRadioState() => Radio ? 3 : 0;
        public int IsRadioEnabled() => Radio ? 1 : 0;
        public int IsPhysicalAdapterAvailable() => Physical ? 1 : 0;
        public int IsWPSWindowOpen() => Wps ? 1 : 0;
        public uint GetPeerConnected() => (uint)Peers;
        public uint GetSetting(AdapterSetting setting) => _settings.TryGetValue(setting, out uint value) ? value : 0u;
        public void SetSetting(AdapterSetting setting, uint value) => _settings[setting] = value;
        /// <summary>A Wi-Fi Direct session starts (its link comes up) while the adapter is present and
        /// its radio on, or ends (link down); the frames hear of it as of any change.</summary>
        public int StartWiFiDirect(int bStart)
        {
            Link = bStart != 0 && SessionPossible;
            Raise();
            return Link ? 1 : 0;
        }

        internal bool SessionPossible => Radio && Physical;

        /// <summary>Tells the frames of a change; a virtual adapter whose radio or adapter went has lost its session (link).</summary>
        internal void Raise()
        {
            if (Kind > AdapterKind.WWan && !SessionPossible) Link = false;
            Changed?.Invoke();
        }
    }

    internal sealed class ServerApp : IServerAppObject
    {
        private readonly List<IAdapterObject> _adapters = new List<IAdapterObject>();
        private int _namespace;

        internal static ServerApp Current;

        /// <summary>Lines: kind name link radio [peers [channel rssi]]; kind wl, eth, wwan, or a virtual Wi-Fi role:
        /// bcm, hwh (Wi-Fi Direct), hsm (hotspot), ism (bandwidth), sap (SoftAP).</summary>
        internal static ServerApp Load(string path)
        {
            var app = new ServerApp();
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == '#') continue;
                string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                var a = new Adapter
                {
                    Kind = (AdapterKind)Enum.Parse(typeof(AdapterKind), f[0], true),
                    Name = f[1],
                    Link = f.Length > 2 && f[2] == "up",
                    Radio = f.Length <= 3 || f[3] == "on",
                    Peers = f.Length > 4 ? int.Parse(f[4]) : 0,
                    Channel = f.Length > 6 ? int.Parse(f[5]) : 0,
                    Rssi = f.Length > 6 ? int.Parse(f[6]) : 0,
                };
                app._adapters.Add(a);
            }
            return Current = app;
        }

        public IList<IAdapterObject> GetAdapters() => _adapters;
        public void MWNCPNamespace(int enable) => _namespace = enable;
        public int DoesMWNCPNamespaceExist() => _namespace;

        internal Adapter Find(string name) => (Adapter)_adapters.Find(a => a.Name == name);
    }
}
