/*
 * Carries the settings for one SQL script run: file name and path, target database, statement and
 * table counts, version, and the flags and title used while the script executes.
 */
namespace DUtils.Models
{
    /// <summary>
    /// Class cast definition for script databseName
    /// </summary>
    public class SqlScripts
    {
        public int SentencesNumber { set; get; }

        public string ScriptFileName { set; get; }

        public string BdName { set; get; }
        public bool OnlyAlter { set; get; }
        public bool OverrideIfExist { set; get; }
        public string TitleToShowWhileScriptIsExecuting { set; get; }
        public string Path { set; get; }
        public int TotalTables { set; get; }
        public string Version { set; get; }
    }
}
