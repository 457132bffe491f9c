// Stand-in for the pds library, which talks to the power distribution unit over USB. There is no
// unit here: one attached unit is simulated in memory. PdsUsb and PdsInterface are unmanaged
// structs of the same layout, as the program keeps a PdsUsb in unmanaged memory and uses it
// through a PdsInterface pointer; the unit's managed state lives in a table that their handle
// field indexes. A channel draws current only while its relay is on, and the total is the sum.
// The unit reports an inverter channel when PDS_INVERTER is set to 1. Scripts are stored, not
// interpreted: a run lasts one second per non-empty line, or until it is aborted.
using System;
using System.Collections.Generic;
using System.Linq;

namespace pds
{
    /// <summary>
    /// What the unit holds. A new unit, and one after a factory reset, has the defaults.
    /// </summary>
    internal class Unit
    {
        public const int CHANNELS = 13;
        public static readonly string[] DEFAULT_SCRIPTS = { "ON 1\nON 2\n", "OFF 2\nOFF 1\n", "ON 1\n", "OFF 1\n" };
        public static readonly List<Unit> table = new List<Unit> { new Unit() };

        public bool[] relay = new bool[CHANNELS];
        public double[] fuse = Enumerable.Repeat(10.0, CHANNELS).ToArray();
        public double[] i2t = Enumerable.Repeat(100.0, CHANNELS).ToArray();
        public bool[] protect = new bool[CHANNELS];
        public string[] name = Enumerable.Repeat("", CHANNELS).ToArray();
        public byte mode, unitId;
        public uint pin = uint.MaxValue;
        public bool bluetooth;
        public ushort groupMask;
        public ushort[] ignitionDuration = new ushort[3];
        public string[] scripts = (string[])DEFAULT_SCRIPTS.Clone();
        public int runningScript = -1;
        public DateTime runningUntil;
        public uint[] network = new uint[6];
        public ushort lcmPort;
        public bool dhcp = true;
        public byte[] switchBoard = new byte[8];
    }

    public struct PdsUsb
    {
        internal int handle_;
    }

    public struct PdsInterface
    {
        internal int handle_;

        private Unit unit { get { return Unit.table[handle_]; } }

        public bool isConnected() { return true; }
        public uint getSerialNumber() { return 100000u + (uint)handle_; }
        public bool hasInverter() { return Environment.GetEnvironmentVariable("PDS_INVERTER") == "1"; }

        public double getBatteryVoltage() { return 12.8 - 0.01 * getTotalCurrent(); }
        /// <summary>
        /// The key is on: ignition 1 is at battery voltage, ignitions 2 and 3 are open.
        /// </summary>
        public double getIgnitionVoltage(int input) { return input == 0 ? getBatteryVoltage() : 0.0; }
        public double getTotalCurrent() { double sum = 0; for (uint i = 0; i < Unit.CHANNELS; i++) sum += getChannelCurrent(i); return sum; }
        public double getInternalTemperature(int sensor) { return 25.0 + sensor + 0.5 * getTotalCurrent(); }
        public double getExternalTemperature() { return 20.0; }

        /// <summary>
        /// A fixed load on each channel: half an amp times the channel's number.
        /// </summary>
        public double getChannelCurrent(uint channel) { return unit.relay[channel] ? 0.5 * (channel + 1) : 0.0; }
        public bool getRelay(uint channel) { return unit.relay[channel]; }
        public void setRelay(uint channel, bool on) { unit.relay[channel] = on; }

        public double getFuse(uint channel) { return unit.fuse[channel]; }
        public double getI2t(uint channel) { return unit.i2t[channel]; }
        public bool getProtect(uint channel) { return unit.protect[channel]; }
        public void writeFuse(uint channel, double fuse, double i2t, bool protect)
        {
            unit.fuse[channel] = fuse;
            unit.i2t[channel] = i2t;
            unit.protect[channel] = protect;
        }

        public string getChannelName(uint channel) { return unit.name[channel]; }
        public void setChannelName(uint channel, string name) { unit.name[channel] = name; }

        public byte getMode() { return unit.mode; }
        public void setMode(byte mode) { unit.mode = mode; }
        public byte getUnitId() { return unit.unitId; }
        public void setUnitId(byte id) { unit.unitId = id; }

        /// <summary>
        /// One decimal digit a byte; uint.MaxValue means no PIN.
        /// </summary>
        public uint readPin() { return unit.pin; }
        public void writePin(uint pin) { unit.pin = pin; }
        public bool bluetoothEnabled() { return unit.bluetooth; }
        public void enableBluetooth(bool enable) { unit.bluetooth = enable; }
        public ushort getGroupMask() { return unit.groupMask; }
        public void setGroupMask(ushort mask) { unit.groupMask = mask; }

        public void readIgnitionDuration(out ushort ign1, out ushort ign2, out ushort ign3)
        {
            ign1 = unit.ignitionDuration[0];
            ign2 = unit.ignitionDuration[1];
            ign3 = unit.ignitionDuration[2];
        }

        public void writeIgnitionDuration(ushort ign1, ushort ign2, ushort ign3)
        {
            unit.ignitionDuration = new[] { ign1, ign2, ign3 };
        }

        /// <summary>
        /// Scripts by number: 0 startup, 1 shutdown, 2 valet startup, 3 valet shutdown.
        /// </summary>
        public string readScript(int script) { return unit.scripts[script]; }
        public void writeScript(int script, string text) { unit.scripts[script] = text; }
        public string readDefaultScript(int script) { return Unit.DEFAULT_SCRIPTS[script]; }

        public void runScript(int script)
        {
            unit.runningScript = script;
            unit.runningUntil = DateTime.Now.AddSeconds(unit.scripts[script].Split('\n').Count(l => l.Trim().Length > 0));
        }

        public bool scriptRunning(int script) { return unit.runningScript == script && DateTime.Now < unit.runningUntil; }
        public void abortScripts() { unit.runningScript = -1; }

        /// <summary>
        /// IPv4 addresses as four bytes in network order, so BitConverter gives the octets.
        /// </summary>
        public void readNetwork(out uint address, out uint subnet, out uint gateway, out uint dns1, out uint dns2, out uint lcmAddress, out ushort lcmPort, out bool dhcp)
        {
            uint[] n = unit.network;
            address = n[0]; subnet = n[1]; gateway = n[2]; dns1 = n[3]; dns2 = n[4]; lcmAddress = n[5];
            lcmPort = unit.lcmPort;
            dhcp = unit.dhcp;
        }

        public void writeNetwork(uint address, uint subnet, uint gateway, uint dns1, uint dns2, uint lcmAddress, ushort lcmPort, bool dhcp)
        {
            unit.network = new[] { address, subnet, gateway, dns1, dns2, lcmAddress };
            unit.lcmPort = lcmPort;
            unit.dhcp = dhcp;
        }

        /// <summary>
        /// The switch board's CAN message config: eight bytes, each the button (1 to 27, 0 for
        /// none) that one action is on.
        /// </summary>
        public unsafe void readSwitchBoardConfig(byte* config)
        {
            for (int i = 0; i < 8; i++)
                config[i] = unit.switchBoard[i];
        }

        public unsafe void writeSwitchBoardConfig(byte* config)
        {
            for (int i = 0; i < 8; i++)
                unit.switchBoard[i] = config[i];
        }

        public void factoryReset() { Unit.table[handle_] = new Unit(); }
    }
}
