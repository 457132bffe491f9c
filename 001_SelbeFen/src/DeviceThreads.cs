using System;

namespace SelbeFen
{
	public partial class FormMain
	{
		private partial class DeviceThreads
		{
			/// <summary>
			/// The bootloader object the running (or last) job uses, as current_device_ says.
			/// </summary>
			private Bootloader.Bootloader currentDevice()
			{
				if (this.current_device_ == Device.SAM)
					return this.dev_sam_;
				if (this.current_device_ == Device.PicEncrypted)
					return this.dev_display_;
				return this.dev_pic_;
			}

			/// <summary>
			/// Percent done, 0 to 100, of the job on the current device.
			/// </summary>
			public int getProgress()
			{
				return this.currentDevice().getProgress();
			}

			/// <summary>
			/// Asks the running job to end after its current block; the worker then reports it.
			/// </summary>
			public void threadRequestStop()
			{
				if (this.threadRunning())
					this.currentDevice().requestStop();
			}

			private void releaseDevices()
			{
				System.Threading.Thread thread = this.thread_;
				if (thread != null && thread.IsAlive)
				{
					this.threadRequestStop();
					thread.Join();
				}
				this.dev_pic_.close();
				this.dev_sam_.close();
				this.dev_display_.close();
			}

			private void threadEraseInternal()
			{
				this.threadJob(this.dev_pic_, "Erasing...", () => this.dev_pic_.eraseApp(), "Failed to erase device", false);
			}

			private void threadEraseSam()
			{
				this.threadJob(this.dev_sam_, "Erasing...", () => this.dev_sam_.eraseApp(), "Failed to erase device", false);
			}

			private void threadEraseExternal()
			{
				this.threadJob(this.dev_pic_, "Erasing external flash...", () => this.dev_pic_.eraseExternal(), "Failed to erase external flash", false);
			}

			private void threadProgramInternal()
			{
				this.threadJob(this.dev_pic_, "Programming...", () => this.dev_pic_.programApp(this.filename_), "Failed to program device", this.run_after_);
			}

			private void threadProgramSam()
			{
				this.threadJob(this.dev_sam_, "Programming...", () => this.dev_sam_.programApp(this.filename_), "Failed to program device", this.run_after_);
			}

			private void threadProgramExternal()
			{
				this.threadJob(this.dev_pic_, "Programming external flash...", () => this.dev_pic_.programExternal(this.filename_), "Failed to program external flash", this.run_after_);
			}

			private void threadProgramEncrypted()
			{
				this.threadJob(this.dev_display_, "Programming...", () => this.dev_display_.programApp(this.filename_), "Failed to program device", this.run_after_);
			}

			private void threadVerifyExternal()
			{
				this.threadJob(this.dev_pic_, "Verifying...", () => this.dev_pic_.verifyExternal(this.filename_), "Verify failed", false);
			}

			private void threadRunApp()
			{
				this.threadJob(this.dev_pic_, "Running app...", () => this.dev_pic_.runApp(), "Failed to run app", false);
			}

			private void threadRunAppSam()
			{
				this.threadJob(this.dev_sam_, "Running app...", () => this.dev_sam_.runApp(), "Failed to run app", false);
			}

			/// <summary>
			/// The pattern of threadEraseEncrypted for one job on dev, with the library's reason
			/// after a failure, and the app started afterwards when run_after is set.
			/// </summary>
			private void threadJob(Bootloader.Bootloader dev, string action, Func<bool> job, string failure, bool run_after)
			{
				dev.setCallback(0);
				dev.setLocation(this.location_);

				this.status_ = "Opening device...";
				if (dev.open())
				{
					this.status_ = action;
					if (!job())
					{
						this.status_ = failure + ": " + dev.getError();
					}
					else if (run_after)
					{
						this.status_ = "Running app...";
						this.status_ = dev.runApp() ? "Success" : "Failed to run app...";
					}
					else
					{
						this.status_ = "Success";
					}
				}
				else
				{
					this.status_ = "Failed to open device...";
				}
				dev.close();
				this.current_device_ = Device.PIC;
				this.just_finished_ = true;
			}
		}
	}
}
