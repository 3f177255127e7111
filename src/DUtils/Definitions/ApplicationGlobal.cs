namespace DUtils.Definitions
{
    public class ApplicationGlobal
    {
        public class Plus
        {
            /// <summary>
            /// Name of the Plus database.
            /// </summary>
            public const string Facti = "facti";
        }
    }
}
