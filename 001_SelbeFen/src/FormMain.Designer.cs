using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelbeFen
{
    public partial class FormMain
    {
        private OpenFileDialog openFileDialog1;
        private Button btnProgram;
        private Button btnRunApp;
        private Button btnErase;
        private Timer timerUsb;
        private ListView listDevices;
        private ColumnHeader colBus;
        private ColumnHeader colBoot;
        private ColumnHeader colApp;
        private ColumnHeader colIdStr;
        private Button btnBrowse;
        private Label lblFileName;
        private ProgressBar progressBar1;
        private Button btnStop;
        private TextBox txtStatus;
        private CheckBox cbAutoSelect;
        private CheckBox cbAutoProgram;
        private CheckBox cbAutoRunApp;
        private Button btnVerify;
        private ColumnHeader colCrc32;
        private IContainer components;

        private void releaseComponents()
        {
            IContainer container = this.components;
            if (container != null)
                container.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.releaseComponents();
					return;
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        this.device_thread_.Dispose();
                    }
                }
            }
            base.Dispose(false);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.btnProgram = new System.Windows.Forms.Button();
			this.btnRunApp = new System.Windows.Forms.Button();
			this.btnErase = new System.Windows.Forms.Button();
			this.timerUsb = new System.Windows.Forms.Timer(this.components);
			this.listDevices = new System.Windows.Forms.ListView();
			this.colBus = new System.Windows.Forms.ColumnHeader();
			this.colBoot = new System.Windows.Forms.ColumnHeader();
			this.colApp = new System.Windows.Forms.ColumnHeader();
			this.colIdStr = new System.Windows.Forms.ColumnHeader();
			this.colCrc32 = new System.Windows.Forms.ColumnHeader();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.lblFileName = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.btnStop = new System.Windows.Forms.Button();
			this.txtStatus = new System.Windows.Forms.TextBox();
			this.cbAutoSelect = new System.Windows.Forms.CheckBox();
			this.cbAutoProgram = new System.Windows.Forms.CheckBox();
			this.cbAutoRunApp = new System.Windows.Forms.CheckBox();
			this.btnVerify = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Hex files|*.hex|All files|*.*";
			this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
			// 
			// btnProgram
			// 
			this.btnProgram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnProgram.Location = new System.Drawing.Point(174, 189);
			this.btnProgram.Name = "btnProgram";
			this.btnProgram.Size = new System.Drawing.Size(75, 23);
			this.btnProgram.TabIndex = 2;
			this.btnProgram.Text = "Program";
			this.btnProgram.UseVisualStyleBackColor = true;
			this.btnProgram.Click += new System.EventHandler(this.btnProgram_Click);
			// 
			// btnRunApp
			// 
			this.btnRunApp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnRunApp.Location = new System.Drawing.Point(336, 189);
			this.btnRunApp.Name = "btnRunApp";
			this.btnRunApp.Size = new System.Drawing.Size(75, 23);
			this.btnRunApp.TabIndex = 4;
			this.btnRunApp.Text = "Run App";
			this.btnRunApp.UseVisualStyleBackColor = true;
			this.btnRunApp.Click += new System.EventHandler(this.btnRunApp_Click);
			// 
			// btnErase
			// 
			this.btnErase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnErase.Location = new System.Drawing.Point(93, 189);
			this.btnErase.Name = "btnErase";
			this.btnErase.Size = new System.Drawing.Size(75, 23);
			this.btnErase.TabIndex = 1;
			this.btnErase.Text = "Erase";
			this.btnErase.UseVisualStyleBackColor = true;
			this.btnErase.Click += new System.EventHandler(this.btnErase_Click);
			// 
			// timerUsb
			// 
			this.timerUsb.Interval = 50;
			this.timerUsb.Tick += new System.EventHandler(this.timerUsb_Tick);
			// 
			// listDevices
			// 
			this.listDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colBus,
            this.colBoot,
            this.colApp,
            this.colIdStr,
            this.colCrc32});
			this.listDevices.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listDevices.FullRowSelect = true;
			this.listDevices.GridLines = true;
			this.listDevices.HideSelection = false;
			this.listDevices.Location = new System.Drawing.Point(12, 12);
			this.listDevices.MultiSelect = false;
			this.listDevices.Name = "listDevices";
			this.listDevices.Size = new System.Drawing.Size(717, 171);
			this.listDevices.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listDevices.TabIndex = 9;
			this.listDevices.UseCompatibleStateImageBehavior = false;
			this.listDevices.View = System.Windows.Forms.View.Details;
			this.listDevices.SelectedIndexChanged += new System.EventHandler(this.listDevices_SelectedIndexChanged);
			// 
			// colBus
			// 
			this.colBus.Text = "BUS";
			this.colBus.Width = 54;
			// 
			// colBoot
			// 
			this.colBoot.Text = "Boot";
			this.colBoot.Width = 47;
			// 
			// colApp
			// 
			this.colApp.Text = "App";
			this.colApp.Width = 95;
			// 
			// colIdStr
			// 
			this.colIdStr.Text = "Id String";
			this.colIdStr.Width = 434;
			// 
			// colCrc32
			// 
			this.colCrc32.Text = "CRC32";
			this.colCrc32.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.colCrc32.Width = 83;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnBrowse.Location = new System.Drawing.Point(12, 189);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(75, 23);
			this.btnBrowse.TabIndex = 0;
			this.btnBrowse.Text = "Browse";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// lblFileName
			// 
			this.lblFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblFileName.AutoSize = true;
			this.lblFileName.Location = new System.Drawing.Point(12, 235);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Size = new System.Drawing.Size(51, 13);
			this.lblFileName.TabIndex = 12;
			this.lblFileName.Text = "FileName";
			this.lblFileName.TextChanged += new System.EventHandler(this.lblFileName_TextChanged);
			// 
			// progressBar1
			// 
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar1.Location = new System.Drawing.Point(498, 189);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(231, 23);
			this.progressBar1.TabIndex = 10;
			// 
			// btnStop
			// 
			this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnStop.Location = new System.Drawing.Point(417, 189);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(75, 23);
			this.btnStop.TabIndex = 5;
			this.btnStop.Text = "Stop";
			this.btnStop.UseVisualStyleBackColor = true;
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// txtStatus
			// 
			this.txtStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtStatus.Location = new System.Drawing.Point(498, 212);
			this.txtStatus.Name = "txtStatus";
			this.txtStatus.ReadOnly = true;
			this.txtStatus.Size = new System.Drawing.Size(231, 20);
			this.txtStatus.TabIndex = 11;
			// 
			// cbAutoSelect
			// 
			this.cbAutoSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cbAutoSelect.AutoSize = true;
			this.cbAutoSelect.Checked = true;
			this.cbAutoSelect.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAutoSelect.Location = new System.Drawing.Point(12, 214);
			this.cbAutoSelect.Name = "cbAutoSelect";
			this.cbAutoSelect.Size = new System.Drawing.Size(81, 17);
			this.cbAutoSelect.TabIndex = 6;
			this.cbAutoSelect.Text = "Auto Select";
			this.cbAutoSelect.UseVisualStyleBackColor = true;
			this.cbAutoSelect.CheckedChanged += new System.EventHandler(this.cbAutoSelect_CheckedChanged);
			// 
			// cbAutoProgram
			// 
			this.cbAutoProgram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cbAutoProgram.AutoSize = true;
			this.cbAutoProgram.Location = new System.Drawing.Point(93, 214);
			this.cbAutoProgram.Name = "cbAutoProgram";
			this.cbAutoProgram.Size = new System.Drawing.Size(90, 17);
			this.cbAutoProgram.TabIndex = 7;
			this.cbAutoProgram.Text = "Auto Program";
			this.cbAutoProgram.UseVisualStyleBackColor = true;
			// 
			// cbAutoRunApp
			// 
			this.cbAutoRunApp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cbAutoRunApp.AutoSize = true;
			this.cbAutoRunApp.Checked = true;
			this.cbAutoRunApp.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAutoRunApp.Location = new System.Drawing.Point(189, 214);
			this.cbAutoRunApp.Name = "cbAutoRunApp";
			this.cbAutoRunApp.Size = new System.Drawing.Size(93, 17);
			this.cbAutoRunApp.TabIndex = 8;
			this.cbAutoRunApp.Text = "Auto Run App";
			this.cbAutoRunApp.UseVisualStyleBackColor = true;
			// 
			// btnVerify
			// 
			this.btnVerify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnVerify.Location = new System.Drawing.Point(255, 189);
			this.btnVerify.Name = "btnVerify";
			this.btnVerify.Size = new System.Drawing.Size(75, 23);
			this.btnVerify.TabIndex = 3;
			this.btnVerify.Text = "Verify";
			this.btnVerify.UseVisualStyleBackColor = true;
			this.btnVerify.Click += new System.EventHandler(this.btnVerify_Click);
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(741, 253);
			this.Controls.Add(this.cbAutoRunApp);
			this.Controls.Add(this.cbAutoProgram);
			this.Controls.Add(this.cbAutoSelect);
			this.Controls.Add(this.txtStatus);
			this.Controls.Add(this.btnStop);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.lblFileName);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.listDevices);
			this.Controls.Add(this.btnErase);
			this.Controls.Add(this.btnRunApp);
			this.Controls.Add(this.btnVerify);
			this.Controls.Add(this.btnProgram);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormMain";
			this.Text = "SelbeFen v6.2";
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

        }
    }
}
