using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PowerDistributionGUI
{
	public partial class SwitchBoardConfig
	{
		private const int COLUMNS = 9;

		/// <summary>
		/// Reads the unit's switch board config into btnConfig_, which Cleanup frees, and puts a
		/// combo box over each button of the picture, showing the option the button has.
		/// </summary>
		public unsafe SwitchBoardConfig(pds.PdsInterface* dev)
		{
			dev_ = dev;
			InitializeComponent();
			btnConfig_ = (CanMsgConfig*)Marshal.AllocHGlobal(sizeof(CanMsgConfig));
			dev_->readSwitchBoardConfig(btnConfig_->buttons);
			cboBoxes_ = new ComboBox[NUM_BUTTONS];
			for (int num = 0; num < NUM_BUTTONS; num++)
				CreateButton(num, new Point(20 + num % COLUMNS * 92, 120 + num / COLUMNS * 160));
			for (int opt = 1; opt < options_.Length; opt++)
			{
				int button = btnConfig_->buttons[opt - 1];
				if (button > 0 && button <= NUM_BUTTONS)
					cboBoxes_[button - 1].SelectedIndex = opt;
			}
		}

		/// <summary>
		/// Gives the chosen option to this button, taking it from the button that had it, and
		/// writes the config to the unit. None clears the button.
		/// </summary>
		private unsafe void OnSelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox cb = (ComboBox)sender;
			byte button = (byte)((int)cb.Tag + 1);
			byte* buttons = btnConfig_->buttons;
			for (int opt = 1; opt < options_.Length; opt++)
				if (buttons[opt - 1] == button)
					buttons[opt - 1] = 0;
			int previous = 0;
			if (cb.SelectedIndex > (int)Options.NONE_IDX)
			{
				previous = buttons[cb.SelectedIndex - 1];
				buttons[cb.SelectedIndex - 1] = button;
			}
			dev_->writeSwitchBoardConfig(buttons);
			if (previous > 0 && previous <= NUM_BUTTONS)
				cboBoxes_[previous - 1].SelectedIndex = (int)Options.NONE_IDX;
		}
	}
}
