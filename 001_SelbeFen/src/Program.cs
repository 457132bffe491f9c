using System;
using System.Windows.Forms;

namespace SelbeFen
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new FormMain());
		}
	}

	/// <summary>
	/// The kind of board a list row stands for, and the bootloader object a job uses.
	/// </summary>
	internal enum Device
	{
		PIC,
		SAM,
		PicEncrypted
	}
}
