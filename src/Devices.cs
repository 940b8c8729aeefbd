namespace FindIP
{
    /// <summary>
    /// Maps a device's type ID to its model name and to the family prefix of its default NetBIOS
    /// name. The strings are read from Locale.Devices at each call, so they follow the locale that
    /// ran last.
    /// </summary>
    static class Devices
    {
        /// <summary>
        /// Model name and family prefix of a type ID, or null for an unknown ID.
        /// </summary>
        private static string[] Find(uint id)
        {
            LocaleDevices d = Locale.Devices;
            switch (id)
            {
                case 0x10000001: return new[] { d.Enip2V1, d.Enip2 };
                case 0x10000002: return new[] { d.Enip2M, d.Enip2 };
                case 0x10000003: return new[] { d.Enip2M2Eth, d.Enip2 };
                case 0x10000004: return new[] { d.Enip2MSFP, d.Enip2 };
                case 0x10000005: return new[] { d.Enip2MPanel, d.Enip2 };
                case 0x20000244: return new[] { d.Encs3_244, d.Encs };
                case 0x20000462: return new[] { d.Encs3_462, d.Encs };
                case 0x20000644: return new[] { d.Encs3_644, d.Encs };
                case 0x20000808: return new[] { d.Encs3_808, d.Encs };
                case 0x20000826: return new[] { d.Encs3_826, d.Encs };
                case 0x21000001: return new[] { d.Encs3m, d.Encs };
                case 0x21000032: return new[] { d.Encs3mV3_2, d.Encs };
                case 0x21000040: return new[] { d.Encs3mV4, d.Encs };
                case 0x21000043: return new[] { d.Encs3mV4_3, d.Encs };
                case 0x21000044: return new[] { d.Encs3mV4_4, d.Encs };
                case 0x21000050: return new[] { d.Encs3mEX, d.Encs };
                case 0x30000126: return new[] { d.Enmv1_126, d.Enmv };
                case 0x30000183: return new[] { d.Enmv1_183, d.Enmv };
                case 0x30000240: return new[] { d.Enmv1_240, d.Enmv };
                case 0x30001240: return new[] { d.Enmv1_240V2, d.Enmv };
                case 0x30000022: return new[] { d.Enmv1_022, d.Enmv };
                case 0x30000160: return new[] { d.Enmv1_160, d.Enmv };
                case 0x30000166: return new[] { d.Enmv1_166, d.Enmv };
                case 0x30000163: return new[] { d.Enmv1_163, d.Enmv };
                case 0x30000083: return new[] { d.Enmv1_83, d.Enmv };
                case 0x30000880: return new[] { d.Enmv1_8X80, d.Enmv };
                case 0x30000882: return new[] { d.Enmv1_8P2T, d.Enmv };
                case 0x30000016: return new[] { d.Enmv1_16P, d.Enmv };
                case 0x30000003: return new[] { d.Enmv3, d.Enmv };
                case 0x40000004: return new[] { d.Enmi4, d.Enmi };
                case 0x40000006: return new[] { d.Enmi6, d.Enmi };
                case 0x50000002: return new[] { d.Encs2_BKV, d.Bkv };
                case 0x32F4E33C: return new[] { d.Encm_3_5, d.Encm };
                case 0x32F4E30E: return new[] { d.Encm_3_6, d.Encm };
                case 0x60000001: return new[] { d.ESM, d.ESM };
                case 0xF427EC36: return new[] { d.MIST, d.MIST };
            }
            return null;
        }

        /// <summary>
        /// The model name shown in the device type column; an unknown ID shows as 8 hex digits.
        /// </summary>
        public static string FindName(uint id)
        {
            string[] type = Find(id);
            return type != null ? type[0] : id.ToString("X8");
        }

        /// <summary>
        /// The family prefix of the default NetBIOS name; empty for an unknown ID.
        /// </summary>
        public static string FindSnName(uint id)
        {
            string[] type = Find(id);
            return type != null ? type[1] : "";
        }
    }
}
