using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using pds;

namespace PowerDistributionGUI
{
    public partial class FormMain
    {
        /// <summary>
        /// Polls the unit and shows what it reports. A value the user is choosing (the mode, the
        /// unit id, the PIN, a fuse) is left alone meanwhile.
        /// </summary>
        private unsafe void timer1_Tick(object sender, EventArgs e)
        {
            // When the unit is disconnected, the last values polled stay on screen.
            bool connected = dev->isConnected();
            labelConnectionStatus.Text = connected ? "Connected" : "Disconnected";
            if (!connected)
                return;

            setSerialText(dev->getSerialNumber());
            txtVoltage.Text = dev->getBatteryVoltage().ToString("0.00");
            txtIgn1.Text = dev->getIgnitionVoltage(0).ToString("0.00");
            txtIgn2.Text = dev->getIgnitionVoltage(1).ToString("0.00");
            txtIgn3.Text = dev->getIgnitionVoltage(2).ToString("0.00");
            txtTotalCurrent.Text = dev->getTotalCurrent().ToString("0.00");
            txtIntTemp1.Text = dev->getInternalTemperature(0).ToString("0.0");
            txtIntTemp2.Text = dev->getInternalTemperature(1).ToString("0.0");
            txtIntTemp3.Text = dev->getInternalTemperature(2).ToString("0.0");
            txtExtTemp1.Text = dev->getExternalTemperature().ToString("0.0");

            for (uint i = 0; i < channels_.Length; ++i)
            {
                RelayChannel channel = channels_[i];
                string name = dev->getChannelName(i);
                // An empty name shows the one-based number instead, so channel 0 shows "Ch.1".
                channel.lblChannel.Text = name.Length > 0 ? name : "Ch." + (i + 1);
                channel.textBoxCurrent.Text = dev->getChannelCurrent(i).ToString("0.00");
                channel.txtBoxRelayStatus.Text = dev->getRelay(i) ? "ON" : "OFF";
                // Only a change on the unit is shown, as unlocking drops the text that the fuse
                // box recorded on entry, and a pick compares against it.
                double shown;
                // Text that does not parse counts as a change. The 0.05 tolerance absorbs rounding
                // in the box, so a box showing 15 against a unit value of 15.02 is left as it is.
                bool fuseChanged = !double.TryParse(channel.comboBoxFuse.Text, out shown) || Math.Abs(shown - dev->getFuse(i)) > 0.05
                    || channel.checkBox1.Checked != dev->getProtect(i);
                // Skipped while the user is in the fuse box, or while calculateFuse or setFuse
                // holds the lock. While the timer holds the lock, the change events it raises make
                // those handlers return without writing.
                if (fuseChanged && !channel.comboBoxFuse.ContainsFocus && channel.fuseLock())
                {
                    channel.updateFuse(dev->getFuse(i));
                    channel.checkBox1.Checked = dev->getProtect(i);
                    channel.fuseUnlock();
                }
                // The I²t box is not overwritten while the user is typing in it.
                if (!channel.txtBoxCurrentSq.Focused)
                    channel.txtBoxCurrentSq.Text = dev->getI2t(i).ToString("0.##");
            }

            bool inverter = dev->hasInverter();
            inverterChannel_.SetVisible(inverter);
            if (inverter)
                inverterChannel_.txtBoxRelayStatus.Text = dev->getRelay(12) ? "ON" : "OFF";

            // While a choice is being made, its flag keeps the poll from resetting the control.
            if (!modeChange_)
                cboMode.SelectedIndex = dev->getMode();
            if (!idChange_)
                cboId.SelectedIndex = dev->getUnitId();
            if (!pinChange_)
                updatePin();

            bool bluetooth = dev->bluetoothEnabled();
            checkBoxEnableBluetooth.Checked = bluetooth;
            labelBluetoothValue.Text = bluetooth ? "Enabled" : "Disabled";

            ushort mask = dev->getGroupMask();
            CheckBox[] groups = { chkGrp1, chkGrp2, chkGrp3, chkGrp4, chkGrp5, chkGrp6, chkGrp7, chkGrp8, chkGrp9, chkGrp10, chkGrp11, chkGrp12 };
            for (int i = 0; i < groups.Length; ++i)
                groups[i].Checked = (mask >> i & 1) != 0;

            ushort ign1, ign2, ign3;
            dev->readIgnitionDuration(out ign1, out ign2, out ign3);
            numIgn1Dur.Value = ign1;
            numIgn2Dur.Value = ign2;
            numIgn3Dur.Value = ign3;

            checkboxScriptStartup.Checked = dev->scriptRunning(0);
            checkboxScriptShutdown.Checked = dev->scriptRunning(1);
        }

        private unsafe void setMode(int mode)
        {
            dev->setMode((byte)mode);
        }

        /// <summary>
        /// Stops the timer with the other components before the unit's memory is freed, so no
        /// tick reaches a freed unit.
        /// </summary>
        private unsafe void cleanUp()
        {
            if (components != null)
                components.Dispose();
            // Nulling dev makes a second call free nothing.
            if (dev != null)
            {
                Marshal.FreeHGlobal((IntPtr)dev);
                dev = null;
            }
        }

