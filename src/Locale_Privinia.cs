/*
 * Rebrands the program by overwriting Brand.ProgrammName and a subset of the device labels with
 * another naming scheme. It does not reset anything first, so members it leaves alone keep their
 * current text. These include all MainForm and NewIP strings and device labels such as Enmv1_160,
 * Enmi4 and MIST. Locale_en.Apply assigns every field written here, so running it afterwards
 * undoes this.
 */
namespace FindIP
{
    class Locale_Privinia
    {
        public static void Apply()
        {
            Locale.Brand.ProgrammName = "JALDERIA Find IP";

            // Enip2V1 and Enip2M both become "MU-2", and Encs and Encm both become "GTW", so the
            // label alone no longer distinguishes those types.
            Locale.Devices.Enip2V1 = "MU-2";
            Locale.Devices.Enip2M = "MU-2";
            Locale.Devices.Enip2M2Eth = "MU-2 2-Ethernet";
            Locale.Devices.Enip2MSFP = "MU-2 SFP";
            Locale.Devices.Encs3_244 = "GTW-3.244";
            Locale.Devices.Encs3_462 = "GTW-3.462";
            Locale.Devices.Encs3_644 = "GTW-3.644";
            Locale.Devices.Encs3_808 = "GTW-3.808";
            Locale.Devices.Encs3_826 = "GTW-3.826";
            Locale.Devices.Enmv1_126 = "DIO-1 12/6";
            Locale.Devices.Enmv1_183 = "DIO-1 18/6";
            Locale.Devices.Enmv1_240 = "DIO-1 24/0";
            Locale.Devices.Enmv1_240V2 = "DIO-1 24/0 (V2)";
            Locale.Devices.Enmv1_022 = "DIO-1 0/22";
            Locale.Devices.Enmv1_166 = "DIO-1 16/6";
            Locale.Devices.Enmv1_163 = "DIO-1 16/3";
            Locale.Devices.Enmv1_8X80 = "DIO-1 8X8/0";
            Locale.Devices.Enmv1_8P2T = "DIO-1 8P2T";
            Locale.Devices.Enmv3 = "DIO-3";
            Locale.Devices.Enmi6 = "HMI-6";
            Locale.Devices.Encs3m = "GTW-3М";
            Locale.Devices.Encs3mV3_2 = "GTW-3М (hw 3.2)";
            Locale.Devices.Encs3mV4 = "GTW-3М (hw 4)";
            Locale.Devices.Encs3mV4_3 = "GTW-3М (hw 4.3)";
            Locale.Devices.Encs3mV4_4 = "GTW-3М (hw 4.4)";
            Locale.Devices.Encs3mEX = "GTW-3М (hw 5)";
            Locale.Devices.Encm_3_5 = "GTW-3.5";
            Locale.Devices.ESM = "SM";
            Locale.Devices.Encm_3_6 = "GTW-3.6";
            Locale.Devices.Enip2 = "MU";
            Locale.Devices.Enmv = "DIO";
            Locale.Devices.Bkv = "TS";
            Locale.Devices.Encs = "GTW";
            Locale.Devices.Encm = "GTW";
            Locale.Devices.Enmi = "HMI";
            Locale.Devices.Encs2_BKV = "TS-2";
        }
    }
}
