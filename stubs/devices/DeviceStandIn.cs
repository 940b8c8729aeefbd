// Stands in for the devices that FindIP finds and configures: it listens on UDP 4553 and answers
// for every device of the data file given as its argument, from that state, as ../shared's
// PROTOCOL.md describes. What a set changes stays for the stand-in's life. Run it only inside the
// network namespace that stubs/netns.sh makes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

class Device
{
    public uint Type, Serial;
    public byte[] Mac, IP, Mask, Gateway;
    public bool Dhcp, DefaultName, Keyed;
    public string Name, Password;
    public byte[] Key;
}

static class DeviceStandIn
{
    const int Port = 4553;
    const uint BadMask = 1;
    static readonly RandomNumberGenerator random = RandomNumberGenerator.Create();

    static void Main(string[] args)
    {
        List<Device> devices = File.ReadAllLines(args[0])
            .Where(l => l.Trim() != "" && !l.StartsWith("#"))
            .Select(Parse).ToList();
        UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Any, Port)) { EnableBroadcast = true };
        Console.WriteLine("device stand-in: {0} devices on UDP {1}", devices.Count, Port);
        while (true)
        {
            IPEndPoint sender = null;
            byte[] rx = udp.Receive(ref sender);
            if (rx.Length < 6 || rx[0] != 0x45 || rx[1] != 0x53 || rx[2] != rx.Length || rx[4] != 0x00)
                continue;
            foreach (Device d in devices)
            {
                byte[] reply = Answer(d, rx);
                if (reply != null)
                    udp.Send(reply, reply.Length, sender);
            }
        }
    }

    // One line: type ID (hex), serial (4294967295 = not set), MAC, IP, mask, gateway, DHCP (0/1),
    // default-name flag (0/1), name, password, keyed (0/1).
    static Device Parse(string line)
    {
        string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        return new Device
        {
            Type = Convert.ToUInt32(f[0], 16), Serial = uint.Parse(f[1]),
            Mac = f[2].Split('-').Select(b => Convert.ToByte(b, 16)).ToArray(),
            IP = IPAddress.Parse(f[3]).GetAddressBytes(), Mask = IPAddress.Parse(f[4]).GetAddressBytes(),
            Gateway = IPAddress.Parse(f[5]).GetAddressBytes(),
            Dhcp = f[6] == "1", DefaultName = f[7] == "1", Name = f[8], Password = f[9], Keyed = f[10] == "1"
        };
    }

    static byte[] Answer(Device d, byte[] rx)
    {
        if (rx[5] == 0x00 && rx.Length == 6)
            return Scan(d);
        if (rx.Length < 12 || !rx.Skip(6).Take(6).SequenceEqual(d.Mac))
            return null;
        if (rx[5] == 0x01 && rx.Length == 76)
        {
            string pass = Encoding.Default.GetString(rx, 14, rx[12]);
            return Set(d, 0x01, pass == d.Password, rx, 46);
        }
        if (rx[5] == 0x02 && rx.Length == 12 && d.Keyed)
        {
            d.Key = new byte[16];
            random.GetBytes(d.Key);
            return Packet(28, 0x02, d.Mac, d.Key);
        }
        if (rx[5] == 0x03 && rx.Length == 58 && d.Keyed && d.Key != null)
        {
            MD5 md5 = MD5.Create();
            byte[] check = md5.ComputeHash(d.Key.Concat(rx.Take(42)).ToArray());
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.None;
            byte[] expected = aes.CreateEncryptor(md5.ComputeHash(Encoding.Default.GetBytes(d.Password)), null)
                .TransformFinalBlock(check, 0, 16);
            d.Key = null;
            return Set(d, 0x03, expected.SequenceEqual(rx.Skip(42).Take(16)), rx, 12);
        }
        return null;
    }

    static byte[] Scan(Device d)
    {
        byte[] name = Encoding.ASCII.GetBytes(d.Name.PadRight(15).Substring(0, 15));
        return Packet(50, 0x00, BitConverter.GetBytes(d.Type), BitConverter.GetBytes(d.Serial), d.Mac,
            d.IP, d.Mask, d.Gateway, new[] { Flag(d.Dhcp), Flag(d.DefaultName) }, name, new byte[1]);
    }

    // Settings start at 'at': IP, mask, gateway, DHCP, default-name flag, 15-byte name.
    static byte[] Set(Device d, byte done, bool passwordOk, byte[] rx, int at)
    {
        if (!passwordOk)
            return Packet(16, 0x82, d.Mac, d.IP);
        byte[] mask = rx.Skip(at + 4).Take(4).ToArray();
        uint bits = (uint)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(mask, 0));
        if ((~bits & (~bits + 1)) != 0)
            return Packet(16, 0x81, d.Mac, BitConverter.GetBytes(BadMask));
        d.IP = rx.Skip(at).Take(4).ToArray();
        d.Mask = mask;
        d.Gateway = rx.Skip(at + 8).Take(4).ToArray();
        d.Dhcp = rx[at + 12] != 0;
        d.DefaultName = rx[at + 13] != 0;
        d.Name = Encoding.ASCII.GetString(rx, at + 14, 15).Split(' ')[0];
        return Packet(16, done, d.Mac, d.IP);
    }

    static byte Flag(bool b)
    {
        return b ? (byte)1 : (byte)0;
    }

    static byte[] Packet(byte length, byte command, params byte[][] parts)
    {
        return new byte[] { 0x45, 0x53, length, 0x00, 0x01, command }.Concat(parts.SelectMany(x => x)).ToArray();
    }
}
