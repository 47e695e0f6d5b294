/*
 * Supplies fixed product identifiers as static methods: display names, registry key paths,
 * per-user folder paths and key-server settings. Several are built from others, so ProductKey,
 * PreferencesRegister and UserFolder change with ProductName, and PreviousUserFolder changes with
 * ProductPreviousKey.
 */
using System;

namespace WCTools
{
    public class Version
    {
        #region Informations for C#/CLI

        public static string ProductName()
        {
            return "Artlantis 2021";
        }

        public static string ProductPrefixName()
        {
            return "Artlantis";
        }

        public static string ProductVersionFriendly()
        {
            return "2021";
        }

        public static int ProductNumber()
        {
            return 21;
        }

        public static string CompanyKey()
        {
            // A path under a registry hive, without the hive itself; the doubled backslash is one
            // separator character in the string.
            return "Software\\" + "Melravan";
        }

        public static string ProductPreviousKey()
        {
            return "Artlantis 2020";
        }

        public static string ProductKey()
        {
            return ProductName();
        }

        public static string PreferencesKey()
        {
            return "Preferences";
        }

        public static string DockingsKey()
        {
            return "Dockings";
        }

        public static string  PreferencesRegister()
        {
            // Gives the same text as CompanyKey() followed by a separator and ProductKey(), but it
            // is written out rather than built from those methods.
            return "Software\\" + "Melravan" + "\\" + ProductName();
        }

        public static string UserFolder()
        {
            // A relative path with no drive or root, made of the company folder and the current
            // product name.
            return "Melravan" + "\\" + ProductName();
        }

        public static string PreviousUserFolder()
        {
            return "Melravan" + "\\" + ProductPreviousKey();
        }

        public static int KeyServerDefaultPort()
        {
            return 50950;
        }

        public static string KeyServerServiceName()
        {
            return "ATL2021KeyServerService";
        }
        #endregion
    }
}
