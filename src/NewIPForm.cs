/*
 * A dialog that edits one device's network settings. The caller sets the public fields, and the
 * Shown handler copies them into the controls. On OK, the name is checked and the edited values
 * are written back to the owning Form1, while the password stays in Pass for the caller to read.
 * The default-name checkbox builds a name from the device ID and serial number.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace FindIP
{
    public partial class NewIPForm : Form
    {
        /// <summary>
        /// Passed to Devices.FindSnName to get the prefix of the default name.
        /// </summary>
        public uint ID = 0;
        public string IP = "192.168.0.10";
        public string SubnetMask = "255.255.255.0";
        public string Gateway = "192.168.0.1";
        public string MAC = "00-01-02-03-04-05";
        public string Type = "Type";
        public string SN = "4495";
        public string NBName = "ENIP2N4495";
        public bool NBDefault = true;
        public bool DHCPEnable;
        public string Pass = "admin";

        public NewIPForm()
        {
           
            InitializeComponent();
            // Replaces the type-only data source set in InitializeComponent with the Locale.NewIP
            // instance, so bound captions show its strings.
            LocaleBindingSource.DataSource = Locale.NewIP;
        }

        private void BtOK_Click(object sender, EventArgs e)
        {
            // If the owner is not a Form1, nothing is stored and the dialog closes with Cancel.
            Form1 owner = Owner as Form1;
            if (owner != null)
            {
                if (tbName.Text == "")
                {
                    MessageBox.Show(Locale.NewIP.NBNameCantBeEmpty, Locale.Brand.ProgrammName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // A name made only of digits, such as "1234", is rejected; "12A" passes because
                // one character falls outside '0'..'9'.
                bool allDigits = true;
                for (int i = 0; i < tbName.Text.Length; i++)
                {
                    if ((tbName.Text[i] < '0') || (tbName.Text[i] > '9'))
                    {
                        allDigits = false;
                    }
                }
                if (allDigits)
                {
                    MessageBox.Show(Locale.NewIP.NBNameCantContainOnlyNumbers, Locale.Brand.ProgrammName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                owner.NewIP = tbIP.Text;
                owner.NewSubnetMask = tbSubnetMask.Text;
                owner.NewGateway = tbGateway.Text;
                owner.NewNBName = tbName.Text;
                owner.NewDHCP = cbDHCP.Checked;
                owner.NewDefaultName = cbDefaultName.Checked;
                owner.SelectedMAC = MAC;
                // The password is not handed to the owner; the caller reads Pass after an OK
                // result.
                Pass = tbPass.Text;
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
            Close();
        }
 
        /// <summary>
        /// Runs after construction, so fields the caller sets before showing the form still reach
        /// the controls. The checkbox is set last: changing it to true raises CheckedChanged and
        /// replaces the name just loaded.
        /// </summary>
        private void NewIPForm_Shown(object sender, EventArgs e)
        {
            lbID.Text = Type;
            lbSN.Text = SN;
            lbMAC.Text = MAC;
            tbIP.Text = IP;
            tbSubnetMask.Text = SubnetMask;
            tbGateway.Text = Gateway;
            tbName.Text = NBName;
            tbPass.Text = Pass;
            cbDHCP.Checked = DHCPEnable;
            cbDefaultName.Checked = NBDefault;
        }

        private void BtCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void BtPing_Click(object sender, EventArgs e)
        {
            System.Net.IPAddress address;
            if (!System.Net.IPAddress.TryParse(tbIP.Text, out address))
            {
                return;
            }
            // The address is re-formatted by IPAddress, so only parsed text reaches the command
            // line; -t keeps pinging until the console window is closed.
            Process.Start("cmd.exe", "/C ping " + address + " -t");
        }

        private void TbName_KeyPress(object sender, KeyPressEventArgs e)
        {

            char keyChar = e.KeyChar;
            // Upper-casing lets lowercase letters pass the A-Z test; code 8 (backspace) is also
            // let through.
            keyChar = keyChar.ToString().ToUpper()[0];

            if ((((keyChar >= 'A' && keyChar <= 'Z') || (keyChar >= '0' && keyChar <= '9')) || (keyChar == '-')) || (keyChar == 8))
            {
                return;
            }
            e.Handled = true;
        }

        private void CbDefaultName_CheckedChanged(object sender, EventArgs e)
        {
            if (cbDefaultName.Checked)
            {
                tbName.Enabled = false;
                uint sn;
                if (!uint.TryParse(SN, out sn))
                {
                    // An unparsable SN becomes uint.MaxValue, which is above the eight-digit
                    // limit. For example, SN "4495" gives prefix+"N4495", while "abc" gives
                    // prefix+"NNOSET".
                    sn = uint.MaxValue;
                }
                string namePrefix = Devices.FindSnName(ID);
                if (sn > 99999999)
                {
                    tbName.Text = namePrefix + "NNOSET";
                }
                else
                {
                    tbName.Text = namePrefix + "N" + sn;
                }

            }
            else
            {
                tbName.Enabled = true;
                // Restores the caller-supplied NBName, not text typed before the box was checked.
                tbName.Text = NBName;
            }
        }
    }
}
