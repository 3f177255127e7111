/*
 * Returns the names of five .exe.config files. Each call builds a new list, so a caller may change
 * its copy without affecting later calls.
 */
using System.Collections.Generic;

namespace DUtils.Repository
{
    public class ConfigFiles
    {
        public static IList<string> GetExeConfigFileNames()
        {
            IList<string> lstFilename = new List<string>();
            lstFilename.Add("connBralador.exe.config");
            lstFilename.Add("envioMail.exe.config");
            lstFilename.Add("confConnBralador.exe.config");
            lstFilename.Add("envioResguardos.exe.config");
            lstFilename.Add("servConnBralador.exe.config");
            return lstFilename;
        }
    }
}