        private RichTextBox[] scriptBoxes()
        {
            return new RichTextBox[] { textboxStartup, textboxShutdown, textboxValetStartup, textboxValetShutdown };
        }

        /// <summary>
        /// Marks the script's tab while its text differs from what was last read from or
        /// written to the unit, kept in the tab's Tag.
        /// </summary>
        private void markScript(RichTextBox box)
        {
            TabPage page = (TabPage)box.Parent;
            // The old marker is trimmed first, so there is at most one marker. Equal text turns
            // "Startup*" back into "Startup".
            page.Text = page.Text.TrimEnd('*') + (box.Text == (string)page.Tag ? "" : "*");
        }

        private void txtScript_KeyUp(object sender, KeyEventArgs e)
        {
            markScript((RichTextBox)sender);
        }

        /// <summary>
        /// Reads the four scripts from the unit into their boxes.
        /// </summary>
        private unsafe void loadScript()
        {
            RichTextBox[] boxes = scriptBoxes();
            for (int i = 0; i < boxes.Length; ++i)
            {
                boxes[i].Text = dev->readScript(i);
                // The baseline is the box's own text after assignment, so any change the box makes
                // to the string does not mark the tab.
                boxes[i].Parent.Tag = boxes[i].Text;
                markScript(boxes[i]);
            }
        }

        private unsafe void btnSaveScript_Click(object sender, EventArgs e)
        {
            RichTextBox[] boxes = scriptBoxes();
            for (int i = 0; i < boxes.Length; ++i)
            {
                dev->writeScript(i, boxes[i].Text);
                // What was written becomes the new baseline, which clears the marker.
                boxes[i].Parent.Tag = boxes[i].Text;
                markScript(boxes[i]);
            }
        }

        /// <summary>
        /// Puts the unit's default scripts in the boxes; Write All Scripts stores them.
        /// </summary>
        private unsafe void btnDefaultScript_Click(object sender, EventArgs e)
        {
            RichTextBox[] boxes = scriptBoxes();
            for (int i = 0; i < boxes.Length; ++i)
            {
                // Tag is left alone, so changed tabs stay marked until the scripts are written.
                boxes[i].Text = dev->readDefaultScript(i);
                markScript(boxes[i]);
            }
        }

        private unsafe void buttonStartup_Click(object sender, EventArgs e)
        {
            dev->runScript(0);
        }

        private unsafe void buttonShutdown_Click(object sender, EventArgs e)
        {
            dev->runScript(1);
        }

