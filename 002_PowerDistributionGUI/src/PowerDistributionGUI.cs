/*
 * Builds the Windows Forms controls for a power distribution device. RelayChannel lays out one row
 * of controls per channel inside a parent GroupBox, placing it by the channel index. Its ON, OFF
 * and TOGGLE buttons call native relay functions through a device pointer. It also tracks edits to
 * the fuse combo box in fuse_text_, so calculateFuse runs only when the text really changed.
 * SwitchBoardConfig holds native device and config pointers and an array of option combo boxes
 * made by CreateButton, and it frees the config pointer through Cleanup when disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PowerDistributionGUI {
	#region RELAY_CHANNEL
	unsafe internal partial class RelayChannel {
		private uint channel_;
		/// <summary>
		/// Native device handle passed with channel_ to every relay call.
		/// </summary>
		private pds.PdsInterface* dev_;
		/// <summary>
		/// When true, the current box is hidden, and the fuse combo, squared-current box and check
		/// box are never created, so those fields stay null.
		/// </summary>
		private bool inverter_;
		/// <summary>
		/// Combo text captured when the fuse box gains focus; an empty string means there is no
		/// pending edit to compare against.
		/// </summary>
		private string fuse_text_;
		/// <summary>
		/// Lock flag set and cleared only through fuseLock and fuseUnlock.
		/// </summary>
		private volatile bool fuse_lock_;
		#region RELAYCHANNELCLASS
		public Label lblChannel;
		public ComboBox comboBoxFuse;
		public CheckBox checkBox1;
		public TextBox textBoxCurrent;
		public TextBox txtBoxRelayStatus;
		public TextBox txtBoxCurrentSq;
		public TextBox textBox7;
		private Button btnOn;
		private Button btnOff;
		private Button btnToggle;
		public RelayChannel(GroupBox parent, pds.PdsInterface* dev, uint channel, bool inverter) {
			channel_ = channel;
			dev_ = dev;
			inverter_ = inverter;
			fuse_text_ = "";
			fuse_lock_ = false;
			// Rows are 35 px apart: channel 0 sits at y = 35 and channel 2 at y = 105.
			int y = ((int) channel + 1) * 35;
			lblChannel = new Label();
			lblChannel.Location = new Point(7, y + 5);
			lblChannel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			lblChannel.Name = "label1";
			lblChannel.Size = new Size(82, 17);
			lblChannel.TabIndex = 1;
			// The label shows a one-based number, so channel 0 reads "Ch.1".
			lblChannel.Text = "Ch." + (channel_ + 1);
			lblChannel.Click += new EventHandler(lblChannel_Click);
	// ON
			int x = lblChannel.Size.Width + 14;
			btnOn = new Button();
			btnOn.Location = new Point(x, y);
			btnOn.Name = "button1";
			btnOn.Size = new Size(45, 23);
			btnOn.TabIndex = 2;
			btnOn.Text = "ON";
			btnOn.UseVisualStyleBackColor = true;
			btnOn.Click += new EventHandler(btnOn_Click);
	// OFF
			x += btnOn.Size.Width + 7;
			btnOff = new Button();
			btnOff.Location = new Point(x, y);
			btnOff.Name = "button2";
			btnOff.Size = new Size(50, 23);
			btnOff.TabIndex = 3;
			btnOff.Text = "OFF";
			btnOff.UseVisualStyleBackColor = true;
			btnOff.Click += new EventHandler(btnOff_Click);
	// TOGGLE
			x += btnOff.Size.Width + 7;
			btnToggle = new Button();
			btnToggle.Location = new Point(x, y);
			btnToggle.Name = "button3";
			btnToggle.Size = new Size(60, 23);
			btnToggle.TabIndex = 4;
			btnToggle.Text = "TOGGLE";
			btnToggle.UseVisualStyleBackColor = true;
			btnToggle.Click += new EventHandler(btnToggle_Click);
	// CURRENT
			x += btnToggle.Size.Width + 7;
			textBoxCurrent = new TextBox();
			textBoxCurrent.Location = new Point(x, y + 2);
			textBoxCurrent.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			textBoxCurrent.Name = "textBoxCurrent";
			textBoxCurrent.Size = new Size(60, 22);
			textBoxCurrent.TabIndex = 5;
			textBoxCurrent.ReadOnly = true;
			textBoxCurrent.Font = new Font("Courier New", 7.9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			textBoxCurrent.TextAlign = HorizontalAlignment.Right;
			x += textBoxCurrent.Size.Width + 7;
	// RELAY STATUS
			if (inverter_) {
				textBoxCurrent.Visible = false;
			}

			txtBoxRelayStatus = new TextBox();
			txtBoxRelayStatus.Location = new Point(x, y + 2);
			txtBoxRelayStatus.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			txtBoxRelayStatus.Name = "textBox3";
			txtBoxRelayStatus.Size = new Size(100, 22);
			txtBoxRelayStatus.TabIndex = 7;
			txtBoxRelayStatus.TextAlign = HorizontalAlignment.Center;
			x += txtBoxRelayStatus.Size.Width + 7;

			if (!inverter_) {
		// COMBO BOX
				comboBoxFuse = new ComboBox();
				comboBoxFuse.FormattingEnabled = true;
				// These ratings match the colour cases in updateFuse.
				comboBoxFuse.Items.AddRange(new object[] { "1", "2", "3","4","5","7.5","10","15","20","25", "30"});
				comboBoxFuse.Location = new Point(x, y + 2);
				comboBoxFuse.Name = "comboBox1";
				comboBoxFuse.Size = new Size(70, 22);
				comboBoxFuse.TabIndex = 8;
				// Enter, SelectedIndexChanged and Leave work together through fuse_text_ to decide
				// when calculateFuse runs.
				comboBoxFuse.SelectedIndexChanged += new EventHandler(fuseChange);
				comboBoxFuse.Enter += new EventHandler(fuseEnter);
				comboBoxFuse.Leave += new EventHandler(fuseLeave);
				x += comboBoxFuse.Size.Width + 7;
		// CURRENT SQ
				txtBoxCurrentSq = new TextBox();
				txtBoxCurrentSq.Location = new Point(x, y + 2);
				txtBoxCurrentSq.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
				txtBoxCurrentSq.Name = "textBox5";
				txtBoxCurrentSq.Size = new Size(50, 22);
				txtBoxCurrentSq.TabIndex = 9;
				txtBoxCurrentSq.TextAlign = HorizontalAlignment.Right;
				x += txtBoxCurrentSq.Size.Width + 7;
		// CHECK BOX
				checkBox1 = new CheckBox();
				checkBox1.AutoSize = true;
				checkBox1.Location = new Point(x, y + 4);
				checkBox1.Name = "checkBox1";
				checkBox1.Size = new Size(91, 21);
				checkBox1.TabIndex = 10;
				checkBox1.Text = "";
				checkBox1.UseVisualStyleBackColor = true;
				checkBox1.CheckedChanged += new EventHandler(setFuse);
				x += checkBox1.Size.Width + 0;
			}

			// Suspending layout batches the adds below into one layout pass, which ResumeLayout
			// and PerformLayout then carry out.
			parent.SuspendLayout();
			parent.Controls.Add(btnOn);
			parent.Controls.Add(btnOff);
			parent.Controls.Add(btnToggle);
			parent.Controls.Add(lblChannel);
			parent.Controls.Add(textBoxCurrent);
			parent.Controls.Add(txtBoxRelayStatus);
			parent.Controls.Add(txtBoxCurrentSq);
			parent.Controls.Add(comboBoxFuse);
			parent.Controls.Add(checkBox1);
			parent.ResumeLayout();
			parent.PerformLayout();
		}
		/// <summary>
		/// Needs a non-inverter channel, since it writes to comboBoxFuse. The "#.#" format gives
		/// "7.5" for 7.5 and "10" for 10. Each colour matches within ±0.1, so 9.95 still turns red,
		/// while a value such as 12 falls through to white on black.
		/// </summary>
		public void updateFuse(double fuse) {
			comboBoxFuse.Text = String.Format("{0,0:#.#}", fuse);
			if (Math.Abs(fuse - 1) <= 0.1) {
				comboBoxFuse.BackColor = System.Drawing.Color.Black;
				comboBoxFuse.ForeColor = System.Drawing.Color.White;
			} else if (Math.Abs(fuse - 2) <= 0.1) {
				comboBoxFuse.BackColor = System.Drawing.Color.Gray;
				comboBoxFuse.ForeColor = System.Drawing.Color.Black;
			} else if (Math.Abs(fuse - 3) <= 0.1) {
				comboBoxFuse.BackColor = System.Drawing.Color.Purple;
				comboBoxFuse.ForeColor = System.Drawing.Color.White;
			} else if (Math.Abs(fuse - 4) <= 0.1) {
				comboBoxFuse.BackColor = System.Drawing.Color.Pink;
				comboBoxFuse.ForeColor = System.Drawing.Color.Black;
			} else if (Math.Abs(fuse - 5) <= 0.1) {
				comboBoxFuse.BackColor = System.Drawing.Color.Orange;
				comboBoxFuse.ForeColor = System.Drawing.Color.Black;
			} else if (Math.Abs(fuse - 7.5) <= 0.1) {
				comboBoxFuse.BackColor = System.Drawing.Color.Brown;
				comboBoxFuse.ForeColor = System.Drawing.Color.White;
			} else if (Math.Abs(fuse - 10) <= 0.1) {
				comboBoxFuse.BackColor = System.Drawing.Color.Red;
				comboBoxFuse.ForeColor = System.Drawing.Color.White;
			} else if (Math.Abs(fuse - 15) <= 0.1) {
				comboBoxFuse.BackColor = System.Drawing.Color.Blue;
				comboBoxFuse.ForeColor = System.Drawing.Color.White;
			} else if (Math.Abs(fuse - 20) <= 0.1) {
				comboBoxFuse.BackColor = System.Drawing.Color.Yellow;
				comboBoxFuse.ForeColor = System.Drawing.Color.Black;
			} else if (Math.Abs(fuse - 25) <= 0.1) {
				comboBoxFuse.BackColor = System.Drawing.Color.White;
				comboBoxFuse.ForeColor = System.Drawing.Color.Black;
			} else if (Math.Abs(fuse - 30) <= 0.1) {
				comboBoxFuse.BackColor = System.Drawing.Color.Green;
				comboBoxFuse.ForeColor = System.Drawing.Color.Black;
			} else {
				comboBoxFuse.BackColor = System.Drawing.Color.White;
				comboBoxFuse.ForeColor = System.Drawing.Color.Black;
			}
		}
		/// <summary>
		/// Only the label, buttons and status box are toggled; the current, fuse, squared-current
		/// and check box controls keep their own visibility.
		/// </summary>
		public void SetVisible(bool visible) {
			lblChannel.Visible = visible;
			btnOn.Visible = visible;
			btnOff.Visible = visible;
			btnToggle.Visible = visible;
			txtBoxRelayStatus.Visible = visible;
		}
		public bool fuseLocked() { return fuse_lock_; }
		/// <summary>
		/// Returns true only for the caller that changed the flag from clear to set; a call while
		/// it is already locked returns false and changes nothing.
		/// </summary>
		public bool fuseLock() {
			if (!fuse_lock_) {
				fuse_lock_ = true;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Unlocking also drops any captured fuse_text_, so a Leave that follows will not trigger
		/// calculateFuse.
		/// </summary>
		public bool fuseUnlock() {
			if (fuse_lock_) {
				fuse_lock_ = false;
				fuse_text_ = "";
				return true;
			}
			return false;
		}
		private void btnOn_Click(object sender, EventArgs e) {
			NativeFunctions.Relay_On(dev_, channel_);
		}
		private void btnOff_Click(object sender, EventArgs e) {
			NativeFunctions.Relay_Off(dev_, channel_);
		}
		private void btnToggle_Click(object sender, EventArgs e) {
			NativeFunctions.Relay_Toggle(dev_, channel_);
		}
		private void fuseEnter(object sender, EventArgs e) {
			fuse_text_ = comboBoxFuse.Text;
		}
		/// <summary>
		/// Example: focus enters while the box shows "10" and the user picks "15". fuseLeave sees
		/// "10" differ from "15" and calls calculateFuse. Then fuse_text_ becomes "15", so a later
		/// Leave with no further change does nothing.
		/// </summary>
		private void fuseChange(object sender, EventArgs e) {
			fuseLeave(sender, e);
			fuse_text_ = comboBoxFuse.Text;
		}
		private void fuseLeave(object sender, EventArgs e) {
			string new_text = comboBoxFuse.Text;
			// Skips the calculation when nothing was captured or the text is unchanged.
			if(fuse_text_.Length > 0 && fuse_text_ != new_text)
				calculateFuse(sender, e);
			fuse_text_ = "";
		}
		#endregion
	}

		
	#endregion
	#region SWITCH_BOARD_FORM
	public partial class SwitchBoardConfig : Form {
		#region FORM
		private static int NUM_BUTTONS = 27;
		/// <summary>
		/// Each value is an index into options_, so the order of both lists must stay the same;
		/// there are nine entries in each.
		/// </summary>
		private enum Options {
			NONE_IDX = 0,
			MODE_SELECT_IDX,
			STARTUP_IDX,
			SHUTDOWN_IDX,
			MODE_AUTO_IDX,
			MODE_MANUAL_IDX,
			MODE_VALET_IDX,
			INVERTER_MASTER,
			INVERTER_SLAVE
		};
		private static string[] options_ = { "None", "Mode Select", "Startup", "Shutdown",
							"Mode Auto", "Mode Manual", "Mode Valet", "Inverter Master","Inverter Slave" };
		private unsafe pds.PdsInterface* dev_;
		/// <summary>
		/// Native buffer released through NativeFunctions.delete in Cleanup.
		/// </summary>
		private unsafe CanMsgConfig* btnConfig_;
		private ComboBox[] cboBoxes_;
		private Container components = null;

		/// <summary>
		/// Setting the pointer to null after freeing it makes a second Cleanup call skip the
		/// delete.
		/// </summary>
		private unsafe void Cleanup() {
			if (btnConfig_ != null) {
				NativeFunctions.delete(btnConfig_, 8UL);
				btnConfig_ = null;
			}
			if(components != null)
				components.Dispose();
		}
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SwitchBoardConfig));
			this.SuspendLayout();
			// 
			// SwitchBoardConfig
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(854, 582);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximumSize = new System.Drawing.Size(870, 620);
			this.Name = "SwitchBoardConfig";
			this.Text = "Switch Board Configuration";
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Tag stores num so that OnSelectedIndexChanged can tell which box fired. num must be a
		/// valid index into cboBoxes_. The initial None selection is made before the handler is
		/// attached, so it does not raise the event.
		/// </summary>
		private void CreateButton( int num, Point loc ) {
			ComboBox cb = new ComboBox();
			cb.Tag = num;
			foreach(var opt in options_)
				cb.Items.Add(opt);
			cb.Size = new Size(89, 21);
			cb.Location = loc;
			// DropDownList stops free typing, so SelectedIndex always maps to an Options value.
			cb.DropDownStyle = ComboBoxStyle.DropDownList;
			cb.SelectedIndex = (int) Options.NONE_IDX;
			cb.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
			this.Controls.Add(cb);
			cboBoxes_[num] = cb;	
		}
		/// <summary>
		/// The attribute lets corrupted-state exceptions from native code reach this method's
		/// handlers. The finally block makes base.Dispose(true) run even if Cleanup throws. The
		/// non-disposing path skips Cleanup entirely.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing) {
			if (disposing) {
				try {
					Cleanup();
				} finally {
					base.Dispose(true);
				}
			} else {
				base.Dispose(false);
			}
		}
		#endregion
	}
	#endregion
}
