namespace DUtils.Threads
{
    /// <summary>
    /// Base for classes that report what they are doing through notifyProgress.
    /// </summary>
    public abstract class INotifyChanges
    {
        public delegate void NotifyDelegate(string message, int code);

        public event NotifyDelegate notifyProgress;

        public void RaiseNotification(string message, int code)
        {
            notifyProgress?.Invoke(message, code);
        }
    }
}
