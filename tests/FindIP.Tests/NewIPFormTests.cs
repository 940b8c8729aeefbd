/*
 * Tests NewIPForm alone, without a network. Open sets the dialog's fields and its owner, then
 * calls the Shown handler directly, so the boxes fill without the window ever being shown. Tests
 * then read the boxes by name or press OK through BtOK_Click. OK is expected either to refuse the
 * name with one message box or to write every value into the owning Form1's New* properties and
 * SelectedMAC.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace FindIP.Tests
{
    public class NewIPFormTests
    {
        /// <summary>
        /// Devices maps this ID to ENCM-3.5 and to the Encm family prefix.
        /// </summary>
        const uint Encm35 = 0x32F4E33C;

        static NewIPForm Open(Form1 owner, uint id, string sn, bool nbDefault)
        {
            // The locale is chosen before the form is built, so the Devices strings it reads are
            // English.
            Reflect.StartIn("en-US");
            NewIPForm form = new NewIPForm
            {
                ID = id, SN = sn, NBName = "OLDNAME", NBDefault = nbDefault, Type = "ENCM-3.5",
                MAC = "00-11-22-33-44-55", IP = "10.1.2.3", SubnetMask = "255.255.0.0",
                Gateway = "10.1.0.1", DHCPEnable = true, Pass = "secret"
            };
            // The first two tests pass a null owner. The OK tests need a Form1 to receive the
            // values.
            form.Owner = owner;
            Reflect.Call(form, "NewIPForm_Shown", form, EventArgs.Empty);
            return form;
        }

        static string Box(NewIPForm form, string name)
        {
            return Reflect.Get<Control>(form, name).Text;
        }

        [Fact]
        public void ShownFillsTheBoxesFromItsFields()
        {
            using (NewIPForm form = Open(null, Encm35, "4495", false))
            {
                Assert.Equal("ENCM-3.5", Box(form, "lbID"));
                Assert.Equal("4495", Box(form, "lbSN"));
                Assert.Equal("00-11-22-33-44-55", Box(form, "lbMAC"));
                Assert.Equal("10.1.2.3", Box(form, "tbIP"));
                Assert.Equal("255.255.0.0", Box(form, "tbSubnetMask"));
                Assert.Equal("10.1.0.1", Box(form, "tbGateway"));
                Assert.Equal("OLDNAME", Box(form, "tbName"));
                Assert.Equal("secret", Box(form, "tbPass"));
                Assert.True(Reflect.Get<CheckBox>(form, "cbDHCP").Checked);
            }
        }

        [Fact]
        public void DefaultNameIsTheFamilyPrefixAndSerial()
        {
            using (NewIPForm form = Open(null, Encm35, "4495", true))
            {
                // In the expected name ENCMN4495, 4495 is the serial that was passed in.
                Assert.Equal("ENCMN4495", Box(form, "tbName"));
                Reflect.Get<CheckBox>(form, "cbDefaultName").Checked = false;
                // Unchecking the default-name box brings back the name the dialog was given.
                Assert.Equal("OLDNAME", Box(form, "tbName"));
            }
            using (NewIPForm form = Open(null, Encm35, "123456789", true))
                Assert.Equal("ENCMNNOSET", Box(form, "tbName"));
            using (NewIPForm form = Open(null, 0x12345678, "7", true))
                Assert.Equal("N7", Box(form, "tbName"));
        }

        [Fact]
        public void OkRefusesAnEmptyOrAllDigitName()
        {
            using (Form1 owner = new Form1())
            using (NewIPForm form = Open(owner, Encm35, "4495", false))
            {
                Reflect.Get<TextBox>(form, "tbName").Text = "";
                // Each refused name closes exactly one message box.
                Assert.Equal(1, Reflect.Answer(() => Reflect.Call(form, "BtOK_Click", form, EventArgs.Empty)));
                Reflect.Get<TextBox>(form, "tbName").Text = "1234";
                Assert.Equal(1, Reflect.Answer(() => Reflect.Call(form, "BtOK_Click", form, EventArgs.Empty)));
                Assert.Null(owner.NewIP);
                // The owner receives nothing, and DialogResult stays None, so the dialog would
                // stay open.
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
        }

        [Fact]
        public void OkHandsTheValuesToItsOwner()
        {
            using (Form1 owner = new Form1())
            using (NewIPForm form = Open(owner, Encm35, "4495", false))
            {
                Reflect.Get<Control>(form, "tbIP").Text = "10.1.2.4";
                // 12A4 passes because it is not all digits.
                Reflect.Get<TextBox>(form, "tbName").Text = "12A4";
                Reflect.Get<TextBox>(form, "tbPass").Text = "other";
                Reflect.Call(form, "BtOK_Click", form, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("10.1.2.4", owner.NewIP);
                Assert.Equal("255.255.0.0", owner.NewSubnetMask);
                Assert.Equal("10.1.0.1", owner.NewGateway);
                Assert.Equal("12A4", owner.NewNBName);
                Assert.True(owner.NewDHCP);
                Assert.False(owner.NewDefaultName);
                Assert.Equal("00-11-22-33-44-55", owner.SelectedMAC);
                // Pass follows the edited password box, not the value the dialog was opened with.
                Assert.Equal("other", form.Pass);
            }
        }
    }
}