        private void saveConfigXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Config files (*.xml)|*.xml";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    readUnitConfig().writeConfigFile(dialog.FileName);
            }
        }

        /// <summary>
        /// The file's values are merged over the unit's own, so what the file lacks is written
        /// back unchanged.
        /// </summary>
        private void loadConfigxmlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Config files (*.xml)|*.xml";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    loadConfig(dialog.FileName);
            }
        }

        private void loadConfig(string path)
        {
            // The unit's values are read first and the file is merged over them.
            PdsConfig config = readUnitConfig();
            config.readConfigFile(path);
            writeUnitConfig(config);
            // Reloads the boxes and their baselines, since the file may have replaced the scripts.
            loadScript();
        }

        private unsafe void factoryResetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dev->factoryReset();
            // The boxes then show the scripts as the reset left them.
            loadScript();
        }

        /// <summary>
        /// Everything PdsConfig holds, as the unit has it.
        /// </summary>
        private unsafe PdsConfig readUnitConfig()
        {
            PdsConfig config = new PdsConfig();
            config.setMode(dev->getMode());
            config.setId(dev->getUnitId());
            uint pin = dev->readPin();
            // uint.MaxValue means no PIN. Each byte is written as a decimal number,
            // lowest-addressed byte first; on a little-endian machine, 0x04030201 gives "1234".
            if (pin != uint.MaxValue)
                config.setPin(string.Concat(BitConverter.GetBytes(pin)));
            config.setPinEnabled(pin != uint.MaxValue);
            config.setBluetoothEnabled(dev->bluetoothEnabled());
            ushort ign1, ign2, ign3;
            dev->readIgnitionDuration(out ign1, out ign2, out ign3);
            config.setIgnDur1(ign1);
            config.setIgnDur2(ign2);
            config.setIgnDur3(ign3);
            config.setIP(readIPSettings());
            config.setSwitchBoard(readSwitchBoard());
            config.setStartupScript(dev->readScript(0));
            config.setShutdownScript(dev->readScript(1));
            config.setValetStartupScript(dev->readScript(2));
            config.setValetShutdownScript(dev->readScript(3));
            ushort mask = dev->getGroupMask();
            for (uint i = 0; i < channels_.Length; ++i)
                config.setChannel((int)i, new ChannelSettings { channel = (byte)i, name = dev->getChannelName(i), fuse = dev->getFuse(i),
                    I2T = dev->getI2t(i), protect = dev->getProtect(i), group = (mask >> (int)i & 1) != 0 });
            return config;
        }

        /// <summary>
        /// Writes the config to the unit. A mode or unit id the file named wrongly is left
        /// unset by readConfigFile, and a PIN that is not four digits or fewer is not written.
        /// </summary>
        private unsafe void writeUnitConfig(PdsConfig config)
        {
            if (config.modeHasValue())
                dev->setMode((byte)config.getMode());
            if (config.idHasValue())
                dev->setUnitId((byte)config.getId());
            uint pin;
            if (!config.getPinEnabled())
                dev->writePin(uint.MaxValue);
            else if (config.pinHasValue() && uint.TryParse(config.getPin().Trim(), out pin) && pin <= 9999)
                dev->writePin(packPin(pin));
            dev->enableBluetooth(config.getBluetoothEnabled());
            dev->writeIgnitionDuration((ushort)config.getIgnDur1(), (ushort)config.getIgnDur2(), (ushort)config.getIgnDur3());
            writeIPSettings(config.getIP());
            writeSwitchBoard(config.getSwitchBoard());
            dev->writeScript(0, config.getStartupScript());
            dev->writeScript(1, config.getShutdownScript());
            dev->writeScript(2, config.getValetStartupScript());
            dev->writeScript(3, config.getValetShutdownScript());
            // The mask starts empty, so only the channels that were looped over can end up in a
            // group.
            ushort mask = 0;
            for (uint i = 0; i < channels_.Length; ++i)
            {
                ChannelSettings channel = config.getChannel((int)i);
                dev->setChannelName(i, channel.name);
                dev->writeFuse(i, channel.fuse, channel.I2T, channel.protect);
                if (channel.group)
                    mask |= (ushort)(1 << (int)i);
            }
            dev->setGroupMask(mask);
        }

        /// <summary>
        /// OK writes the dialog's values to the unit; Cancel writes nothing.
        /// </summary>
        private void networkSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IPSettings ip = readIPSettings();
            // The dialog opens with the unit's current values.
            using (IPSettingsForm form = new IPSettingsForm(ip.address, ip.subnet, ip.gateway, ip.dns1, ip.dns2, ip.lcmAddress, ip.lcmPort, ip.dhcp))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                    writeIPSettings(new IPSettings { address = form.getIPAddress(), subnet = form.getSubnet(), gateway = form.getGateway(),
                        dns1 = form.getDNS1(), dns2 = form.getDNS2(), lcmAddress = form.getLcmAddress(), lcmPort = form.getLcmPort(), dhcp = form.getDhcp() });
            }
        }

        private unsafe IPSettings readIPSettings()
        {
            uint address, subnet, gateway, dns1, dns2, lcmAddress;
            ushort lcmPort;
            bool dhcp;
            dev->readNetwork(out address, out subnet, out gateway, out dns1, out dns2, out lcmAddress, out lcmPort, out dhcp);
            return new IPSettings { address = toAddress(address), subnet = toAddress(subnet), gateway = toAddress(gateway),
                dns1 = toAddress(dns1), dns2 = toAddress(dns2), lcmAddress = toAddress(lcmAddress), lcmPort = lcmPort, dhcp = dhcp };
        }

        private unsafe void writeIPSettings(IPSettings ip)
        {
            dev->writeNetwork(fromAddress(ip.address), fromAddress(ip.subnet), fromAddress(ip.gateway),
                fromAddress(ip.dns1), fromAddress(ip.dns2), fromAddress(ip.lcmAddress), ip.lcmPort, ip.dhcp);
        }

        private static IPAddress toAddress(uint address)
        {
            // BitConverter uses the machine's byte order. On a little-endian machine, 0x0100A8C0
            // becomes 192.168.0.1. fromAddress reverses this by reading the first four address
            // bytes.
            return new IPAddress(BitConverter.GetBytes(address));
        }

        private static uint fromAddress(IPAddress address)
        {
            return BitConverter.ToUInt32(address.GetAddressBytes(), 0);
        }

        /// <summary>
        /// The unit's switch board config holds the eight actions of CanMsgConfig; the valet
        /// script buttons are not among them.
        /// </summary>
        private unsafe SwitchBoardSettings readSwitchBoard()
        {
            // config is a local, so its fixed buffer is on the stack and the pointer stays valid
            // without pinning. The valet script fields of the result are left at 0.
            CanMsgConfig config;
            byte* b = config.buttons;
            dev->readSwitchBoardConfig(b);
            return new SwitchBoardSettings { modeSelect = b[0], startup = b[1], shutdown = b[2], autoBtn = b[3],
                manual = b[4], valet = b[5], inverterMaster = b[6], inverterSlave = b[7] };
        }

        private unsafe void writeSwitchBoard(SwitchBoardSettings settings)
        {
            // All eight bytes are set before the write, since the local starts uninitialised.
            CanMsgConfig config;
            byte* b = config.buttons;
            b[0] = settings.modeSelect;
            b[1] = settings.startup;
            b[2] = settings.shutdown;
            b[3] = settings.autoBtn;
            b[4] = settings.manual;
            b[5] = settings.valet;
            b[6] = settings.inverterMaster;
            b[7] = settings.inverterSlave;
            dev->writeSwitchBoardConfig(b);
        }
    }
}
