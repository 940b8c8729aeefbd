/*
 * Holds the program's display strings as public members of four objects, reached through public
 * static fields of Locale and initialised mostly with Russian text. A language is applied by
 * assigning those members directly. The reflection helpers walk the same tree from a private
 * Locale instance: in each object they visit public string properties, then public string fields,
 * and descend into any other public field. ApplyDefaultStrings puts a numbered placeholder into
 * each string reached. CheckDefaultStrings walks the tree again to test for that placeholder.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;

namespace FindIP
{
    public class Locale
    {
        /// <summary>
        /// Serves only as the starting object for the walks. Locale has no properties. GetFields
        /// returns only public fields, so it yields Brand, Devices, MainForm and NewIP and not this
        /// private field, which keeps the recursion from looping back here.
        /// </summary>
        private static readonly Locale instance = new Locale();

        /// <summary>
        /// Appends a dotted path for each string member by extending root with each field name on
        /// descent. For example, root "Locale" plus field MainForm gives "Locale.MainForm", and its
        /// property CmdSetIP then gives "Locale.MainForm.CmdSetIP".
        /// </summary>
        private static void GetName(List<string> result, string root, Object obj)
        {
            Type t = obj.GetType();

            foreach (PropertyInfo p in t.GetProperties())
            {
                if (p.PropertyType == typeof(string))
                {
                    result.Add(root + "." + p.Name);
                }
            }

            // Only public fields are returned, so the private backing fields of auto-properties
            // are not visited a second time.
            foreach (FieldInfo f in t.GetFields())
            {
                if (f.FieldType == typeof(string))
                {
                    result.Add(root + "." + f.Name);
                }
                else if (f.ReflectedType.IsClass && f.IsPublic)
                {
                    // The test is on the type being scanned, not on the field's own type, so any
                    // public non-string field descends here. Each such field must hold a non-null
                    // object, because the recursive call starts with obj.GetType().
                    GetName(result, root + "." + f.Name, f.GetValue(obj));
                }
            }
        }

        /// <summary>
        /// Follows the same walk as GetName but writes DEFAULT_STRING_ plus the running index into
        /// each string, incrementing after every write. The ref parameter carries the count through
        /// recursion, so numbers don't repeat within one walk. If Brand is visited first,
        /// ProgrammName becomes DEFAULT_STRING_0.
        /// </summary>
        private static void ApplyString(ref int index, string root, Object obj)
        {
            Type t = obj.GetType();

            foreach (PropertyInfo p in t.GetProperties())
            {
                if (p.PropertyType == typeof(string))
                {
                    p.SetValue(obj, string.Format("DEFAULT_STRING_{0}", index++), null);
                }
            }

            foreach (FieldInfo f in t.GetFields())
            {
                if (f.FieldType == typeof(string))
                {
                    f.SetValue(obj, string.Format("DEFAULT_STRING_{0}", index++));
                }
                else if (f.ReflectedType.IsClass && f.IsPublic)
                {
                    ApplyString(ref index, root + "." + f.Name, f.GetValue(obj));
                }
            }
        }

        /// <summary>
        /// The counter restarts at zero on each call. Locale_en.Apply calls this before assigning
        /// its own text.
        /// </summary>
        public static void ApplyDefaultStrings()
        {
            int index = 0;

            ApplyString(ref index, "Locale", instance);
        }

        /// <summary>
        /// Uses the same walk as ApplyString and tests whether each string still starts with
        /// DEFAULT_STRING. Every string must be non-null, since ToString is called on it.
        /// </summary>
        private static void CheckString(ref int index, string root, Object obj)
        {
            Type t = obj.GetType();

            foreach (PropertyInfo p in t.GetProperties())
            {
                if (p.PropertyType == typeof(string))
                {
                    string name = p.GetValue(obj, null).ToString();
                    if (name.StartsWith("DEFAULT_STRING"))
                    {
                    }
                }
            }

            foreach (FieldInfo f in t.GetFields())
            {
                if (f.FieldType == typeof(string))
                {
                    if (f.GetValue(obj).ToString().StartsWith("DEFAULT_STRING"))
                    {
                    }
                }
                else if (f.ReflectedType.IsClass && f.IsPublic)
                {
                    CheckString(ref index, root + "." + f.Name, f.GetValue(obj));
                }
            }
        }

        /// <summary>
        /// Only meaningful after ApplyDefaultStrings, because none of the initial values begins
        /// with the placeholder prefix.
        /// </summary>
        public static void CheckDefaultStrings()
        {
            int index = 0;

            CheckString(ref index, "Locale", instance);
        }

        /// <summary>
        /// Decides by the calling thread's CurrentCulture. A culture such as ru-RU has the
        /// two-letter name "ru" and yields "Русский"; any other culture, for example de-DE, yields
        /// "English".
        /// </summary>
        public static string GetDefaultLanguage()
        {
            if (Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName == "ru")
                return "Русский";

            return "English";
        }

        /// <summary>
        /// These public static fields are what the walks discover. A new public string group added
        /// here is included in the placeholder walk without further changes.
        /// </summary>
        public static LocaleBrand Brand = new LocaleBrand();
        public static LocaleDevices Devices = new LocaleDevices();
        public static LocaleMainForm MainForm = new LocaleMainForm();
        public static LocaleNewIP NewIP = new LocaleNewIP();
    }

    public class LocaleBrand
    {
        public string ProgrammName = "NX Find IP";
    }

    /// <summary>
    /// Mixes auto-properties and fields. The walks visit both kinds, properties first, so each
    /// member gets a placeholder.
    /// </summary>
    public class LocaleMainForm
    {
        public string CmdSetIP { get; set; } = "Задать IP";
        public string CmdOpenInBrowser { get; set; } = "Открыть в браузере";
        public string CmdPing { get; set; } = "Пинг";

        public string LbNetworkInterface { get; set; } = "Сетевой интерфейс";
        public string BtScan { get; set; } = "Сканировать";
        public string CbRegExp { get; set; } = "Регулярные выражения";
        public string LbFilter { get; set; } = "Фильтр";

        public string NoActiveNetworkConnections = "Не обнаружено активных сетевых подключений";
        public string SnNotSet = "Не задан";
        public string UdpSocketFailure = "Не удалось открыть UDP-сокет";
        public string Timeout = "Превышено время ожидания ответа";
        public string CommandFailed = "Команда не выполнена.\r\nКод ошибки:";
        public string IncorrectPassword = "Неверный пароль";
        public string InvalidReply = "Некорректный ответ от устройства";
        public string FailedToSetIPAddress = "Не удалось установить IP адрес";
        public string NewIPAddressWritten = "Новый IP-адрес записан";

        public string ClDevType = "Тип устройства";
        public string ClMAC = "MAC-адрес";
        public string ClIP = "IP Адрес";
        public string ClNbName = "Имя";
    }

    // типы устройств
    public class LocaleDevices
    {
        public string Enip2 = "ENIP2";
        public string Enmv = "ENMV";
        public string Bkv = "BKV";
        public string Encs = "ENCS";
        public string Encm = "ENCM";
        public string Enmi = "ENMI";
        public string Enip2V1 = "ЭНИП-2";      
        public string Enip2M = "ЭНИП-2 (V2)";
		public string Enip2M2Eth = "ЭНИП-2 (V2) 2-Ethernet";
        public string Enip2MSFP = "ЭНИП-2 (V2) SFP";
        public string Enip2MPanel = "ЭНИП-2-Панель";
        public string Encs3_244 = "ЭНКС-3.244";
        public string Encs3_462 = "ЭНКС-3.462";
        public string Encs3_644 = "ЭНКС-3.644";
        public string Encs3_808 = "ЭНКС-3.808";
        public string Encs3_826 = "ЭНКС-3.826";
        public string Enmv1_126 = "ЭНМВ-1 12/6";
        public string Enmv1_183 = "ЭНМВ-1 18/6";
        public string Enmv1_240 = "ЭНМВ-1 24/0";
        public string Enmv1_240V2 = "ЭНМВ-1 24/0 (V2)";
        public string Enmv1_022 = "ЭНМВ-1 0/22";
        public string Enmv1_160 = "ЭНМВ-1 16/0";
        public string Enmv1_166 = "ЭНМВ-1 16/6";
        public string Enmv1_163 = "ЭНМВ-1 16/3";
        public string Enmv1_83 = "ЭНМВ-1 8/3";
        public string Enmv1_8X80 = "ЭНМВ-1 8X8/0";
        public string Enmv1_8P2T = "ЭНМВ-1 8P2T";
        public string Enmv1_16P = "ЭНМВ-1 16P";
        public string Enmv3 = "ЭНМВ-3";
        public string Enmi4 = "ЭНМИ-4";
        public string Enmi6 = "ЭНМИ-6";
        public string Encs2_BKV = "ЭНКС-2 БКВ";
        public string Encs3m = "ЭНКС-3М";
        public string Encs3mV3_2 = "ЭНКС-3М (hw 3.2)";
        public string Encs3mV4 = "ЭНКС-3М (hw 4)";
        public string Encs3mV4_3 = "ЭНКС-3М (hw 4.3)";
        public string Encs3mV4_4 = "ЭНКС-3М (hw 4.4)";
        public string Encs3mEX = "ЭНКС-3М (hw 5)";
        public string Encm_3_5 = "ЭНКМ-3.5";
        public string Encm_3_6 = "ЭНКМ-3.6";
        public string ESM = "ESM";
        public string MIST = "МИСТ";
    }

    public class LocaleNewIP
    {
        public string BtCancel { get; set; } = "Отмена";

        public string LbDevType { get; set; } = "Тип устройства:";
        public string LbSerialNumber { get; set; } = "Серийный номер:";
        public string LbMacAddress { get; set; } = "MAC-адрес:";
        public string LbIpAddress { get; set; } = "IP-адрес:";
        public string LbSubnetMask { get; set; } = "Маска подсети:";
        public string LbGateway { get; set; } = "Шлюз:";
        public string LbNbName { get; set; } = "NETBIOS имя:";
        public string LbPass { get; set; } = "Пароль для доступа:";

        public string CbEnableDhcp { get; set; } = "Включить DHCP";
        public string CbDefaultNbName { get; set; } = "По умолчанию";

        public string HeaderText { get; set; } = "Новый IP-адрес";

        public string NBNameCantBeEmpty = "NETBIOS имя не может быть пустым";
        public string NBNameCantContainOnlyNumbers = "NETBIOS имя не может состоять из одних цифр";
    }
}
