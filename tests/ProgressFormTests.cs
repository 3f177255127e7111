using System.Threading;
using System.Windows.Forms;
using DUtils.DTOs;
using DUtils.Forms;
using DUtils.Threads;
using Xunit;

namespace BackEnd.Tests
{
    public class ProgressFormTests
    {
        private class Operacion : IOperation
        {
            public int WorkerThread;

            public override void Worker()
            {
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

            form.ShowDialog();

            Assert.NotEqual(0, operacion.WorkerThread);
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, operacion.WorkerThread);
            Assert.False(form.Visible);
        }
    }
}
