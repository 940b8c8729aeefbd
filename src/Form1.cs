/*
 * Finds devices on the local network by UDP broadcast and lets the user change the IP settings of
 * the selected device. A scan opens a socket on the chosen adapter and starts three threads.
 * SendScan broadcasts the request, ScanIp receives and parses replies into the shared records
 * list, and UpdateIp hands each new record to the UI thread, which appends it to the hidden grid
 * dgRecordsAll. UpdateRecords then rebuilds the visible, filtered dgRecords from that hidden grid.
 * A settings change goes through SetIP, which reopens the socket, picks a hashed or plain-password
 * request by device type and interprets the reply.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Drawing;
using System.Reflection;

namespace FindIP
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Parsed reply from one device. ProcessRecord creates each instance and appends it to
        /// records, and AddRecord turns it into one grid row.
        /// </summary>
        private class IPRecord
        {
            /// <summary>
            /// Position of this record in records, set to records.Count just before it is appended.
            /// AddRecord adds rows in the same order, so this is also the record's row index in
            /// dgRecordsAll.
            /// </summary>
            public int index;

            public uint ID; //Идентификатор устройства
            public string DevName; //Название устройства
            public string Serial; //Серийный номер
            public string MAC; //MAC-address
            public string IP; //Адрес
            public string SubnetMask; //Маска
            public string Gateway; //Шлюз
            public bool DHCP; //Использование протокола DHCP
            public bool DefaultName; //Использовать NetBIOS-имя по умолчанию
            public string NBName; //NetBIOS-имя
            /// <summary>
            /// Set when another reply has this MAC but different settings; AddRecord then tints the
            /// whole row.
            /// </summary>
            public bool error;
            /// <summary>
            /// Set when another reply claims the same IP with a different MAC; AddRecord then tints
            /// only the IP cell.
            /// </summary>
            public bool warning;
        }
        /// <summary>
        /// Shared between the receiving thread, where ProcessRecord appends, and UpdateIp, which
        /// reads by index; hence the locks around adds and reads. BtScan_Click clears it before
        /// each scan.
        /// </summary>
        private readonly List<IPRecord> records = new List<IPRecord>();
        /// <summary>
        /// Kept parallel to cbConnections.Items: entry i is the adapter whose name is item i, so
        /// the combo box's SelectedIndex indexes this list directly.
        /// </summary>
        private readonly List<NetworkInterface> interfaces= new List<NetworkInterface>();

        public Form1()
        {
            InitializeComponent();
            // Replaces the design-time type with the live Locale.MainForm object, so the bound
            // labels and buttons show localized text. The four column headers are not bound and
            // are set by hand.
            LocaleBindingSource.DataSource = Locale.MainForm;
            clDevType.HeaderText = Locale.MainForm.ClDevType;
            clMAC.HeaderText = Locale.MainForm.ClMAC;
            clIP.HeaderText = Locale.MainForm.ClIP;
            clNBName.HeaderText = Locale.MainForm.ClNbName;

            // Build and Revision follow the automatic version scheme: Build counts days from the
            // base date below, and Revision counts two-second units since midnight. For Build 100
            // the date is 100 days after the base. The time part is then dropped, so the title
            // shows only the day.
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            DateTime buildDate = new DateTime(2000, 1, 1);
            buildDate = buildDate.AddDays(version.Build);
            buildDate = buildDate.AddSeconds(version.Revision * 2);
            buildDate = buildDate.Date;
            string buildDateStr = buildDate.ToShortDateString();
            this.Text = String.Format("{0} v.{1}.{2} ({3})", Locale.Brand.ProgrammName, version.Major, version.Minor, buildDateStr);

            // dgRecordsAll is never placed on the form and holds every received row. Its columns
            // are clones of the dgRecords columns, so cell indexes line up one to one when
            // UpdateRecords copies rows.
            dgRecordsAll.RowHeadersVisible = false;
            dgRecordsAll.AllowUserToAddRows = false;
            foreach (DataGridViewColumn column in dgRecords.Columns)
            {
                dgRecordsAll.Columns.Add(column.Clone() as DataGridViewColumn);
            }

            // Only adapters that are up and not loopback are offered; OpenSocket repeats this same
            // enumeration before each socket is opened.
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                    adapter.OperationalStatus == OperationalStatus.Up)
                {
                    cbConnections.Items.Add(adapter.Name);
                    interfaces.Add(adapter);
                }
            }
            // With no usable adapter a placeholder text is shown and selection is disabled, so
            // SelectedIndex = 0 below still has an item to select.
            if (cbConnections.Items.Count == 0)
            {
                cbConnections.Items.Add(Locale.MainForm.NoActiveNetworkConnections);
                cbConnections.Enabled = false;
                btSetIP.Enabled = false;
            }
            cbConnections.SelectedIndex = 0;

            // DoubleBuffered is a protected property, so it is set through reflection. This
            // reduces flicker, because UpdateRecords clears and refills the grid on every new
            // record.
            typeof(DataGridView).InvokeMember("DoubleBuffered",
                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.SetProperty,
                null, dgRecords, new object[] { true });
        }

        private delegate void AddRecordCallback(IPRecord record);
        /// <summary>
        /// Called from the UpdateIp worker thread. It re-invokes itself on the UI thread, and any
        /// exception from Invoke is swallowed so the worker keeps running. On the UI thread it
        /// appends one row to dgRecordsAll with the record's fields in column order, the first
        /// column holding a 1-based number.
        /// </summary>
        private void AddRecord( IPRecord record )
        {
            if( dgRecords.InvokeRequired )
            {
                AddRecordCallback d = new AddRecordCallback(AddRecord);
                try
                {
                    this.Invoke(d, new object[] {record});
                }
                catch
                {
                }
            }
            else
            {
                dgRecordsAll.Rows.Add();
                int idx = dgRecordsAll.Rows.Count - 1;
                dgRecordsAll.Rows[idx].Cells[0].Value = idx + 1;
                dgRecordsAll.Rows[idx].Cells[1].Value = record.DevName;
                dgRecordsAll.Rows[idx].Cells[2].Value = record.Serial;
                dgRecordsAll.Rows[idx].Cells[3].Value = record.MAC;
                dgRecordsAll.Rows[idx].Cells[4].Value = record.IP;
                dgRecordsAll.Rows[idx].Cells[5].Value = record.NBName;
                dgRecordsAll.Rows[idx].Cells[6].Value = record.DHCP;
                dgRecordsAll.Rows[idx].Cells[7].Value = record.DefaultName;
                dgRecordsAll.Rows[idx].Cells[8].Value = record.SubnetMask;
                dgRecordsAll.Rows[idx].Cells[9].Value = record.Gateway;
                dgRecordsAll.Rows[idx].Cells[10].Value = record.ID;
                // Colours are reapplied to every record up to this row on each call, because
                // ProcessRecord can set warning or error on an earlier record after its row was
                // added. The break relies on records being in index order; records beyond idx have
                // no row yet.
                lock (records)
                foreach (IPRecord r in records)
                {
                    if (r.index > idx)
                        break;
                    if (r.warning)
                        dgRecordsAll.Rows[r.index].Cells[4].Style.BackColor = Color.FromArgb(255, 255, 190);
                    if (r.error)
                    {
                        foreach (DataGridViewCell cell in dgRecordsAll.Rows[r.index].Cells)
                            cell.Style.BackColor = Color.FromArgb(255, 180, 190);
                    }
                }
                // Rebuilds the visible grid so the new row appears, subject to the current filter.
                UpdateRecords();
            }
        }

        /// <summary>
        /// Parses one reply datagram and ignores anything that fails a header check or is not
        /// exactly 50 bytes long. Multi-byte numbers are little-endian: bytes 6 to 9 holding 01 02
        /// 03 04 give ID 0x04030201.
        /// </summary>
        private void ProcessRecord(byte[] buf, int rxlen)
        {
            if (rxlen < 6)
                return;

            if ((buf[0] != 0x45) || (buf[1] != 0x53))
                return;

            // Byte 2 carries the datagram length and must equal rxlen. Byte 4 must be nonzero, so
            // a datagram shaped like the request SendScan sends, whose byte 4 is zero, is dropped.
            if ((buf[2] != rxlen) || (buf[3] != 0x00))
                return;

            if (buf[4] == 0x00)
                return;

            if (buf[5] != 0x00)
                return;

            if (rxlen != 50)
                return;

            IPRecord record = new IPRecord();
            record.index = records.Count;
            uint id = buf[9];
            id = id * 256 + buf[8];
            id = id * 256 + buf[7];
            id = id * 256 + buf[6];
            record.ID = id;
            record.DevName = Devices.FindName(id);
            uint sn = buf[13];
            sn = sn * 256 + buf[12];
            sn = sn * 256 + buf[11];
            sn = sn * 256 + buf[10];
            // All four serial bytes at 0xFF mean no serial number is stored, which is shown as a
            // localized text; CompareRecords sorts such non-numeric serials last.
            if (sn == uint.MaxValue)
                record.Serial = Locale.MainForm.SnNotSet;
            else
                record.Serial = sn.ToString();
            // Six bytes formatted as hyphen-separated hex pairs, e.g. 00-1A-2B-3C-4D-5E; StrToMac
            // relies on this exact layout.
            record.MAC = BitConverter.ToString(buf, 14, 6);
            // Bytes 20 to 31 hold the IP, mask and gateway as dotted-quad octets in the order
            // received.
            record.IP = buf[20].ToString() + ".";
            record.IP += buf[21].ToString() + ".";
            record.IP += buf[22].ToString() + ".";
            record.IP += buf[23].ToString();
            record.SubnetMask = buf[24].ToString() + ".";
            record.SubnetMask += buf[25].ToString() + ".";
            record.SubnetMask += buf[26].ToString() + ".";
            record.SubnetMask += buf[27].ToString();
            record.Gateway = buf[28].ToString() + ".";
            record.Gateway += buf[29].ToString() + ".";
            record.Gateway += buf[30].ToString() + ".";
            record.Gateway += buf[31].ToString();
            record.DHCP = (buf[32] != 0x00);
            record.DefaultName = (buf[33] != 0x00);
            record.NBName = "";
            // The name field is 15 bytes padded with spaces. Copying stops at the first space, so
            // a name with an embedded space is cut there.
            for (int i = 0; i < 15; i++)
            {
                if (buf[34 + i] == 0x20)
                    break;
                record.NBName += (char)buf[34 + i];
            }
            record.error = false;
            record.warning = false;

            // Each reply is compared with every record so far. The same IP from a different MAC
            // flags both records as a warning, and an exact repeat, which the five broadcasts of
            // the request make likely, is dropped.
            foreach (IPRecord r in records)
            {
                if( r.IP == record.IP && r.MAC!= record.MAC )
                {
                    record.warning = true;
                    r.warning = true;                    
                }
                // Same MAC but some field differs: if any earlier record matches the new one
                // exactly, it is a repeat and is dropped. Otherwise both records of the
                // conflicting pair are flagged as an error, and the new record is still added.
                if (r.MAC == record.MAC)
                {
                    if (r.DevName == record.DevName &&
                        r.Serial == record.Serial &&
                        r.IP == record.IP &&
                        r.SubnetMask == record.SubnetMask &&
                        r.Gateway == record.Gateway &&
                        r.DHCP == record.DHCP &&
                        r.DefaultName == record.DefaultName &&
                        r.NBName == record.NBName)
                    {
                        return;
                    }
                    else
                    {
                        foreach (IPRecord r2 in records)
                        {
                            if (r2.MAC == record.MAC &&
                                r2.DevName == record.DevName &&
                                r2.Serial == record.Serial &&
                                r2.IP == record.IP &&
                                r2.SubnetMask == record.SubnetMask &&
                                r2.Gateway == record.Gateway &&
                                r2.DHCP == record.DHCP &&
                                r2.DefaultName == record.DefaultName &&
                                r2.NBName == record.NBName)
                            {
                                return;
                            }
                        }
                        record.error = true;
                        r.error = true;
                        lock (records) records.Add(record);
                        return;
                    }
                }
            }
            // No record with this MAC exists yet, so the reply is new.
            lock (records) records.Add(record);
        }
        /// <summary>
        /// BtScan_Click sets this and ScanIp clears it when receiving ends. UpdateIp polls it from
        /// another thread, hence volatile.
        /// </summary>
        private volatile bool scan_started;
        /// <summary>
        /// Runs on its own thread during a scan and passes records to AddRecord as they arrive,
        /// polling every 10 ms. It keeps looping while the scan runs, and afterwards until every
        /// record has been handed over.
        /// </summary>
        private void UpdateIp(object parameter)
        {
            int idx = records.Count;
            while (scan_started || idx != records.Count)
            {
                while (idx < records.Count)
                {
                    IPRecord record;
                    lock (records) record = records[idx++];
                    AddRecord(record);
                }
                Thread.Sleep(10);
            }
        }
        /// <summary>
        /// OpenSocket creates both before each scan or settings change, and the send and receive
        /// methods use them. ScanIp and SetIP close sock when they finish.
        /// </summary>
        IPEndPoint BroadcastEp;
        Socket sock;
        /// <summary>
        /// Broadcasts the 6-byte discovery request five times, 50 ms apart, so a device that misses
        /// one still answers; send errors are ignored.
        /// </summary>
        private void SendScan()
        {
            byte[] msg = new byte[256];
            msg[0] = 0x45; msg[1] = 0x53;
            msg[2] = 0x06; msg[3] = 0x00;
            msg[4] = 0x00; msg[5] = 0x00;
            for (int i = 0; i < 5; i++)
            {
                try
                {
                    sock.SendTo(msg, 0, 6, SocketFlags.None, BroadcastEp);
                }
                catch (Exception)
                {
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Receives replies for at most one second. BtScan_Click sets a 100 ms receive timeout.
        /// Timeouts before 300 ms are retried, but the first timeout after that ends the scan: if
        /// replies stop at 250 ms, the scan ends near 350 ms.
        /// </summary>
        private void ScanIp(object parameter)
        {
            /* Нужно скопировать локализацию из родительского потока */
            CultureInfo ci = (CultureInfo)parameter;
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;

            byte[] buf = new byte[256];

            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            while (stopWatch.ElapsedMilliseconds < 1000)
            {
                try
                {
                    // ep is only a placeholder: ReceiveFrom overwrites it with the sender's
                    // address, which is not used further.
                    EndPoint ep = new IPEndPoint(IPAddress.Broadcast, 0x11C9);
                    int rxlen = sock.ReceiveFrom(
                                  buf,
                                  ref ep);
                    if ( rxlen != 0)
                    {
                        ProcessRecord(buf, rxlen);
                    }
                }
                catch (Exception)
                {
                    if(stopWatch.ElapsedMilliseconds > 300)
                    {
                        stopWatch.Stop();
                        break;
                    }
                }
            }
            stopWatch.Stop();
            // Final refresh of the visible grid before the socket is closed and scan_started is
            // cleared. Clearing the flag lets UpdateIp stop once it has drained records.
            UpdateRecords();
            sock.Close();

            scan_started = false;
            EnableButtons();
        }

        private delegate void EnableButtonCallback();
        /// <summary>
        /// Restores the controls that BtScan_Click disabled, marshalling to the UI thread when
        /// called from ScanIp. Set IP stays disabled when the filtered grid has no rows.
        /// </summary>
        private void EnableButtons()
        {
            if(btScan.InvokeRequired)
            {
                EnableButtonCallback d = new EnableButtonCallback(EnableButtons);
                try
                {
                    this.Invoke(d, new object[] { });
                } catch
                {
                }
            }
            else
            {
                btScan.Enabled = true;
                dgRecords.Enabled = true;
                cbConnections.Enabled = true;
                Cursor = Cursors.Default;
                if (dgRecords.Rows.Count == 0)
                {
                    return;
                }
                btSetIP.Enabled = true;
                dgRecords.Select();
            }
        }

        /// <summary>
        /// Refreshes the adapter list and keeps the previous selection by name if it still exists.
        /// It then binds a broadcast-capable UDP socket to an IPv4 address of the selected adapter
        /// on a system-chosen port. Any failure shows an error box and returns false; having no
        /// active adapter is raised as an exception to reach that path.
        /// </summary>
        private bool OpenSocket(int timeout)
        {
            try
            {
                string old_item = cbConnections.Text;
                cbConnections.Items.Clear();
                interfaces.Clear();
                foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                        adapter.OperationalStatus == OperationalStatus.Up)
                    {
                        cbConnections.Items.Add(adapter.Name);
                        interfaces.Add(adapter);
                    }
                }
                if (cbConnections.Items.Count == 0)
                {
                    cbConnections.Items.Add(Locale.MainForm.NoActiveNetworkConnections);
                    cbConnections.SelectedIndex = 0;
                    cbConnections.Enabled = false;
                    cbConnections.Update();
                    btSetIP.Enabled = false;
                    throw new Exception(Locale.MainForm.NoActiveNetworkConnections);
                }
                cbConnections.SelectedIndex = cbConnections.Items.IndexOf( old_item );
                if( cbConnections.SelectedIndex < 0 )
                    cbConnections.SelectedIndex = 0;

                // The last IPv4 unicast address of the adapter wins; if the adapter has none, the
                // socket is bound to loopback.
                IPAddress local_address = IPAddress.Loopback;
                // Every request goes to the limited broadcast address on port 0x11C9.
                BroadcastEp = new IPEndPoint(IPAddress.Broadcast, 0x11C9);
                UnicastIPAddressInformationCollection uniCast = interfaces[cbConnections.SelectedIndex].GetIPProperties().UnicastAddresses;
                foreach (UnicastIPAddressInformation uni in uniCast)
                {
                    if (uni.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        local_address = uni.Address;
                    }
                }

                sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                IPEndPoint localEP = new IPEndPoint(local_address, 0x0000);
                sock.Bind(localEP);
                sock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, true);
                // Receive calls throw after this many milliseconds without data, and the callers
                // treat that as an empty read.
                sock.ReceiveTimeout = timeout;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Locale.MainForm.UdpSocketFailure + "\r\n" + ex.Message, Locale.Brand.ProgrammName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Grids and records are cleared first, even if the socket then fails to open. The three
        /// threads start only when no scan is running, and ScanIp receives the culture of the UI
        /// thread.
        /// </summary>
        private void BtScan_Click(object sender, EventArgs e)
        {
            dgRecords.Rows.Clear();
            dgRecordsAll.Rows.Clear();
            records.Clear();

            if (!OpenSocket(100))
                return;

            if (scan_started == false)
            {
                scan_started = true;
                btScan.Enabled = false;
                btSetIP.Enabled = false;
                dgRecords.Enabled = false;
                cbConnections.Enabled = false;
                Thread threadToCheckNew = new Thread(new ParameterizedThreadStart(UpdateIp));
                Thread scanThread = new Thread(new ParameterizedThreadStart(ScanIp));
                Thread threadToSend = new Thread(new ThreadStart(SendScan));
                Cursor = Cursors.WaitCursor;
                threadToCheckNew.Start();
                scanThread.Start(CultureInfo.CurrentCulture);
                threadToSend.Start();
            }
        }

        /// <summary>
        /// Reads the hex pair at every third character, skipping the separators of the 17-character
        /// form made by BitConverter.ToString. For example, 00-1A-2B-3C-4D-5E gives the bytes 0x00
        /// to 0x5E in that order; a shorter string throws.
        /// </summary>
        private byte[] StrToMac(string s)
        {
            byte[] mac = new byte[6];
            for (int i = 0; i < 6; i++)
                mac[i] = byte.Parse(s.Substring(i * 3, 2), NumberStyles.HexNumber);
            return mac;
        }

        /// <summary>
        /// New settings for the device chosen in SetIP. SetIPSecure, SetIPUnsafe and SetIP read
        /// them, so they must be filled before the request is built.
        /// </summary>
        public string NewIP;
        public string NewSubnetMask;
        public string NewGateway;
        public string NewNBName;
        public bool NewDHCP;
        public bool NewDefaultName;
        /// <summary>
        /// Remembers a password changed in the dialog; while it is null, SetIP falls back to a
        /// default picked by device type.
        /// </summary>
        public string SavedPass;
        /// <summary>
        /// MAC of the target in hyphenated form, parsed by StrToMac when each request is built.
        /// </summary>
        public string SelectedMAC;

        /// <summary>
        /// First step of the secure exchange: broadcasts a 12-byte key request carrying the target
        /// MAC. It waits up to 500 ms for a 28-byte reply whose bytes 6 to 11 repeat that MAC and
        /// skips every other datagram. Returns bytes 12 to 27 of that reply as a 16-byte key, or
        /// null on timeout.
        /// </summary>
        private byte[] GetAuthKey(out int rxlen, byte[] rxbuf)
        {
            int i;
            byte[] sKey = new byte[16];
            bool received = false;
            byte[] txbuf = new byte[256];
            int txlen = 0;

            txbuf[txlen++] = 0x45; txbuf[txlen++] = 0x53;
            txbuf[txlen++] = 0x0C; txbuf[txlen++] = 0x00;
            txbuf[txlen++] = 0x00; txbuf[txlen++] = 0x02;
            byte[] Mac = StrToMac(SelectedMAC);
            for (i = 0; i < 6; i++)
                txbuf[txlen++] = Mac[i];
            sock.SendTo(txbuf, 0, txlen, SocketFlags.None, BroadcastEp);

            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            rxlen = 0;
            while( stopWatch.ElapsedMilliseconds < 500 )
            {
                try {
                    rxlen = sock.Receive(rxbuf);
                }
                catch (Exception)
                {
                    rxlen = 0;
                }
                if (rxlen == 0 || rxlen != 0x1C || rxbuf[0] != 0x45 ||rxbuf[1] != 0x53 ||rxbuf[2] != 0x1C ||rxbuf[3] != 0x00 ||rxbuf[4] != 0x01)
                    continue;
                // i reaches 6 only when all six MAC bytes match.
                for (i = 0; i < 6; i++)
                {
                    if (rxbuf[6 + i] != Mac[i])
                        break;
                }
                if (i == 6)
                {
                    received = true;
                    break;
                }
            }

            if (received==false)
            {
                return null;
            }
            Array.Copy(rxbuf, 0x0C, sKey, 0, 0x10);
            return sKey;
        }

        /// <summary>
        /// Sends the settings with an authenticator instead of the password. MD5 runs over the key
        /// from GetAuthKey followed by the 42-byte message, and AES-128 in ECB mode, keyed with the
        /// MD5 of the password, encrypts that single 16-byte hash. The message is 6 header, 6 MAC,
        /// 12 address, 2 flag, 15 name and 1 zero bytes; with the 16-byte block it makes 58 bytes,
        /// the 0x3A in byte 2. Then waits up to 3 s for a 16-byte reply echoing the MAC.
        /// </summary>
        private void SetIPSecure(out int rxlen, byte[] rxbuf, uint id, string pass)
        {
            int i;
            byte[] sKey = GetAuthKey(out rxlen, rxbuf);
            // No key reply: rxlen 0 makes SetIP report a timeout.
            if (sKey == null)
            {
                rxlen = 0;
                return;
            }

            byte[] txbuf = new byte[256];
            int txlen = 0;
            txbuf[txlen++] = 0x45; txbuf[txlen++] = 0x53;
            txbuf[txlen++] = 0x3A; txbuf[txlen++] = 0x00;
            txbuf[txlen++] = 0x00; txbuf[txlen++] = 0x03;
            byte[] Mac = StrToMac(SelectedMAC);
            byte[] NIP = IPAddress.Parse(NewIP).GetAddressBytes();
            byte[] NMsk = IPAddress.Parse(NewSubnetMask).GetAddressBytes();
            byte[] NGw = IPAddress.Parse(NewGateway).GetAddressBytes();
            Mac.CopyTo(txbuf, txlen);
            txlen += 6;
            NIP.CopyTo(txbuf, txlen);
            txlen += 4;
            NMsk.CopyTo(txbuf, txlen);
            txlen += 4;
            NGw.CopyTo(txbuf, txlen);
            txlen += 4;
            txbuf[txlen++] = NewDHCP ? (byte)0x01 : (byte)0x00;
            txbuf[txlen++] = NewDefaultName ? (byte)0x01 : (byte)0x00;
            // Pads the name with spaces to 15 bytes, the padding ProcessRecord strips. Longer
            // names are cut to 15 characters, and each character is cast to a byte, so only its
            // low byte is sent.
            string fname = NewNBName.PadRight(15, ' ');
            for (i = 0; i < 15; i++)
                txbuf[txlen++] = (byte)fname[i];
            txbuf[txlen++] = 0;

            System.Security.Cryptography.MD5 mdCheckKey = System.Security.Cryptography.MD5.Create();
            mdCheckKey.Initialize();
            // The key first, then the message, hashed as one stream.
            mdCheckKey.TransformBlock(sKey, 0, 0x10, null, 0);
            mdCheckKey.TransformFinalBlock(txbuf, 0, txlen);
            byte[] CheckKey = mdCheckKey.Hash;

            System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create();
            aes.KeySize = 128;
            aes.BlockSize = 128;
            aes.Padding = System.Security.Cryptography.PaddingMode.None;
            aes.Mode = System.Security.Cryptography.CipherMode.ECB;
            // Password bytes use the system default code page, and their 16-byte MD5 has exactly
            // the size of an AES-128 key.
            byte[] pwdKey = System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.Default.GetBytes(pass));
            System.Security.Cryptography.ICryptoTransform encryptor = aes.CreateEncryptor(pwdKey, null);
            byte[] EncKey = new byte[16];
            encryptor.TransformBlock(CheckKey, 0, 0x10, EncKey, 0);

            EncKey.CopyTo(txbuf, txlen);
            txlen += 0x10;
            sock.SendTo(txbuf, 0, txlen, SocketFlags.None, BroadcastEp);

            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            rxlen = 0;
            while (stopWatch.ElapsedMilliseconds < 3000)
            {
                try
                {
                    rxlen = sock.Receive(rxbuf);
                }
                catch (Exception)
                {
                    rxlen = 0;
                }
                if (rxlen == 0 || rxlen != 0x10 || rxbuf[0] != 0x45 || rxbuf[1] != 0x53 || rxbuf[2] != 0x10 || rxbuf[3] != 0x00 || rxbuf[4] != 0x01)
                    continue;
                for (i = 0; i < 6; i++)
                {
                    if (rxbuf[6 + i] != Mac[i])
                        break;
                }
                if (i == 6)
                    break;
            }
        }

        /// <summary>
        /// Sends the settings with the password in clear. The request holds 6 header and 6 MAC
        /// bytes, a length byte and a zero, 32 password bytes, then the same address, flag and name
        /// fields as SetIPSecure. That makes 76 bytes, a length written into byte 2 afterwards.
        /// Then waits for a 16-byte reply echoing the MAC.
        /// </summary>
        private void SetIPUnsafe(out int rxlen, byte[] rxbuf, uint id, string pass)
        {
            int i;
            byte[] txbuf = new byte[256];
            int txlen = 0;
            txbuf[txlen++] = 0x45; txbuf[txlen++] = 0x53;
            txbuf[txlen++] = 0x00; txbuf[txlen++] = 0x00;
            txbuf[txlen++] = 0x00; txbuf[txlen++] = 0x01;
            byte[] Mac = StrToMac(SelectedMAC);
            byte[] NIP = IPAddress.Parse(NewIP).GetAddressBytes();
            byte[] NMsk = IPAddress.Parse(NewSubnetMask).GetAddressBytes();
            byte[] NGw = IPAddress.Parse(NewGateway).GetAddressBytes();
            for (i = 0; i < 6; i++)
                txbuf[txlen++] = Mac[i];
            // The length byte carries pass.Length, while the loop below copies at most 32
            // characters and zero-fills the rest of the 32 bytes.
            txbuf[txlen++] = (byte)pass.Length;
            txbuf[txlen++] = 0;
            for (i = 0; i < 32; i++)
            {
                if (i < pass.Length)
                {
                    txbuf[txlen++] = (byte)pass[i];
                }
                else
                {
                    txbuf[txlen++] = 0;
                }
            }
            for (i = 0; i < 4; i++)
                txbuf[txlen++] = NIP[i];
            for (i = 0; i < 4; i++)
                txbuf[txlen++] = NMsk[i];
            for (i = 0; i < 4; i++)
                txbuf[txlen++] = NGw[i];
            txbuf[txlen++] = NewDHCP ? (byte)0x01 : (byte)0x00;
            txbuf[txlen++] = NewDefaultName ? (byte)0x01 : (byte)0x00;
            string fname = NewNBName.PadRight(15, ' ');
            for (i = 0; i < 15; i++)
                txbuf[txlen++] = (byte)fname[i];
            txbuf[txlen++] = 0;
            txbuf[2] = (byte)txlen;
            
            sock.SendTo(txbuf, 0, txlen, SocketFlags.None, BroadcastEp);
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            rxlen = 0;
            int timeout = 3000;
            // These three device IDs get a 20 s wait instead of 3 s.
            if (id == 0x32F4E33C || id == 0x32F4E30E || id == 0xF427EC36)
                timeout = 20000;
            while (stopWatch.ElapsedMilliseconds < timeout)
            {
                try
                {
                    rxlen = sock.Receive(rxbuf);
                }
                catch (Exception)
                {
                    rxlen = 0;
                }
                if (rxlen == 0 || rxlen != 0x10 || rxbuf[0] != 0x45 || rxbuf[1] != 0x53 || rxbuf[2] != 0x10 || rxbuf[3] != 0x00 || rxbuf[4] != 0x01)
                    continue;
                for (i = 0; i < 6; i++)
                {
                    if (rxbuf[6 + i] != Mac[i])
                        break;
                }
                if (i == 6)
                    break;
            }
        }
        /// <summary>
        /// Device type texts that take the SetIPSecure path. SetIP compares the type column with
        /// them, so they are in the language active when the form is built.
        /// </summary>
        private readonly List<string> secureDevices = new List<string>() {
            Locale.Devices.ESM,
            Locale.Devices.Encs3mV4,
            Locale.Devices.Encs3mV4_3,
            Locale.Devices.Encs3mV4_4,
            Locale.Devices.Encs3mEX
        };
        /// <summary>
        /// Opens the settings dialog for the selected row, sends the change and reports the result.
        /// The socket is reopened with a 1.5 s receive timeout and always closed afterwards. On
        /// success the new values go into the visible row and the matching rows of dgRecordsAll, so
        /// the next filter rebuild keeps them.
        /// </summary>
        private void SetIP()
        {
            int rxlen;

            if (dgRecords.SelectedRows.Count == 0)
                return;
            NewIPForm form = new NewIPForm();
            string pass = SavedPass;
            // Without a saved password, a built-in default is chosen by whether the type equals
            // Locale.Devices.ESM.
            if (pass == null)
                pass = (dgRecords.SelectedRows[0].Cells[1].Value.ToString() == Locale.Devices.ESM) ? "222222" : "admin";
            form.Type = dgRecords.SelectedRows[0].Cells[1].Value.ToString();
            form.SN = dgRecords.SelectedRows[0].Cells[2].Value.ToString();
            form.MAC = dgRecords.SelectedRows[0].Cells[3].Value.ToString();
            form.IP = dgRecords.SelectedRows[0].Cells[4].Value.ToString();
            form.SubnetMask = dgRecords.SelectedRows[0].Cells[8].Value.ToString();
            form.Gateway = dgRecords.SelectedRows[0].Cells[9].Value.ToString();
            form.DHCPEnable = (bool)dgRecords.SelectedRows[0].Cells[6].Value;
            form.NBDefault = (bool)dgRecords.SelectedRows[0].Cells[7].Value;
            form.NBName = dgRecords.SelectedRows[0].Cells[5].Value.ToString();
            // Cell 10 holds the uint boxed by AddRecord and copied as an object by UpdateRecords,
            // so the direct cast works.
            form.ID = (uint)dgRecords.SelectedRows[0].Cells[10].Value;
            form.Pass = pass;
            form.Owner = this;
            if (form.ShowDialog() != DialogResult.OK)
                return;
            // Only a password changed in the dialog is remembered.
            if (form.Pass != pass)
            {
                SavedPass = form.Pass;
                pass = SavedPass;
            }

            if (!OpenSocket(1500))
                return;

            Cursor = Cursors.WaitCursor;
            string DevType = dgRecords.SelectedRows[0].Cells[1].Value.ToString();
            uint ID = (uint)dgRecords.SelectedRows[0].Cells[10].Value;
            byte[] rxbuf = new byte[256];
            try
            {
                // Types listed in secureDevices use the hashed exchange; all others send the
                // password inside the request.
                if (secureDevices.IndexOf(DevType) >= 0)
                {
                    SetIPSecure(out rxlen, rxbuf, ID, pass);
                }
                else
                {
                    SetIPUnsafe(out rxlen, rxbuf, ID, pass);
                }
            }
            finally
            {
                // The socket is closed even if building or sending throws, e.g. on a new IP that
                // does not parse.
                sock.Close();
                Cursor = Cursors.Default;
            }
            // rxlen 0 means no matching reply arrived in time.
            if (rxlen == 0)
            {
                MessageBox.Show(Locale.MainForm.Timeout, Locale.Brand.ProgrammName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else if (rxbuf[5] == 0x01 || rxbuf[5] == 0x03)
            {
                // On success, byte 5 of the reply equals the request type that was sent: 0x01 for
                // plain, 0x03 for secure. The NetBIOS name cache is purged with nbtstat -R so the
                // changed name resolves anew.
                Process.Start(new ProcessStartInfo("cmd.exe", "/C nbtstat -R")
                {
                    WindowStyle = ProcessWindowStyle.Hidden,
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true
                });
                // Bytes 12 to 15 of the reply echo the address the device now uses; a mismatch is
                // reported as a failure.
                byte[] NIP = IPAddress.Parse(NewIP).GetAddressBytes();
                int i;
                for (i = 0; i < 4; i++)
                    if (NIP[i] != rxbuf[12+i])
                        break;
                if(i!=4)
                {
                    MessageBox.Show(Locale.MainForm.FailedToSetIPAddress, Locale.Brand.ProgrammName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                MessageBox.Show(Locale.MainForm.NewIPAddressWritten, Locale.Brand.ProgrammName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // dgRecords is rebuilt from dgRecordsAll on every filter change, so the master
                // rows with the same MAC and old IP are updated too. The selected row itself lives
                // only in dgRecords, so it is listed once.
                List<DataGridViewRow> rows = new List<DataGridViewRow>() { dgRecords.SelectedRows[0] };
                foreach (DataGridViewRow row in dgRecordsAll.Rows)
                {
                    if (row.Cells[3].Value.Equals(rows[0].Cells[3].Value) && row.Cells[4].Value.Equals(rows[0].Cells[4].Value))
                        rows.Add(row);
                }
                foreach (DataGridViewRow row in rows)
                {
                    row.Cells[4].Value = NewIP;
                    row.Cells[5].Value = NewNBName;
                    row.Cells[6].Value = NewDHCP;
                    row.Cells[7].Value = NewDefaultName;
                    row.Cells[8].Value = NewSubnetMask;
                    row.Cells[9].Value = NewGateway;
                }
            }
            else if (rxbuf[5] == 0x81)
            {
                // Reply 0x81 carries a little-endian error code in bytes 12 to 15. It is rebuilt
                // as a uint, split back into bytes and shown as decimals: bytes 05 00 00 00 give
                // "5, 0, 0, 0".
                byte[] ErrCode = BitConverter.GetBytes(((rxbuf[0x0F] * 256u + rxbuf[0x0E]) * 256u + rxbuf[0x0D]) * 256u + rxbuf[0x0C]);
                string ErrStr = "";
                for (int i = 0; i < ErrCode.Length; i++)
                {
                    ErrStr += ErrCode[i];
                    if (i != (ErrCode.Length - 1))
                        ErrStr += ", ";
                }
                MessageBox.Show(Locale.MainForm.CommandFailed + ErrStr, Locale.Brand.ProgrammName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else if (rxbuf[5] == 0x82)
            {
                // Reply 0x82 means the device rejected the password.
                MessageBox.Show(Locale.MainForm.IncorrectPassword, Locale.Brand.ProgrammName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                MessageBox.Show(Locale.MainForm.InvalidReply, Locale.Brand.ProgrammName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void BtSetIP_Click(object sender, EventArgs e)
        {
            SetIP();
        }

        /// <summary>
        /// Columns used for tie-breaking in DgRecords_SortCompare: new_column is the most recently
        /// sorted column and last_column the one before it, starting with device type.
        /// </summary>
        int last_column = 1;
        int new_column = 0;
        /// <summary>
        /// Compares two dgRecords rows by one column, with null cells counting as empty text. Type,
        /// MAC and name compare as strings, serial and IP numerically. Any other column returns 0,
        /// so the caller falls back to the previous sort column.
        /// </summary>
        private int CompareRecords(int ColIndex, int RowIndex1, int RowIndex2)
        {
            string v1, v2;
            if (dgRecords.Rows[RowIndex1].Cells[ColIndex].Value != null)
                v1 = dgRecords.Rows[RowIndex1].Cells[ColIndex].Value.ToString();
            else
                v1 = "";
            if (dgRecords.Rows[RowIndex2].Cells[ColIndex].Value != null)
                v2 = dgRecords.Rows[RowIndex2].Cells[ColIndex].Value.ToString();
            else
                v2 = "";
            if ((ColIndex == 1) || (ColIndex == 3) || (ColIndex == 5))
            {
                return string.Compare(v1, v2);
            }
            else if (ColIndex == 2)
            {
                // A serial that is not a number, such as the not-set text, counts as uint.MaxValue
                // and sorts after every real serial.
                uint n1;
                if (!uint.TryParse(v1, out n1))
                    n1 = uint.MaxValue;
                uint n2;
                if (!uint.TryParse(v2, out n2))
                    n2 = uint.MaxValue;
                if (n1 == n2)
                    return 0;
                return (n1 < n2) ? -1 : 1;
            }
            else if (ColIndex == 4)
            {
                byte[] bytes = IPAddress.Parse(v1).GetAddressBytes();
                uint n1 = BitConverter.ToUInt32(bytes, 0);
                n1 = (n1 << 24) |
                    ((n1 << 8) & 0x00FF0000) |
                    ((n1 >> 8) & 0x0000FF00) |
                    ((n1 >> 24));
                bytes = IPAddress.Parse(v2).GetAddressBytes();
                uint n2 = BitConverter.ToUInt32(bytes, 0);
                n2 = (n2 << 24) |
                ((n2 << 8) & 0x00FF0000) |
                ((n2 >> 8) & 0x0000FF00) |
                ((n2 >> 24));
                if (n1 == n2)
                    return 0;
                return (n1 < n2) ? -1 : 1;
            }
            return 0;
        }

        /// <summary>
        /// Ties on the clicked column are broken by last_column. When the user switches columns,
        /// the previous column moves into last_column, so from the second comparison on, sorting by
        /// IP and then by type orders equal types by IP.
        /// </summary>
        private void DgRecords_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            e.SortResult = CompareRecords(e.Column.Index, e.RowIndex1, e.RowIndex2);
            if( e.SortResult == 0 )
            {
                e.SortResult = CompareRecords(last_column, e.RowIndex1, e.RowIndex2);
            }
            if(new_column!=e.Column.Index)
            {
                last_column = new_column;
                new_column = e.Column.Index;
            }
            e.Handled = true;
        }

        private void DgRecords_DoubleClick(object sender, EventArgs e)
        {
            if (btSetIP.Enabled)
                SetIP();
        }

        /// <summary>
        /// Renumbers the first column to the new display order after every sort; that column itself
        /// is not sortable.
        /// </summary>
        private void DgRecords_Sorted(object sender, EventArgs e)
        {
            foreach(DataGridViewRow row in dgRecords.Rows)
            {
                row.Cells[0].Value = row.Index + 1;
            }
        }

        /// <summary>
        /// A right-click on a data row (the header has index -1) selects that row, labels the menu
        /// items with its IP and name, and opens the menu at the cursor. The menu handlers then act
        /// on the selected row.
        /// </summary>
        private void DgRecords_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if( (e.Button == MouseButtons.Right) && (e.RowIndex>=0) )
            {
                dgRecords.Rows[e.RowIndex].Selected = true;
                miSetIP.Text = Locale.MainForm.CmdSetIP;
                miOpenIP.Text = String.Format("{0} {1}", Locale.MainForm.CmdOpenInBrowser, dgRecords.Rows[e.RowIndex].Cells[4].Value);
                miOpenName.Text = String.Format("{0} {1}", Locale.MainForm.CmdOpenInBrowser, dgRecords.Rows[e.RowIndex].Cells[5].Value);
                miOpenPing.Text = "Ping " + dgRecords.Rows[e.RowIndex].Cells[4].Value.ToString();
                deviceMenu.Show(MousePosition);
            }
        }

        /// <summary>
        /// Checks the same enabled state as the button, so Set IP does nothing during a scan.
        /// </summary>
        private void MiSetIP_Click(object sender, EventArgs e)
        {
            if (btSetIP.Enabled)
                SetIP();
        }

        /// <summary>
        /// Opens the device's web page with the system's default handler for the URL.
        /// </summary>
        private void MiOpenIP_Click(object sender, EventArgs e)
        {
            Process.Start("http://" + dgRecords.SelectedRows[0].Cells[4].Value + "/");
        }

        private void MiOpenName_Click(object sender, EventArgs e)
        {
            string name = dgRecords.SelectedRows[0].Cells[5].Value.ToString();
            // Names that are not valid host names are ignored rather than passed to the shell.
            if (Uri.CheckHostName(name) == UriHostNameType.Unknown)
                return;
            Uri uri = new UriBuilder(Uri.UriSchemeHttp, name).Uri;
            Process.Start(uri.AbsoluteUri);
        }
        /// <summary>
        /// Lower-cased filter text; UpdateRecords lower-cases the cell text too, so matching
        /// ignores case.
        /// </summary>
        private string filter = "";
        private void TbFilter_TextChanged(object sender, EventArgs e)
        {
            filter = tbFilter.Text.ToLower();
            UpdateRecords();
        }

        /// <summary>
        /// Master copy of every row from the current scan; dgRecords shows the subset that matches
        /// the filter.
        /// </summary>
        private readonly DataGridView dgRecordsAll = new DataGridView();
        private delegate void UpdateRecordCallback();
        /// <summary>
        /// Rebuilds dgRecords from dgRecordsAll, marshalling to the UI thread when called from a
        /// worker. A row is kept when the filter is empty or any visible cell contains the filter
        /// text, or matches it as a regular expression when that box is checked. Values and
        /// background colours are copied cell by cell.
        /// </summary>
        void UpdateRecords()
        {
            if (dgRecords.InvokeRequired)
            {
                UpdateRecordCallback d = new UpdateRecordCallback(UpdateRecords);
                this.Invoke(d,null);
            }
            else
            {
                dgRecords.Rows.Clear();
                for (int r = 0, rows = dgRecordsAll.Rows.Count; r < rows; r++)
                {
                    bool add = false;
                    if (filter == "")
                    {
                        add = true;
                    }
                    foreach (DataGridViewCell cell in dgRecordsAll.Rows[r].Cells)
                    {
                        // Hidden columns such as mask, gateway and ID are never searched.
                        if( dgRecords.Columns[cell.ColumnIndex].Visible == false)
                        {
                            continue;
                        }
                        // An invalid pattern or a null cell throws here; the exception is
                        // swallowed and that cell simply does not match.
                        try {
                            if (cbFilterRegEx.Checked)
                            {
                                if (System.Text.RegularExpressions.Regex.IsMatch(cell.Value.ToString().ToLower(), filter))
                                {
                                    add = true;
                                }
                            }
                            else
                            {
                                if (cell.Value.ToString().ToLower().IndexOf(filter) >= 0)
                                {
                                    add = true;
                                }
                            }
                        } catch (Exception)
                        { }
                        if ( add )
                            break;
                    }
                    if (add == false)
                        continue;

                    dgRecords.Rows.Add();
                    int rc = dgRecords.Rows.Count-1;
                    for (int i = 0; i < dgRecordsAll.Rows[r].Cells.Count; i++) 
                    {
                        dgRecords.Rows[rc].Cells[i].Value = dgRecordsAll.Rows[r].Cells[i].Value;
                        dgRecords.Rows[rc].Cells[i].Style.BackColor = dgRecordsAll.Rows[r].Cells[i].Style.BackColor;
                    }
                }
                // Asks the grid to refresh row height information from the first row to the end
                // after the refill.
                if (dgRecords.RowCount > 0)
                    dgRecords.UpdateRowHeightInfo(0, true);
            }
        }

        /// <summary>
        /// cmd /k keeps the console open after ping ends, and -t makes ping run until the user
        /// stops it.
        /// </summary>
        private void MiOpenPing_Click(object sender, EventArgs e)
        {
            Process.Start(new ProcessStartInfo()
            {
                FileName = "cmd",
                Arguments = "/k ping " + dgRecords.SelectedRows[0].Cells[4].Value.ToString() + " -t"
            });
        }
    }
}
