/*
 * Appends timestamped lines to a text file in a "log" folder next to the entry assembly, and
 * optionally echoes them to the console. The public Warning, Info, Help and Error methods pick a
 * type label and route through private Log overloads. All of these end in Log(string, string,
 * bool), which also writes each line to debug output. The file name is rebuilt on every write from
 * the static Prefix, the entry assembly name and an optional date. MarkStart and clear reach the
 * same file only while Prefix and FileNameWithDate are unchanged.
 */
using System;
using System.IO;
using System.Reflection;

namespace DUtils.LoggerD
{
    [System.Diagnostics.DebuggerStepThrough]
    public class SimpleLogger
    {
        /// <summary>
        /// This is mutable shared state: changing it redirects every later write, MarkStart and
        /// clear to a different file.
        /// </summary>
        public static string Prefix = String.Empty;


        public static bool FileNameWithDate { get; set; }

        public static string LogfileName
        {
            get
            {
                // Builds names such as Prefix "x_", assembly "App" and no date, which gives
                // "x_App.txt". With FileNameWithDate set, the date text goes between the assembly
                // name and ".txt".
                string date = FileNameWithDate ? Date : String.Empty;

                return Prefix + System.Reflection.Assembly.GetEntryAssembly().GetName().Name + date + ".txt";
            }
        }


        private static string Date
        {
            get
            {
                // The short date format follows the current culture, and only "/" is removed, so
                // separators such as "." or "-" stay in the file name.
                return DateTime.Now.ToShortDateString().Replace("/", "");

            }
        }

        /// <summary>
        /// Writes a blank separator line into the file that Log writes, under GetLogPath.
        /// </summary>
        public static void MarkStart()
        {
            string logLocation = GetLogPath();
            File.AppendAllText(Path.Combine(logLocation, LogfileName), Environment.NewLine);
        }

        public static void Warning(string cad, bool alsoInConsole = false)
        {
            if (alsoInConsole)
            {
                Log(cad, "Warning", true);

            }
            else
            {
                Log(cad, "Warning");

            }
        }
        [System.Diagnostics.DebuggerStepThrough]
        public static void Info(string cad, bool alsoInConsole = true)
        {
            if (alsoInConsole)
            {
                Log(cad, "Info", true);
            }
            else
            {
                Log(cad, "Info");
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static void Info(string cad, string tag, bool alsoInConsole = true)
        {
            // Either branch writes two file lines, one without and one with the tag. With
            // alsoInConsole true both lines are echoed to the console. With false, only the tagged
            // line is.
            if (alsoInConsole)
            {
                Log(cad, "Info", true);
                Log("[" + tag + "]" + cad, "Info", alsoInConsole);
            }
            else
            {
                Log(cad, "Info");
                Log("[" + tag + "]" + cad, "Info", true);
            }
        }
        [System.Diagnostics.DebuggerStepThrough]
        public static void Help(string cad, bool alsoInConsole = true)
        {
            if (alsoInConsole)
            {
                Log(cad, "Help", true);
            }
            else
            {
                Log(cad, "Help");
            }
        }


        [System.Diagnostics.DebuggerStepThrough]
        public static void Error(string cad, bool alsoInConsole = false)
        {
            if (alsoInConsole)
            {
                Log(cad, "Error", true);
            }
            else
            {
                Log(cad, "Error");
            }
        }


        [System.Diagnostics.DebuggerStepThrough]
        public static void Error(string cad, string tag, bool alsoInConsole = false)
        {
            // Both branches make the same call. The tag overload always writes "[tag]" plus the
            // message under the "Error" label and always echoes it to the console.
            if (alsoInConsole)
            {
                Log(cad, "Error", tag);
            }
            else
            {
                Log(cad, "Error", tag);
            }
        }
        private static void Log(string cad, string logType, string tag)
        {
            // The logType argument is not used here; the label is always "Error".
            Log("[" + tag + "]" + cad, "Error", true);
        }

        private static void Log(string cad, string logType)
        {
            Log(cad, logType, false);

        }

        [System.Diagnostics.DebuggerStepThrough]
        private static void Log(string cad, string logType, bool alsoInConsole)
        {
            System.Diagnostics.Debug.WriteLine(logType + ":" + cad);
            // This initial value is always replaced, either by GetLogPath or by the fallback in
            // the catch.
            string _logPath = "mainLogger.";
            string date = DateTime.Now.ToString("yyyy-MM-dd-HH:mm:ss");
            try
            {
                _logPath = GetLogPath();
            }
            catch (Exception)
            {
                // If GetLogPath throws, for example while resolving the entry assembly location,
                // writing falls back to the public users folder.
                _logPath = @"C:\Users\Public";

            }
            try
            {
                // Each file line has the form "Type:[yyyy-MM-dd-HH:mm:ss]:message". The console
                // gets only the bare message.
                File.AppendAllText(Path.Combine(_logPath, LogfileName), logType + ":" + "[" + date + "]" + ":" + cad + Environment.NewLine);

                if (alsoInConsole)
                {
                    Console.WriteLine(cad);
                }
            }

            catch (Exception)
            {
                // This is reached when the main append or the console write fails. In the console
                // case the main file already has the line. An exception from this second append is
                // not caught and reaches the caller.
                File.AppendAllText(Path.Combine(_logPath, "DLogger.txt"), logType + ":" + "[" + date + "]" + ":" + cad + Environment.NewLine);

            }
        }

        /// <summary>
        /// Deletes the file that Log writes, under GetLogPath.
        /// </summary>
        public static void clear()
        {
            string logLocation = GetLogPath();
            // File.Delete does not throw when the file does not exist, so clearing an absent log
            // is a no-op.
            File.Delete(Path.Combine(logLocation, LogfileName));

        }

        [System.Diagnostics.DebuggerStepThrough]
        private static string GetLogPath()
        {
            String root = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            string logPath = "log";

            root = Path.Combine(root, logPath);
            // Returns "<entry folder>\log", creating it on first use. If creation fails, the entry
            // assembly folder itself is used instead.
            if (!Directory.Exists(root))
            {
                try
                {
                    Directory.CreateDirectory(root);
                    return root;
                }
                catch
                {
                    return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

                }
            }
            else
                return root;

        }
    }
}
