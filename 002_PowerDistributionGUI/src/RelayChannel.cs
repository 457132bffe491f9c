using System;
using System.Windows.Forms;

namespace PowerDistributionGUI
{
	unsafe internal partial class RelayChannel
	{
		/// <summary>
		/// The I²t a rating allows: the rated current for this many seconds.
		/// </summary>
		private const double I2T_SECONDS = 1.0;

		/// <summary>
		/// Puts a text box over the name; Enter or leaving it stores the new name on the unit.
		/// </summary>
		private void lblChannel_Click(object sender, EventArgs e)
		{
			TextBox edit = new TextBox();
			edit.Location = lblChannel.Location;
			edit.Size = lblChannel.Size;
			edit.Text = lblChannel.Text;
			edit.Leave += (s, a) => renameChannel(edit);
			edit.KeyDown += (s, a) => { if (a.KeyCode == Keys.Enter) renameChannel(edit); };
			lblChannel.Parent.Controls.Add(edit);
			edit.BringToFront();
			edit.Focus();
		}

		/// <summary>
		/// Hiding the box first makes the Leave it raises find it done already.
		/// </summary>
		private void renameChannel(TextBox edit)
		{
			if (!edit.Visible)
				return;
			edit.Visible = false;
			dev_->setChannelName(channel_, edit.Text);
			lblChannel.Text = edit.Text.Length > 0 ? edit.Text : "Ch." + (channel_ + 1);
			edit.Parent.Controls.Remove(edit);
			edit.Dispose();
		}

		/// <summary>
		/// Works out the I²t of the chosen rating, shows it, and writes rating, I²t and Protect
		/// to the unit. Does nothing while the timer holds the lock to show the unit's values.
		/// </summary>
		private void calculateFuse(object sender, EventArgs e)
		{
			double fuse;
			if (!double.TryParse(comboBoxFuse.Text, out fuse) || !fuseLock())
				return;
			double i2t = fuse * fuse * I2T_SECONDS;
			txtBoxCurrentSq.Text = i2t.ToString("0.##");
			updateFuse(fuse);
			dev_->writeFuse(channel_, fuse, i2t, checkBox1.Checked);
			fuseUnlock();
		}

		/// <summary>
		/// Writes the shown rating and I²t with the Protect box's state.
		/// </summary>
		private void setFuse(object sender, EventArgs e)
		{
			double fuse, i2t;
			if (!double.TryParse(comboBoxFuse.Text, out fuse) || !double.TryParse(txtBoxCurrentSq.Text, out i2t) || !fuseLock())
				return;
			dev_->writeFuse(channel_, fuse, i2t, checkBox1.Checked);
			fuseUnlock();
		}
	}
}
