/*
 * Drives a ProgressForm dialog with an operation whose Worker blocks until the dialog is shown,
 * then raises progress and completion, and checks that the worker ran off the test thread and that
 * the dialog is hidden once ShowDialog returns.
 */
using System.Threading;
using System.Windows.Forms;
using DUtils.DTOs;
using DUtils.Forms;
using DUtils.Threads;
using Xunit;

namespace BackEnd.Tests
{
    [Collection("Ventanas")]
    public class ProgressFormTests
    {
        private class Operacion : IOperation
        {
            /// <summary>
            /// Stays 0 until Worker runs, so the first assertion shows the worker actually ran.
            /// </summary>
            public int WorkerThread;
            // Under Mono an Invoke sent while the dialog is still loading can be lost and hang the
            // run, so the worker waits until the dialog is shown.
            public readonly ManualResetEventSlim Mostrado = new ManualResetEventSlim();

            public override void Worker()
            {
                Mostrado.Wait();
                WorkerThread = Thread.CurrentThread.ManagedThreadId;
                RaiseProgress("mitad", 50);
                RaiseComplete("listo", (int)ProgressForm.CompleteCode.Hide);
            }
        }

        [Fact]
        public void ProgressFormRunsTheOperationToItsComplete()
        {
            var operacion = new Operacion();
            var form = new ProgressForm
            {
                operation = operacion,
                ProgressFormModel = new ProgressFormModel { Title = "Titulo", Subtitle = "Subtitulo" }
            };

            // Releasing Mostrado only on Shown keeps the worker's events from arriving while the
            // dialog is still loading.
            form.Shown += (s, e) => operacion.Mostrado.Set();
            form.ShowDialog();

            Assert.NotEqual(0, operacion.WorkerThread);
            // A different thread id shows that Worker ran on its own thread.
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, operacion.WorkerThread);
            Assert.False(form.Visible);
        }
    }
}
