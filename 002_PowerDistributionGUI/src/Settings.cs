using System.Net;
using System.Runtime.InteropServices;

namespace PowerDistributionGUI
{
    /// <summary>
    /// The unit's network settings, as PdsConfig saves them.
    /// </summary>
    class IPSettings
    {
        public IPAddress address;
        public IPAddress subnet;
        public IPAddress gateway;
        public IPAddress dns1;
        public IPAddress dns2;
        public IPAddress lcmAddress;
        public ushort lcmPort;
        public bool dhcp;
    }

    /// <summary>
    /// The switch-board button (1 to 27, 0 for none) of each action, as PdsConfig saves them.
    /// </summary>
    class SwitchBoardSettings
    {
        public byte modeSelect;
        public byte startup;
        public byte shutdown;
        public byte valetStartup;
        public byte valetShutdown;
        public byte autoBtn;
        public byte manual;
        public byte valet;
        public byte inverterMaster;
        public byte inverterSlave;
    }

    /// <summary>
    /// One channel's settings; channel is zero-based.
    /// </summary>
    class ChannelSettings
    {
        public byte channel;
        public string name;
        public double fuse;
        public double I2T;
        public bool protect;
        public bool group;
    }

    /// <summary>
    /// The switch board's CAN message config as the unit holds it: one byte per option of
    /// SwitchBoardConfig other than None, in the same order, naming the button (1 to 27, 0 for
    /// none) that the option is on.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    unsafe struct CanMsgConfig
    {
        public fixed byte buttons[8];
    }
}
