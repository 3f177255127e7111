using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using bralador.db.alters;
using bralador.db.alters.Index;
using Xunit;

namespace BackEnd.Tests
{
    // The window tests share one collection, so no two of them draw at the same time.
    [Collection("Ventanas")]
    public class Form1Tests
    {
        private static object Campo(Form1 form, string nombre)
        {
            return typeof(Form1).GetField(nombre, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void TableProcessedMovesEachTableUntilThePendingListIsEmpty()
        {
            var form = new Form1();
            form.Show();
            var pendientes = (List<Table>)Campo(form, "tableIncompleteTemp");
            var pendientesBox = (ListBox)Campo(form, "lstbTables");
            var listasBox = (ListBox)Campo(form, "lsbOk");
            var tablas = new[] { new Table { TableName = "cfdine" }, new Table { TableName = "tburls" } };
            pendientes.AddRange(tablas);
            pendientesBox.DataSource = pendientes;
            pendientesBox.SelectedIndex = 1;
            MethodInfo procesada = typeof(Form1).GetMethod("Ci_tableProcessed", BindingFlags.Instance | BindingFlags.NonPublic);

            foreach (Table tabla in tablas)
            {
                procesada.Invoke(form, new object[] { "Tabla lista", tabla });
            }

            Assert.Empty(pendientesBox.Items);
            Assert.Equal(tablas, listasBox.Items.Cast<Table>());
            form.Close();
        }
    }
}
