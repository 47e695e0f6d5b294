/*
 * Gathers machine, OS, application and license details into a table once per process, in the
 * static constructor, and renders it as key:value# text. Values come from the engine and app
 * singletons, from a GUID kept in a text file under the common application data folder, and from
 * WMI queries for the processor, memory and video adapter. Failed lookups fall back to the text
 * null or 0. GetFullIdentity emits every pair, GetShortIdentity stops after the UUID pair, and
 * ToString returns the full form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Threading;
using System.Windows.Forms;

namespace AlhenaUINet.Wrapper
{
    public partial class Identification
    {
        /// <summary>
        /// These key names are also the dictionary keys, so each must be unique or Add throws.
        /// </summary>
        static private string _Platform = "platform";
        static private string _SVersion = "system_version";
        static private string _OLanguage = "os_language";
        static private string _ALanguage = "app_language";
        static private string _AName = "app_name";
        static private string _AVersion = "app_version";
        static private string _Muid = "muid";
        static private string _LStatus = "license_status";
        static private string _UUID = "universal_unique_id";
        static private string _SNumber = "serial_number";
        static private string _Duration = "duration";
        static private string _Cpu = "cpu";
        static private string _Gpu = "gpu";
        static private string _Ram = "ram";
        static private string _GRam = "gpu_ram";
        static private string _MSResolution = "max_screen_resolution";
        static private string _ScreenNumber = "screen_number";

        static private string _PlatformValue = "Win";
        static private string _SeparatorKeyValue = ":";
        static private string _SeparatorEndLine = "#";
        static private Dictionary<string, string> _Values;

        /// <summary>
        /// Runs once before the type is first used; an exception from the unguarded engine or app
        /// calls would surface as a TypeInitializationException and leave the type unusable.
        /// </summary>
        static Identification()
        {
            _Values = new Dictionary<string, string>();

            //static Info
            _Values.Add(_Platform, _PlatformValue);
            _Values.Add(_SVersion, Environment.OSVersion.VersionString);
            _Values.Add(_OLanguage, Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName);
            _Values.Add(_ALanguage, AppManager.Instance.PreferencesManager.GetLang());
            _Values.Add(_AName, AppManager.Instance.GetArtlantisName().ToLower().Replace(" ", "_"));
            _Values.Add(_AVersion, Renderer.Engine.Instance.GetVersionNumber());
            _Values.Add(_Muid, Renderer.Engine.Instance.GetMuid().ToString());

            var licenstStatus = (int)Renderer.Engine.Instance.GetLicenseStatus();
            string clientkey, clientcustomername, clientserialnumber;
            if (Renderer.Engine.Instance.IsConnectedToKeyServer())
            {
                // While a key server is connected, the engine's license status is replaced by 5
                // and the serial number comes from the key server info instead of the engine.
                licenstStatus = 5;
                Renderer.Engine.Instance.GetKeyServerInfo(out clientkey,
                    out clientcustomername, out clientserialnumber);
                _Values.Add(_SNumber, clientserialnumber);
            }
            else
            {
                _Values.Add(_SNumber, Renderer.Engine.Instance.GetSerialNumber());
            }

            _Values.Add(_LStatus, licenstStatus.ToString());

            //UUID
            string strUUID = "null";
            try
            {
                string programData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);


                string IDApp = Path.Combine(programData, @"Melravan\idefix.txt");

                if (!File.Exists(IDApp))
                {
                    // The GUID is written only when the file is missing, so later runs read back
                    // the same identifier; any I/O failure leaves the value as the text null.
                    File.AppendAllText(IDApp, System.Guid.NewGuid().ToString());
                }

                strUUID = File.ReadAllText(IDApp);
            }
            catch
            {

            }

            _Values.Add(_UUID, strUUID);


            //parameters
            string strCpu = "null";
            string strGpu = "null";
            string strScreenRes = "null";
            long gram = 0;
            long ram = 0;
            int screencount = 0;

            ManagementObjectSearcher mgmtObj = new ManagementObjectSearcher();
            try
            {
                mgmtObj.Query = new ObjectQuery("SELECT * FROM Win32_Processor");
                // Each matching object overwrites the value, so with several processors or
                // adapters the last one enumerated is kept.
                foreach (ManagementObject tmpObject in mgmtObj.Get())
                {
                    strCpu = tmpObject["Name"].ToString();
                }
            }
            catch
            {

            }

            try
            {
                // TotalVisibleMemorySize is in kilobytes and is divided by 1000 with integer
                // division, so 16,777,216 becomes 16777.
                mgmtObj.Query = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");
                foreach (ManagementObject tmpObject in mgmtObj.Get())
                {
                    //KBytes => MBytes
                    ram = Convert.ToInt64(tmpObject["TotalVisibleMemorySize"]) / 1000;
                }
            }
            catch
            {

            }


            try
            {
                mgmtObj.Query = new ObjectQuery("SELECT * FROM Win32_VideoController");
                foreach (ManagementObject tmpObject in mgmtObj.Get())
                {
                    strGpu = tmpObject["Name"].ToString();
                    // AdapterRAM is in bytes, so 4,294,967,296 divided by 1,000,000 gives 4294.
                    gram = Convert.ToInt64(tmpObject["AdapterRAM"]) / 1000000;     //bytes => MBytes
                }
            }
            catch
            {

            }

            // The screen count and the primary screen size are read without a guard; a 1920 by
            // 1080 primary screen gives 1920x1080.
            screencount = (int)System.Windows.Forms.Screen.AllScreens.Count();
            strScreenRes = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width.ToString() + "x" + System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height.ToString();

            // Stored as the literal {0}, so the output carries a format placeholder in this slot
            // rather than a measured duration.
            _Values.Add(_Duration, "{0}");
            _Values.Add(_Cpu, strCpu);
            _Values.Add(_Gpu, strGpu);
            _Values.Add(_Ram, ram.ToString());
            _Values.Add(_GRam, gram.ToString());
            _Values.Add(_MSResolution, strScreenRes);
            _Values.Add(_ScreenNumber, screencount.ToString());
        }


        static private string GetGRam()
        {
            return "2To";
        }

        public override string ToString()
        {
            return GetFullIdentity();
        }

        public string GetShortIdentity()
        {
            string ret = string.Empty;
            // Appends pairs in the dictionary's enumeration order and stops right after the
            // universal_unique_id pair, so which pairs come before it depends on that order.
            foreach (KeyValuePair<string, string> item in _Values)
            {
                ret += item.Key + _SeparatorKeyValue + item.Value + _SeparatorEndLine;
                if (item.Key.Equals(_UUID))
                {
                    break;
                }
            }

            return ret;
        }

        public string GetFullIdentity()
        {
            string ret = string.Empty;
            foreach (KeyValuePair<string, string> item in _Values)
            {
                // Every pair becomes key:value#, for example platform:Win#, and any : or # inside
                // a value is left unescaped.
                ret += item.Key + _SeparatorKeyValue + item.Value + _SeparatorEndLine;
            }

            return ret;
        }
    }
}
