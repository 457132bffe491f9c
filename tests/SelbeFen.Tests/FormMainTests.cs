/*
 * The tests drive FormMain through reflection instead of through a visible window or real clicks.
 * Each test writes a board list to a file in its own temporary folder and points SELBEFEN_BOARDS
 * at it. It then shows the form so Load runs, calls the private button handlers, and calls
 * timerUsb_Tick by hand to poll. Plug rewrites that file between ticks to add or remove boards.
 * Finish ticks until the form's device thread reports no job running. Hex and Data build the
 * firmware files. Parallel test runs are turned off because the environment variable is shared by
 * the whole process and every test overwrites it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SelbeFen;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelbeFen.Tests
{
    /// <summary>
    /// Drives FormMain as the program does: the Load handler, the buttons' handlers and the USB
    /// timer's tick, against the Bootloader stand-in and a board file each test writes. Each test
    /// uses buses of its own, since the stand-in keeps the boards' memory for the whole run.
    /// </summary>
    public class FormMainTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the GUID (32 hex digits in the "N" format)
        /// gives every test a folder of its own.
        /// </summary>
        private readonly string dir_ = Path.Combine(Path.GetTempPath(), "selbefen-" + Guid.NewGuid().ToString("N"));
        private readonly FormMain form_;

        public FormMainTests()
        {
            Directory.CreateDirectory(dir_);
            // The variable and an empty board file are both set before FormMain is built. A test
            // that never calls Plug, as in S9, starts with an empty list.
            Environment.SetEnvironmentVariable("SELBEFEN_BOARDS", Path.Combine(dir_, "boards.txt"));
            File.WriteAllText(Path.Combine(dir_, "boards.txt"), "");
            form_ = new FormMain();
        }

        public void Dispose()
        {
            // The form is disposed before the folder is deleted. Directory.Delete with true also
            // removes every file the test wrote there.
            form_.Dispose();
            Directory.Delete(dir_, true);
        }

        /// <summary>
        /// WriteAllLines replaces the whole file, so any board left out of the new list counts as
        /// unplugged at the next Tick.
        /// </summary>
        private void Plug(params string[] boards)
        {
            File.WriteAllLines(Path.Combine(dir_, "boards.txt"), boards);
        }

        /// <summary>
        /// Tests call this once per test, after their first Plug.
        /// </summary>
        private void Load()
        {
            // Showing the form raises Load; ListView selections need the window. The timer's ticks
            // are left to the tests, as nothing pumps messages here.
            form_.Show();
        }

        /// <summary>
        /// The form is passed as the sender, matching what the handler's signature expects.
        /// </summary>
        private void Tick()
        {
            Reflect.Call(form_, "timerUsb_Tick", form_, EventArgs.Empty);
        }

        /// <summary>
        /// The control is looked up again on each read. This costs a reflection call but never
        /// holds a stale reference.
        /// </summary>
        private ListView List { get { return Reflect.Get<ListView>(form_, "listDevices"); } }

        private string Status { get { return Reflect.Get<TextBox>(form_, "txtStatus").Text; } }

        /// <summary>
        /// Returns null when no row's first column equals bus. Otherwise it returns every column's
        /// text, the bus included, so index 2 is the third column. In S1 the row for 11:1 gives
        /// five strings.
        /// </summary>
        private string[] Row(string bus)
        {
            ListViewItem item = List.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == bus);
            return item == null ? null : item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        /// <summary>
        /// Clearing first leaves exactly one row selected. First throws if the bus is not listed.
        /// </summary>
        private void Select(string bus)
        {
            List.SelectedItems.Clear();
            List.Items.Cast<ListViewItem>().First(i => i.Text == bus).Selected = true;
        }

        /// <summary>
        /// Puts the path into the same label that openFileDialog1_FileOk fills (see S2), without
        /// opening the dialog.
        /// </summary>
        private void SetFile(string path)
        {
            Reflect.Get<Label>(form_, "lblFileName").Text = path;
        }

        /// <summary>
        /// button is the handler's method name, such as btnErase_Click, not the control's name.
        /// </summary>
        private void Click(string button)
        {
            Reflect.Call(form_, button, form_, EventArgs.Empty);
        }

        /// <summary>
        /// Ticks until the job has ended and the timer has taken its end once.
        /// </summary>
        private void Finish()
        {
            // The thread object's type is not needed here; threadRunning is called on it by
            // reflection and cast to bool.
            object threads = Reflect.Get<object>(form_, "device_thread_");
            // At most 3000 ticks with 5 ms pauses, about 15 s of sleep. If the job is still
            // running by then, the loop just stops and the test's assertions decide.
            for (int i = 0; i < 3000 && (bool)Reflect.Call(threads, "threadRunning"); i++)
            {
                Tick();
                Thread.Sleep(5);
            }
            // One more tick after the job ends lets the timer handle the ended job before the test
            // reads the form.
            Tick();
        }

        /// <summary>
        /// Writes data as Intel HEX; with corrupt, the second record's checksum is wrong.
        /// </summary>
        private string Hex(string name, byte[] data, bool corrupt = false)
        {
            var lines = new System.Collections.Generic.List<string>();
            for (int off = 0; off < data.Length; off += 16)
            {
                // Each record holds: the byte count (16, or fewer for the last record), the offset
                // as two big-endian address bytes, and record type 0. Offset 272 gives the address
                // bytes 0x01 and 0x10. Only 16 address bits are written, which covers the 40000
                // bytes used in S7.
                byte[] rec = new byte[] { (byte)Math.Min(16, data.Length - off), (byte)(off >> 8), (byte)off, 0 }
                    .Concat(data.Skip(off).Take(16)).ToArray();
                // The checksum is the two's complement of the byte sum, so a record's bytes plus
                // its checksum total 0 mod 256. For 01 00 00 00 AB the sum is 0xAC and the
                // checksum is 0x54. When corrupt is set, the record at offset 16 gets 1 added,
                // which needs more than 16 data bytes to take effect.
                byte sum = (byte)(-rec.Sum(b => b) + (corrupt && off == 16 ? 1 : 0));
                lines.Add(":" + string.Concat(rec.Concat(new[] { sum }).Select(b => b.ToString("X2"))));
            }
            // The end-of-file record, with type 01.
            lines.Add(":00000001FF");
            string path = Path.Combine(dir_, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// A fixed seed gives the same bytes on every call in one run. S4 relies on this to reuse
        /// seed 2, and S5 relies on it so different seeds give differing files.
        /// </summary>
        private static byte[] Data(int length, int seed)
        {
            byte[] data = new byte[length];
            new Random(seed).NextBytes(data);
            return data;
        }

        [Fact]
        public void S1_ListShowsPluggedBoardsAndFollowsPlugging()
        {
            Plug("11:1, PIC, 1.2, 3.4, Controller A, no", "11:2, APP, 0, 5.0, Display, no");
            Load();
            Assert.Equal(new[] { "11:1", "1.2", "3.4", "Controller A", "" }, Row("11:1"));
            Assert.Equal(new[] { "11:2", "N/A", "5.0", "Display", "" }, Row("11:2"));

            // 11:1 is dropped and 11:3 is added. A single Tick must remove the old row, add the
            // new one and select the new one.
            Plug("11:2, APP, 0, 5.0, Display, no", "11:3, PIC, 1.3, 2.0, Sensor, yes");
            Tick();
            Assert.Null(Row("11:1"));
            Assert.Equal(new[] { "11:3", "1.3", "2.0", "Sensor", "00000000" }, Row("11:3"));
            Assert.Equal("11:3", List.SelectedItems[0].Text);
        }

        [Fact]
        public void S2_BrowseFilterFollowsBoardAndFileIsRememberedForItsId()
        {
            Plug("12:1, PIC, 1, 1, Pic, no", "12:2, PIC, 1, 1, Flash, yes", "12:3, SAM, 1, 1, Sam, no", "12:4, APP, 0, 1, App, no");
            Load();
            OpenFileDialog dialog = Reflect.Get<OpenFileDialog>(form_, "openFileDialog1");
            string[] expected = { "Hex files|*.hex|All files|*.*", "Hex files|*.hex|Prom files|*.mcs|All files|*.*",
                "Encrypted hex files|*.ehex|All files|*.*", "Hex files|*.hex|Zip files|*.zip" };
            // The buses are in the same order as expected: PIC, PIC with the last field yes, SAM,
            // then APP.
            for (int i = 0; i < 4; i++)
            {
                Select("12:" + (i + 1));
                Reflect.Call(form_, "configureOpenFileDialog");
                Assert.Equal(expected[i], dialog.Filter);
            }
            // FilterIndex is 1-based. After the APP board's filter is set, index 2 is the Zip
            // entry.
            Assert.Equal(2, dialog.FilterIndex);

            // A file picked while 12:1 is selected shows only while 12:1 is selected. 12:2 shows
            // an empty label until it is picked again.
            Select("12:1");
            dialog.FileName = Path.Combine(dir_, "pic.hex");
            Reflect.Call(form_, "openFileDialog1_FileOk", dialog, new CancelEventArgs());
            Select("12:2");
            Assert.Equal("", Reflect.Get<Label>(form_, "lblFileName").Text);
            Select("12:1");
            Assert.Equal(dialog.FileName, Reflect.Get<Label>(form_, "lblFileName").Text);

            // A row that lacks its last columns, its board gone before they were read, takes the
            // plain filter, offers no Verify and still takes the file picked.
            Plug("12:1, PIC, 1, 1, Pic, no");
            // The board file no longer lists 12:2, but no Tick runs, so its row stays in the list
            // to be cut down to 4, then 3, then 1 columns.
            ListViewItem row = List.Items.Cast<ListViewItem>().First(i => i.Text == "12:2");
            dialog.FileName = Path.Combine(dir_, "flash.mcs");
            foreach (int count in new[] { 4, 3, 1 })
            {
                while (row.SubItems.Count > count)
                    row.SubItems.RemoveAt(count);
                Select("12:2");
                Reflect.Call(form_, "configureOpenFileDialog");
                Assert.Equal(expected[0], dialog.Filter);
                Reflect.Call(form_, "openFileDialog1_FileOk", dialog, new CancelEventArgs());
                Assert.Equal(dialog.FileName, Reflect.Get<Label>(form_, "lblFileName").Text);
                Assert.False(Reflect.Get<Button>(form_, "btnVerify").Enabled);
            }
        }

        [Fact]
        public void S3_EraseTakesTheRouteOfEachBoard()
        {
            Plug("13:1, PIC, 1, 3.4, Pic, no", "13:2, SAM, 1, 2.2, Sam, no", "13:3, APP, 0, 5.0, App, no", "13:4, PIC, 1, 1.0, Flash, yes");
            Load();
            // Erasing a PIC, SAM or APP board must end in Success and leave the third column
            // blank.
            foreach (string bus in new[] { "13:1", "13:2", "13:3" })
            {
                Select(bus);
                Click("btnErase_Click");
                Finish();
                Assert.Equal("Success", Status);
                Assert.Equal("", Row(bus)[2]);
            }

            // With auto run off, the board stays in its bootloader after programming, so Erase can
            // still reach it.
            Reflect.Get<CheckBox>(form_, "cbAutoRunApp").Checked = false;
            Select("13:4");
            SetFile(Hex("flash.mcs", Data(300, 1)));
            Click("btnProgram_Click");
            Finish();
            // Programming the flash board changes its last column. Erasing resets it to 00000000
            // but leaves the third column at 1.0.
            Assert.NotEqual("00000000", Row("13:4")[4]);
            Click("btnErase_Click");
            Finish();
            Assert.Equal("Success", Status);
            Assert.Equal("00000000", Row("13:4")[4]);
            Assert.Equal("1.0", Row("13:4")[2]);
        }

        [Fact]
        public void S4_ProgramShowsTheImageThenRunsTheAppAndRefusesAMalformedFile()
        {
            Plug("14:1, PIC, 1, 3.4, Pic, no", "14:2, SAM, 1, 2.2, Sam, no");
            Load();
            Reflect.Get<CheckBox>(form_, "cbAutoRunApp").Checked = false;
            Select("14:1");
            SetFile(Hex("app.hex", Data(1000, 2)));
            Click("btnProgram_Click");
            Finish();
            Assert.Equal("Success", Status);
            // A full write leaves the progress bar at 100. The third column then holds 8 uppercase
            // hex digits.
            Assert.Equal(100, Reflect.Get<ProgressBar>(form_, "progressBar1").Value);
            string app = Row("14:1")[2];
            Assert.Matches("^[0-9A-F]{8}$", app);

            Select("14:2");
            string ehex = Path.Combine(dir_, "app.ehex");
            // The SAM board takes raw bytes in an .ehex file, written without going through Hex.
            File.WriteAllBytes(ehex, Data(1000, 2));
            SetFile(ehex);
            Reflect.Get<CheckBox>(form_, "cbAutoRunApp").Checked = true;
            Click("btnProgram_Click");
            Finish();
            Assert.Equal("Success", Status);
            // With auto run on, the board leaves the list after a successful write.
            Assert.Null(Row("14:2"));

            Select("14:1");
            // The second record's checksum is off by 1. The job must report it, keep the earlier
            // third column and enable Program again.
            SetFile(Hex("bad.hex", Data(1000, 3), true));
            Click("btnProgram_Click");
            Finish();
            Assert.Contains("checksum", Status);
            Assert.Equal(app, Row("14:1")[2]);
            Assert.True(Reflect.Get<Button>(form_, "btnProgram").Enabled);
        }

        [Fact]
        public void S5_VerifyComparesTheMcsWithTheExternalFlash()
        {
            Plug("15:1, PIC, 1, 1, Flash, yes");
            Load();
            Reflect.Get<CheckBox>(form_, "cbAutoRunApp").Checked = false;
            Select("15:1");
            string mcs = Hex("flash.mcs", Data(500, 4));
            SetFile(mcs);
            Click("btnProgram_Click");
            Finish();
            // Verify is enabled only once a .mcs has been written to the flash board.
            Assert.True(Reflect.Get<Button>(form_, "btnVerify").Enabled);
            Click("btnVerify_Click");
            Finish();
            Assert.Equal("Success", Status);

            // A file built from another seed holds different bytes, so Verify must fail.
            SetFile(Hex("other.mcs", Data(500, 5)));
            Click("btnVerify_Click");
            Finish();
            Assert.StartsWith("Verify failed", Status);
        }

        [Fact]
        public void S6_RunAppMakesTheBoardLeaveItsBootloader()
        {
            Plug("16:1, PIC, 1, 1, Pic, no", "16:2, SAM, 1, 1, Sam, no", "16:3, APP, 0, 1, App, no");
            Load();
            foreach (string bus in new[] { "16:1", "16:2", "16:3" })
            {
                // Run App on any of the three kinds must remove the board from the list.
                Select(bus);
                Click("btnRunApp_Click");
                Finish();
                Assert.Equal("Success", Status);
                Assert.Null(Row(bus));
            }
        }

        [Fact]
        public void S7_StopEndsARunningJob()
        {
            Plug("17:1, PIC, 1, 1, Pic, no");
            Load();
            Select("17:1");
            // 40000 bytes make 2500 records. The 200 ms pause lets the job start before Stop, so
            // progress stays below 100.
            SetFile(Hex("big.hex", Data(40000, 6)));
            Click("btnProgram_Click");
            Thread.Sleep(200);
            Click("btnStop_Click");
            Finish();
            Assert.Contains("Stopped", Status);
            Assert.True(Reflect.Get<ProgressBar>(form_, "progressBar1").Value < 100);
            Assert.NotNull(Row("17:1"));
        }

        [Fact]
        public void S8_AutoProgramProgramsANewBoardWithARememberedFile()
        {
            Plug("18:1, PIC, 1, 1.0, Known id, no");
            Load();
            Reflect.Get<CheckBox>(form_, "cbAutoRunApp").Checked = false;
            OpenFileDialog dialog = Reflect.Get<OpenFileDialog>(form_, "openFileDialog1");
            dialog.FileName = Hex("known.hex", Data(200, 7));
            Reflect.Call(form_, "openFileDialog1_FileOk", dialog, new CancelEventArgs());
            Reflect.Get<CheckBox>(form_, "cbAutoProgram").Checked = true;

            // The new board 18:2 has the same last-named field as 18:1. The tick that finds it
            // starts the auto program job that Finish waits for, and 18:1 keeps its 1.0.
            Plug("18:1, PIC, 1, 1.0, Known id, no", "18:2, PIC, 1, 1.0, Known id, no");
            Tick();
            Finish();
            Assert.Equal("Success", Status);
            Assert.Matches("^[0-9A-F]{8}$", Row("18:2")[2]);
            Assert.Equal("1.0", Row("18:1")[2]);
        }

        [Fact]
        public void S9_JobsWithNoBoardSelectedSaySo()
        {
            Load();
            foreach (string button in new[] { "btnErase_Click", "btnProgram_Click", "btnVerify_Click", "btnRunApp_Click" })
            {
                // The status is cleared before each click, so the assertion cannot pass on the
                // previous button's message.
                Reflect.Call(Reflect.Get<object>(form_, "device_thread_"), "setStatus", "");
                Click(button);
                Tick();
                Assert.Equal("No device selected", Status);
            }
        }

        [Fact]
        public void LocationTextRoundTripsAndRejectsTextWithoutAColon()
        {
            // "3:7" must come back unchanged. Text with no colon, or nothing before the colon,
            // gives 0.
            uint location = (uint)Reflect.Call(form_, "locationFromString", "3:7");
            Assert.Equal("3:7", Reflect.Call(form_, "locationToString", location));
            Assert.Equal(0u, Reflect.Call(form_, "locationFromString", "37"));
            Assert.Equal(0u, Reflect.Call(form_, "locationFromString", ":7"));
        }
    }
}
