namespace DUtils.DTOs
{
    /// <summary>
    /// Texts that ProgressForm shows: Title in the title bar, Subtitle in its banner.
    /// </summary>
    public class ProgressFormModel
    {
        public string Title { set; get; }
        public string Subtitle { set; get; }
    }
}
