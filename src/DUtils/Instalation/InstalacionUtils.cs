/*
 * Looks up install folders stored as string values under HKEY_USERS\.DEFAULT and turns them into
 * usable paths. Each lookup opens the subkey read-only only to test that it exists, then reads the
 * value through Registry.GetValue on the full key path. Any missing key or value comes back as an
 * empty string rather than null. The path builders call these lookups and append a fixed subfolder
 * name. They do this only when the stored folder exists on disk, and they return an empty string
 * otherwise.
 */
using Microsoft.Win32;
using System;
using System.IO;

namespace DUtils.Instalation
{
    public class InstalacionUtils {
    
    public static string GetInstalationPathBraladorPremium()
    {
        // The using covers only the following if statement, so the probe key is disposed on both
        // returns. It is opened only as an existence check; the value itself is read through the
        // static Registry.GetValue path.
        using (RegistryKey key = Registry.Users.OpenSubKey(".DEFAULT\\Buzon Bralador", false))
        if (key != null)
        {
            string o = (string)Registry.GetValue(@"HKEY_USERS\.DEFAULT\Buzon Bralador", "InstallPathBD", null);

            return o != null ? o : string.Empty;
        }

        return string.Empty;

    }
    public static string GetActualInstallationPathBralador()
    {
        string installPathBd = GetInstalationPathBraladorPremium();

        // Trims the stored path to its parent folder, for example a stored "C:\A\B" gives "C:\A".
        // When nothing is stored the empty-string result passes straight through.
        return installPathBd == string.Empty ? String.Empty : Directory.GetParent(installPathBd).FullName;
    }
    public static string GetActualPremiumInstallationPathBraladorV2()
    {
        using (RegistryKey key = Registry.Users.OpenSubKey(".DEFAULT\\CfdiPremium", false))
        if (key != null)
        {
            string o = (string)Registry.GetValue(@"HKEY_USERS\.DEFAULT\CfdiPremium", "InstallPath", null);

            return o != null ? o : string.Empty;
        }

        return string.Empty;
    }
		  
    public static string GetPremiumExeConfigPathBraladorV2W() {
      string baseRuta = GetActualPremiumInstallationPathBraladorV2();
      // Only the base folder is checked with Directory.Exists; the combined subfolder path is
      // returned without checking that it exists.
      if(baseRuta != "" && Directory.Exists(baseRuta)){
    	  return Path.Combine(baseRuta, "CFDi Premium");
      }

      return String.Empty;
    }
  
  }

    public class InstalationPlusUtils {
        /// <summary>
        /// Nueva Version
        /// </summary>
        public static string GetInstalationPlusPath()
        {
            // This uses the same probe-then-read pattern as the lookups above, but with a
            // different subkey, and it reads the value named "InstallPath".
            using (RegistryKey key = Registry.Users.OpenSubKey(".DEFAULT\\Bralador Desktop CFDI", false))
            if (key != null)
            {
                string o = (string)Registry.GetValue(@"HKEY_USERS\.DEFAULT\Bralador Desktop CFDI", "InstallPath", null);

                return o != null ? o : string.Empty;
            }

            return string.Empty;
        }

        public static string GetInstallationPlusExeConfigPath()
        {
            string baseRuta = GetInstalationPlusPath();
            if (baseRuta != "" && Directory.Exists(baseRuta))
            {
                return Path.Combine(baseRuta, "CFDi Plus");
            }

            return string.Empty;
        }
    }
}
