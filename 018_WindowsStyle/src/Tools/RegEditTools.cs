using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace WindowsStyle.Tools
{
    /// <summary>
    /// A registry key of the current machine's registry, opened (and created when missing) under a
    /// hive, with the reads and writes that the programs' preferences need.
    /// </summary>
    public class RegEditTools
    {
        private readonly RegistryHive _Hive;
        private readonly string _Path;

        /// <summary>
        /// Opens, creating it when it is missing, the key Path under Hive.
        /// </summary>
        public RegEditTools(RegistryHive Hive, string Path)
        {
            _Hive = Hive;
            _Path = Path.Trim('\\');
            using (RegistryKey Key = OpenBase().CreateSubKey(_Path))
            {
            }
        }

        /// <summary>
        /// The key's full path, hive included.
        /// </summary>
        public string Location
        {
            get { return string.Format("{0}\\{1}", OpenBase().Name, _Path); }
        }

        /// <summary>
        /// The sub-key Name of this key, created when it is missing.
        /// </summary>
        public RegEditTools OpenKey(string Name)
        {
            return new RegEditTools(_Hive, string.Format("{0}\\{1}", _Path, Name.Trim('\\')));
        }

        public bool KeyExist(string Name)
        {
            using (RegistryKey Key = OpenBase().OpenSubKey(string.Format("{0}\\{1}", _Path, Name.Trim('\\'))))
                return Key != null;
        }

        /// <summary>
        /// The value Name, and whether it exists; null when it doesn't.
        /// </summary>
        public object GetValue(string Name, out bool Exist)
        {
            using (RegistryKey Key = Open(false))
            {
                object Value = Key != null ? Key.GetValue(Name) : null;
                Exist = Value != null;
                return Value;
            }
        }

        public bool SetValue(string Name, object Value)
        {
            try
            {
                using (RegistryKey Key = Open(true))
                    Key.SetValue(Name, Value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool RemoveValue(string Name)
        {
            using (RegistryKey Key = Open(true))
            {
                if (Key == null || Key.GetValue(Name) == null)
                    return false;
                Key.DeleteValue(Name);
                return true;
            }
        }

        public Dictionary<string, object> GetAllValues()
        {
            Dictionary<string, object> Values = new Dictionary<string, object>();
            using (RegistryKey Key = Open(false))
            {
                if (Key != null)
                    foreach (string Name in Key.GetValueNames())
                        Values[Name] = Key.GetValue(Name);
            }
            return Values;
        }

        /// <summary>
        /// Copies this key's values and sub-keys into Target, over what Target already holds.
        /// </summary>
        public void CopyTo(RegEditTools Target)
        {
            using (RegistryKey Source = Open(false))
            using (RegistryKey Destination = Target.Open(true))
                CopyKey(Source, Destination);
        }

        private static void CopyKey(RegistryKey Source, RegistryKey Destination)
        {
            if (Source == null || Destination == null)
                return;
            foreach (string Name in Source.GetValueNames())
                Destination.SetValue(Name, Source.GetValue(Name), Source.GetValueKind(Name));
            foreach (string Name in Source.GetSubKeyNames())
                using (RegistryKey SourceChild = Source.OpenSubKey(Name))
                using (RegistryKey DestinationChild = Destination.CreateSubKey(Name))
                    CopyKey(SourceChild, DestinationChild);
        }

        private RegistryKey OpenBase()
        {
            return RegistryKey.OpenBaseKey(_Hive, RegistryView.Default);
        }

        private RegistryKey Open(bool Writable)
        {
            return Writable ? OpenBase().CreateSubKey(_Path) : OpenBase().OpenSubKey(_Path);
        }
    }
}
