// Stand-in for the IP address control library (DataspeedIPAddressControlLib), which no package
// registry serves: a text box that holds a dotted IPv4 address, with the members that
// IPSettingsForm sets. A blank or unreadable field reads as 0.
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace DataspeedIPAddressControlLib
{
    public class IPAddressControl : TextBox
    {
        public bool AllowInternalTab { get; set; }

        public bool AutoHeight { get; set; }

        public IPAddress IPAddress
        {
            get
            {
                string[] fields = Text.Split('.');
                byte[] bytes = new byte[4];
                for (int i = 0; i < 4 && i < fields.Length; i++)
                    byte.TryParse(fields[i].Trim(), out bytes[i]);
                return new IPAddress(bytes);
            }
            set
            {
                Text = value == null ? "..." : value.ToString();
            }
        }
    }
}
