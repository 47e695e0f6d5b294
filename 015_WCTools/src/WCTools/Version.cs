/*
 * Supplies fixed product identifiers: display names, registry key paths, per-user folder names for
 * this release and the previous one, and key server settings. All values are literals, so
 * PreferencesRegister repeats CompanyKey and ProductKey joined by a backslash, and it must be
 * edited along with them.
 */
using System;
using Microsoft.Win32;

namespace WCTools
{
	public class Version
	{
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
			return "Software\\Melravan";
		}

		public static string ProductPreviousKey()
		{
			return "Artlantis 2020";
		}

		public static string ProductKey()
		{
			return "Artlantis 2021";
		}

		public static string PreferencesKey()
		{
			return "Preferences";
		}

		public static string DockingsKey()
		{
			return "Dockings";
		}

		public static string PreferencesRegister()
		{
			return "Software\\Melravan\\Artlantis 2021";
		}

		/// <summary>
		/// Helpers joins this under ApplicationData to build every config and log path.
		/// </summary>
		public static string UserFolder()
		{
			return "Melravan\\Artlantis 2021";
		}

		public static string PreviousUserFolder()
		{
			return "Melravan\\Artlantis 2020";
		}

		public static int KeyServerDefaultPort()
		{
			return 50950;
		}

		public static string KeyServerServiceName()
		{
			return "ATL2021KeyServerService";
		}
	}
}
