/*
 * Turns one "name=value" piece of command-line text into a name and a list of trimmed values,
 * splitting the values on commas.
 */
using System.Collections.Generic;
using DUtils.LoggerD;

namespace DUtils.Share.CommandLine
{
    public class CommandArgument
    {
        public string ArgumentName
        {
            set;
            get;
        }

        public IList<string> ArgumentValues
        {
            set;
            get;
        }

        /// <summary>
        /// Text without '=' gives null, and a null cad throws NullReferenceException. Only the part
        /// between the first and second '=' is kept, so "k=a=b" yields the values ["a"]. The name
        /// is not trimmed.
        /// </summary>
        public static CommandArgument CreateArgument(string cad)
        {
            if (!cad.Contains("="))
            {
                return null;
            }
            var resultado = cad.Split('=');
            if (resultado.Length < 2)
            {
                return null;
            }
            var values = ObtenerValues(resultado[1]);
            var ca = new CommandArgument
            {
                ArgumentName = resultado[0],
                ArgumentValues = values
            };
            return ca;
        }

        private static IList<string> ObtenerValues(string val)
        {
            // Example: " x , y " gives ["x", "y"], and "" gives one empty value.
            if (val.Contains(","))
            {
                List<string> valores = new List<string>();
                var partes = val.Split(',');
                foreach (var parte in partes)
                {
                    valores.Add(parte.Trim());
                }
                return valores;
            }
            return new List<string>() { val.Trim() };
        }
    }

}
