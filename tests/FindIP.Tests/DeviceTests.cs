using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FindIP.Tests
{
    /// <summary>
    /// Scan and set-IP against the device stand-in. These send broadcasts, so they refuse to run
    /// anywhere but on the program's side of stubs/netns.sh, whose only interface is findip0.
    /// </summary>
    public class DeviceTests
    {
        /// <summary>
        /// Background colours the tests expect on cells: Yellow only on the IP cell of the devices
        /// ending 06 and 07, and Red on every cell of the two rows that share one MAC.
        /// </summary>
        static readonly Color Yellow = Color.FromArgb(255, 255, 190), Red = Color.FromArgb(255, 180, 190);

        static Form1 Scanned(System.Action rebrand = null)
        {
            string[] names = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback).Select(n => n.Name).ToArray();
            // The sequence must be exactly one name, findip0. Loopback is left out so the
            // namespace's own lo does not count.
            if (!names.SequenceEqual(new[] { "findip0" }))
                throw new InvalidOperationException("Run inside stubs/netns.sh, not on " + string.Join(", ", names));
            Reflect.StartIn("en-US");
            // The rebrand runs after the en-US choice, so a locale such as Locale_Privinia
            // overrides it before Form1 reads any string.
            rebrand?.Invoke();
            Form1 form = new Form1();
            form.Show();
            Scan(form);
            return form;
        }

        static void Scan(Form1 form)
        {
            // The handler is called directly with the form as sender, as a click would call it.
            Reflect.Call(form, "BtScan_Click", form, EventArgs.Empty);
            Stopwatch time = Stopwatch.StartNew();
            // All three conditions must clear. The button is enabled again, scan_started is false,
            // and the grid has one row per record. The last one stops the loop while replies are
            // still being turned into rows.
            while (!Reflect.Get<Button>(form, "btScan").Enabled || Reflect.Get<bool>(form, "scan_started")
                || Rows(form).Length != Reflect.Get<System.Collections.IList>(form, "records").Count)
            {
                // The assert inside the loop gives the scan a 10-second limit instead of hanging
                // the test run.
                Assert.True(time.ElapsedMilliseconds < 10000, "the scan did not end");
                // DoEvents lets the form's pending handlers run on this thread between checks.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        static DataGridViewRow[] Rows(Form1 form)
        {
            return Reflect.Get<DataGridView>(form, "dgRecords").Rows.Cast<DataGridViewRow>().ToArray();
        }

        static DataGridViewRow Row(Form1 form, string mac)
        {
            // Column 3 is the MAC. Single throws when a MAC is in no row or in several, so the two
            // rows sharing a MAC are read with Where instead.
            return Rows(form).Single(r => (string)r.Cells[3].Value == mac);
        }

        /// <summary>
        /// Sends new settings to a device through SetIPUnsafe or SetIPSecure; returns the reply.
        /// </summary>
        static byte[] Set(Form1 form, string method, string mac, uint id, string pass, string ip, string mask = "255.255.255.0")
        {
            // The settings go in through the same public properties that the New IP dialog fills
            // on OK.
            form.SelectedMAC = mac;
            form.NewIP = ip;
            form.NewSubnetMask = mask;
            form.NewGateway = "10.211.53.1";
            form.NewNBName = "SETNAME";
            form.NewDHCP = false;
            form.NewDefaultName = false;
            // OpenSocket must succeed before the set method is called. The socket is closed after
            // each call, so every Set starts on a newly opened socket.
            Assert.True((bool)Reflect.Call(form, "OpenSocket", 1500));
            // MethodInfo.Invoke copies by-reference arguments back into this array. The slice
            // below reads args[0] as the reply length and args[1] as the 256-byte reply buffer.
            object[] args = { 0, new byte[256], id, pass };
            Reflect.Call(form, method, args);
            Reflect.Get<Socket>(form, "sock").Close();
            // A length of 0 gives an empty array, which is how a device that never answered shows
            // up.
            return ((byte[])args[1]).Take((int)args[0]).ToArray();
        }

        [Fact]
        public void ScanListsEachDeviceOnceWithItsColours()
        {
            using (Form1 form = Scanned())
            {
                // There are ten rows although two of them share a MAC.
                Assert.Equal(10, Rows(form).Length);
                Assert.Equal("Not set", Row(form, "00-0A-35-00-00-02").Cells[2].Value);
                Assert.Equal("ENCS-3M (hw 4)", Row(form, "00-0A-35-00-00-04").Cells[1].Value);
                // An unknown type ID falls back to Devices.FindName's eight hex digits: 0x00ABCDEF
                // shows as 00ABCDEF.
                Assert.Equal("00ABCDEF", Row(form, "00-0A-35-00-00-09").Cells[1].Value);
                foreach (string mac in new[] { "00-0A-35-00-00-06", "00-0A-35-00-00-07" })
                {
                    Assert.Equal(Yellow, Row(form, mac).Cells[4].Style.BackColor);
                    Assert.NotEqual(Yellow, Row(form, mac).Cells[3].Style.BackColor);
                }
                // Both devices with MAC 00-0A-35-00-00-08 stay in the list as separate rows rather
                // than being merged.
                DataGridViewRow[] twins = Rows(form).Where(r => (string)r.Cells[3].Value == "00-0A-35-00-00-08").ToArray();
                Assert.Equal(2, twins.Length);
                Assert.All(twins.SelectMany(r => r.Cells.Cast<DataGridViewCell>()), c => Assert.Equal(Red, c.Style.BackColor));
                // Color.Empty means no background was set on that cell's style.
                Assert.Equal(Color.Empty, Row(form, "00-0A-35-00-00-03").Cells[4].Style.BackColor);
            }
        }

        [Fact]
        public void PlainSetIsAnsweredAndANewScanShowsIt()
        {
            using (Form1 form = Scanned())
            {
                // 0x32F4E33C is ENCM-3.5. In the reply, byte 5 is the status: 0x01 for an accepted
                // plain set. Bytes 12 to 15 are the IP the device now has, after the 6-byte header
                // and the 6-byte MAC.
                byte[] reply = Set(form, "SetIPUnsafe", "00-0A-35-00-00-01", 0x32F4E33C, "admin", "10.211.53.101");
                Assert.Equal(0x01, reply[5]);
                Assert.Equal(new byte[] { 10, 211, 53, 101 }, reply.Skip(12).Take(4));
                // A wrong password gives 0x82 and changes nothing, so the rescan below must still
                // show .101 rather than .102.
                Assert.Equal(0x82, Set(form, "SetIPUnsafe", "00-0A-35-00-00-01", 0x32F4E33C, "wrong", "10.211.53.102")[5]);
                Scan(form);
                Assert.Equal("10.211.53.101", Row(form, "00-0A-35-00-00-01").Cells[4].Value);
                Assert.Equal("SETNAME", Row(form, "00-0A-35-00-00-01").Cells[5].Value);
            }
        }

        [Fact]
        public void KeyedSetGoesThroughTheSessionKey()
        {
            using (Form1 form = Scanned())
            {
                byte[] reply = Set(form, "SetIPSecure", "00-0A-35-00-00-05", 0x60000001, "222222", "10.211.53.51");
                Assert.Equal(0x03, reply[5]);
                Assert.Equal(0x82, Set(form, "SetIPSecure", "00-0A-35-00-00-05", 0x60000001, "admin", "10.211.53.52")[5]);
                Scan(form);
                Assert.Equal("10.211.53.51", Row(form, "00-0A-35-00-00-05").Cells[4].Value);
            }
        }

        [Fact]
        public void DeviceWithoutKeyGetsNoPlainSet()
        {
            using (Form1 form = Scanned())
            {
                Assert.Empty(Set(form, "SetIPSecure", "00-0A-35-00-00-03", 0x10000001, "admin", "10.211.53.6"));
                Scan(form);
                Assert.Equal("10.211.53.5", Row(form, "00-0A-35-00-00-03").Cells[4].Value);
            }
        }

        /// <summary>
        /// Selects the device's row and presses Set IP; the dialog gets the given answer.
        /// </summary>
        static int PressSetIP(Form1 form, string mac, System.Action<NewIPForm> dialog)
        {
            // Clearing the selection first leaves exactly this device's row selected when Set IP
            // is pressed.
            Reflect.Get<DataGridView>(form, "dgRecords").ClearSelection();
            Row(form, mac).Selected = true;
            return Reflect.Answer(() => Reflect.Call(form, "BtSetIP_Click", form, EventArgs.Empty), dialog);
        }

        [Fact]
        public void SetIPDialogSetsTheDeviceAndTheListKeepsIt()
        {
            using (Form1 form = Scanned())
            {
                Assert.Equal(1, PressSetIP(form, "00-0A-35-00-00-01", dialog =>
                {
                    Reflect.Get<Control>(dialog, "tbIP").Text = "10.211.53.102";
                    Reflect.Get<Control>(dialog, "tbSubnetMask").Text = "255.255.255.128";
                    Reflect.Get<Button>(dialog, "btOK").PerformClick();
                }));
                // Changing the filter refills the grid, as the filter test shows. The new IP and
                // mask must survive that refill, not only sit in the old row.
                Reflect.Get<TextBox>(form, "tbFilter").Text = "00-0A-35-00-00-01";
                Assert.Equal("10.211.53.102", Row(form, "00-0A-35-00-00-01").Cells[4].Value);
                Assert.Equal("255.255.255.128", Row(form, "00-0A-35-00-00-01").Cells[8].Value);
            }
        }

        [Fact]
        public void RefusedMaskGivesTheErrorStatus()
        {
            using (Form1 form = Scanned())
            {
                byte[] reply = Set(form, "SetIPUnsafe", "00-0A-35-00-00-06", 0x40000004, "admin", "10.211.53.61", "255.0.255.0");
                Assert.Equal(0x81, reply[5]);
                Scan(form);
                Assert.Equal("10.211.53.60", Row(form, "00-0A-35-00-00-06").Cells[4].Value);
            }
        }

        static string[] Column(Form1 form, int index)
        {
            // ToString throws on a cell with no value, so every row read here must have that cell
            // filled.
            return Rows(form).Select(r => r.Cells[index].Value.ToString()).ToArray();
        }

        [Fact]
        public void FilterMatchesTheVisibleColumnsAsTextOrPattern()
        {
            using (Form1 form = Scanned())
            {
                TextBox filter = Reflect.Get<TextBox>(form, "tbFilter");
                // Only one of the two rows with MAC 08 is expected to carry this text.
                filter.Text = "Cabinet";
                Assert.Equal(new[] { "00-0A-35-00-00-08" }, Column(form, 3));
                // The test expects no match on a mask value, in line with its name: only visible
                // columns are searched.
                filter.Text = "255.255.255.0";
                Assert.Empty(Rows(form));
                // Set IP is pressed with no row shown. It runs outside Reflect.Answer, so the test
                // would hang if it opened a modal window.
                Reflect.Call(form, "BtSetIP_Click", form, EventArgs.Empty);
                // With the pattern box unchecked, ^enc is literal text and matches nothing.
                filter.Text = "^enc";
                Assert.Empty(Rows(form));
                Reflect.Get<CheckBox>(form, "cbFilterRegEx").Checked = true;
                filter.Text = "^ENC";
                // OrderBy is needed because the rows' order is not part of what the filter
                // promises.
                Assert.Equal(new[] { "ENCM-3.5", "ENCS-3M (hw 4)" }, Column(form, 1).OrderBy(t => t));
                filter.Text = "";
                Assert.Equal(10, Rows(form).Length);
            }
        }

        /// <summary>
        /// Form1's SortCompare handler, called as .NET Framework's grid calls it, for the rows of
        /// two devices.
        /// </summary>
        static int Compare(Form1 form, int column, string mac1, string mac2)
        {
            DataGridView grid = Reflect.Get<DataGridView>(form, "dgRecords");
            DataGridViewRow row1 = Row(form, mac1), row2 = Row(form, mac2);
            // The event args are built as the grid builds them for a sort of this column. Handled
            // must be true, or the grid would use its own comparison instead of Form1's.
            DataGridViewSortCompareEventArgs e = new DataGridViewSortCompareEventArgs(grid.Columns[column],
                row1.Cells[column].Value, row2.Cells[column].Value, row1.Index, row2.Index);
            Reflect.Call(form, "DgRecords_SortCompare", grid, e);
            Assert.True(e.Handled);
            return e.SortResult;
        }

        [Fact]
        public void SortingOrdersNumbersByValueAndRenumbers()
        {
            using (Form1 form = Scanned())
            {
                // Serials 987 < 1201 < "Not set"; IPs 10.211.53.5 < 10.211.53.100 (or .101, .102).
                Assert.True(Compare(form, 2, "00-0A-35-00-00-03", "00-0A-35-00-00-06") < 0);
                Assert.True(Compare(form, 2, "00-0A-35-00-00-02", "00-0A-35-00-00-03") > 0);
                Assert.True(Compare(form, 4, "00-0A-35-00-00-03", "00-0A-35-00-00-01") < 0);
                DataGridView grid = Reflect.Get<DataGridView>(form, "dgRecords");
                // Sorting descending puts Not set first, since it ranks above every numeric
                // serial.
                grid.Sort(grid.Columns[2], System.ComponentModel.ListSortDirection.Descending);
                Assert.Equal("Not set", Column(form, 2)[0]);
                // Column 0 must read 1 to 10 top to bottom after the sort, so the rows are
                // renumbered rather than keeping their old numbers.
                Assert.Equal(Enumerable.Range(1, 10).Select(n => n.ToString()), Column(form, 0));
            }
        }

        [Fact]
        public void RebrandedBuildShowsItsBrandAndNames()
        {
            try
            {
                using (Form1 form = Scanned(Locale_Privinia.Apply))
                {
                    Assert.StartsWith("JALDERIA Find IP v.1.0 (", form.Text);
                    // The same device is ENCM-3.5 under en-US but GTW-3.5 here, so the type names
                    // come from the locale applied last.
                    Assert.Equal("GTW-3.5", Row(form, "00-0A-35-00-00-01").Cells[1].Value);
                    Assert.Equal("ENMI-4", Row(form, "00-0A-35-00-00-06").Cells[1].Value);
                    string pass = null;
                    // The dialog is only read and closed. The test expects this locale to prefill
                    // 222222 as the password for the device ending 05.
                    PressSetIP(form, "00-0A-35-00-00-05", dialog => { pass = dialog.Pass; dialog.Close(); });
                    Assert.Equal("222222", pass);
                }
            }
            finally
            {
                // English is restored even after a failure, so later tests in this process do not
                // see the rebranded strings.
                Locale_en.Apply();
            }
        }
    }
}
