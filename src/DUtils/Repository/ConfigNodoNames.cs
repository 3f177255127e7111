/*
 * Returns a new list of the four connection field names, in the same order as
 * Configuracion.ParametrosA.
 */
using System.Collections.Generic;

namespace DUtils.Repository
{
    public class ConfigNodoNames
    {
        public static IList<string> GetNodoNames()
        {
            IList<string> lstDatabase = new List<string>();
            lstDatabase.Add("Servidor");
            lstDatabase.Add("Usuario");
            lstDatabase.Add("Password");
            lstDatabase.Add("Puerto");
            return lstDatabase;
        }

    }
}
