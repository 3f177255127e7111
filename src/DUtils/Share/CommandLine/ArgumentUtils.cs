namespace DUtils.Share.CommandLine
{
    public class ArgumentUtils
    {
        /// <summary>
        /// Joins the arguments with single spaces: { "--db=a,b", "--port=3306" } gives
        /// "--db=a,b --port=3306".
        /// </summary>
        public static string GetStringFromArguments(string[] args)
        {
            return string.Join(" ", args);
        }
    }
}
