/*
 * Dialog for editing IPv4 settings (address, subnet mask, gateway, two DNS servers), an LCM
 * address and port, and a DHCP flag. Values go in through the full constructor or the setters, and
 * the getters read whatever the controls currently hold. The OK and Cancel buttons close the
 * dialog with their DialogResult. The port box is filtered on every text change.
 */
using System;
using System.Windows.Forms;
using System.Net;

namespace PowerDistributionGUI
{
    public partial class IPSettingsForm : Form
    {
        public IPSettingsForm(IPAddress ipAddress, IPAddress subnet, IPAddress gateway,
            IPAddress dns1, IPAddress dns2,
            IPAddress lcmIPAddress, UInt16 lcmPort,
            bool dhcp)
        {
            // InitializeComponent must run before the assignments below, because it creates the
            // controls they write to.
            InitializeComponent();
            ipaIPAddress.IPAddress = ipAddress;
            ipaSubnet.IPAddress = subnet;
            ipaGateway.IPAddress = gateway;
            ipaDNS1.IPAddress = dns1;
            ipaDNS2.IPAddress = dns2;
            ipaLcmIP.IPAddress = lcmIPAddress;
            txtLcmPort.Text = lcmPort.ToString();
            chkDhcp.Checked = dhcp;
        }

        /// <summary>
        /// Leaves every control at its designer default, so callers fill the fields through the
        /// setters.
        /// </summary>
        public IPSettingsForm()
        {
            InitializeComponent();
        }

        public IPAddress getIPAddress()
        {
            return ipaIPAddress.IPAddress;
        }

        public IPAddress getSubnet()
        {
            return ipaSubnet.IPAddress;
        }

        public IPAddress getGateway()
        {
            return ipaGateway.IPAddress;
        }

        public IPAddress getDNS1()
        {
            return ipaDNS1.IPAddress;
        }

        public IPAddress getDNS2()
        {
            return ipaDNS2.IPAddress;
        }

        public IPAddress getLcmAddress()
        {
            return ipaLcmIP.IPAddress;
        }

        public UInt16 getLcmPort()
        {
            // If the text is empty or outside 0–65535, TryParse fails and port stays 0. For
            // example, "70000" returns 0.
            UInt16 port;
            UInt16.TryParse(txtLcmPort.Text, out port);
            return port;
        }

        public bool getDhcp()
        {
            return chkDhcp.Checked;
        }

        public void setIPAddress(IPAddress address)
        {
            ipaIPAddress.IPAddress = address;
        }

        public void setSubnet(IPAddress address)
        {
            ipaSubnet.IPAddress = address;
        }

        public void setGateway(IPAddress address)
        {
            ipaGateway.IPAddress = address;
        }

        public void setDNS1(IPAddress address)
        {
            ipaDNS1.IPAddress = address;
        }

        public void setDNS2(IPAddress address)
        {
            ipaDNS2.IPAddress = address;
        }

        public void setLcmAddress(IPAddress address)
        {
            ipaLcmIP.IPAddress = address;
        }

        public void setLcmPort(UInt16 port)
        {
            txtLcmPort.Text = port.ToString();
        }

        public void setDhcp(bool dhcp)
        {
            chkDhcp.Checked = dhcp;
        }

        /// <summary>
        /// Runs on every edit. When the text does not parse as Int16, it keeps only the digit
        /// characters, so "12a3" becomes "123".
        /// </summary>
        private void txtLcmPort_TextChanged(object sender, EventArgs e)
        {
            Int16 port;
            if (!Int16.TryParse(txtLcmPort.Text, out port))
            {
                string newPort = "";
                char[] userPort = txtLcmPort.Text.ToCharArray();
                for (int i = 0; i < userPort.Length; i++)
                {
                    char portChar = userPort[i];
                    if (char.IsDigit(portChar))
                        newPort += portChar;
                }
                txtLcmPort.Text = newPort;
                // Assigning Text moves the caret to the start, so this puts it back after the last
                // kept digit and typing continues at the end.
                txtLcmPort.SelectionStart = newPort.Length;
            }
        }
    }
}
