/*
 * Supplies the database lists that MariaDbUtils grants rights on, each call returning a new list.
 * Premium users get connsifei and catalogossat; Plus users get the ApplicationGlobal.Plus.Facti
 * name and catalogossat.
 */
using System.Collections.Generic;
using DUtils.Definitions;

namespace DUtils.Repository
{
    public class DatabaseNamesRepository
    {
        public static IList<string> ObtenerBdNames()
        {
            IList<string> lstDatabase = new List<string>();
            lstDatabase.Add("connsifei");
            lstDatabase.Add("catalogossat");
            return lstDatabase;
        }
        public static IList<string> ObtenerBdNamesPlus()
        {
            IList<string> lstDatabase = new List<string>();
            lstDatabase.Add(ApplicationGlobal.Plus.Facti);
            lstDatabase.Add("catalogossat");
            return lstDatabase;
        }

    }
}
