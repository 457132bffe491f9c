/*
 * Lists the boot-loader boards found on USB and runs erase, program, verify and run-app jobs on
 * them, one at a time, on a background thread. Each row's text is the board's "bus:port" location,
 * and its Tag records which bootloader kind reported it. timerUsb (50 ms) rescans the boards and
 * copies the job's status and progress into the form; when a job ends, it re-reads that board's
 * row and re-enables the buttons. Button handlers choose the job variant from the row's Boot
 * column ("N/A" marks an encrypted board), the chosen file's extension and the board kind. File
 * paths are remembered per board Id String, so reselecting a board restores its file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;


namespace SelbeFen
{
	public partial class FormMain : Form
	{
		/// <summary>
		/// Maps a board's Id String (column 3) to the file last chosen for it. The key "" holds a
		/// file picked while no row was selected; listDevices_SelectedIndexChanged hands it to the
		/// next selected board whose id has no entry yet.
		/// </summary>
		private readonly Dictionary<string, string> map_filenames_ = new Dictionary<string, string>();
		/// <summary>
		/// Runs at most one job at a time. Its status, progress, location and finish flag are
		/// polled by timerUsb_Tick and never pushed to the form.
		/// </summary>
		private readonly DeviceThreads device_thread_ = new DeviceThreads();
		/// <summary>
		/// Kept in each row's Tag. refreshListItem and the Erase, Program and Run App handlers cast
		/// Tag to this type to learn which bootloader kind found the board.
		/// </summary>
		private class DeviceRef
		{
			public DeviceRef(Device device) { dev = device; }
			public Device dev;

		}

		/// <summary>
		/// Only builds the controls. The first scan and the timer start wait for FormMain_Load.
		/// </summary>
		public FormMain()
		{
			InitializeComponent();
		}

		private void FormMain_Load(object sender, EventArgs e)
		{
			// Replaces the designer placeholder text "FileName" so that no file counts as chosen.
			// The change also fires TextChanged, which disables Verify.
			lblFileName.Text = "";
			enableButtons();
			// Every plugged board is new at this point, so auto_select selects the last one added.
			// Auto Program starts no job because the file label has just been emptied.
			refreshList(true, true);
			timerUsb.Enabled = true;
		}

		private void timerUsb_Tick(object sender, EventArgs e)
		{
			// Passing refresh_all as false means only newly plugged boards are read; existing rows
			// keep their columns.
			refreshList(cbAutoSelect.Checked, false);

			txtStatus.Text = device_thread_.getStatus();
            
			// getJustFinished clears its flag, so the final progress update, row refresh and
			// button re-enable run once per job, on the first tick after the worker exits.
			if (device_thread_.threadRunning())
			{
				progressBar1.Value = device_thread_.getProgress();
			}
			else if (device_thread_.getJustFinished())
			{
				progressBar1.Value = device_thread_.getProgress();

				// Find currently running device and refresh it
                string location_string = locationToString(device_thread_.getLocation());
				// The job may have changed the board's versions or CRC, so its row is re-read with
				// force. refreshListItem skips that board while the thread is alive, so this waits
				// until the job is over.
				for (int i = 0; i < listDevices.Items.Count; i++)
					if (listDevices.Items[i].Text == location_string)
						refreshListItem(listDevices.Items[i], true);

				// The buttons stay disabled from the start of a job until this point.
				enableButtons();
			}
		}

		private void enableButtonVerify()
		{
			// Verify needs a selected row with a non-empty CRC32 column, meaning the board
			// reported external flash, and a file ending in ".mcs". The check ignores case, so
			// "IMAGE.MCS" passes too.
			if (listDevices.SelectedIndices.Count > 0 && listDevices.SelectedItems[0].SubItems.Count > 4 &&  // CRC32 exists
			    listDevices.SelectedItems[0].SubItems[4].Text.Length > 0 &&  // CRC32 not empty
			    lblFileName.Text.ToLower().EndsWith(".mcs"))
			{
				btnVerify.Enabled = true;
			}
			else
			{
				btnVerify.Enabled = false;
			}
		}

		private void disableButtons()
		{
			// Stop is left enabled so a running job can still be asked to end.
			btnBrowse.Enabled = false;
			btnErase.Enabled = false;
			btnProgram.Enabled = false;
			btnVerify.Enabled = false;
			btnRunApp.Enabled = false;
		}

		private void enableButtons()
		{
			btnBrowse.Enabled = true;
			btnErase.Enabled = true;
			btnProgram.Enabled = true;
			// Verify follows its own rule instead of being enabled along with the other buttons.
			enableButtonVerify();
			btnRunApp.Enabled = true;
		}

        /// <summary>
        /// Splits the packed location into bus and port and forms the "bus:port" text used as the
        /// row key and column 0; for example, bus 2 and port 5 give "2:5".
        /// </summary>
        private string locationToString(uint location)
        {
            ushort port_bus;
            ushort port;
            Bootloader.Bootloader.GetPortBusFromLocation(location, out port_bus, out port);
            return port_bus + ":" + port;
        }

        /// <summary>
        /// The inverse of locationToString. It returns 0 when there is no colon or the colon is the
        /// first or last character, so ":5" and "2:" both give 0. Convert.ToUInt16 throws on parts
        /// that are not numbers or are above 65535.
        /// </summary>
        private uint locationFromString(string str)
        {
            int idx = str.IndexOf(":");
            if (idx > 0 && idx < str.Length - 1)
                return Bootloader.Bootloader.GetLocationFromPortBus(Convert.ToUInt16(str.Substring(0, idx)), Convert.ToUInt16(str.Substring(idx + 1)));
            else
                return 0;
        }

		private void listDevices_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Fills in columns for the selected rows that have not been fully read yet (force is
			// false).
			for (int i = 0; i < listDevices.SelectedIndices.Count; i++)
				refreshListItem(listDevices.Items[listDevices.SelectedIndices[i]], false);

			// Set filename based on id string
			string filename = "";
			if (listDevices.SelectedIndices.Count > 0)
			{
                int idx = listDevices.SelectedIndices[0];
				if (listDevices.Items[idx].SubItems.Count > 3)  // has id
				{
					string id = listDevices.Items[idx].SubItems[3].Text;

					// An unknown id adopts the file parked under "" only if that name is
					// non-empty. "" is then cleared, so a file chosen before any selection goes to
					// exactly one board.
					if (map_filenames_.ContainsKey(id))
						filename = map_filenames_[id];
					else if (map_filenames_.ContainsKey(""))
					{
						filename = map_filenames_[""];
						if (filename.Length > 0)
						{
							map_filenames_[""] = "";
							map_filenames_[id] = filename;
						}
					}
				}
			}
			// Stays empty when nothing matched. Setting the label fires TextChanged, which updates
			// Verify.
			lblFileName.Text = filename;
		}

		/// <summary>
		/// Brings the rows in line with the plugged boards: rows of boards that are gone are
		/// removed, new boards get a row. With auto_select a new board is selected, and with Auto
		/// Program it is programmed with the file remembered for its id. refresh_all reads every
		/// row's columns again.
		/// </summary>
		private void refreshList(bool auto_select, bool refresh_all)
		{
			// kinds and devices are parallel arrays: a location found by kinds[k] is tagged
			// devices[k]. If two kinds report the same location, the later kind wins because the
			// dictionary entry is overwritten.
			Bootloader.Bootloader[] kinds = { new Bootloader.BootloaderUsb(), new Bootloader.BootloaderUsbSam(), new Bootloader.BootloaderDisplay(0) };
			Device[] devices = { Device.PIC, Device.SAM, Device.PicEncrypted };
			Dictionary<string, Device> plugged = new Dictionary<string, Device>();
			for (int k = 0; k < kinds.Length; k++)
				foreach (uint location in kinds[k].getLocations())
					plugged[locationToString(location)] = devices[k];

			// Walks backwards so that RemoveAt does not shift rows that are still to be checked.
			for (int i = listDevices.Items.Count - 1; i >= 0; i--)
				if (!plugged.ContainsKey(listDevices.Items[i].Text))
					listDevices.Items.RemoveAt(i);

			// When several boards appear in one scan, this ends up holding only the last one
			// added, and only that one is auto-selected.
			ListViewItem added = null;
			foreach (KeyValuePair<string, Device> board in plugged)
			{
				ListViewItem item = null;
				foreach (ListViewItem row in listDevices.Items)
					if (row.Text == board.Key)
						item = row;
				if (item == null)
				{
					// The row text is the location key, which later lookups compare against and
					// locationFromString parses.
					item = listDevices.Items.Add(board.Key);
					item.Tag = new DeviceRef(board.Value);
					refreshListItem(item, true);
					added = item;
				}
				else if (refresh_all)
					refreshListItem(item, true);
			}

			if (auto_select && added != null)
			{
				// Clearing first leaves just the new row selected. Selecting it fires
				// listDevices_SelectedIndexChanged, which sets lblFileName from map_filenames_, so
				// Auto Program uses the file remembered for this board's id.
				listDevices.SelectedItems.Clear();
				added.Selected = true;
				if (cbAutoProgram.Checked && lblFileName.Text.Length > 0)
					btnProgram_Click(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Reads Boot, App, Id String and CRC32 (external flash only) from the board. Without
		/// force a row that has them is left alone; a board that a job is using is never opened.
		/// </summary>
		private void refreshListItem(ListViewItem item, bool force)
		{
			uint location = locationFromString(item.Text);
			// A row with all five columns (indices 0 to 4) is not re-read unless forced. The board
			// that a running job is using is never opened here, even when forced.
			if ((!force && item.SubItems.Count > 4) || (device_thread_.threadRunning() && device_thread_.getLocation() == location))
				return;

			// A fresh bootloader object is made for each read, chosen by the kind stored in the
			// row's Tag.
			Device kind = ((DeviceRef)item.Tag).dev;
			Bootloader.Bootloader dev;
			if (kind == Device.SAM)
				dev = new Bootloader.BootloaderUsbSam();
			else if (kind == Device.PicEncrypted)
				dev = new Bootloader.BootloaderDisplay(0);
			else
				dev = new Bootloader.BootloaderUsb();
			dev.setLocation(location);
			// If open fails, the columns are left as they were, so a new row shows only its
			// location. close runs in either case.
			if (dev.open())
			{
				// The Boot column reads "N/A" for encrypted boards. The handlers and
				// configureOpenFileDialog later test for that text to detect them.
				addOrUpdateString(item.SubItems, 1, kind == Device.PicEncrypted ? "N/A" : dev.getBootVersion());
				addOrUpdateString(item.SubItems, 2, dev.getAppVersion());
				addOrUpdateString(item.SubItems, 3, dev.getIdString());
				// The CRC is shown as 8 upper-case hex digits, so 0x1A2B becomes "00001A2B". It is
				// left empty when the board has no external flash, which keeps Verify off and
				// affects the file filter.
				addOrUpdateString(item.SubItems, 4, dev.hasExternalFlash() ? dev.getExternalCrc32().ToString("X8") : "");
			}
			dev.close();
		}

		/// <summary>
		/// When idx is at or past the end, the text is appended, so it lands at position Count and
		/// not at idx. For example, with Count 2 and idx 4 it goes to position 2. Callers write
		/// columns 1 to 4 in order so the positions match.
		/// </summary>
		private void addOrUpdateString(ListViewItem.ListViewSubItemCollection subitems, uint idx, string str)
		{
			if (subitems.Count <= idx)
				subitems.Add(str);
			else
				subitems[(int)idx].Text = str;
		}

		private void cbAutoSelect_CheckedChanged(object sender, EventArgs e)
		{
			// Auto Program takes effect only on the auto-select path in refreshList, so it is
			// greyed out whenever Auto Select is off.
			cbAutoProgram.Enabled = cbAutoSelect.Checked;
		}

		private void configureOpenFileDialog()
		{
			// FilterIndex is 1-based. The branches below only change it for the zip case.
			openFileDialog1.FilterIndex = 1;
			if (listDevices.SelectedIndices.Count > 0)
			{
				// The checks run in order: an encrypted board ("N/A") gets the zip filter with zip
				// preselected even if it also has a CRC, then external flash, then a SAM board,
				// then a plain hex filter. With nothing selected, every file type is offered.
				if (listDevices.SelectedItems[0].SubItems.Count > 1 && listDevices.SelectedItems[0].SubItems[1].Text.Length > 0 && listDevices.SelectedItems[0].SubItems[1].Text == "N/A")  // app bootloader
				{
					openFileDialog1.Filter = "Hex files|*.hex|Zip files|*.zip";
					openFileDialog1.FilterIndex = 2;
				}
				else if (listDevices.SelectedItems[0].SubItems.Count > 4 && listDevices.SelectedItems[0].SubItems[4].Text.Length > 0)  // external flash
				{
					openFileDialog1.Filter = "Hex files|*.hex|Prom files|*.mcs|All files|*.*";
				}
				else if (((DeviceRef)listDevices.SelectedItems[0].Tag).dev == Device.SAM)  // SAM processor
				{
					openFileDialog1.Filter = "Encrypted hex files|*.ehex|All files|*.*";
				}
				else
				{
					openFileDialog1.Filter = "Hex files|*.hex|All files|*.*";
				}
			}
			else
			{
				openFileDialog1.Filter = "Hex files|*.hex|Encrypted hex files|*.ehex|Prom files|*.mcs|Zip files|*.zip|All files|*.*";
			}
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			configureOpenFileDialog();
			// The dialog result is not checked here. The path is taken in openFileDialog1_FileOk,
			// which only runs when a file is accepted.
			openFileDialog1.ShowDialog();
		}

		private void btnErase_Click(object sender, EventArgs e)
		{
            if (listDevices.SelectedIndices.Count > 0)
            {
                for (int i = 0; i < listDevices.SelectedIndices.Count; i++)
                {
                    // Buttons are disabled before the job starts. timerUsb_Tick re-enables them
                    // once the job has finished.
                    disableButtons();

                    uint location = locationFromString(listDevices.SelectedItems[i].Text);
                    bool isencrypted = false;
                    // Only rows whose columns have been read can count as encrypted. A row that
                    // holds only its location is treated as not encrypted.
                    if (listDevices.Items[listDevices.SelectedIndices[i]].SubItems.Count > 3)
                        isencrypted = listDevices.Items[listDevices.SelectedIndices[i]].SubItems[1].Text == "N/A";

                    // The variant is chosen in this order: encrypted board; then a ".mcs" file, so
                    // the chosen file name decides between external-flash and internal erase; then
                    // a SAM board; otherwise internal. A start call returns false without doing
                    // anything while another job runs.
                    if (isencrypted)
                    {
                        device_thread_.startEraseEncrypted(location);
                    }
                    else if (lblFileName.Text.ToLower().EndsWith(".mcs"))
                    {
                        device_thread_.startEraseExternal(location);
                    }
                    else if (((DeviceRef)listDevices.Items[listDevices.SelectedIndices[0]].Tag).dev == Device.SAM)
                    {
                        device_thread_.startEraseSam(location);
                    }
                    else
                    {
                        device_thread_.startEraseInternal(location);
                    }
                }
            }
            else
				device_thread_.setStatus("No device selected");
		}

		private void btnProgram_Click(object sender, EventArgs e)
		{
            if (listDevices.SelectedIndices.Count > 0)
            {
                // With no file chosen, the dialog is shown first. Cancel ends the click, and OK
                // fires FileOk, which sets the label before the check below.
                if (lblFileName.Text.Length == 0)
                {
                    configureOpenFileDialog();
                    if (openFileDialog1.ShowDialog() != DialogResult.OK)
                        return;
                }
                if (lblFileName.Text.Length > 0)
                {
                    for (int i = 0; i < listDevices.SelectedIndices.Count; i++)
                    {
                        disableButtons();

                        uint location = locationFromString(listDevices.SelectedItems[i].Text);
                        bool isencrypted = false;
                        if (listDevices.Items[listDevices.SelectedIndices[i]].SubItems.Count > 3)
                            isencrypted = listDevices.Items[listDevices.SelectedIndices[i]].SubItems[1].Text == "N/A";

                        // Uses the same variant order as Erase. The Auto Run App checkbox is
                        // passed on so the job can start the application after programming.
                        if (isencrypted)
                        {
                            device_thread_.startProgramEncrypted(location, lblFileName.Text, cbAutoRunApp.Checked);
                        }
                        else if (lblFileName.Text.ToLower().EndsWith(".mcs"))
                        {
                            device_thread_.startProgramExternal(location, lblFileName.Text, cbAutoRunApp.Checked);
                        }
                        else if (((DeviceRef)listDevices.Items[listDevices.SelectedIndices[0]].Tag).dev == Device.SAM)
                        {
                            device_thread_.startProgramSam(location, lblFileName.Text, cbAutoRunApp.Checked);
                        }
                        else
                        {
                            device_thread_.startProgramInternal(location, lblFileName.Text, cbAutoRunApp.Checked);
                        }
                    }
                }
            }
            else
				device_thread_.setStatus("No device selected");
		}

		private void btnVerify_Click(object sender, EventArgs e)
		{
            if (listDevices.SelectedIndices.Count > 0)
            {
                if (lblFileName.Text.Length > 0)
                {
                    for (int i = 0; i < listDevices.SelectedIndices.Count; i++)
                    {
                        // Only ".mcs" files start a verify. With any other file the click does
                        // nothing and the buttons stay enabled.
                        if (lblFileName.Text.ToLower().EndsWith(".mcs"))
                        {
                            disableButtons();
                            // Column 0 holds the same "bus:port" text as the row, so it parses to
                            // the board's location.
                            device_thread_.startVerifyExternal(
                                locationFromString(listDevices.Items[listDevices.SelectedIndices[i]].SubItems[0].Text),
                                lblFileName.Text);
                        }
                    }
                }
            }
            else
				device_thread_.setStatus("No device selected");
		}

		private void btnRunApp_Click(object sender, EventArgs e)
		{
            if (listDevices.SelectedIndices.Count > 0)
            {
                for (int i = 0; i < listDevices.SelectedIndices.Count; i++)
                {
                    disableButtons();

                    bool isencrypted = false;
                    if (listDevices.Items[listDevices.SelectedIndices[i]].SubItems.Count > 3)
                        isencrypted = listDevices.Items[listDevices.SelectedIndices[i]].SubItems[1].Text == "N/A";

                    uint location = locationFromString(listDevices.SelectedItems[i].Text);

                    // An encrypted board comes first, then a SAM board; every other board gets the
                    // plain run job.
                    if (isencrypted)
                    {
                        device_thread_.startRunAppEncrypted(location);
                    }
                    else if (((DeviceRef)listDevices.Items[listDevices.SelectedIndices[0]].Tag).dev == Device.SAM)
                    {
                        device_thread_.startRunAppSam(location);
                    }
                    else
                    {
                        device_thread_.startRunApp(locationFromString(listDevices.Items[listDevices.SelectedIndices[i]].SubItems[0].Text));
                    }
                }
            }
            else
				device_thread_.setStatus("No device selected");
		}

		private void btnStop_Click(object sender, EventArgs e)
		{
			// This only asks the running job to stop. The buttons come back when timerUsb_Tick
			// sees that the job has finished.
			device_thread_.threadRequestStop();
		}

		private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
		{
            // A file is remembered only for a selected row whose id has been read and is
            // non-empty. With no selection it is parked under "" for the next board.
            if (listDevices.SelectedIndices.Count > 0)
            {
                int idx = listDevices.SelectedIndices[0];
                if (listDevices.Items[idx].SubItems.Count > 3)  // has id
                {
                    string id = listDevices.Items[idx].SubItems[3].Text;
                    if (id.Length > 0)
                        map_filenames_[id] = openFileDialog1.FileName;
                }
            }
            else
				map_filenames_[""] = openFileDialog1.FileName;

			// Set last. TextChanged then updates Verify for the new file.
			lblFileName.Text = openFileDialog1.FileName;
		}

		private void lblFileName_TextChanged(object sender, EventArgs e)
		{
			enableButtonVerify();
		}

        private partial class DeviceThreads : IDisposable
        {
            /// <summary>
            /// These fields are shared by the form thread and the job thread. start* methods set
            /// them before starting a thread, and the worker writes status_ and just_finished_
            /// while the timer reads them.
            /// </summary>
            private Device current_device_ = Device.PIC;
            private bool just_finished_;
            private string status_ = "";
            private Thread thread_;
            /// <summary>
            /// Also read by the form to find the job's row and to keep refreshListItem away from
            /// that board.
            /// </summary>
            private uint location_;  // (desired) location of interest
            private Boolean run_after_;
            /// <summary>
            /// One bootloader object per kind is created once and reused by every job.
            /// refreshListItem, by contrast, makes a new one for each read.
            /// </summary>
            private Bootloader.BootloaderUsb dev_pic_;
            private Bootloader.BootloaderUsbSam dev_sam_;
            private Bootloader.BootloaderDisplay dev_display_;
            private string filename_;

            public DeviceThreads()
            {
                this.just_finished_ = false;
                this.status_ = "";
                this.location_ = 0;
                this.current_device_ = Device.PIC;
                this.dev_pic_ = new Bootloader.BootloaderUsb();
                this.dev_sam_ = new Bootloader.BootloaderUsbSam();
                this.dev_display_ = new Bootloader.BootloaderDisplay(0);
            }

            /// <summary>
            /// Read and clear: it returns true once per finished job, so the first tick after the
            /// finish sees true and later ticks see false.
            /// </summary>
            public bool getJustFinished()
            {
                bool just_finished = this.just_finished_;
                this.just_finished_ = false;
                return just_finished;
            }

            public void setStatus(string status)
            {
                // Ignored while a job runs so that messages like "No device selected" cannot
                // overwrite the job's own status.
                if (!this.threadRunning())
                    this.status_ = status;
            }

            public string getStatus()
            {
                return this.status_;
            }

            public uint getLocation()
            {
                return this.location_;
            }

            public bool threadRunning()
            {
                // Reads the field once, so the null check and IsAlive test the same thread. It is
                // false before the first job and after the worker returns.
                Thread thread = this.thread_;
                return thread != null && thread.IsAlive;
            }

            public bool startEraseInternal(uint location)
            {
                // Each start method refuses and returns false while a job runs. It stores the
                // job's inputs before Start so the new thread reads them, and clears the old
                // status.
                if (!this.threadRunning())
                {
                    this.current_device_ = Device.PIC;
                    this.status_ = "";
                    this.location_ = location;
                    this.thread_ = new Thread(threadEraseInternal);
                    this.thread_.Start();
                    return true;
                }

                return false;
            }

            public bool startEraseSam(uint location)
            {
                if (!this.threadRunning())
                {
                    this.current_device_ = Device.SAM;
                    this.status_ = "";
                    this.location_ = location;
                    this.thread_ = new Thread(threadEraseSam);
                    this.thread_.Start();
                    return true;
                }

                return false;
            }

            public bool startEraseExternal(uint location)
            {
                if (!this.threadRunning())
                {
                    this.current_device_ = Device.PIC;
                    this.status_ = "";
                    this.location_ = location;
                    this.thread_ = new Thread(threadEraseExternal);
                    this.thread_.Start();
                    return true;
                }

                return false;
            }

            public bool startEraseEncrypted(uint location)
            {
                if (!this.threadRunning())
                {
                    this.current_device_ = Device.PicEncrypted;
                    this.status_ = "";
                    this.location_ = location;
                    this.thread_ = new Thread(threadEraseEncrypted);
                    this.thread_.Start();
                    return true;
                }

                return false;
            }

            public bool startProgramInternal(uint location, string filename, Boolean run_after)
            {
                if (!this.threadRunning())
                {
                    this.current_device_ = Device.PIC;
                    this.status_ = "";
                    this.location_ = location;
                    this.filename_ = filename;
                    this.run_after_ = run_after;
                    this.thread_ = new Thread(threadProgramInternal);
                    this.thread_.Start();
                    return true;
                }

                return false;
            }

            public bool startProgramSam(uint location, string filename, Boolean run_after)
            {
                if (!this.threadRunning())
                {
                    this.current_device_ = Device.SAM;
                    this.status_ = "";
                    this.location_ = location;
                    this.filename_ = filename;
                    this.run_after_ = run_after;
                    this.thread_ = new Thread(threadProgramSam);
                    this.thread_.Start();
                    return true;
                }

                return false;
            }

            public bool startProgramExternal(uint location, string filename, Boolean run_after)
            {
                if (!this.threadRunning())
                {
                    this.current_device_ = Device.PIC;
                    this.status_ = "";
                    this.location_ = location;
                    this.filename_ = filename;
                    this.run_after_ = run_after;
                    this.thread_ = new Thread(threadProgramExternal);
                    this.thread_.Start();
                    return true;
                }

                return false;
            }

            public bool startProgramEncrypted(uint location, string filename, Boolean run_after)
            {
                if (!this.threadRunning())
                {
                    this.current_device_ = Device.PicEncrypted;
                    this.status_ = "";
                    this.location_ = location;
                    this.filename_ = filename;
                    this.run_after_ = run_after;
                    this.thread_ = new Thread(threadProgramEncrypted);
                    this.thread_.Start();
                    return true;
                }

                return false;
            }

            public bool startVerifyExternal(uint location, string filename)
            {
                if (!this.threadRunning())
                {
                    this.current_device_ = Device.PIC;
                    this.status_ = "";
                    this.location_ = location;
                    this.filename_ = filename;
                    this.thread_ = new Thread(threadVerifyExternal);
                    this.thread_.Start();
                    return true;
                }

                return false;
            }

            public bool startRunApp(uint location)
            {
                if (!this.threadRunning())
                {
                    this.current_device_ = Device.PIC;
                    this.status_ = "";
                    this.location_ = location;
                    this.thread_ = new Thread(threadRunApp);
                    this.thread_.Start();
                    return true;
                }

                return false;
            }

            public bool startRunAppSam(uint location)
            {
                if (!this.threadRunning())
                {
                    this.current_device_ = Device.SAM;
                    this.status_ = "";
                    this.location_ = location;
                    this.thread_ = new Thread(threadRunAppSam);
                    this.thread_.Start();
                    return true;
                }

                return false;
            }

            public bool startRunAppEncrypted(uint location)
            {
                if (!this.threadRunning())
                {
                    this.current_device_ = Device.PicEncrypted;
                    this.status_ = "";
                    this.location_ = location;
                    this.thread_ = new Thread(threadRunAppEncrypted);
                    this.thread_.Start();
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Every worker follows the same steps: set up the shared object, open, act, record a
            /// status, then close whether or not open succeeded. current_device_ is reset to PIC,
            /// and just_finished_ is set last so the timer reads the final status when it notices
            /// the finish.
            /// </summary>
            private void threadEraseEncrypted()
            {
                this.dev_display_.setCallback(0);
                // The shared object is reused across jobs, so the location and callback are set
                // again for each one.
                this.dev_display_.setLocation(this.location_);

                this.status_ = "Opening device...";
                if (this.dev_display_.open())
                {
                    this.status_ = "Erasing...";
                    if (this.dev_display_.eraseApp())
                    {
                        this.status_ = "Success";
                    }
                    else
                    {
                        this.status_ = "Failed to erase device...";
                    }
                }
                else
                {
                    this.status_ = "Failed to open device...";
                }
                this.dev_display_.close();
                this.current_device_ = Device.PIC;
                this.just_finished_ = true;
            }

            private void threadRunAppEncrypted()
            {
                this.dev_display_.setCallback(0);
                this.dev_display_.setLocation(this.location_);

                this.status_ = "Opening device...";
                if (this.dev_display_.open())
                {
                    this.status_ = "Running app...";
                    if (this.dev_display_.runApp())
                    {
                        this.status_ = "Success";
                    }
                    else
                    {
                        this.status_ = "Failed to run app...";
                    }
                }
                else
                {
                    this.status_ = "Failed to open device...";
                }
                this.dev_display_.close();
                this.current_device_ = Device.PIC;
                this.just_finished_ = true;
            }

            /// <summary>
            /// Only an explicit Dispose releases the devices. A call with false does nothing.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                    this.releaseDevices();
            }

            public void Dispose()
            {
                // FormMain.Dispose calls this when the form is disposed.
                this.Dispose(true);

                // This object will be cleaned up by the Dispose method.
                // Therefore, you should call GC.SuppressFinalize to
                // take this object off the finalization queue
                // and prevent finalization code for this object
                // from executing a second time.
                GC.SuppressFinalize(this);
            }
        }
    }
}
