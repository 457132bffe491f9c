/*
 * Main window for a power distribution unit. The constructor allocates an unmanaged PdsUsb struct,
 * keeps it as a PdsInterface pointer, and builds twelve relay channel rows plus a hidden
 * thirteenth channel for the inverter. Most control handlers pass the user's edit straight to the
 * device through that pointer: the group mask, unit id, PIN, Bluetooth, ignition durations and
 * script abort. The mode, id and PIN flags are set while a dropdown is open or the PIN box has
 * focus, and cleared when it closes or loses focus. Dispose runs cleanUp before the base Form
 * disposal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using pds;
namespace PowerDistributionGUI
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Points into unmanaged memory from AllocHGlobal, not into the managed heap. Every device
        /// handler dereferences it, so it must stay valid for the form's whole lifetime.
        /// </summary>
        unsafe PdsInterface* dev;
        BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Indices 0–11 are the relay channels. The inverter uses channel number 12 and is kept
        /// apart in inverterChannel_.
        /// </summary>
        RelayChannel[] channels_;
        RelayChannel inverterChannel_;
        SwitchBoardConfig sbc_;
        /// <summary>
        /// Each flag is true only between DropDown and DropDownClosed, or between Enter and Leave,
        /// of its control.
        /// </summary>
        bool modeChange_, idChange_, pinChange_;

        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Button btnLoadScript;
        private Button btnSaveScript;
        private Button btnDefaultScript;
        private GroupBox groupChannels;
        private TableLayoutPanel tableLayoutPanelMain;
        private TableLayoutPanel tableLayoutPanelRightRows;
        private TabControl ScriptTabBox;
        private TabPage shutdown;
        private RichTextBox textboxShutdown;
        private FlowLayoutPanel flowLayoutPanelScriptBtnsTop;
        private FlowLayoutPanel flowLayoutPanelScriptBtnsBottom;
        private CheckBox checkboxScriptStartup;
        private CheckBox checkboxScriptShutdown;
        private TabPage valetStartup;
        private TabPage valetShutdown;
        private RichTextBox textboxValetStartup;
        private RichTextBox textboxValetShutdown;
        private TabPage startup;
        private RichTextBox textboxStartup;
        private TableLayoutPanel tableLayoutPanelCenterRows;
        private CheckBox chkGrp1;
        private CheckBox chkGrp2;
        private CheckBox chkGrp3;
        private CheckBox chkGrp4;
        private CheckBox chkGrp5;
        private CheckBox chkGrp6;
        private CheckBox chkGrp7;
        private CheckBox chkGrp8;
        private CheckBox chkGrp9;
        private CheckBox chkGrp10;
        private CheckBox chkGrp11;
        private CheckBox chkGrp12;
        private GroupBox groupVoltages;
        private TextBox txtTotalCurrent;
        private TextBox txtVoltage;
        private TextBox txtIgn1;
        private TextBox txtIgn2;
        private TextBox txtIgn3;
        private TextBox txtIntTemp1;
        private TextBox txtIntTemp2;
        private TextBox txtIntTemp3;
        private TextBox txtExtTemp1;
        private Label labelConnectionStatus;
        private Label labelSerialNumber;
        private FlowLayoutPanel flowLayoutPanelMode;
        private ComboBox cboMode;
        private FlowLayoutPanel flowLayoutPanelPin;
        private TextBox txtPin;
        private CheckBox chkPin;
        private ComboBox cboId;
        private FlowLayoutPanel flowLayoutPanelBluetooth;
        private CheckBox checkBoxEnableBluetooth;
        private Label labelBluetoothValue;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem saveConfigXMLToolStripMenuItem;
        private ToolStripMenuItem loadConfigxmlToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem runToolStripMenuItem;
        private ToolStripMenuItem startupToolStripMenuItem;
        private ToolStripMenuItem shutdownToolStripMenuItem;
        private ToolStripMenuItem stopToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem networkSettingsToolStripMenuItem;
        private ToolStripMenuItem switchBoardToolStripMenuItem;
        private ToolStripMenuItem factoryResetToolStripMenuItem;
        private NumericUpDown numIgn1Dur;
        private NumericUpDown numIgn3Dur;
        private NumericUpDown numIgn2Dur;
        private System.Windows.Forms.Timer timer1;
        private Button buttonScriptStop;
        private System.ComponentModel.IContainer components;

        private void label1_Click(object sender, EventArgs e)
        {            
        }

        private void label10_Click(object sender, EventArgs e)
        {

        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void label18_Click(object sender, EventArgs e)
        {

        }

        private void label19_Click(object sender, EventArgs e)
        {

        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {

        }
        public unsafe FormMain()
        {
            modeChange_ = idChange_ = pinChange_ = false;
            try
            {
                // AllocHGlobal returns uninitialized memory, so the next line stores a freshly
                // constructed PdsUsb into it before any use.
                PdsUsb* usb = (PdsUsb*)Marshal.AllocHGlobal(sizeof(PdsUsb));
                *usb = new PdsUsb();
                this.dev = (PdsInterface*)usb;
                // Must run before the channels are built, because they are given groupChannels,
                // which is null until this call creates it.
                InitializeComponent();

                channels_ = new RelayChannel[12];
                for(int i = 0; i < 12; ++i)
                    channels_[i] = new RelayChannel(this.groupChannels, this.dev, (uint)i, false);

                // Built with channel number 12 and the final flag true, then hidden, so it does
                // not appear among the twelve visible rows.
                inverterChannel_ = new RelayChannel(this.groupChannels, this.dev, 12, true);
                inverterChannel_.SetVisible(false);
            }
            catch
            {
                // base.Dispose is a non-virtual call, so the override's cleanUp is skipped. The
                // rethrow keeps the original exception for the caller.
                base.Dispose(true);
                throw;//re-throw exception
            }
        }
        /// <summary>
        /// Several controls share one handler: all four script boxes use txtScript_KeyUp, all
        /// twelve group boxes use chkGrp_CheckedChanged, and all three duration spinners use
        /// numIgnDur_ValueChanged. timer1 starts enabled here with a 1 ms interval.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.ScriptTabBox = new System.Windows.Forms.TabControl();
            this.startup = new System.Windows.Forms.TabPage();
            this.textboxStartup = new System.Windows.Forms.RichTextBox();
            this.shutdown = new System.Windows.Forms.TabPage();
            this.textboxShutdown = new System.Windows.Forms.RichTextBox();
            this.valetStartup = new System.Windows.Forms.TabPage();
            this.textboxValetStartup = new System.Windows.Forms.RichTextBox();
            this.valetShutdown = new System.Windows.Forms.TabPage();
            this.textboxValetShutdown = new System.Windows.Forms.RichTextBox();
            this.cboId = new System.Windows.Forms.ComboBox();
            this.chkGrp1 = new System.Windows.Forms.CheckBox();
            this.chkGrp2 = new System.Windows.Forms.CheckBox();
            this.chkGrp3 = new System.Windows.Forms.CheckBox();
            this.chkGrp4 = new System.Windows.Forms.CheckBox();
            this.chkGrp5 = new System.Windows.Forms.CheckBox();
            this.chkGrp6 = new System.Windows.Forms.CheckBox();
            this.chkGrp7 = new System.Windows.Forms.CheckBox();
            this.chkGrp8 = new System.Windows.Forms.CheckBox();
            this.chkGrp9 = new System.Windows.Forms.CheckBox();
            this.chkGrp10 = new System.Windows.Forms.CheckBox();
            this.chkGrp11 = new System.Windows.Forms.CheckBox();
            this.chkGrp12 = new System.Windows.Forms.CheckBox();
            this.labelBluetoothValue = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.buttonScriptStop = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btnLoadScript = new System.Windows.Forms.Button();
            this.btnSaveScript = new System.Windows.Forms.Button();
            this.btnDefaultScript = new System.Windows.Forms.Button();
            this.groupChannels = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelCenterRows = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanelPin = new System.Windows.Forms.FlowLayoutPanel();
            this.txtPin = new System.Windows.Forms.TextBox();
            this.chkPin = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanelBluetooth = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBoxEnableBluetooth = new System.Windows.Forms.CheckBox();
            this.groupVoltages = new System.Windows.Forms.GroupBox();
            this.numIgn3Dur = new System.Windows.Forms.NumericUpDown();
            this.numIgn2Dur = new System.Windows.Forms.NumericUpDown();
            this.numIgn1Dur = new System.Windows.Forms.NumericUpDown();
            this.txtIntTemp3 = new System.Windows.Forms.TextBox();
            this.txtIntTemp2 = new System.Windows.Forms.TextBox();
            this.txtIntTemp1 = new System.Windows.Forms.TextBox();
            this.txtTotalCurrent = new System.Windows.Forms.TextBox();
            this.txtExtTemp1 = new System.Windows.Forms.TextBox();
            this.txtIgn3 = new System.Windows.Forms.TextBox();
            this.txtIgn2 = new System.Windows.Forms.TextBox();
            this.txtIgn1 = new System.Windows.Forms.TextBox();
            this.txtVoltage = new System.Windows.Forms.TextBox();
            this.labelConnectionStatus = new System.Windows.Forms.Label();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.flowLayoutPanelMode = new System.Windows.Forms.FlowLayoutPanel();
            this.cboMode = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanelRightRows = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanelScriptBtnsTop = new System.Windows.Forms.FlowLayoutPanel();
            this.checkboxScriptStartup = new System.Windows.Forms.CheckBox();
            this.checkboxScriptShutdown = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanelScriptBtnsBottom = new System.Windows.Forms.FlowLayoutPanel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveConfigXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadConfigxmlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.factoryResetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.networkSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.switchBoardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shutdownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanelId = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label lblId = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblPin = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblMode = new System.Windows.Forms.Label();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanelGroup1_3 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label lblGrp1_3 = new System.Windows.Forms.Label();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanelGroup4_6 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label lblGrp4_6 = new System.Windows.Forms.Label();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanelGroup7_9 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label lblGrp7_9 = new System.Windows.Forms.Label();
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanelGroup10_12 = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label lblGrp10_12 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelBluetooth = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblCurrent = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblCurrentUnit = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblBat = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblBatUnit = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblIgn1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblIgn1Unit = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblIgn2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblIgn2Unit = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblIgn3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblIgn3Unit = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblIntTemp1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblIntTemp1Unit = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblIntTemp2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblIntTemp2Unit = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblIntTemp3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblIntTemp3Unit = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblExtTemp1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblExtTemp1Unit = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblIgn1DurUnit = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblIgnitionDuration = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblIgn2DurUnit = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblIgn3DurUnit = new System.Windows.Forms.Label();
            this.tableLayoutPanelMain.SuspendLayout();
            this.ScriptTabBox.SuspendLayout();
            this.startup.SuspendLayout();
            this.shutdown.SuspendLayout();
            this.valetStartup.SuspendLayout();
            this.valetShutdown.SuspendLayout();
            this.tableLayoutPanelCenterRows.SuspendLayout();
            this.flowLayoutPanelPin.SuspendLayout();
            this.flowLayoutPanelBluetooth.SuspendLayout();
            this.groupVoltages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIgn3Dur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIgn2Dur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIgn1Dur)).BeginInit();
            this.flowLayoutPanelMode.SuspendLayout();
            this.tableLayoutPanelRightRows.SuspendLayout();
            this.flowLayoutPanelScriptBtnsTop.SuspendLayout();
            this.flowLayoutPanelScriptBtnsBottom.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.groupChannels.SuspendLayout();
            flowLayoutPanelId.SuspendLayout();
            flowLayoutPanelGroup1_3.SuspendLayout();
            flowLayoutPanelGroup4_6.SuspendLayout();
            flowLayoutPanelGroup7_9.SuspendLayout();
            flowLayoutPanelGroup10_12.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 3;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 635F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.groupChannels, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelCenterRows, 1, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelRightRows, 2, 0);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 24);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 1;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(1168, 494);
            this.tableLayoutPanelMain.TabIndex = 28;
            // 
            // ScriptTabBox
            // 
            this.ScriptTabBox.Controls.Add(this.startup);
            this.ScriptTabBox.Controls.Add(this.shutdown);
            this.ScriptTabBox.Controls.Add(this.valetStartup);
            this.ScriptTabBox.Controls.Add(this.valetShutdown);
            this.ScriptTabBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ScriptTabBox.Location = new System.Drawing.Point(3, 3);
            this.ScriptTabBox.Name = "ScriptTabBox";
            this.ScriptTabBox.SelectedIndex = 0;
            this.ScriptTabBox.Size = new System.Drawing.Size(327, 428);
            this.ScriptTabBox.TabIndex = 300;
            // 
            // startup
            // 
            this.startup.Controls.Add(this.textboxStartup);
            this.startup.Location = new System.Drawing.Point(4, 22);
            this.startup.Margin = new System.Windows.Forms.Padding(2);
            this.startup.Name = "startup";
            this.startup.Padding = new System.Windows.Forms.Padding(2);
            this.startup.Size = new System.Drawing.Size(319, 402);
            this.startup.TabIndex = 0;
            this.startup.Text = "Startup";
            this.startup.UseVisualStyleBackColor = true;
            // 
            // textboxStartup
            // 
            this.textboxStartup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textboxStartup.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textboxStartup.Location = new System.Drawing.Point(2, 2);
            this.textboxStartup.Margin = new System.Windows.Forms.Padding(2);
            this.textboxStartup.Name = "textboxStartup";
            this.textboxStartup.Size = new System.Drawing.Size(315, 398);
            this.textboxStartup.TabIndex = 9;
            this.textboxStartup.Text = "";
            this.textboxStartup.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtScript_KeyUp);
            // 
            // shutdown
            // 
            this.shutdown.Controls.Add(this.textboxShutdown);
            this.shutdown.Location = new System.Drawing.Point(4, 22);
            this.shutdown.Margin = new System.Windows.Forms.Padding(2);
            this.shutdown.Name = "shutdown";
            this.shutdown.Padding = new System.Windows.Forms.Padding(2);
            this.shutdown.Size = new System.Drawing.Size(319, 402);
            this.shutdown.TabIndex = 1;
            this.shutdown.Text = "Shutdown";
            this.shutdown.UseVisualStyleBackColor = true;
            // 
            // textboxShutdown
            // 
            this.textboxShutdown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textboxShutdown.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textboxShutdown.Location = new System.Drawing.Point(2, 2);
            this.textboxShutdown.Margin = new System.Windows.Forms.Padding(2);
            this.textboxShutdown.Name = "textboxShutdown";
            this.textboxShutdown.Size = new System.Drawing.Size(315, 398);
            this.textboxShutdown.TabIndex = 10;
            this.textboxShutdown.Text = "";
            this.textboxShutdown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtScript_KeyUp);
            // 
            // valetStartup
            // 
            this.valetStartup.Controls.Add(this.textboxValetStartup);
            this.valetStartup.Location = new System.Drawing.Point(4, 22);
            this.valetStartup.Margin = new System.Windows.Forms.Padding(2);
            this.valetStartup.Name = "valetStartup";
            this.valetStartup.Padding = new System.Windows.Forms.Padding(2);
            this.valetStartup.Size = new System.Drawing.Size(319, 402);
            this.valetStartup.TabIndex = 2;
            this.valetStartup.Text = "Valet Startup";
            this.valetStartup.UseVisualStyleBackColor = true;
            // 
            // textboxValetStartup
            // 
            this.textboxValetStartup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textboxValetStartup.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textboxValetStartup.Location = new System.Drawing.Point(2, 2);
            this.textboxValetStartup.Margin = new System.Windows.Forms.Padding(2);
            this.textboxValetStartup.Name = "textboxValetStartup";
            this.textboxValetStartup.Size = new System.Drawing.Size(315, 398);
            this.textboxValetStartup.TabIndex = 11;
            this.textboxValetStartup.Text = "";
            this.textboxValetStartup.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtScript_KeyUp);
            // 
            // valetShutdown
            // 
            this.valetShutdown.Controls.Add(this.textboxValetShutdown);
            this.valetShutdown.Location = new System.Drawing.Point(4, 22);
            this.valetShutdown.Margin = new System.Windows.Forms.Padding(2);
            this.valetShutdown.Name = "valetShutdown";
            this.valetShutdown.Padding = new System.Windows.Forms.Padding(2);
            this.valetShutdown.Size = new System.Drawing.Size(319, 402);
            this.valetShutdown.TabIndex = 3;
            this.valetShutdown.Text = "Valet Shutdown";
            this.valetShutdown.UseVisualStyleBackColor = true;
            // 
            // textboxValetShutdown
            // 
            this.textboxValetShutdown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textboxValetShutdown.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textboxValetShutdown.Location = new System.Drawing.Point(2, 2);
            this.textboxValetShutdown.Margin = new System.Windows.Forms.Padding(2);
            this.textboxValetShutdown.Name = "textboxValetShutdown";
            this.textboxValetShutdown.Size = new System.Drawing.Size(315, 398);
            this.textboxValetShutdown.TabIndex = 11;
            this.textboxValetShutdown.Text = "";
            this.textboxValetShutdown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtScript_KeyUp);
            // 
            // tableLayoutPanelRightRows
            // 
            this.tableLayoutPanelRightRows.ColumnCount = 1;
            this.tableLayoutPanelRightRows.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRightRows.Controls.Add(this.ScriptTabBox, 0, 0);
            this.tableLayoutPanelRightRows.Controls.Add(this.flowLayoutPanelScriptBtnsTop, 0, 1);
            this.tableLayoutPanelRightRows.Controls.Add(this.flowLayoutPanelScriptBtnsBottom, 0, 2);
            this.tableLayoutPanelRightRows.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRightRows.Location = new System.Drawing.Point(835, 0);
            this.tableLayoutPanelRightRows.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelRightRows.Name = "tableLayoutPanelRightRows";
            this.tableLayoutPanelRightRows.RowCount = 3;
            this.tableLayoutPanelRightRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRightRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelRightRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelRightRows.Size = new System.Drawing.Size(333, 494);
            this.tableLayoutPanelRightRows.TabIndex = 27;
            // 
            // flowLayoutPanelScriptBtnsTop
            // 
            this.flowLayoutPanelScriptBtnsTop.Controls.Add(this.checkboxScriptStartup);
            this.flowLayoutPanelScriptBtnsTop.Controls.Add(this.checkboxScriptShutdown);
            this.flowLayoutPanelScriptBtnsTop.Controls.Add(this.buttonScriptStop);
            this.flowLayoutPanelScriptBtnsTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelScriptBtnsTop.Location = new System.Drawing.Point(0, 434);
            this.flowLayoutPanelScriptBtnsTop.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelScriptBtnsTop.Name = "flowLayoutPanelScriptBtnsTop";
            this.flowLayoutPanelScriptBtnsTop.Size = new System.Drawing.Size(333, 30);
            this.flowLayoutPanelScriptBtnsTop.TabIndex = 310;
            // 
            // checkboxScriptStartup
            // 
            this.checkboxScriptStartup.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkboxScriptStartup.AutoCheck = false;
            this.checkboxScriptStartup.Location = new System.Drawing.Point(3, 3);
            this.checkboxScriptStartup.Name = "checkboxScriptStartup";
            this.checkboxScriptStartup.Size = new System.Drawing.Size(105, 23);
            this.checkboxScriptStartup.TabIndex = 1;
            this.checkboxScriptStartup.Text = "Run Startup";
            this.checkboxScriptStartup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkboxScriptStartup.UseVisualStyleBackColor = true;
            this.checkboxScriptStartup.Click += new System.EventHandler(this.buttonStartup_Click);
            // 
            // checkboxScriptShutdown
            // 
            this.checkboxScriptShutdown.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkboxScriptShutdown.AutoCheck = false;
            this.checkboxScriptShutdown.Location = new System.Drawing.Point(114, 3);
            this.checkboxScriptShutdown.Name = "checkboxScriptShutdown";
            this.checkboxScriptShutdown.Size = new System.Drawing.Size(105, 23);
            this.checkboxScriptShutdown.TabIndex = 2;
            this.checkboxScriptShutdown.Text = "Run Shutdown";
            this.checkboxScriptShutdown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkboxScriptShutdown.UseVisualStyleBackColor = true;
            this.checkboxScriptShutdown.Click += new System.EventHandler(this.buttonShutdown_Click);
            // 
            // buttonScriptStop
            // 
            this.buttonScriptStop.Location = new System.Drawing.Point(225, 3);
            this.buttonScriptStop.Name = "buttonScriptStop";
            this.buttonScriptStop.Size = new System.Drawing.Size(104, 23);
            this.buttonScriptStop.TabIndex = 3;
            this.buttonScriptStop.Text = "Stop Script";
            this.buttonScriptStop.UseVisualStyleBackColor = true;
            this.buttonScriptStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // flowLayoutPanelScriptBtnsBottom
            // 
            this.flowLayoutPanelScriptBtnsBottom.Controls.Add(this.btnLoadScript);
            this.flowLayoutPanelScriptBtnsBottom.Controls.Add(this.btnSaveScript);
            this.flowLayoutPanelScriptBtnsBottom.Controls.Add(this.btnDefaultScript);
            this.flowLayoutPanelScriptBtnsBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelScriptBtnsBottom.Location = new System.Drawing.Point(0, 464);
            this.flowLayoutPanelScriptBtnsBottom.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelScriptBtnsBottom.Name = "flowLayoutPanelScriptBtnsBottom";
            this.flowLayoutPanelScriptBtnsBottom.Size = new System.Drawing.Size(333, 30);
            this.flowLayoutPanelScriptBtnsBottom.TabIndex = 330;
            // 
            // btnLoadScript
            // 
            this.btnLoadScript.Location = new System.Drawing.Point(3, 3);
            this.btnLoadScript.Name = "btnLoadScript";
            this.btnLoadScript.Size = new System.Drawing.Size(104, 23);
            this.btnLoadScript.TabIndex = 20;
            this.btnLoadScript.Text = "Read All Scripts";
            this.btnLoadScript.UseVisualStyleBackColor = true;
            this.btnLoadScript.Click += new System.EventHandler(this.btnLoadScript_Click);
            // 
            // btnSaveScript
            // 
            this.btnSaveScript.Location = new System.Drawing.Point(113, 3);
            this.btnSaveScript.Name = "btnSaveScript";
            this.btnSaveScript.Size = new System.Drawing.Size(105, 23);
            this.btnSaveScript.TabIndex = 21;
            this.btnSaveScript.Text = "Write All Scripts";
            this.btnSaveScript.UseVisualStyleBackColor = true;
            this.btnSaveScript.Click += new System.EventHandler(this.btnSaveScript_Click);
            // 
            // btnDefaultScript
            // 
            this.btnDefaultScript.Location = new System.Drawing.Point(224, 3);
            this.btnDefaultScript.Name = "btnDefaultScript";
            this.btnDefaultScript.Size = new System.Drawing.Size(105, 23);
            this.btnDefaultScript.TabIndex = 22;
            this.btnDefaultScript.Text = "Script Defaults";
            this.btnDefaultScript.UseVisualStyleBackColor = true;
            this.btnDefaultScript.Click += new System.EventHandler(this.btnDefaultScript_Click);
            // 
            // groupChannels
            // 
            this.groupChannels.Controls.Add(this.label5);
            this.groupChannels.Controls.Add(this.label6);
            this.groupChannels.Controls.Add(this.label7);
            this.groupChannels.Controls.Add(this.label8);
            this.groupChannels.Controls.Add(this.label9);
            this.groupChannels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupChannels.Location = new System.Drawing.Point(6, 3);
            this.groupChannels.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.groupChannels.Name = "groupChannels";
            this.groupChannels.Size = new System.Drawing.Size(626, 488);
            this.groupChannels.TabIndex = 0;
            this.groupChannels.TabStop = false;
            this.groupChannels.Text = "Channels (double click name to edit)";
            // 
            // tableLayoutPanelCenterRows
            // 
            this.tableLayoutPanelCenterRows.ColumnCount = 1;
            this.tableLayoutPanelCenterRows.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCenterRows.Controls.Add(this.flowLayoutPanelPin, 0, 4);
            this.tableLayoutPanelCenterRows.Controls.Add(this.flowLayoutPanelBluetooth, 0, 5);
            this.tableLayoutPanelCenterRows.Controls.Add(flowLayoutPanelGroup10_12, 0, 9);
            this.tableLayoutPanelCenterRows.Controls.Add(flowLayoutPanelGroup4_6, 0, 7);
            this.tableLayoutPanelCenterRows.Controls.Add(this.groupVoltages, 0, 10);
            this.tableLayoutPanelCenterRows.Controls.Add(this.labelConnectionStatus, 0, 0);
            this.tableLayoutPanelCenterRows.Controls.Add(this.labelSerialNumber, 0, 1);
            this.tableLayoutPanelCenterRows.Controls.Add(this.flowLayoutPanelMode, 0, 3);
            this.tableLayoutPanelCenterRows.Controls.Add(flowLayoutPanelGroup1_3, 0, 6);
            this.tableLayoutPanelCenterRows.Controls.Add(flowLayoutPanelGroup7_9, 0, 8);
            this.tableLayoutPanelCenterRows.Controls.Add(flowLayoutPanelId, 0, 2);
            this.tableLayoutPanelCenterRows.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCenterRows.Location = new System.Drawing.Point(638, 3);
            this.tableLayoutPanelCenterRows.Name = "tableLayoutPanelCenterRows";
            this.tableLayoutPanelCenterRows.RowCount = 11;
            this.tableLayoutPanelCenterRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelCenterRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanelCenterRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelCenterRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelCenterRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelCenterRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelCenterRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelCenterRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelCenterRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelCenterRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelCenterRows.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCenterRows.Size = new System.Drawing.Size(194, 488);
            this.tableLayoutPanelCenterRows.TabIndex = 26;
            // 
            // flowLayoutPanelPin
            // 
            this.flowLayoutPanelPin.Controls.Add(lblPin);
            this.flowLayoutPanelPin.Controls.Add(this.txtPin);
            this.flowLayoutPanelPin.Controls.Add(this.chkPin);
            this.flowLayoutPanelPin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelPin.Location = new System.Drawing.Point(0, 109);
            this.flowLayoutPanelPin.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelPin.Name = "flowLayoutPanelPin";
            this.flowLayoutPanelPin.Size = new System.Drawing.Size(194, 25);
            this.flowLayoutPanelPin.TabIndex = 9;
            // 
            // txtPin
            // 
            this.txtPin.Location = new System.Drawing.Point(47, 3);
            this.txtPin.Name = "txtPin";
            this.txtPin.Size = new System.Drawing.Size(50, 20);
            this.txtPin.TabIndex = 3;
            this.txtPin.TextChanged += new System.EventHandler(this.txtPin_TextChanged);
            this.txtPin.Enter += new System.EventHandler(this.txtPin_Enter);
            this.txtPin.Leave += new System.EventHandler(this.txtPin_Leave);
            // 
            // chkPin
            // 
            this.chkPin.AutoSize = true;
            this.chkPin.Location = new System.Drawing.Point(103, 6);
            this.chkPin.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.chkPin.Name = "chkPin";
            this.chkPin.Size = new System.Drawing.Size(15, 14);
            this.chkPin.TabIndex = 4;
            this.chkPin.UseVisualStyleBackColor = true;
            this.chkPin.CheckedChanged += new System.EventHandler(this.chkPin_CheckedChanged);
            // 
            // flowLayoutPanelBluetooth
            // 
            this.flowLayoutPanelBluetooth.AutoSize = true;
            this.flowLayoutPanelBluetooth.Controls.Add(labelBluetooth);
            this.flowLayoutPanelBluetooth.Controls.Add(this.checkBoxEnableBluetooth);
            this.flowLayoutPanelBluetooth.Controls.Add(this.labelBluetoothValue);
            this.flowLayoutPanelBluetooth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelBluetooth.Location = new System.Drawing.Point(3, 134);
            this.flowLayoutPanelBluetooth.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.flowLayoutPanelBluetooth.Name = "flowLayoutPanelBluetooth";
            this.flowLayoutPanelBluetooth.Size = new System.Drawing.Size(191, 20);
            this.flowLayoutPanelBluetooth.TabIndex = 8;
            // 
            // checkBoxEnableBluetooth
            // 
            this.checkBoxEnableBluetooth.AutoSize = true;
            this.checkBoxEnableBluetooth.Location = new System.Drawing.Point(60, 3);
            this.checkBoxEnableBluetooth.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.checkBoxEnableBluetooth.Name = "checkBoxEnableBluetooth";
            this.checkBoxEnableBluetooth.Size = new System.Drawing.Size(15, 14);
            this.checkBoxEnableBluetooth.TabIndex = 5;
            this.checkBoxEnableBluetooth.UseVisualStyleBackColor = true;
            this.checkBoxEnableBluetooth.CheckedChanged += new System.EventHandler(this.checkBoxEnableBluetooth_CheckedChanged);
            // 
            // labelBluetoothValue
            // 
            this.labelBluetoothValue.Location = new System.Drawing.Point(81, 3);
            this.labelBluetoothValue.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.labelBluetoothValue.Name = "labelBluetoothValue";
            this.labelBluetoothValue.Size = new System.Drawing.Size(95, 13);
            this.labelBluetoothValue.TabIndex = 0;
            this.labelBluetoothValue.Text = "Unknown";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // groupVoltages
            // 
            this.groupVoltages.Controls.Add(this.numIgn3Dur);
            this.groupVoltages.Controls.Add(this.numIgn2Dur);
            this.groupVoltages.Controls.Add(this.numIgn1Dur);
            this.groupVoltages.Controls.Add(this.txtIntTemp3);
            this.groupVoltages.Controls.Add(lblIntTemp3);
            this.groupVoltages.Controls.Add(lblExtTemp1Unit);
            this.groupVoltages.Controls.Add(lblIntTemp3Unit);
            this.groupVoltages.Controls.Add(lblIntTemp2);
            this.groupVoltages.Controls.Add(this.txtIntTemp2);
            this.groupVoltages.Controls.Add(lblIntTemp1);
            this.groupVoltages.Controls.Add(lblIntTemp1Unit);
            this.groupVoltages.Controls.Add(this.txtIntTemp1);
            this.groupVoltages.Controls.Add(lblExtTemp1);
            this.groupVoltages.Controls.Add(lblCurrent);
            this.groupVoltages.Controls.Add(lblIntTemp2Unit);
            this.groupVoltages.Controls.Add(lblCurrentUnit);
            this.groupVoltages.Controls.Add(this.txtTotalCurrent);
            this.groupVoltages.Controls.Add(this.txtExtTemp1);
            this.groupVoltages.Controls.Add(lblIgn1);
            this.groupVoltages.Controls.Add(lblIgn3Unit);
            this.groupVoltages.Controls.Add(lblIgn2);
            this.groupVoltages.Controls.Add(lblIgn3);
            this.groupVoltages.Controls.Add(lblIgn2Unit);
            this.groupVoltages.Controls.Add(lblIgn3DurUnit);
            this.groupVoltages.Controls.Add(this.txtIgn3);
            this.groupVoltages.Controls.Add(lblIgn2DurUnit);
            this.groupVoltages.Controls.Add(this.txtIgn2);
            this.groupVoltages.Controls.Add(lblIgn1DurUnit);
            this.groupVoltages.Controls.Add(lblIgn1Unit);
            this.groupVoltages.Controls.Add(this.txtIgn1);
            this.groupVoltages.Controls.Add(this.txtVoltage);
            this.groupVoltages.Controls.Add(lblIgnitionDuration);
            this.groupVoltages.Controls.Add(lblBatUnit);
            this.groupVoltages.Controls.Add(lblBat);
            this.groupVoltages.Location = new System.Drawing.Point(0, 234);
            this.groupVoltages.Margin = new System.Windows.Forms.Padding(0);
            this.groupVoltages.Name = "groupVoltages";
            this.groupVoltages.Size = new System.Drawing.Size(194, 222);
            this.groupVoltages.TabIndex = 0;
            this.groupVoltages.TabStop = false;
            // 
            // numIgn3Dur
            // 
            this.numIgn3Dur.Location = new System.Drawing.Point(131, 103);
            this.numIgn3Dur.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numIgn3Dur.Name = "numIgn3Dur";
            this.numIgn3Dur.Size = new System.Drawing.Size(40, 20);
            this.numIgn3Dur.TabIndex = 1;
            this.numIgn3Dur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numIgn3Dur.ValueChanged += new System.EventHandler(this.numIgnDur_ValueChanged);
            // 
            // numIgn2Dur
            // 
            this.numIgn2Dur.Location = new System.Drawing.Point(131, 80);
            this.numIgn2Dur.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numIgn2Dur.Name = "numIgn2Dur";
            this.numIgn2Dur.Size = new System.Drawing.Size(40, 20);
            this.numIgn2Dur.TabIndex = 1;
            this.numIgn2Dur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numIgn2Dur.ValueChanged += new System.EventHandler(this.numIgnDur_ValueChanged);
            // 
            // numIgn1Dur
            // 
            this.numIgn1Dur.Location = new System.Drawing.Point(131, 57);
            this.numIgn1Dur.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numIgn1Dur.Name = "numIgn1Dur";
            this.numIgn1Dur.Size = new System.Drawing.Size(40, 20);
            this.numIgn1Dur.TabIndex = 1;
            this.numIgn1Dur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numIgn1Dur.ValueChanged += new System.EventHandler(this.numIgnDur_ValueChanged);
            // 
            // txtIntTemp3
            // 
            this.txtIntTemp3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtIntTemp3.Location = new System.Drawing.Point(69, 172);
            this.txtIntTemp3.Name = "txtIntTemp3";
            this.txtIntTemp3.ReadOnly = true;
            this.txtIntTemp3.Size = new System.Drawing.Size(45, 20);
            this.txtIntTemp3.TabIndex = 25;
            this.txtIntTemp3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtIntTemp2
            // 
            this.txtIntTemp2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtIntTemp2.Location = new System.Drawing.Point(69, 149);
            this.txtIntTemp2.Name = "txtIntTemp2";
            this.txtIntTemp2.ReadOnly = true;
            this.txtIntTemp2.Size = new System.Drawing.Size(45, 20);
            this.txtIntTemp2.TabIndex = 24;
            this.txtIntTemp2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtIntTemp1
            // 
            this.txtIntTemp1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtIntTemp1.Location = new System.Drawing.Point(69, 126);
            this.txtIntTemp1.Name = "txtIntTemp1";
            this.txtIntTemp1.ReadOnly = true;
            this.txtIntTemp1.Size = new System.Drawing.Size(45, 20);
            this.txtIntTemp1.TabIndex = 23;
            this.txtIntTemp1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIntTemp1.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // txtTotalCurrent
            // 
            this.txtTotalCurrent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalCurrent.Location = new System.Drawing.Point(69, 11);
            this.txtTotalCurrent.Name = "txtTotalCurrent";
            this.txtTotalCurrent.ReadOnly = true;
            this.txtTotalCurrent.Size = new System.Drawing.Size(45, 20);
            this.txtTotalCurrent.TabIndex = 18;
            this.txtTotalCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtExtTemp1
            // 
            this.txtExtTemp1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtExtTemp1.Location = new System.Drawing.Point(69, 195);
            this.txtExtTemp1.Name = "txtExtTemp1";
            this.txtExtTemp1.ReadOnly = true;
            this.txtExtTemp1.Size = new System.Drawing.Size(45, 20);
            this.txtExtTemp1.TabIndex = 26;
            this.txtExtTemp1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtExtTemp1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // txtIgn3
            // 
            this.txtIgn3.Location = new System.Drawing.Point(69, 103);
            this.txtIgn3.Name = "txtIgn3";
            this.txtIgn3.ReadOnly = true;
            this.txtIgn3.Size = new System.Drawing.Size(45, 20);
            this.txtIgn3.TabIndex = 22;
            this.txtIgn3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtIgn2
            // 
            this.txtIgn2.Location = new System.Drawing.Point(69, 80);
            this.txtIgn2.Name = "txtIgn2";
            this.txtIgn2.ReadOnly = true;
            this.txtIgn2.Size = new System.Drawing.Size(45, 20);
            this.txtIgn2.TabIndex = 21;
            this.txtIgn2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtIgn1
            // 
            this.txtIgn1.Location = new System.Drawing.Point(69, 57);
            this.txtIgn1.Name = "txtIgn1";
            this.txtIgn1.ReadOnly = true;
            this.txtIgn1.Size = new System.Drawing.Size(45, 20);
            this.txtIgn1.TabIndex = 20;
            this.txtIgn1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtVoltage
            // 
            this.txtVoltage.Location = new System.Drawing.Point(69, 34);
            this.txtVoltage.Name = "txtVoltage";
            this.txtVoltage.ReadOnly = true;
            this.txtVoltage.Size = new System.Drawing.Size(45, 20);
            this.txtVoltage.TabIndex = 19;
            this.txtVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelConnectionStatus
            // 
            this.labelConnectionStatus.AutoSize = true;
            this.labelConnectionStatus.Location = new System.Drawing.Point(3, 6);
            this.labelConnectionStatus.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.labelConnectionStatus.Name = "labelConnectionStatus";
            this.labelConnectionStatus.Size = new System.Drawing.Size(73, 13);
            this.labelConnectionStatus.TabIndex = 0;
            this.labelConnectionStatus.Text = "Disconnected";
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.AutoSize = true;
            this.labelSerialNumber.Location = new System.Drawing.Point(3, 28);
            this.labelSerialNumber.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new System.Drawing.Size(73, 13);
            this.labelSerialNumber.TabIndex = 0;
            this.labelSerialNumber.Text = "Serial Number";
            // 
            // flowLayoutPanelMode
            // 
            this.flowLayoutPanelMode.Controls.Add(lblMode);
            this.flowLayoutPanelMode.Controls.Add(this.cboMode);
            this.flowLayoutPanelMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelMode.Location = new System.Drawing.Point(0, 84);
            this.flowLayoutPanelMode.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelMode.Name = "flowLayoutPanelMode";
            this.flowLayoutPanelMode.Size = new System.Drawing.Size(194, 25);
            this.flowLayoutPanelMode.TabIndex = 0;
            // 
            // cboMode
            // 
            this.cboMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMode.FormattingEnabled = true;
            this.cboMode.Items.AddRange(new object[] {
            "AUTO",
            "MANUAL",
            "VALET"});
            this.cboMode.Location = new System.Drawing.Point(47, 3);
            this.cboMode.Name = "cboMode";
            this.cboMode.Size = new System.Drawing.Size(71, 21);
            this.cboMode.TabIndex = 2;
            this.cboMode.DropDown += new System.EventHandler(this.cboMode_DropDown);
            this.cboMode.SelectionChangeCommitted += new System.EventHandler(this.cboMode_SelectionChangeCommitted);
            this.cboMode.DropDownClosed += new System.EventHandler(this.cboMode_DropDownClosed);
            // 
            // flowLayoutPanelId
            // 
            flowLayoutPanelId.Controls.Add(lblId);
            flowLayoutPanelId.Controls.Add(this.cboId);
            flowLayoutPanelId.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanelId.Location = new System.Drawing.Point(0, 59);
            flowLayoutPanelId.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanelId.Name = "flowLayoutPanelId";
            flowLayoutPanelId.Size = new System.Drawing.Size(194, 25);
            flowLayoutPanelId.TabIndex = 0;
            // 
            // lblId
            // 
            lblId.AutoSize = true;
            lblId.Location = new System.Drawing.Point(3, 5);
            lblId.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            lblId.Name = "lblId";
            lblId.Size = new System.Drawing.Size(38, 13);
            lblId.TabIndex = 0;
            lblId.Text = "Unit Id";
            // 
            // cboId
            // 
            this.cboId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboId.FormattingEnabled = true;
            this.cboId.Items.AddRange(new object[] {
            "Master",
            "Slave 1",
            "Slave 2",
            "Slave 3"});
            this.cboId.Location = new System.Drawing.Point(47, 3);
            this.cboId.Name = "cboId";
            this.cboId.Size = new System.Drawing.Size(71, 21);
            this.cboId.TabIndex = 1;
            this.cboId.DropDown += new System.EventHandler(this.cboId_DropDown);
            this.cboId.SelectionChangeCommitted += new System.EventHandler(this.cboId_SelectionChangeCommitted);
            this.cboId.DropDownClosed += new System.EventHandler(this.cboId_DropDownClosed);
            // 
            // lblPin
            // 
            lblPin.Location = new System.Drawing.Point(3, 6);
            lblPin.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            lblPin.Name = "lblPin";
            lblPin.Size = new System.Drawing.Size(38, 13);
            lblPin.TabIndex = 4;
            lblPin.Text = "PIN";
            // 
            // lblMode
            // 
            lblMode.Location = new System.Drawing.Point(3, 6);
            lblMode.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            lblMode.Name = "lblMode";
            lblMode.Size = new System.Drawing.Size(38, 13);
            lblMode.TabIndex = 0;
            lblMode.Text = "Mode";
            // 
            // flowLayoutPanelGroup1_3
            // 
            flowLayoutPanelGroup1_3.Controls.Add(lblGrp1_3);
            flowLayoutPanelGroup1_3.Controls.Add(this.chkGrp1);
            flowLayoutPanelGroup1_3.Controls.Add(this.chkGrp2);
            flowLayoutPanelGroup1_3.Controls.Add(this.chkGrp3);
            flowLayoutPanelGroup1_3.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanelGroup1_3.Location = new System.Drawing.Point(0, 154);
            flowLayoutPanelGroup1_3.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanelGroup1_3.Name = "flowLayoutPanelGroup1_3";
            flowLayoutPanelGroup1_3.Size = new System.Drawing.Size(194, 20);
            flowLayoutPanelGroup1_3.TabIndex = 0;
            // 
            // lblGrp1_3
            // 
            lblGrp1_3.Location = new System.Drawing.Point(3, 3);
            lblGrp1_3.Margin = new System.Windows.Forms.Padding(3, 3, 1, 0);
            lblGrp1_3.Name = "lblGrp1_3";
            lblGrp1_3.Size = new System.Drawing.Size(68, 13);
            lblGrp1_3.TabIndex = 0;
            lblGrp1_3.Text = "Group 1-3";
            lblGrp1_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkGrp1
            // 
            this.chkGrp1.AutoSize = true;
            this.chkGrp1.Location = new System.Drawing.Point(75, 3);
            this.chkGrp1.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.chkGrp1.Name = "chkGrp1";
            this.chkGrp1.Size = new System.Drawing.Size(15, 14);
            this.chkGrp1.TabIndex = 6;
            this.chkGrp1.Tag = "";
            this.chkGrp1.UseVisualStyleBackColor = true;
            this.chkGrp1.CheckedChanged += new System.EventHandler(this.chkGrp_CheckedChanged);
            // 
            // chkGrp2
            // 
            this.chkGrp2.AutoSize = true;
            this.chkGrp2.Location = new System.Drawing.Point(94, 3);
            this.chkGrp2.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.chkGrp2.Name = "chkGrp2";
            this.chkGrp2.Size = new System.Drawing.Size(15, 14);
            this.chkGrp2.TabIndex = 7;
            this.chkGrp2.Tag = "";
            this.chkGrp2.UseVisualStyleBackColor = true;
            this.chkGrp2.CheckedChanged += new System.EventHandler(this.chkGrp_CheckedChanged);
            // 
            // chkGrp3
            // 
            this.chkGrp3.AutoSize = true;
            this.chkGrp3.Location = new System.Drawing.Point(113, 3);
            this.chkGrp3.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.chkGrp3.Name = "chkGrp3";
            this.chkGrp3.Size = new System.Drawing.Size(15, 14);
            this.chkGrp3.TabIndex = 8;
            this.chkGrp3.Tag = "";
            this.chkGrp3.UseVisualStyleBackColor = true;
            this.chkGrp3.CheckedChanged += new System.EventHandler(this.chkGrp_CheckedChanged);
            // 
            // flowLayoutPanelGroup4_6
            // 
            flowLayoutPanelGroup4_6.Controls.Add(lblGrp4_6);
            flowLayoutPanelGroup4_6.Controls.Add(this.chkGrp4);
            flowLayoutPanelGroup4_6.Controls.Add(this.chkGrp5);
            flowLayoutPanelGroup4_6.Controls.Add(this.chkGrp6);
            flowLayoutPanelGroup4_6.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanelGroup4_6.Location = new System.Drawing.Point(0, 174);
            flowLayoutPanelGroup4_6.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanelGroup4_6.Name = "flowLayoutPanelGroup4_6";
            flowLayoutPanelGroup4_6.Size = new System.Drawing.Size(194, 20);
            flowLayoutPanelGroup4_6.TabIndex = 0;
            // 
            // lblGrp4_6
            // 
            lblGrp4_6.Location = new System.Drawing.Point(3, 3);
            lblGrp4_6.Margin = new System.Windows.Forms.Padding(3, 3, 1, 0);
            lblGrp4_6.Name = "lblGrp4_6";
            lblGrp4_6.Size = new System.Drawing.Size(68, 13);
            lblGrp4_6.TabIndex = 0;
            lblGrp4_6.Text = "Group 4-6";
            lblGrp4_6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkGrp4
            // 
            this.chkGrp4.AutoSize = true;
            this.chkGrp4.Location = new System.Drawing.Point(75, 3);
            this.chkGrp4.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.chkGrp4.Name = "chkGrp4";
            this.chkGrp4.Size = new System.Drawing.Size(15, 14);
            this.chkGrp4.TabIndex = 9;
            this.chkGrp4.Tag = "";
            this.chkGrp4.UseVisualStyleBackColor = true;
            this.chkGrp4.CheckedChanged += new System.EventHandler(this.chkGrp_CheckedChanged);
            // 
            // chkGrp5
            // 
            this.chkGrp5.AutoSize = true;
            this.chkGrp5.Location = new System.Drawing.Point(94, 3);
            this.chkGrp5.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.chkGrp5.Name = "chkGrp5";
            this.chkGrp5.Size = new System.Drawing.Size(15, 14);
            this.chkGrp5.TabIndex = 10;
            this.chkGrp5.Tag = "";
            this.chkGrp5.UseVisualStyleBackColor = true;
            this.chkGrp5.CheckedChanged += new System.EventHandler(this.chkGrp_CheckedChanged);
            // 
            // chkGrp6
            // 
            this.chkGrp6.AutoSize = true;
            this.chkGrp6.Location = new System.Drawing.Point(113, 3);
            this.chkGrp6.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.chkGrp6.Name = "chkGrp6";
            this.chkGrp6.Size = new System.Drawing.Size(15, 14);
            this.chkGrp6.TabIndex = 11;
            this.chkGrp6.Tag = "";
            this.chkGrp6.UseVisualStyleBackColor = true;
            this.chkGrp6.CheckedChanged += new System.EventHandler(this.chkGrp_CheckedChanged);
            // 
            // flowLayoutPanelGroup7_9
            // 
            flowLayoutPanelGroup7_9.Controls.Add(lblGrp7_9);
            flowLayoutPanelGroup7_9.Controls.Add(this.chkGrp7);
            flowLayoutPanelGroup7_9.Controls.Add(this.chkGrp8);
            flowLayoutPanelGroup7_9.Controls.Add(this.chkGrp9);
            flowLayoutPanelGroup7_9.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanelGroup7_9.Location = new System.Drawing.Point(0, 194);
            flowLayoutPanelGroup7_9.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanelGroup7_9.Name = "flowLayoutPanelGroup7_9";
            flowLayoutPanelGroup7_9.Size = new System.Drawing.Size(194, 20);
            flowLayoutPanelGroup7_9.TabIndex = 0;
            // 
            // lblGrp7_9
            // 
            lblGrp7_9.Location = new System.Drawing.Point(3, 3);
            lblGrp7_9.Margin = new System.Windows.Forms.Padding(3, 3, 1, 0);
            lblGrp7_9.Name = "lblGrp7_9";
            lblGrp7_9.Size = new System.Drawing.Size(68, 13);
            lblGrp7_9.TabIndex = 9;
            lblGrp7_9.Text = "Group 7-9";
            lblGrp7_9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkGrp7
            // 
            this.chkGrp7.AutoSize = true;
            this.chkGrp7.Location = new System.Drawing.Point(75, 3);
            this.chkGrp7.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.chkGrp7.Name = "chkGrp7";
            this.chkGrp7.Size = new System.Drawing.Size(15, 14);
            this.chkGrp7.TabIndex = 12;
            this.chkGrp7.Tag = "";
            this.chkGrp7.UseVisualStyleBackColor = true;
            this.chkGrp7.CheckedChanged += new System.EventHandler(this.chkGrp_CheckedChanged);
            // 
            // chkGrp8
            // 
            this.chkGrp8.AutoSize = true;
            this.chkGrp8.Location = new System.Drawing.Point(94, 3);
            this.chkGrp8.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.chkGrp8.Name = "chkGrp8";
            this.chkGrp8.Size = new System.Drawing.Size(15, 14);
            this.chkGrp8.TabIndex = 13;
            this.chkGrp8.Tag = "";
            this.chkGrp8.UseVisualStyleBackColor = true;
            this.chkGrp8.CheckedChanged += new System.EventHandler(this.chkGrp_CheckedChanged);
            // 
            // chkGrp9
            // 
            this.chkGrp9.AutoSize = true;
            this.chkGrp9.Location = new System.Drawing.Point(113, 3);
            this.chkGrp9.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.chkGrp9.Name = "chkGrp9";
            this.chkGrp9.Size = new System.Drawing.Size(15, 14);
            this.chkGrp9.TabIndex = 14;
            this.chkGrp9.Tag = "";
            this.chkGrp9.UseVisualStyleBackColor = true;
            this.chkGrp9.CheckedChanged += new System.EventHandler(this.chkGrp_CheckedChanged);
            // 
            // flowLayoutPanelGroup10_12
            // 
            flowLayoutPanelGroup10_12.Controls.Add(lblGrp10_12);
            flowLayoutPanelGroup10_12.Controls.Add(this.chkGrp10);
            flowLayoutPanelGroup10_12.Controls.Add(this.chkGrp11);
            flowLayoutPanelGroup10_12.Controls.Add(this.chkGrp12);
            flowLayoutPanelGroup10_12.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanelGroup10_12.Location = new System.Drawing.Point(0, 214);
            flowLayoutPanelGroup10_12.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanelGroup10_12.Name = "flowLayoutPanelGroup10_12";
            flowLayoutPanelGroup10_12.Size = new System.Drawing.Size(194, 20);
            flowLayoutPanelGroup10_12.TabIndex = 5;
            // 
            // lblGrp10_12
            // 
            lblGrp10_12.Location = new System.Drawing.Point(3, 3);
            lblGrp10_12.Margin = new System.Windows.Forms.Padding(3, 3, 1, 0);
            lblGrp10_12.Name = "lblGrp10_12";
            lblGrp10_12.Size = new System.Drawing.Size(68, 13);
            lblGrp10_12.TabIndex = 12;
            lblGrp10_12.Text = "Group 10-12";
            lblGrp10_12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkGrp10
            // 
            this.chkGrp10.AutoSize = true;
            this.chkGrp10.Location = new System.Drawing.Point(75, 3);
            this.chkGrp10.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.chkGrp10.Name = "chkGrp10";
            this.chkGrp10.Size = new System.Drawing.Size(15, 14);
            this.chkGrp10.TabIndex = 15;
            this.chkGrp10.Tag = "";
            this.chkGrp10.UseVisualStyleBackColor = true;
            this.chkGrp10.CheckedChanged += new System.EventHandler(this.chkGrp_CheckedChanged);
            // 
            // chkGrp11
            // 
            this.chkGrp11.AutoSize = true;
            this.chkGrp11.Location = new System.Drawing.Point(94, 3);
            this.chkGrp11.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.chkGrp11.Name = "chkGrp11";
            this.chkGrp11.Size = new System.Drawing.Size(15, 14);
            this.chkGrp11.TabIndex = 16;
            this.chkGrp11.Tag = "";
            this.chkGrp11.UseVisualStyleBackColor = true;
            this.chkGrp11.CheckedChanged += new System.EventHandler(this.chkGrp_CheckedChanged);
            // 
            // chkGrp12
            // 
            this.chkGrp12.AutoSize = true;
            this.chkGrp12.Location = new System.Drawing.Point(113, 3);
            this.chkGrp12.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.chkGrp12.Name = "chkGrp12";
            this.chkGrp12.Size = new System.Drawing.Size(15, 14);
            this.chkGrp12.TabIndex = 17;
            this.chkGrp12.Tag = "";
            this.chkGrp12.UseVisualStyleBackColor = true;
            this.chkGrp12.CheckedChanged += new System.EventHandler(this.chkGrp_CheckedChanged);
            // 
            // labelBluetooth
            // 
            labelBluetooth.Location = new System.Drawing.Point(0, 3);
            labelBluetooth.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            labelBluetooth.Name = "labelBluetooth";
            labelBluetooth.Size = new System.Drawing.Size(54, 13);
            labelBluetooth.TabIndex = 0;
            labelBluetooth.Text = "Bluetooth:";
            // 
            // lblCurrent
            // 
            lblCurrent.AutoSize = true;
            lblCurrent.Location = new System.Drawing.Point(28, 14);
            lblCurrent.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblCurrent.Name = "lblCurrent";
            lblCurrent.Size = new System.Drawing.Size(41, 13);
            lblCurrent.TabIndex = 0;
            lblCurrent.Text = "Current";
            // 
            // lblCurrentUnit
            // 
            lblCurrentUnit.AutoSize = true;
            lblCurrentUnit.Location = new System.Drawing.Point(114, 14);
            lblCurrentUnit.Name = "lblCurrentUnit";
            lblCurrentUnit.Size = new System.Drawing.Size(14, 13);
            lblCurrentUnit.TabIndex = 0;
            lblCurrentUnit.Text = "A";
            // 
            // lblBat
            // 
            lblBat.AutoSize = true;
            lblBat.Location = new System.Drawing.Point(29, 37);
            lblBat.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblBat.Name = "lblBat";
            lblBat.Size = new System.Drawing.Size(40, 13);
            lblBat.TabIndex = 0;
            lblBat.Text = "Battery";
            // 
            // lblBatUnit
            // 
            lblBatUnit.AutoSize = true;
            lblBatUnit.Location = new System.Drawing.Point(114, 37);
            lblBatUnit.Name = "lblBatUnit";
            lblBatUnit.Size = new System.Drawing.Size(14, 13);
            lblBatUnit.TabIndex = 0;
            lblBatUnit.Text = "V";
            // 
            // lblIgn1
            // 
            lblIgn1.AutoSize = true;
            lblIgn1.Location = new System.Drawing.Point(19, 60);
            lblIgn1.Name = "lblIgn1";
            lblIgn1.Size = new System.Drawing.Size(50, 13);
            lblIgn1.TabIndex = 0;
            lblIgn1.Text = "Ignition 1";
            // 
            // lblIgn1Unit
            // 
            lblIgn1Unit.AutoSize = true;
            lblIgn1Unit.Location = new System.Drawing.Point(114, 60);
            lblIgn1Unit.Name = "lblIgn1Unit";
            lblIgn1Unit.Size = new System.Drawing.Size(14, 13);
            lblIgn1Unit.TabIndex = 0;
            lblIgn1Unit.Text = "V";
            // 
            // lblIgn2
            // 
            lblIgn2.AutoSize = true;
            lblIgn2.Location = new System.Drawing.Point(19, 83);
            lblIgn2.Name = "lblIgn2";
            lblIgn2.Size = new System.Drawing.Size(50, 13);
            lblIgn2.TabIndex = 0;
            lblIgn2.Text = "Ignition 2";
            // 
            // lblIgn2Unit
            // 
            lblIgn2Unit.AutoSize = true;
            lblIgn2Unit.Location = new System.Drawing.Point(114, 83);
            lblIgn2Unit.Name = "lblIgn2Unit";
            lblIgn2Unit.Size = new System.Drawing.Size(14, 13);
            lblIgn2Unit.TabIndex = 0;
            lblIgn2Unit.Text = "V";
            // 
            // lblIgn3
            // 
            lblIgn3.AutoSize = true;
            lblIgn3.Location = new System.Drawing.Point(19, 106);
            lblIgn3.Name = "lblIgn3";
            lblIgn3.Size = new System.Drawing.Size(50, 13);
            lblIgn3.TabIndex = 0;
            lblIgn3.Text = "Ignition 3";
            // 
            // lblIgn3Unit
            // 
            lblIgn3Unit.AutoSize = true;
            lblIgn3Unit.Location = new System.Drawing.Point(114, 106);
            lblIgn3Unit.Name = "lblIgn3Unit";
            lblIgn3Unit.Size = new System.Drawing.Size(14, 13);
            lblIgn3Unit.TabIndex = 0;
            lblIgn3Unit.Text = "V";
            // 
            // lblIntTemp1
            // 
            lblIntTemp1.AutoSize = true;
            lblIntTemp1.Location = new System.Drawing.Point(8, 129);
            lblIntTemp1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblIntTemp1.Name = "lblIntTemp1";
            lblIntTemp1.Size = new System.Drawing.Size(61, 13);
            lblIntTemp1.TabIndex = 0;
            lblIntTemp1.Text = "Int. Temp 1";
            lblIntTemp1.Click += new System.EventHandler(this.label18_Click);
            // 
            // lblIntTemp1Unit
            // 
            lblIntTemp1Unit.AutoSize = true;
            lblIntTemp1Unit.Location = new System.Drawing.Point(114, 129);
            lblIntTemp1Unit.Name = "lblIntTemp1Unit";
            lblIntTemp1Unit.Size = new System.Drawing.Size(14, 13);
            lblIntTemp1Unit.TabIndex = 0;
            lblIntTemp1Unit.Text = "C";
            lblIntTemp1Unit.Click += new System.EventHandler(this.label19_Click);
            // 
            // lblIntTemp2
            // 
            lblIntTemp2.AutoSize = true;
            lblIntTemp2.Location = new System.Drawing.Point(8, 152);
            lblIntTemp2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblIntTemp2.Name = "lblIntTemp2";
            lblIntTemp2.Size = new System.Drawing.Size(61, 13);
            lblIntTemp2.TabIndex = 0;
            lblIntTemp2.Text = "Int. Temp 2";
            // 
            // lblIntTemp2Unit
            // 
            lblIntTemp2Unit.AutoSize = true;
            lblIntTemp2Unit.Location = new System.Drawing.Point(114, 152);
            lblIntTemp2Unit.Name = "lblIntTemp2Unit";
            lblIntTemp2Unit.Size = new System.Drawing.Size(14, 13);
            lblIntTemp2Unit.TabIndex = 0;
            lblIntTemp2Unit.Text = "C";
            lblIntTemp2Unit.Click += new System.EventHandler(this.label10_Click);
            // 
            // lblIntTemp3
            // 
            lblIntTemp3.AutoSize = true;
            lblIntTemp3.Location = new System.Drawing.Point(8, 175);
            lblIntTemp3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblIntTemp3.Name = "lblIntTemp3";
            lblIntTemp3.Size = new System.Drawing.Size(61, 13);
            lblIntTemp3.TabIndex = 0;
            lblIntTemp3.Text = "Int. Temp 3";
            // 
            // lblIntTemp3Unit
            // 
            lblIntTemp3Unit.AutoSize = true;
            lblIntTemp3Unit.Location = new System.Drawing.Point(114, 175);
            lblIntTemp3Unit.Name = "lblIntTemp3Unit";
            lblIntTemp3Unit.Size = new System.Drawing.Size(14, 13);
            lblIntTemp3Unit.TabIndex = 0;
            lblIntTemp3Unit.Text = "C";
            // 
            // lblExtTemp1
            // 
            lblExtTemp1.AutoSize = true;
            lblExtTemp1.Location = new System.Drawing.Point(14, 198);
            lblExtTemp1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblExtTemp1.Name = "lblExtTemp1";
            lblExtTemp1.Size = new System.Drawing.Size(55, 13);
            lblExtTemp1.TabIndex = 0;
            lblExtTemp1.Text = "Ext. Temp";
            lblExtTemp1.Click += new System.EventHandler(this.label1_Click);
            // 
            // lblExtTemp1Unit
            // 
            lblExtTemp1Unit.AutoSize = true;
            lblExtTemp1Unit.Location = new System.Drawing.Point(114, 198);
            lblExtTemp1Unit.Name = "lblExtTemp1Unit";
            lblExtTemp1Unit.Size = new System.Drawing.Size(14, 13);
            lblExtTemp1Unit.TabIndex = 0;
            lblExtTemp1Unit.Text = "C";
            // 
            // lblIgn1DurUnit
            // 
            lblIgn1DurUnit.AutoSize = true;
            lblIgn1DurUnit.Location = new System.Drawing.Point(172, 60);
            lblIgn1DurUnit.Name = "lblIgn1DurUnit";
            lblIgn1DurUnit.Size = new System.Drawing.Size(12, 13);
            lblIgn1DurUnit.TabIndex = 0;
            lblIgn1DurUnit.Text = "s";
            // 
            // lblIgnitionDuration
            // 
            lblIgnitionDuration.AutoSize = true;
            lblIgnitionDuration.Location = new System.Drawing.Point(128, 37);
            lblIgnitionDuration.Name = "lblIgnitionDuration";
            lblIgnitionDuration.Size = new System.Drawing.Size(61, 13);
            lblIgnitionDuration.TabIndex = 0;
            lblIgnitionDuration.Text = "Duration (s)";
            // 
            // lblIgn2DurUnit
            // 
            lblIgn2DurUnit.AutoSize = true;
            lblIgn2DurUnit.Location = new System.Drawing.Point(172, 83);
            lblIgn2DurUnit.Name = "lblIgn2DurUnit";
            lblIgn2DurUnit.Size = new System.Drawing.Size(12, 13);
            lblIgn2DurUnit.TabIndex = 0;
            lblIgn2DurUnit.Text = "s";
            // 
            // lblIgn3DurUnit
            // 
            lblIgn3DurUnit.AutoSize = true;
            lblIgn3DurUnit.Location = new System.Drawing.Point(172, 106);
            lblIgn3DurUnit.Name = "lblIgn3DurUnit";
            lblIgn3DurUnit.Size = new System.Drawing.Size(12, 13);
            lblIgn3DurUnit.TabIndex = 0;
            lblIgn3DurUnit.Text = "s";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(274, 19);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(57, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Current (A)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(366, 19);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Status";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(442, 19);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Fuse Rating (A)";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(525, 19);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(46, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "I² t (A² s)";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(575, 19);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Protect";
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.runToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1168, 24);
            this.menuStrip1.TabIndex = 29;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveConfigXMLToolStripMenuItem,
            this.loadConfigxmlToolStripMenuItem,
            this.factoryResetToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // saveConfigXMLToolStripMenuItem
            // 
            this.saveConfigXMLToolStripMenuItem.Name = "saveConfigXMLToolStripMenuItem";
            this.saveConfigXMLToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.saveConfigXMLToolStripMenuItem.Text = "Save Config (*.xml)";
            this.saveConfigXMLToolStripMenuItem.Click += new System.EventHandler(this.saveConfigXMLToolStripMenuItem_Click);
            // 
            // loadConfigxmlToolStripMenuItem
            // 
            this.loadConfigxmlToolStripMenuItem.Name = "loadConfigxmlToolStripMenuItem";
            this.loadConfigxmlToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.loadConfigxmlToolStripMenuItem.Text = "Load Config (*.xml)";
            this.loadConfigxmlToolStripMenuItem.Click += new System.EventHandler(this.loadConfigxmlToolStripMenuItem_Click);
            // 
            // factoryResetToolStripMenuItem
            // 
            this.factoryResetToolStripMenuItem.Name = "factoryResetToolStripMenuItem";
            this.factoryResetToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.factoryResetToolStripMenuItem.Text = "Factory Reset";
            this.factoryResetToolStripMenuItem.Click += new System.EventHandler(this.factoryResetToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.networkSettingsToolStripMenuItem,
            this.switchBoardToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // networkSettingsToolStripMenuItem
            // 
            this.networkSettingsToolStripMenuItem.Name = "networkSettingsToolStripMenuItem";
            this.networkSettingsToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.networkSettingsToolStripMenuItem.Text = "Network";
            this.networkSettingsToolStripMenuItem.Click += new System.EventHandler(this.networkSettingsToolStripMenuItem_Click);
            // 
            // switchBoardToolStripMenuItem
            // 
            this.switchBoardToolStripMenuItem.Name = "switchBoardToolStripMenuItem";
            this.switchBoardToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.switchBoardToolStripMenuItem.Text = "Switch Board";
            this.switchBoardToolStripMenuItem.Click += new System.EventHandler(this.switchBoardToolStripMenuItem_Click);
            // 
            // runToolStripMenuItem
            // 
            this.runToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stopToolStripMenuItem,
            this.startupToolStripMenuItem,
            this.shutdownToolStripMenuItem});
            this.runToolStripMenuItem.Name = "runToolStripMenuItem";
            this.runToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.runToolStripMenuItem.Text = "Run";
            // 
            // stopToolStripMenuItem
            // 
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.stopToolStripMenuItem.Text = "Stop";
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.stopToolStripMenuItem_Click);
            // 
            // startupToolStripMenuItem
            // 
            this.startupToolStripMenuItem.Name = "startupToolStripMenuItem";
            this.startupToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.startupToolStripMenuItem.Text = "Startup";
            this.startupToolStripMenuItem.Click += new System.EventHandler(this.startupToolStripMenuItem_Click);
            // 
            // shutdownToolStripMenuItem
            // 
            this.shutdownToolStripMenuItem.Name = "shutdownToolStripMenuItem";
            this.shutdownToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.shutdownToolStripMenuItem.Text = "Shutdown";
            this.shutdownToolStripMenuItem.Click += new System.EventHandler(this.shutdownToolStripMenuItem_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1168, 518);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormMain";
            this.Text = "Intelligent Power Distribution System v1.4 (Brisanix Inc.)";
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.ScriptTabBox.ResumeLayout(false);
            this.startup.ResumeLayout(false);
            this.shutdown.ResumeLayout(false);
            this.valetStartup.ResumeLayout(false);
            this.valetShutdown.ResumeLayout(false);
            this.tableLayoutPanelCenterRows.ResumeLayout(false);
            this.tableLayoutPanelCenterRows.PerformLayout();
            this.flowLayoutPanelPin.ResumeLayout(false);
            this.flowLayoutPanelPin.PerformLayout();
            this.flowLayoutPanelBluetooth.ResumeLayout(false);
            this.flowLayoutPanelBluetooth.PerformLayout();
            this.groupVoltages.ResumeLayout(false);
            this.groupVoltages.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIgn3Dur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIgn2Dur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numIgn1Dur)).EndInit();
            this.flowLayoutPanelMode.ResumeLayout(false);
            this.tableLayoutPanelRightRows.ResumeLayout(false);
            this.flowLayoutPanelScriptBtnsTop.ResumeLayout(false);
            this.flowLayoutPanelScriptBtnsBottom.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupChannels.ResumeLayout(false);
            this.groupChannels.PerformLayout();
            flowLayoutPanelId.ResumeLayout(false);
            flowLayoutPanelId.PerformLayout();
            flowLayoutPanelGroup1_3.ResumeLayout(false);
            flowLayoutPanelGroup1_3.PerformLayout();
            flowLayoutPanelGroup4_6.ResumeLayout(false);
            flowLayoutPanelGroup4_6.PerformLayout();
            flowLayoutPanelGroup7_9.ResumeLayout(false);
            flowLayoutPanelGroup7_9.PerformLayout();
            flowLayoutPanelGroup10_12.ResumeLayout(false);
            flowLayoutPanelGroup10_12.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// The Run menu items reuse the button handlers, so the menu and the buttons behave the
        /// same.
        /// </summary>
        private void startupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonStartup_Click(sender, e);
        }

        private void shutdownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonShutdown_Click(sender, e);
        }

        private void stopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonStop_Click(sender, e);
        }
        private unsafe void buttonStop_Click(object sender, EventArgs e)
        {
            dev->abortScripts();
        }
        /// <summary>
        /// The index follows the item order AUTO=0, MANUAL=1, VALET=2. Reordering the items changes
        /// the value sent to setMode.
        /// </summary>
        private void cboMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            setMode(cboMode.SelectedIndex);
        }
        private void cboMode_DropDown(object sender, EventArgs e)
        {
            modeChange_ = true;
        }
        private void cboMode_DropDownClosed(object sender, EventArgs e)
        {
            modeChange_ = false;
        }
        private void btnLoadScript_Click(object sender, EventArgs e)
        {
            loadScript();
        }

        /// <summary>
        /// For serial 1234 the label shows "Serial Number:" on one line and "1234" on the next.
        /// </summary>
        private void setSerialText(uint serial)
        {
            labelSerialNumber.Text = string.Format("Serial Number:{0}{1}", Environment.NewLine, serial);
        }
        private unsafe void switchBoardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A disposed window cannot be shown again, so a closed window is recreated. An open
            // one is only brought forward, which keeps at most one instance alive.
            if ((sbc_ == null) || (sbc_.IsDisposed))
            {
                //If it hasn't been allocated, or has been disposed open the window
                sbc_ = new SwitchBoardConfig(dev);
                sbc_.Show();
            }
            else
            {
                //Bring focus to configuration window
                sbc_.Show();
                sbc_.BringToFront();
            } 
        }
        /// <summary>
        /// Every change rebuilds the whole mask from all twelve boxes. chkGrp1 is bit 0 and
        /// chkGrp12 is bit 11. With boxes 1 and 12 ticked: 1 | 1&lt;&lt;11 = 0x801 = 2049.
        /// </summary>
        private unsafe void chkGrp_CheckedChanged(object sender, EventArgs e)
        {
            int grp1 = chkGrp1.Checked ? (1) : (0);
            int grp2 = chkGrp2.Checked ? (1) : (0);
            int grp3 = chkGrp3.Checked ? (1) : (0);
            int grp4 = chkGrp4.Checked ? (1) : (0);
            int grp5 = chkGrp5.Checked ? (1) : (0);
            int grp6 = chkGrp6.Checked ? (1) : (0);
            int grp7 = chkGrp7.Checked ? (1) : (0);
            int grp8 = chkGrp8.Checked ? (1) : (0);
            int grp9 = chkGrp9.Checked ? (1) : (0);
            int grp10 = chkGrp10.Checked ? (1) : (0);
            int grp11 = chkGrp11.Checked ? (1) : (0);
            int grp12 = chkGrp12.Checked ? (1) : (0);
            dev->setGroupMask((ushort)
                (grp1 << 0 |
                    grp2 << 1 |
                    grp3 << 2 |
                    grp4 << 3 |
                    grp5 << 4 |
                    grp6 << 5 |
                    grp7 << 6 |
                    grp8 << 7 |
                    grp9 << 8 |
                    grp10 << 9 |
                    grp11 << 10 |
                    grp12 << 11)
            );
        }
        private unsafe void cboId_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Index 0 is Master and indices 1–3 are Slave 1–3. The index is sent as the unit id.
            dev->setUnitId((byte)cboId.SelectedIndex);
        }

        private void cboId_DropDown(object sender, EventArgs e)
        {
            idChange_ = true;
        }

        private void cboId_DropDownClosed(object sender, EventArgs e)
        {
            idChange_ = false;
        }

        private unsafe void setPin()
        {
            uint value;
            // Text that fails to parse, such as "abc" or "-1", or a value above 9999, is ignored
            // without writing or showing a message.
            if (uint.TryParse(txtPin.Text, out value))
            {
                if (value <= 9999)
                { 
                    dev->writePin(packPin(value));
                }
            }
        }

        /// <summary>
        /// Splits the value into four decimal digits, one per byte, with the highest digit in
        /// bytes[0]. On a little-endian machine, 1234 gives bytes {1,2,3,4}, which read back as
        /// 0x04030201.
        /// </summary>
        private static uint packPin(uint value)
        {
            int i;
            byte[] bytes = new byte[4];
            for (i = 3; i >= 0; --i)
            {
                bytes[i] = (byte)(value % 10);
                value = value / 10;
            }
            return BitConverter.ToUInt32(bytes, 0);
        }

        /// <summary>
        /// Shows the unit's PIN: the text first, so that ticking the box then writes the same
        /// PIN back rather than "0000".
        /// </summary>
        private unsafe void updatePin()
        {
            // uint.MaxValue means no PIN is set. Otherwise each byte is turned into its decimal
            // text and joined, so 0x04030201 becomes "1234".
            uint pin = dev->readPin();
            if (pin != uint.MaxValue)
                txtPin.Text = string.Concat(BitConverter.GetBytes(pin));
            chkPin.Checked = pin != uint.MaxValue;
        }

        private void txtPin_TextChanged(object sender, EventArgs e)
        {
            // Edits go to the device on every keystroke while the box is ticked. A partial "12" is
            // written as digits 0,0,1,2.
            if (chkPin.Checked)
                setPin();
        }

        private void txtPin_Enter(object sender, EventArgs e)
        {
            pinChange_ = true;
        }

        private void txtPin_Leave(object sender, EventArgs e)
        {
            pinChange_ = false;
        }

        private unsafe void chkPin_CheckedChanged(object sender, EventArgs e)
        {
            if (chkPin.Checked)
            {
                // Assigning "0000" raises TextChanged, which already calls setPin because Checked
                // is true. The following call writes the PIN again.
                if (txtPin.TextLength == 0) txtPin.Text = "0000";
                setPin();
            }
            else
            {
                // Writes the same no-PIN value that updatePin checks for.
                dev->writePin(uint.MaxValue);
            }
            // Re-reads the PIN so the text and tick show what the device actually holds. If the
            // tick state changes here, this handler runs again.
            updatePin();
        }

        private unsafe void checkBoxEnableBluetooth_CheckedChanged(object sender, EventArgs e)
        {
            dev->enableBluetooth(checkBoxEnableBluetooth.Checked);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private unsafe void numIgnDur_ValueChanged(object sender, EventArgs e)
        {
            // Changing any one spinner sends all three values. The 0–600 range fits in a ushort,
            // so ToUInt16 cannot overflow here.
            dev->writeIgnitionDuration(decimal.ToUInt16(numIgn1Dur.Value), decimal.ToUInt16(numIgn2Dur.Value), decimal.ToUInt16(numIgn3Dur.Value));
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally block ensures base.Dispose(true) runs even if cleanUp throws.
                try
                {
                    cleanUp();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // On the finalizer path, cleanUp is skipped and only the base disposal runs.
                base.Dispose(false);
            }
        }
    }
}
