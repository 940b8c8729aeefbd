/*
 * Checks start-up without a network: the English title and column headers after the en-US choice,
 * that no English string keeps a DEFAULT_STRING_ placeholder, and the type column for a known and
 * an unknown ID from hand-built scan replies.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FindIP.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensInTheChosenLocale()
        {
            Reflect.StartIn("en-US");
            using (Form1 form = new Form1())
            {
                // The title ends with today's short date, formatted in the en-US culture that
                // StartIn set.
                Assert.Equal("NX Find IP v.1.0 (" + DateTime.Today.ToShortDateString() + ")", form.Text);
                Assert.Equal("Device type", Reflect.Get<DataGridViewColumn>(form, "clDevType").HeaderText);
                Assert.Equal("MAC address", Reflect.Get<DataGridViewColumn>(form, "clMAC").HeaderText);
                Assert.Equal("IP address", Reflect.Get<DataGridViewColumn>(form, "clIP").HeaderText);
                Assert.Equal("Name", Reflect.Get<DataGridViewColumn>(form, "clNBName").HeaderText);
                Assert.Equal("Scan", Reflect.Get<Button>(form, "btScan").Text);
            }
        }

        [Fact]
        public void EnglishLeavesNoPlaceholder()
        {
            Locale_en.Apply();
            // Each public static field of Locale is a group of strings, such as the Devices group.
            // Both its fields and its properties are checked.
            foreach (FieldInfo group in typeof(Locale).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                object strings = group.GetValue(null);
                foreach (FieldInfo f in strings.GetType().GetFields())
                    Assert.DoesNotContain("DEFAULT_STRING_", (string)f.GetValue(strings));
                foreach (PropertyInfo p in strings.GetType().GetProperties())
                    Assert.DoesNotContain("DEFAULT_STRING_", (string)p.GetValue(strings, null));
            }
        }

        [Fact]
        public void TypeColumnNamesKnownAndUnknownIDs()
        {
            Reflect.StartIn("en-US");
            using (Form1 form = new Form1())
            {
                foreach (uint id in new uint[] { 0x32F4E33C, 0x12345678 })
                {
                    byte[] reply = new byte[50];
                    new byte[] { 0x45, 0x53, 50, 0, 1, 0 }.CopyTo(reply, 0);
                    BitConverter.GetBytes(id).CopyTo(reply, 6);
                    // Byte 14 is the first MAC byte, after the 4-byte type ID and the 4-byte
                    // serial. Writing the ID's low byte there gives the two replies different
                    // MACs, 3C and 78.
                    reply[14] = (byte)id;
                    Reflect.Call(form, "ProcessRecord", reply, 50);
                }
                IList records = Reflect.Get<IList>(form, "records");
                Assert.Equal("ENCM-3.5", Reflect.Get<string>(records[0], "DevName"));
                Assert.Equal("12345678", Reflect.Get<string>(records[1], "DevName"));
            }
        }
    }
}
