/*
 * Drives Form1 and frmLog without a user, reading private fields and calling private handlers by
 * reflection. The first test feeds Ci_tableProcessed two tables and checks that they move from the
 * pending list box to the done one, then calls Ci_Complete with a timer that closes its message
 * box. The second checks that frmLog's copy action puts only the selected text on the clipboard.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using bralador.db.alters;
using bralador.db.alters.Forms;
using bralador.db.alters.Index;
using Xunit;

namespace BackEnd.Tests
{
    // The window tests share one collection, so no two of them draw at the same time.
    [Collection("Ventanas")]
    public class Form1Tests
    {
        private static object Campo(Form form, string nombre)
        {
            // Throws NullReferenceException if no private instance field has that name.
            return form.GetType().GetField(nombre, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static void Llamar(Form form, string metodo, params object[] args)
        {
            form.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        [Fact]
        public void TableProcessedMovesEachTableUntilThePendingListIsEmpty()
        {
            var form = new Form1();
            // The form is shown so its controls exist before their lists are bound.
            form.Show();
            var pendientes = (List<Table>)Campo(form, "tableIncompleteTemp");
            var pendientesBox = (ListBox)Campo(form, "lstbTables");
            var listasBox = (ListBox)Campo(form, "lsbOk");
            var tablas = new[] { new Table { TableName = "cfdine" }, new Table { TableName = "tburls" } };
            pendientes.AddRange(tablas);
            pendientesBox.DataSource = pendientes;
            pendientesBox.SelectedIndex = 1;

            foreach (Table tabla in tablas)
            {
                // Each call moves the given table from the pending list to lsbOk.
                Llamar(form, "Ci_tableProcessed", "Tabla lista", tabla);
            }

            Assert.Empty(pendientesBox.Items);
            Assert.Equal(tablas, listasBox.Items.Cast<Table>());

            // Ci_Complete closes the run: its message box is closed by a timer, and the database
            // combo that the apply disabled can be used again.
            var ci = new CrearIndicesPlus("facti", "BD", null, null) { lstOk = tablas.ToList() };
            typeof(Form1).GetField("ci", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, ci);
            typeof(Form1).GetField("tablasSinIndices", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, tablas.ToList());
            var combo = (ComboBox)Campo(form, "cmbDbNames");
            using (var cerrar = new Timer { Interval = 200 })
            {
                // Ticks on the UI thread while the message box runs, closing every open form
                // except the main one so Ci_Complete returns.
                cerrar.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != form).ToList().ForEach(f => f.Close());
                cerrar.Start();
                Llamar(form, "Ci_Complete", "CompletadoOK", 0);
            }
            Assert.True(combo.Enabled);
            Assert.Empty(pendientesBox.Items);
            form.Close();
        }

        [Fact]
        public void LogCopiesOnlyASelection()
        {
            var log = new frmLog("Tabla: 'cfdine' no optimizada");
            log.Show();
            var texto = (RichTextBox)Campo(log, "richTextBox1");
            Clipboard.SetText("antes");

            // With nothing selected, the clipboard keeps its previous text "antes".
            Llamar(log, "CopyAction", log, System.EventArgs.Empty);
            Assert.Equal("antes", Clipboard.GetText());

            // "Tabla: " is 7 characters, so 8 characters from index 7 give "'cfdine'".
            texto.Select(7, 8);
            Llamar(log, "CopyAction", log, System.EventArgs.Empty);
            Assert.Equal("'cfdine'", Clipboard.GetText());
            log.Close();
        }
    }
}
