/*
 * Switches the shared Locale strings to English in three phases. First every string is replaced
 * with a numbered placeholder, then four helpers assign English text group by group, and finally
 * the tree is walked again for leftover placeholders. The placeholder step must come first, since
 * running it after the helpers would wipe the English text.
 */
using System.Windows.Forms;

namespace FindIP
{
    class Locale_en
    {
        public static void Apply()
        {
            Locale.ApplyDefaultStrings();

            ApplyBrand();
            ApplyDevices();
            ApplyMainForm();
            ApplyNewIP();

            // Runs after all helpers, so only members that none of them assigned would still start
            // with the placeholder prefix.
            Locale.CheckDefaultStrings();
        }
        
        private static void ApplyBrand()
        {
            // Written even though it equals the LocaleBrand default, because ApplyDefaultStrings
            // has just replaced it and an earlier Locale_Privinia.Apply may have changed it.
            Locale.Brand.ProgrammName = "NX Find IP";
        }

        private static void ApplyDevices()
        {
            // Assigns each LocaleDevices field, so no device label keeps a placeholder. Note that
            // Encs2_BKV and Bkv both end up as "BKV".
            Locale.Devices.Enip2V1 = "ENIP-2";
            Locale.Devices.Enip2M = "ENIP-2 (V2)";
            Locale.Devices.Enip2M2Eth = "ENIP-2 (V2) 2-Ethernet";
            Locale.Devices.Enip2MSFP = "ENIP-2 (V2) SFP";
            Locale.Devices.Enip2MPanel = "ENIP-2-Panel";
            Locale.Devices.Encs3_244 = "ENCS-3.244";
            Locale.Devices.Encs3_462 = "ENCS-3.462";
            Locale.Devices.Encs3_644 = "ENCS-3.644";
            Locale.Devices.Encs3_808 = "ENCS-3.808";
            Locale.Devices.Encs3_826 = "ENCS-3.826";
            Locale.Devices.Enmv1_126 = "ENMV-1 12/6";
            Locale.Devices.Enmv1_183 = "ENMV-1 18/6";
            Locale.Devices.Enmv1_240 = "ENMV-1 24/0";
            Locale.Devices.Enmv1_240V2 = "ENMV-1 24/0 (V2)";
            Locale.Devices.Enmv1_022 = "ENMV-1 0/22";
            Locale.Devices.Enmv1_160 = "ENMV-1 16/0";
            Locale.Devices.Enmv1_166 = "ENMV-1 16/6";
            Locale.Devices.Enmv1_163 = "ENMV-1 16/3";
            Locale.Devices.Enmv1_83 = "ENMV-1 8/3";
            Locale.Devices.Enmv1_8X80 = "ENMV-1 8x8/0";
            Locale.Devices.Enmv1_8P2T = "ENMV-1 8P2T";
            Locale.Devices.Enmv1_16P = "ENMV-1 16P";
            Locale.Devices.Enmv3 = "ENMV-3";
            Locale.Devices.Enmi4 = "ENMI-4";
            Locale.Devices.Enmi6 = "ENMI-6";
            Locale.Devices.Encs3m = "ENCS-3M";
            Locale.Devices.Encs3mV3_2 = "ENCS-3M (hw 3.2)";
            Locale.Devices.Encs3mV4 = "ENCS-3M (hw 4)";
            Locale.Devices.Encs3mV4_3 = "ENCS-3M (hw 4.3)";
            Locale.Devices.Encs3mV4_4 = "ENCS-3M (hw 4.4)";
            Locale.Devices.Encs3mEX = "ENCS-3M (hw 5)";
            Locale.Devices.Encm_3_5 = "ENCM-3.5";
            Locale.Devices.ESM = "ESM";
            Locale.Devices.Encm_3_6 = "ENCM-3.6";
            Locale.Devices.Enip2 = "ENIP2";
            Locale.Devices.Enmv = "ENMV";
            Locale.Devices.Bkv = "BKV";
            Locale.Devices.Encs = "ENCS";
            Locale.Devices.Encm = "ENCM";
            Locale.Devices.Enmi = "ENMI";
            Locale.Devices.Encs2_BKV = "BKV";
            Locale.Devices.MIST = "MIST";
        }

        private static void ApplyMainForm()
        {
            // Assigns every LocaleMainForm member, properties and fields alike. A member added to
            // LocaleMainForm without a line here would keep its DEFAULT_STRING placeholder after
            // Apply.
            Locale.MainForm.LbNetworkInterface = "Network interface";
            Locale.MainForm.BtScan = "Scan";
            Locale.MainForm.CbRegExp = "Regular expressions";
            Locale.MainForm.LbFilter = "Filter";
            Locale.MainForm.CmdSetIP = "Set IP";
            Locale.MainForm.CmdOpenInBrowser = "Open in browser";
            Locale.MainForm.CmdPing = "Ping";

            Locale.MainForm.NoActiveNetworkConnections = "No active network interfaces found";
            Locale.MainForm.SnNotSet = "Not set";
            Locale.MainForm.UdpSocketFailure = "Failed to open a UDP socket";
            Locale.MainForm.Timeout = "Connection timed out";
            // The line break is part of the text. SetIP appends the error code after the colon.
            Locale.MainForm.CommandFailed = "Command failed.\r\nError code:";
            Locale.MainForm.IncorrectPassword = "Incorrect password";
            Locale.MainForm.InvalidReply = "Invalid reply";
            Locale.MainForm.FailedToSetIPAddress = "Failed to set IP address";
            Locale.MainForm.NewIPAddressWritten = "New IP address is set";

            Locale.MainForm.ClDevType = "Device type";
            Locale.MainForm.ClMAC = "MAC address";
            Locale.MainForm.ClIP = "IP address";
            Locale.MainForm.ClNbName = "Name";
        }

        private static void ApplyNewIP()
        {
            // Like ApplyMainForm, this assigns each LocaleNewIP member, including both NETBIOS
            // name validation messages.
            Locale.NewIP.BtCancel = "Cancel";
            Locale.NewIP.LbDevType = "Device type:";
            Locale.NewIP.LbSerialNumber = "Serial number:";
            Locale.NewIP.LbMacAddress = "MAC address:";
            Locale.NewIP.LbIpAddress = "IP address:";
            Locale.NewIP.LbSubnetMask = "Subnet mask:";
            Locale.NewIP.LbGateway = "Default gateway:";
            Locale.NewIP.LbNbName = "NETBIOS name:";
            Locale.NewIP.LbPass = "Password:";
            Locale.NewIP.CbEnableDhcp = "Enable DHCP";
            Locale.NewIP.CbDefaultNbName = "Use default";
            Locale.NewIP.HeaderText = "Device configuration";

            Locale.NewIP.NBNameCantBeEmpty = "NETBIOS name cannot be empty";
            Locale.NewIP.NBNameCantContainOnlyNumbers = "NETBIOS name cannot contain numbers only";
        }
    }
}
