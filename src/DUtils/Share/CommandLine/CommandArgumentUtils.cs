/*
 * Turns the program's arguments into CommandArgument objects. ArgumentUtils joins them into one
 * string, which is split at every "--". Each piece is echoed to the console and the log and then
 * parsed.
 */
using System;
using System.Collections.Generic;
using DUtils.LoggerD;

namespace DUtils.Share.CommandLine
{
    public class CommandArgumentUtils
    {
        public static List<CommandArgument> GetCommandArguments(string[] args)
        {
            string cad = ArgumentUtils.GetStringFromArguments(args);
            string[] comandos = cad.Split(new string[] { "--" }, StringSplitOptions.None);
            List<CommandArgument> argumentos = new List<CommandArgument>();
            SimpleLogger.Info("GetCommandArguments()", true);
            foreach (var comando in comandos)
            {
                Console.WriteLine(comando);
                SimpleLogger.Info(comando);
                var argumento = CommandArgument.CreateArgument(comando);
                // Pieces without '=' are dropped. For "--db=a,b --mode=x", the leading empty piece
                // goes and two arguments remain.
                if (argumento != null)
                {
                    argumentos.Add(argumento);
                }
            }
            return argumentos;
        }

    }
}
