namespace PowerDistributionGUI
{
    partial class IPSettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IPSettingsForm));
            this.ipaDNS2 = new DataspeedIPAddressControlLib.IPAddressControl();
            this.ipaDNS1 = new DataspeedIPAddressControlLib.IPAddressControl();
            this.ipaGateway = new DataspeedIPAddressControlLib.IPAddressControl();
            this.ipaSubnet = new DataspeedIPAddressControlLib.IPAddressControl();
            this.ipaIPAddress = new DataspeedIPAddressControlLib.IPAddressControl();
            this.txtLcmPort = new System.Windows.Forms.TextBox();
            this.ipaLcmIP = new DataspeedIPAddressControlLib.IPAddressControl();
            this.chkDhcp = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.lblSubnet = new System.Windows.Forms.Label();
            this.lblGateway = new System.Windows.Forms.Label();
            this.lblDNS1 = new System.Windows.Forms.Label();
            this.lblDNS2 = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.grpIP = new System.Windows.Forms.GroupBox();
            this.grpLCM = new System.Windows.Forms.GroupBox();
            this.lblLcmAddress = new System.Windows.Forms.Label();
            this.grpIP.SuspendLayout();
            this.grpLCM.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.Location = new System.Drawing.Point(6, 22);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(58, 13);
            this.lblIPAddress.TabIndex = 0;
            this.lblIPAddress.Text = "IP Address";
            // 
            // lblSubnet
            // 
            this.lblSubnet.AutoSize = true;
            this.lblSubnet.Location = new System.Drawing.Point(6, 49);
            this.lblSubnet.Name = "lblSubnet";
            this.lblSubnet.Size = new System.Drawing.Size(69, 13);
            this.lblSubnet.TabIndex = 0;
            this.lblSubnet.Text = "Subnet mask";
            // 
            // lblGateway
            // 
            this.lblGateway.AutoSize = true;
            this.lblGateway.Location = new System.Drawing.Point(6, 76);
            this.lblGateway.Name = "lblGateway";
            this.lblGateway.Size = new System.Drawing.Size(49, 13);
            this.lblGateway.TabIndex = 0;
            this.lblGateway.Text = "Gateway";
            // 
            // lblDNS1
            // 
            this.lblDNS1.AutoSize = true;
            this.lblDNS1.Location = new System.Drawing.Point(6, 103);
            this.lblDNS1.Name = "lblDNS1";
            this.lblDNS1.Size = new System.Drawing.Size(67, 13);
            this.lblDNS1.TabIndex = 0;
            this.lblDNS1.Text = "Primary DNS";
            // 
            // lblDNS2
            // 
            this.lblDNS2.AutoSize = true;
            this.lblDNS2.Location = new System.Drawing.Point(6, 130);
            this.lblDNS2.Name = "lblDNS2";
            this.lblDNS2.Size = new System.Drawing.Size(75, 13);
            this.lblDNS2.TabIndex = 0;
            this.lblDNS2.Text = "Alternate DNS";
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(6, 49);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(51, 13);
            this.lblPort.TabIndex = 0;
            this.lblPort.Text = "LCM Port";
            // 
            // grpIP
            // 
            this.grpIP.Controls.Add(this.ipaDNS2);
            this.grpIP.Controls.Add(this.ipaDNS1);
            this.grpIP.Controls.Add(this.ipaGateway);
            this.grpIP.Controls.Add(this.ipaSubnet);
            this.grpIP.Controls.Add(this.ipaIPAddress);
            this.grpIP.Controls.Add(this.lblIPAddress);
            this.grpIP.Controls.Add(this.lblSubnet);
            this.grpIP.Controls.Add(this.lblGateway);
            this.grpIP.Controls.Add(this.lblDNS1);
            this.grpIP.Controls.Add(this.lblDNS2);
            this.grpIP.Location = new System.Drawing.Point(12, 12);
            this.grpIP.Name = "grpIP";
            this.grpIP.Size = new System.Drawing.Size(189, 156);
            this.grpIP.TabIndex = 0;
            this.grpIP.TabStop = false;
            this.grpIP.Text = "IP Settings";
            // 
            // ipaDNS2
            // 
            this.ipaDNS2.AllowInternalTab = false;
            this.ipaDNS2.AutoHeight = true;
            this.ipaDNS2.BackColor = System.Drawing.SystemColors.Window;
            this.ipaDNS2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipaDNS2.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipaDNS2.Location = new System.Drawing.Point(83, 127);
            this.ipaDNS2.Name = "ipaDNS2";
            this.ipaDNS2.ReadOnly = false;
            this.ipaDNS2.Size = new System.Drawing.Size(100, 20);
            this.ipaDNS2.TabIndex = 4;
            this.ipaDNS2.Text = "...";
            // 
            // ipaDNS1
            // 
            this.ipaDNS1.AllowInternalTab = false;
            this.ipaDNS1.AutoHeight = true;
            this.ipaDNS1.BackColor = System.Drawing.SystemColors.Window;
            this.ipaDNS1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipaDNS1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipaDNS1.Location = new System.Drawing.Point(83, 100);
            this.ipaDNS1.Name = "ipaDNS1";
            this.ipaDNS1.ReadOnly = false;
            this.ipaDNS1.Size = new System.Drawing.Size(100, 20);
            this.ipaDNS1.TabIndex = 3;
            this.ipaDNS1.Text = "...";
            // 
            // ipaGateway
            // 
            this.ipaGateway.AllowInternalTab = false;
            this.ipaGateway.AutoHeight = true;
            this.ipaGateway.BackColor = System.Drawing.SystemColors.Window;
            this.ipaGateway.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipaGateway.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipaGateway.Location = new System.Drawing.Point(83, 73);
            this.ipaGateway.Name = "ipaGateway";
            this.ipaGateway.ReadOnly = false;
            this.ipaGateway.Size = new System.Drawing.Size(100, 20);
            this.ipaGateway.TabIndex = 2;
            this.ipaGateway.Text = "...";
            // 
            // ipaSubnet
            // 
            this.ipaSubnet.AllowInternalTab = false;
            this.ipaSubnet.AutoHeight = true;
            this.ipaSubnet.BackColor = System.Drawing.SystemColors.Window;
            this.ipaSubnet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipaSubnet.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipaSubnet.Location = new System.Drawing.Point(83, 46);
            this.ipaSubnet.Name = "ipaSubnet";
            this.ipaSubnet.ReadOnly = false;
            this.ipaSubnet.Size = new System.Drawing.Size(100, 20);
            this.ipaSubnet.TabIndex = 1;
            this.ipaSubnet.Text = "...";
            // 
            // ipaIPAddress
            // 
            this.ipaIPAddress.AllowInternalTab = false;
            this.ipaIPAddress.AutoHeight = true;
            this.ipaIPAddress.BackColor = System.Drawing.SystemColors.Window;
            this.ipaIPAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipaIPAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipaIPAddress.Location = new System.Drawing.Point(83, 19);
            this.ipaIPAddress.Name = "ipaIPAddress";
            this.ipaIPAddress.ReadOnly = false;
            this.ipaIPAddress.Size = new System.Drawing.Size(100, 20);
            this.ipaIPAddress.TabIndex = 0;
            this.ipaIPAddress.Text = "...";
            // 
            // grpLCM
            // 
            this.grpLCM.Controls.Add(this.txtLcmPort);
            this.grpLCM.Controls.Add(this.ipaLcmIP);
            this.grpLCM.Controls.Add(this.lblLcmAddress);
            this.grpLCM.Controls.Add(this.lblPort);
            this.grpLCM.Location = new System.Drawing.Point(207, 12);
            this.grpLCM.Name = "grpLCM";
            this.grpLCM.Size = new System.Drawing.Size(199, 73);
            this.grpLCM.TabIndex = 8;
            this.grpLCM.TabStop = false;
            this.grpLCM.Text = "LCM Settings";
            // 
            // txtLcmPort
            // 
            this.txtLcmPort.Location = new System.Drawing.Point(93, 46);
            this.txtLcmPort.MaxLength = 5;
            this.txtLcmPort.Name = "txtLcmPort";
            this.txtLcmPort.Size = new System.Drawing.Size(100, 20);
            this.txtLcmPort.TabIndex = 5;
            this.txtLcmPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLcmPort.TextChanged += new System.EventHandler(this.txtLcmPort_TextChanged);
            // 
            // ipaLcmIP
            // 
            this.ipaLcmIP.AllowInternalTab = false;
            this.ipaLcmIP.AutoHeight = true;
            this.ipaLcmIP.BackColor = System.Drawing.SystemColors.Window;
            this.ipaLcmIP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipaLcmIP.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipaLcmIP.Location = new System.Drawing.Point(93, 19);
            this.ipaLcmIP.Name = "ipaLcmIP";
            this.ipaLcmIP.ReadOnly = false;
            this.ipaLcmIP.Size = new System.Drawing.Size(100, 20);
            this.ipaLcmIP.TabIndex = 6;
            this.ipaLcmIP.Text = "...";
            // 
            // chkDhcp
            // 
            this.chkDhcp.AutoSize = true;
            this.chkDhcp.Location = new System.Drawing.Point(215, 94);
            this.chkDhcp.Name = "lblDhcp";
            this.chkDhcp.TabIndex = 9;
            this.chkDhcp.Text = "Use DHCP";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(250, 145);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(331, 145);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblLcmAddress
            // 
            this.lblLcmAddress.AutoSize = true;
            this.lblLcmAddress.Location = new System.Drawing.Point(6, 22);
            this.lblLcmAddress.Name = "lblLcmAddress";
            this.lblLcmAddress.Size = new System.Drawing.Size(83, 13);
            this.lblLcmAddress.TabIndex = 0;
            this.lblLcmAddress.Text = "LCM IP Address";
            // 
            // IPSettingsForm
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 177);
            this.Controls.Add(this.grpIP);
            this.Controls.Add(this.grpLCM);
            this.Controls.Add(this.chkDhcp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IPSettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "IPv4 Settings";
            this.grpIP.ResumeLayout(false);
            this.grpIP.PerformLayout();
            this.grpLCM.ResumeLayout(false);
            this.grpLCM.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.Label lblSubnet;
        private System.Windows.Forms.Label lblGateway;
        private System.Windows.Forms.Label lblDNS1;
        private System.Windows.Forms.Label lblDNS2;
        private DataspeedIPAddressControlLib.IPAddressControl ipaIPAddress;
        private DataspeedIPAddressControlLib.IPAddressControl ipaSubnet;
        private DataspeedIPAddressControlLib.IPAddressControl ipaGateway;
        private DataspeedIPAddressControlLib.IPAddressControl ipaDNS1;
        private DataspeedIPAddressControlLib.IPAddressControl ipaDNS2;
        private System.Windows.Forms.Label lblPort;
        private DataspeedIPAddressControlLib.IPAddressControl ipaLcmIP;
        private System.Windows.Forms.TextBox txtLcmPort;
        private System.Windows.Forms.CheckBox chkDhcp;
        private System.Windows.Forms.Label lblLcmAddress;
        private System.Windows.Forms.GroupBox grpIP;
        private System.Windows.Forms.GroupBox grpLCM;
    }
}
