/*
 * Tests FormMain by calling its private handlers and polling-timer tick directly through
 * reflection, then checking both the form's controls and the unit behind the form's device
 * pointer. Each test gets a new form whose unit has been reset to its defaults, so what one test
 * writes is not seen by the next. Most tests follow one pattern: set state on the unit or act on a
 * control, call Tick so the form redraws, then compare. Dialogs are answered from Application.Idle
 * while their modal loop runs. Parallel runs are off because the unit's state and the PDS_INVERTER
 * variable are shared process-wide.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using PowerDistributionGUI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PowerDistributionGUI.Tests
{
    /// <summary>
    /// Drives FormMain and its RelayChannels through their handlers and the polling timer's
    /// tick, against the simulated unit, which each test starts from its defaults.
    /// </summary>
    public unsafe class FormMainTests : IDisposable
    {
        private readonly FormMain form_;
        /// <summary>
        /// Points at the form's own device struct, so the test and the form read and write the same
        /// unit.
        /// </summary>
        private readonly pds.PdsInterface* dev_;

        public FormMainTests()
        {
            form_ = new FormMain();
            dev_ = (pds.PdsInterface*)Reflect.Address(form_, "dev");
            // Unit state lives in a static table that outlives each form, so it is reset here,
            // before Show. Without the reset, one test's relays, names and scripts would leak into
            // the next.
            dev_->factoryReset();
            form_.Show();
        }

        public void Dispose()
        {
            form_.Dispose();
        }

        private void Tick()
        {
            // Runs one polling pass synchronously, so the tests never wait on the timer's
            // interval.
            Reflect.Call(form_, "timer1_Tick", form_, EventArgs.Empty);
        }

        private T Control<T>(string name)
        {
            return Reflect.Get<T>(form_, name);
        }

        private object Channel(int i)
        {
            // channels_ holds one RelayChannel per output. Index i is channel i, zero-based, while
            // its label shows i + 1.
            return Reflect.Get<Array>(form_, "channels_").GetValue(i);
        }

        private T Part<T>(int channel, string name)
        {
            return Reflect.Get<T>(Channel(channel), name);
        }

        private void Click(string handler, object target = null)
        {
            // With no target, the handler is looked up on the form itself; a RelayChannel can be
            // given as the target instead. The form is passed as the sender either way.
            Reflect.Call(target ?? form_, handler, form_, EventArgs.Empty);
        }

        /// <summary>
        /// Picks a fuse rating as a user does: entering the box, then choosing.
        /// </summary>
        private void PickFuse(int channel, string rating)
        {
            ComboBox fuse = Part<ComboBox>(channel, "comboBoxFuse");
            // The enter handler runs before the selection changes, as it would when the user
            // focuses the box first.
            Reflect.Call(Channel(channel), "fuseEnter", fuse, EventArgs.Empty);
            fuse.SelectedItem = rating;
        }

        [Fact]
        public void P1_P2_TimerShowsTheUnitAndItsLiveReadings()
        {
            dev_->setRelay(2, true);
            dev_->setRelay(5, true);
            Tick();
            Assert.Equal("Connected", Control<Label>("labelConnectionStatus").Text);
            Assert.EndsWith(dev_->getSerialNumber().ToString(), Control<Label>("labelSerialNumber").Text);
            Assert.Equal(Enumerable.Range(1, 12).Select(i => "Ch." + i), Enumerable.Range(0, 12).Select(i => Part<Label>(i, "lblChannel").Text));
            // Channel 2 draws 0.5 × 3 = 1.5 A. Channel 5 draws 0.5 × 6 = 3.0 A, so the total below
            // is 4.5.
            Assert.Equal("1.50", Part<TextBox>(2, "textBoxCurrent").Text);
            Assert.Equal("ON", Part<TextBox>(2, "txtBoxRelayStatus").Text);
            Assert.Equal("0.00", Part<TextBox>(3, "textBoxCurrent").Text);
            Assert.Equal("OFF", Part<TextBox>(3, "txtBoxRelayStatus").Text);
            Assert.Equal("4.50", Control<TextBox>("txtTotalCurrent").Text);
            Assert.Equal(dev_->getBatteryVoltage().ToString("0.00"), Control<TextBox>("txtVoltage").Text);
            Assert.Equal(dev_->getIgnitionVoltage(0).ToString("0.00"), Control<TextBox>("txtIgn1").Text);
            Assert.Equal(dev_->getInternalTemperature(2).ToString("0.0"), Control<TextBox>("txtIntTemp3").Text);
            Assert.Equal(dev_->getExternalTemperature().ToString("0.0"), Control<TextBox>("txtExtTemp1").Text);

            Label inverter = Reflect.Get<Label>(Reflect.Get<object>(form_, "inverterChannel_"), "lblChannel");
            Assert.False(inverter.Visible);
            // The variable is set only around one tick and cleared at once, so later tests see no
            // inverter. Channel 12 is the one the inverter row shows.
            Environment.SetEnvironmentVariable("PDS_INVERTER", "1");
            dev_->setRelay(12, true);
            Tick();
            Environment.SetEnvironmentVariable("PDS_INVERTER", null);
            Assert.True(inverter.Visible);
            Assert.Equal("ON", Reflect.Get<TextBox>(Reflect.Get<object>(form_, "inverterChannel_"), "txtBoxRelayStatus").Text);
        }

        [Fact]
        public void P3_OnOffAndToggleSwitchTheRelay()
        {
            Click("btnOn_Click", Channel(4));
            Assert.True(dev_->getRelay(4));
            Click("btnOff_Click", Channel(4));
            Assert.False(dev_->getRelay(4));
            // Toggle flips the relay's current state. Here it goes from off to on, and the tick
            // makes the status box show it.
            Click("btnToggle_Click", Channel(4));
            Tick();
            Assert.True(dev_->getRelay(4));
            Assert.Equal("ON", Part<TextBox>(4, "txtBoxRelayStatus").Text);
            Click("btnToggle_Click", Channel(4));
            Assert.False(dev_->getRelay(4));
        }

        [Fact]
        public void P4_FuseRatingWritesItsI2tAndProtectAndTheTimerKeepsThePick()
        {
            Tick();
            PickFuse(1, "7.5");
            Assert.Equal(7.5, dev_->getFuse(1));
            // The I²t written with a pick is the rating squared: 7.5 × 7.5 = 56.25.
            Assert.Equal(56.25, dev_->getI2t(1));
            Assert.Equal("56.25", Part<TextBox>(1, "txtBoxCurrentSq").Text);
            Assert.Equal(Color.Brown, Part<ComboBox>(1, "comboBoxFuse").BackColor);
            Part<CheckBox>(1, "checkBox1").Checked = true;
            Assert.True(dev_->getProtect(1));
            Tick();
            // The tick must not overwrite the user's pick with another value.
            Assert.Equal("7.5", Part<ComboBox>(1, "comboBoxFuse").Text);

            // A rating the unit gets elsewhere is shown with its colour, and its I²t is kept.
            dev_->writeFuse(1, 20, 123, false);
            Tick();
            Assert.Equal("20", Part<ComboBox>(1, "comboBoxFuse").Text);
            Assert.Equal(Color.Yellow, Part<ComboBox>(1, "comboBoxFuse").BackColor);
            Assert.Equal(123, dev_->getI2t(1));
            Assert.False(Part<CheckBox>(1, "checkBox1").Checked);
        }

        [Fact]
        public void P5_ClickingANameLetsTheUserTypeANewOne()
        {
            Label name = Part<Label>(6, "lblChannel");
            Click("lblChannel_Click", Channel(6));
            // Clicking the name puts a visible TextBox on the label's parent at the label's
            // location. It is found by that location, not by a name.
            TextBox edit = name.Parent.Controls.OfType<TextBox>().Single(t => t.Location == name.Location && t.Visible);
            edit.Text = "Winch";
            // Enter commits the typed name to the unit and removes the edit box.
            Reflect.Call(edit, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Assert.Equal("Winch", dev_->getChannelName(6));
            Assert.DoesNotContain(edit, name.Parent.Controls.OfType<TextBox>());
            Tick();
            Assert.Equal("Winch", name.Text);
            dev_->setChannelName(6, "");
            Tick();
            // An empty name on the unit shows the default label, which is the one-based channel
            // number: channel 6 shows "Ch.7".
            Assert.Equal("Ch.7", name.Text);
        }

        [Fact]
        public void P6_UnitSettingsAreWrittenAndReadBack()
        {
            ComboBox mode = Control<ComboBox>("cboMode");
            mode.SelectedIndex = 2;
            Reflect.Call(form_, "cboMode_SelectionChangeCommitted", mode, EventArgs.Empty);
            Assert.Equal(2, dev_->getMode());
            ComboBox id = Control<ComboBox>("cboId");
            id.SelectedIndex = 3;
            Reflect.Call(form_, "cboId_SelectionChangeCommitted", id, EventArgs.Empty);
            Assert.Equal(3, dev_->getUnitId());

            Control<TextBox>("txtPin").Text = "1234";
            Control<CheckBox>("chkPin").Checked = true;
            // The PIN goes to the unit as one decimal digit a byte, in typing order: "1234"
            // becomes bytes 1, 2, 3, 4.
            Assert.Equal(BitConverter.ToUInt32(new byte[] { 1, 2, 3, 4 }, 0), dev_->readPin());
            Control<TextBox>("txtPin").Text = "12345";
            Control<TextBox>("txtPin").Text = "12a4";
            // Neither a fifth digit nor a non-digit is written, so the unit keeps 1234.
            Assert.Equal(BitConverter.ToUInt32(new byte[] { 1, 2, 3, 4 }, 0), dev_->readPin());
            Control<TextBox>("txtPin").Text = "7";
            // A short PIN is padded with leading zeros, so "7" is written as 0, 0, 0, 7.
            Assert.Equal(BitConverter.ToUInt32(new byte[] { 0, 0, 0, 7 }, 0), dev_->readPin());
            Control<CheckBox>("chkPin").Checked = false;
            // Unchecking the box writes uint.MaxValue, which the unit reads as no PIN.
            Assert.Equal(uint.MaxValue, dev_->readPin());

            Control<CheckBox>("checkBoxEnableBluetooth").Checked = true;
            Assert.True(dev_->bluetoothEnabled());
            Control<CheckBox>("chkGrp1").Checked = true;
            Control<CheckBox>("chkGrp12").Checked = true;
            // Group n sets bit n − 1: group 1 is 0x001 and group 12 is 0x800, which gives 0x801.
            Assert.Equal(0x801, dev_->getGroupMask());
            Control<NumericUpDown>("numIgn2Dur").Value = 45;
            ushort ign1, ign2, ign3;
            dev_->readIgnitionDuration(out ign1, out ign2, out ign3);
            Assert.Equal(45, ign2);

            dev_->setMode(1);
            dev_->setUnitId(0);
            dev_->writePin(BitConverter.ToUInt32(new byte[] { 0, 0, 4, 2 }, 0));
            dev_->enableBluetooth(false);
            dev_->setGroupMask(0x006);
            dev_->writeIgnitionDuration(5, 6, 600);
            Tick();
            Assert.Equal("MANUAL", mode.Text);
            Assert.Equal("Master", id.Text);
            // Bytes 0, 0, 4, 2 read back as the text "0042", leading zeros included. Loading it
            // into the box does not change the PIN on the unit, as the next check shows.
            Assert.Equal("0042", Control<TextBox>("txtPin").Text);
            Assert.True(Control<CheckBox>("chkPin").Checked);
            Assert.Equal(BitConverter.ToUInt32(new byte[] { 0, 0, 4, 2 }, 0), dev_->readPin());
            Assert.Equal("Disabled", Control<Label>("labelBluetoothValue").Text);
            // Mask 0x006 sets bits 1 and 2, so only groups 2 and 3 are checked.
            Assert.Equal(new[] { false, true, true, false }, new[] { 1, 2, 3, 4 }.Select(g => Control<CheckBox>("chkGrp" + g).Checked));
            Assert.Equal(0x006, dev_->getGroupMask());
            Assert.Equal(600, Control<NumericUpDown>("numIgn3Dur").Value);

            // A value the user is choosing is left alone by the timer.
            Reflect.Call(form_, "cboMode_DropDown", mode, EventArgs.Empty);
            dev_->setMode(0);
            // After the drop-down opens, the tick leaves the combo alone even though the unit's
            // mode has changed.
            Tick();
            Assert.Equal("MANUAL", mode.Text);
        }

        [Fact]
        public void P7_ScriptsAreReadWrittenDefaultedRunAndStopped()
        {
            RichTextBox startup = Control<RichTextBox>("textboxStartup");
            RichTextBox valetShutdown = Control<RichTextBox>("textboxValetShutdown");
            dev_->writeScript(3, "OFF 3\n");
            // Load reads all four scripts into their boxes. Box 3 is valet shutdown, which the
            // unit had set just above.
            Click("btnLoadScript_Click");
            Assert.Equal(dev_->readScript(0), startup.Text);
            Assert.Equal("OFF 3\n", valetShutdown.Text);

            valetShutdown.Text = "OFF 4\n";
            // A key up in a script box adds "*" to that tab's title. Only the edited tab is
            // marked.
            Reflect.Call(form_, "txtScript_KeyUp", valetShutdown, new KeyEventArgs(Keys.D4));
            Assert.Equal("Valet Shutdown*", valetShutdown.Parent.Text);
            Assert.Equal("Startup", startup.Parent.Text);
            Click("btnSaveScript_Click");
            Assert.Equal("OFF 4\n", dev_->readScript(3));
            // Saving writes the script to the unit and drops the "*".
            Assert.Equal("Valet Shutdown", valetShutdown.Parent.Text);
            Click("btnLoadScript_Click");
            Assert.Equal("OFF 4\n", valetShutdown.Text);

            Click("btnDefaultScript_Click");
            Assert.Equal(dev_->readDefaultScript(3), valetShutdown.Text);
            // Default only fills the box with the default text; the unit keeps its saved script
            // until Save.
            Assert.Equal("OFF 4\n", dev_->readScript(3));

            CheckBox run = Control<CheckBox>("checkboxScriptStartup");
            // The default startup script has two non-empty lines, so it runs for about two
            // seconds. The next tick therefore still sees it running and checks the box.
            Click("buttonStartup_Click");
            Tick();
            Assert.True(run.Checked);
            // Stop aborts all scripts, so the next tick unchecks the box.
            Click("stopToolStripMenuItem_Click");
            Tick();
            Assert.False(run.Checked);
            Click("shutdownToolStripMenuItem_Click");
            Tick();
            Assert.True(Control<CheckBox>("checkboxScriptShutdown").Checked);
            Click("buttonStop_Click");
            Tick();
            Assert.False(Control<CheckBox>("checkboxScriptShutdown").Checked);
        }

        [Fact]
        public void P8_P9_P10_SavedConfigLoadsBackAndFactoryResetGivesTheDefaults()
        {
            // Captures the reset unit, so it can later be compared with the unit after the
            // factory-reset menu item runs.
            string defaults = Snapshot();
            dev_->setMode(2);
            dev_->setUnitId(1);
            dev_->writePin(BitConverter.ToUInt32(new byte[] { 9, 0, 0, 1 }, 0));
            dev_->enableBluetooth(true);
            dev_->writeIgnitionDuration(10, 20, 30);
            // Addresses are given in network byte order, as readNetwork returns them.
            dev_->writeNetwork(0x0201A8C0, 0x00FFFFFF, 0x0101A8C0, 0x08080808, 0x04040808, 0x0A01A8C0, 7667, false);
            byte* buttons = stackalloc byte[8];
            // Byte 1 of the switch board config is set to button 4; the other seven bytes stay 0,
            // meaning no button.
            buttons[1] = 4;
            dev_->writeSwitchBoardConfig(buttons);
            dev_->writeScript(1, "OFF 9\n");
            dev_->setChannelName(3, "Lights");
            dev_->writeFuse(3, 15, 225, true);
            dev_->setGroupMask(0x008);
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            string saved = Snapshot();
            ((PdsConfig)Reflect.Call(form_, "readUnitConfig")).writeConfigFile(path);

            Click("factoryResetToolStripMenuItem_Click");
            Assert.Equal(defaults, Snapshot());
            // The reset also reloads the script boxes from the unit.
            Assert.Equal(dev_->readScript(1), Control<RichTextBox>("textboxShutdown").Text);

            Reflect.Call(form_, "loadConfig", path);
            Assert.Equal(saved, Snapshot());
            Assert.Equal("OFF 9\n", Control<RichTextBox>("textboxShutdown").Text);

            // What a file lacks stays as the unit has it.
            File.WriteAllText(path, "<PdsConfig><UnitId>Slave 3</UnitId></PdsConfig>");
            Reflect.Call(form_, "loadConfig", path);
            Assert.Equal(3, dev_->getUnitId());
            // Only UnitId changes, from 1 to 3. "Slave 3" in the file becomes id 3; every other
            // field keeps the value it had before the load.
            Assert.Equal(saved.Replace("id 1", "id 3"), Snapshot());
            File.Delete(path);
        }

        /// <summary>
        /// Everything the unit holds that a config file names, as one text.
        /// </summary>
        private string Snapshot()
        {
            // Everything is read into one string, so two units compare equal only if every field
            // matches: network, ignition durations, switch board, mask, all four scripts and
            // twelve channels.
            uint a, s, g, d1, d2, l;
            ushort port, i1, i2, i3;
            bool dhcp;
            dev_->readNetwork(out a, out s, out g, out d1, out d2, out l, out port, out dhcp);
            dev_->readIgnitionDuration(out i1, out i2, out i3);
            byte* b = stackalloc byte[8];
            dev_->readSwitchBoardConfig(b);
            string text = string.Format("mode {0} id {1} pin {2} bt {3} ign {4} {5} {6} net {7} {8} {9} {10} {11} {12} {13} {14} sb {15} mask {16}",
                dev_->getMode(), dev_->getUnitId(), dev_->readPin(), dev_->bluetoothEnabled(), i1, i2, i3, a, s, g, d1, d2, l, port, dhcp,
                string.Join(",", Enumerable.Range(0, 8).Select(i => b[i])), dev_->getGroupMask());
            for (int i = 0; i < 4; i++)
                text += " script " + dev_->readScript(i);
            // Only the first twelve channels are included; channel 12 is left out.
            for (uint i = 0; i < 12; i++)
                text += string.Format(" ch {0} {1} {2} {3}", dev_->getChannelName(i), dev_->getFuse(i), dev_->getI2t(i), dev_->getProtect(i));
            return text;
        }

        /// <summary>
        /// Answers the modal dialog that handler opens: fill sets its fields, then OK or Cancel.
        /// </summary>
        private void WithDialog<T>(string handler, Action<T> fill, bool ok) where T : Form
        {
            // Runs on each Application.Idle, including while the modal dialog's own message loop
            // runs. That lets it act after Click has blocked in ShowDialog.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                // The dialog can be listed before it is shown, so the handler waits until it is
                // visible.
                if (dialog == null || !dialog.Visible)
                    return;
                // Unsubscribes before clicking, so the handler answers only one dialog.
                Application.Idle -= idle;
                fill(dialog);
                Reflect.Get<Button>(dialog, ok ? "btnOk" : "btnCancel").PerformClick();
            };
            Application.Idle += idle;
            Click(handler);
        }

        [Fact]
        public void P11_NetworkDialogWritesOnOkOnly()
        {
            dev_->writeNetwork(0x0201A8C0, 0, 0, 0, 0, 0, 80, true);
            WithDialog<IPSettingsForm>("networkSettingsToolStripMenuItem_Click", d =>
            {
                // The dialog is filled from the unit: bytes C0 A8 01 02 in network order read as
                // 192.168.1.2.
                Assert.Equal("192.168.1.2", d.getIPAddress().ToString());
                Assert.Equal(80, d.getLcmPort());
                Reflect.Get<TextBox>(d, "ipaIPAddress").Text = "10.0.0.7";
                Reflect.Get<TextBox>(d, "txtLcmPort").Text = "";
                d.setDhcp(false);
            }, true);
            uint a, s, g, d1, d2, l;
            ushort port;
            bool dhcp;
            dev_->readNetwork(out a, out s, out g, out d1, out d2, out l, out port, out dhcp);
            Assert.Equal("10.0.0.7", new IPAddress(a).ToString());
            // An empty port box is written as port 0.
            Assert.Equal(0, port);
            Assert.False(dhcp);

            // A stray letter is dropped from the box, so the unit gets the digits.
            WithDialog<IPSettingsForm>("networkSettingsToolStripMenuItem_Click", d => Reflect.Get<TextBox>(d, "txtLcmPort").Text = "8a0", true);
            dev_->readNetwork(out a, out s, out g, out d1, out d2, out l, out port, out dhcp);
            Assert.Equal(80, port);

            // Cancel writes nothing, so the port stays 80 from the previous OK.
            WithDialog<IPSettingsForm>("networkSettingsToolStripMenuItem_Click", d => d.setLcmPort(9000), false);
            dev_->readNetwork(out a, out s, out g, out d1, out d2, out l, out port, out dhcp);
            Assert.Equal(80, port);
        }

        [Fact]
        public void P12_SwitchBoardOptionMovesBetweenButtonsAndTheUnitHoldsIt()
        {
            Click("switchBoardToolStripMenuItem_Click");
            SwitchBoardConfig window = Reflect.Get<SwitchBoardConfig>(form_, "sbc_");
            ComboBox[] boxes = Reflect.Get<ComboBox[]>(window, "cboBoxes_");
            // There is one combo box for each of the 27 switch-board buttons. Box i is button i +
            // 1, and selected index k is action k − 1, with index 0 meaning none.
            Assert.Equal(27, boxes.Length);
            boxes[2].SelectedIndex = 2;
            // Action 1 moves from button 3 to button 5. Box 2 goes back to "None", and byte 1
            // becomes 5.
            boxes[4].SelectedIndex = 2;
            boxes[6].SelectedIndex = 7;
            Assert.Equal("None", boxes[2].Text);
            byte* b = stackalloc byte[8];
            dev_->readSwitchBoardConfig(b);
            Assert.Equal(5, b[1]);
            Assert.Equal(7, b[6]);
            // Index 0 clears the action: byte 6 becomes 0, meaning no button.
            boxes[6].SelectedIndex = 0;
            dev_->readSwitchBoardConfig(b);
            Assert.Equal(0, b[6]);

            Click("switchBoardToolStripMenuItem_Click");
            // While the window is open, the menu item reuses it rather than opening a second one.
            Assert.Same(window, Reflect.Get<SwitchBoardConfig>(form_, "sbc_"));
            window.Close();
            Click("switchBoardToolStripMenuItem_Click");
            window = Reflect.Get<SwitchBoardConfig>(form_, "sbc_");
            // A new window reads from the unit, so button 5 shows action 1, labelled Startup.
            Assert.Equal("Startup", Reflect.Get<ComboBox[]>(window, "cboBoxes_")[4].Text);
            window.Close();
        }

        [Fact]
        public void PdsConfigRoundTripsAndTextConversionIsWhatItParses()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // Each mode is written and read back with an id one above it. This round-trips modes 0
            // to 2 and ids 1 to 3.
            for (int mode = 0; mode < 3; mode++)
            {
                PdsConfig config = new PdsConfig();
                config.setMode(mode);
                config.setId(mode + 1);
                config.setPin("12");
                config.setChannel(11, new ChannelSettings { channel = 11, name = "Last", fuse = 7.5, I2T = 56.25, protect = true, group = true });
                config.writeConfigFile(path);
                PdsConfig read = new PdsConfig();
                read.readConfigFile(path);
                Assert.Equal(mode, read.getMode());
                Assert.Equal(mode + 1, read.getId());
                Assert.Equal("12", read.getPin());
                // No ignition duration was set, so the read-back config reports none rather than
                // 0.
                Assert.False(read.ignDur1HasValue());
                ChannelSettings channel = read.getChannel(11);
                Assert.Equal(new object[] { "Last", 7.5, 56.25, true, true }, new object[] { channel.name, channel.fuse, channel.I2T, channel.protect, channel.group });
            }
            File.Delete(path);
        }
    }
}
