/*
 * Looks for sfAddendas.exe.config in the given folder and reads its connection settings through a
 * fresh ObtenerExeConfigPlus. A missing file or an incomplete parse is logged and returns null;
 * otherwise the filled Configuracion is returned.
 */
using System.IO;
using DUtils.LoggerD;
using DUtils.Models;
using DUtils.Plus;

namespace DUtils.Plus.Shared
{
    public class ObtenerConfiguracionFromFilesPlus
    {
        public static Configuracion ObtenerConfigPlus(string dirConfig)
        {
            string rutaExeConfig = Path.Combine(dirConfig, "sfAddendas.exe.config");
            if (!File.Exists(rutaExeConfig))
            {
                SimpleLogger.Error("No existe archivo: " + rutaExeConfig);
                return null;
            }
            // A new reader for each call keeps values from earlier files out of the result.
            ObtenerExeConfigPlus oxf = new ObtenerExeConfigPlus();
            Configuracion configuracion = oxf.obtenerArchivo(rutaExeConfig);
            if (configuracion == null)
            {
                SimpleLogger.Error("No se pudo obntener configuracuion para acceso a datos de: " + rutaExeConfig);
                return null;
            }
            return configuracion;
        }
    }
}
