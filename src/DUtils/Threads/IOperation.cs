using System.Threading;

namespace DUtils.Threads
{
    /// <summary>
    /// A long operation that runs Worker() on a background thread and reports through events.
    /// Handlers are called on that thread, so a form must marshal them back to its own.
    /// </summary>
    public abstract class IOperation
    {
        public delegate void ProgressDelegate(string message, int code);
        public delegate void CompleteDelegate(string message, int code);
        public delegate void ErrorDelegate(string message, int code);
        public delegate void WarningDelegate(string message, int code);

        public event ProgressDelegate Progress;
        public event CompleteDelegate Complete;
        public event ErrorDelegate Error;
        public event WarningDelegate Warning;

        public abstract void Worker();

        public void Start()
        {
            Thread thread = new Thread(Worker);
            thread.IsBackground = true;
            thread.Start();
        }

        public void RaiseProgress(string message, int code = 0)
        {
            Progress?.Invoke(message, code);
        }

        public void RaiseComplete(string message, int code = 0)
        {
            Complete?.Invoke(message, code);
        }

        public void RaiseError(string message, int code = 0)
        {
            Error?.Invoke(message, code);
        }

        public void RaiseWarning(string message, int code = 0)
        {
            Warning?.Invoke(message, code);
        }
    }
}
