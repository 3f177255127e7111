/*
 * Connects to a MariaDB/MySQL server using the values typed into the connection fields, lists only
 * databases whose names contain "facti", and finds tables that lack indexes or unique keys by
 * reading table scripts from the BD folder under the application start path. It then hands that
 * list to a CrearIndicesPlus worker. The worker reports progress, errors, warnings, each finished
 * table and completion through events. Each handler re-invokes itself through Invoke when called
 * off the UI thread, so controls are only touched on that thread. The buttons are enabled in the
 * order the calls need: Probar Conexion, pick a database, Verificar Tablas (which creates
 * schemaInformationUtils and ci), then Aplicar indices. Errors and warnings collect in msjError,
 * which decides at completion whether a log dialog is shown.
 */
using DUtils.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DUtils.MariaDB;
using System.IO;
using MySql.Data.MySqlClient;
using System.Data;
using DUtils.LoggerD;
using DUtils.Threads;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using bralador.db.alters.Index.DB;
using static bralador.db.alters.Index.DB.TableProcess;
using bralador.db.alters.Forms;

namespace bralador.db.alters
{
    using Index;
    public partial class Form1 : Form
    {
        /// <summary>
        /// Connection settings shared with MariaDbUtils, SchemaInformationUtils and
        /// CrearIndicesPlus; DatabaseName is null until a database is chosen in Verificar Tablas.
        /// </summary>
        private Configuracion configuracion;
        private SchemaInformationUtils schemaInformationUtils;
        private CrearIndicesPlus ci;
        /// <summary>
        /// Tables still waiting for indexes: the merged missing-index and missing-unique lists. The
        /// same reference is handed to ci when the run starts.
        /// </summary>
        private List<Table> tablasSinIndices;
        /// <summary>
        /// Bound to lsbOk while a run is going; grows by one entry per processed-table event.
        /// </summary>
        private List<Table> tableOkTemp;
        /// <summary>
        /// Bound to lstbTables; holds the same items as tablasSinIndices but is a separate list,
        /// shrunk per processed table rather than at completion.
        /// </summary>
        private List<Table> tableIncompleteTemp;
        /// <summary>
        /// Non-empty at completion means at least one error or warning was raised during the run.
        /// </summary>
        private StringBuilder msjError;
        /// <summary>
        /// The two temp lists and msjError are created once here, so Reset and the handlers never
        /// see them null; ci, schemaInformationUtils and tablasSinIndices stay null until a
        /// verification.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            configuracion = new Configuracion();
            tableOkTemp = new List<Table>();
            tableIncompleteTemp = new List<Table>();
            msjError = new StringBuilder();
        }

        /// <summary>
        /// Aplicar indices handler. Depends on schemaInformationUtils and ci from
        /// btnVerificarTablas_Click, which is the only path that enables this button.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // A database dropped since verification sends the user back through connect-and-list
            // instead of starting the worker.
            if (!schemaInformationUtils.ExistDatabase(configuracion.DatabaseName))
            {
                MessageBox.Show(String.Format("La base de datos:{0} seleccionada ya no existe, no se pueden detectar tablas,selecciona otra base de datos", configuracion.DatabaseName));
                ConectarYListarBaseDeDatos();
                return;
            }
            // Replaced rather than cleared so messages from an earlier run cannot trigger the
            // warning dialog for this one.
            msjError = new StringBuilder();
            /// Optimizacion de tablas
            Control control = sender as Control;
            cmbDbNames.Enabled = false;
            // The clicked button and the combo stay disabled until Ci_Complete re-enables them. The
            // combo is disabled because a selection change would reset the lists in use.
            control.Enabled = false;
            // ci receives the same list reference, which Ci_Complete later prunes.
            ci.tablasSinIndices = tablasSinIndices;
            ci.Start();
        }

        /// <summary>
        /// Locked after a successful connection so configuracion cannot drift from the databases
        /// already listed.
        /// </summary>
        private void HabilitarControlesConexion(bool enable = true)
        {
            txbServer.Enabled = enable;
            txbPort.Enabled = enable;
            txbPassword.Enabled = enable;
            txbUsername.Enabled = enable;
        }
        /// <summary>
        /// Copies the fields into configuracion and returns true only if the server accepts the
        /// connection and at least one database name contains "facti". For example, names "facti_a"
        /// and "test" leave only "facti_a" in the combo.
        /// </summary>
        private bool ConectarYListarBaseDeDatos()
        {
            configuracion.Usuario = txbUsername.Text;
            configuracion.Password = txbPassword.Text;
            configuracion.Puerto = txbPort.Text;
            configuracion.Servidor = txbServer.Text;
            configuracion.DatabaseName = null;
            if (MariaDbUtils.CanConnect(configuracion))
            {
                IList<string> nombres = SchemaInformationUtils.ObtenerNombreDeBaseDedatos(configuracion);
                IList<string> facti = new List<string>();
                foreach (string nameDb in nombres)
                {
                    if (nameDb.Contains("facti"))
                    {
                        facti.Add(nameDb);
                    }
                }
                // With no matching database, the UI returns to the connection step and the fields
                // are unlocked for a new attempt.
                if (facti.Count == 0)
                {
                    cmbDbNames.DataSource = null;
                    cmbDbNames.Enabled = false;
                    lstbTables.DataSource = null;
                    btnVerificarTablas.Enabled = false;
                    HabilitarControlesConexion(true);
                    btnProbarConexion.Enabled = true;
                    MessageBox.Show("El servidor de base de datos no tiene una base de datos facti");
                    return false;
                }
                else
                {
                    // Nulling first makes the combo rebind even when the new list looks the same.
                    cmbDbNames.DataSource = null;
                    cmbDbNames.DataSource = facti;
                    cmbDbNames.Enabled = true;
                    btnProbarConexion.Enabled = false;
                    btnVerificarTablas.Enabled = true;
                    HabilitarControlesConexion(false);
                    MessageBox.Show("Conectado", "Aviso");
                    return true;
                }
            }
            else
            {
                // The connection fields keep their current enabled state so the user can retry.
                MessageBox.Show("No se pudo conectar", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        private void btnProbarConexion_Click(object sender, EventArgs e)
        {
            ConectarYListarBaseDeDatos();
        }

        private void Form1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Below 337 px tall only the log height is fixed at 103 and its width is left alone.
        /// Otherwise the log tracks the form: a 405 px tall form gives 405 - 300 = 105 px.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            if (this.Height < 337)
            {
                txbLogger.Height = 103;
            }
            else
            {
                txbLogger.Width = this.Width - 10;
                txbLogger.Height = this.Height - 300;
            }
        }

        /// <summary>
        /// Clears the lists in place, so every holder of the same references, such as
        /// ci.tablasSinIndices or a bound ListBox, sees them empty.
        /// </summary>
        private void Reset()
        {
            if (tablasSinIndices != null)
            {
                tablasSinIndices.Clear();
            }
            if (tableOkTemp != null)
                tableOkTemp.Clear();
            if (tableIncompleteTemp != null)
                tableIncompleteTemp.Clear();
        }

        /// <summary>
        /// Builds a new SchemaInformationUtils and CrearIndicesPlus for the selected database and
        /// subscribes to their events.
        /// </summary>
        private void btnVerificarTablas_Click(object sender, EventArgs e)
        {
            Reset();
            schemaInformationUtils = new SchemaInformationUtils(configuracion);
            schemaInformationUtils.notifyProgress += SchemaInformationUtils_notifyProgress;
            configuracion.DatabaseName = (string)cmbDbNames.SelectedValue;
            if (!schemaInformationUtils.ExistDatabase(configuracion.DatabaseName))
            {
                MessageBox.Show(String.Format("La base de datos:{0} seleccionada ya no existe, no se pueden detectar tablas,selecciona otra base de datos", configuracion.DatabaseName));
                ConectarYListarBaseDeDatos();
                return;
            }
            ci = new CrearIndicesPlus((string)cmbDbNames.SelectedValue, Path.Combine(Application.StartupPath, "BD"), configuracion, schemaInformationUtils);
            ci.Progress += SchemaInformationUtils_notifyProgress;
            ci.Error += Ci_Error;
            ci.Complete += Ci_Complete;
            ci.Warning += Ci_Warning;
            ci.tableProcessed += Ci_tableProcessed;
            // Table definitions are taken from the script files, not from the live database.
            List<Table> tablasEnArchivos = ci.ObtenerTablas(ci.BDScriptsDir);
            List<Table> tablasSinIndicesUniques = ci.ObtenerTablasSinUniques(tablasEnArchivos);
            tablasSinIndices = ci.ObtenerTablasSinIndices(tablasEnArchivos);
            // Merging through a HashSet lists a table found by both checks once, under Table's own
            // equality. The resulting order is not the order of the source lists.
            HashSet<Table> hsTables = new HashSet<Table>();
            foreach (Table table in tablasSinIndicesUniques)
            {
                hsTables.Add(table);
            }
            foreach (Table table in tablasSinIndices)
            {
                hsTables.Add(table);
            }
            tablasSinIndices = hsTables.ToList();
            tableIncompleteTemp.AddRange(tablasSinIndices);
            lstbTables.DataSource = null;
            lstbTables.DataSource = tableIncompleteTemp;
            // When nothing is pending, only the hidden create-scripts button is enabled and
            // applying stays off.
            if (tablasSinIndices.Count > 0)
            {
                btnAplicarIndices.Enabled = true;
                btnVerificarTablas.Enabled = false;
                btnGenerarCreates.Enabled = false;
            }
            else
            {
                btnGenerarCreates.Enabled = true;
                MessageBox.Show("Todas las tablas tienen indices, no hay niguna para procesar", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }

        /// <summary>
        /// Moves one table from the pending list to the done list as the worker reports it.
        /// </summary>
        private void Ci_tableProcessed(string message, Table table)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new TableProcessed(Ci_tableProcessed), new object[] { message, table });
            }
            else
            {
                tableIncompleteTemp.Remove(table);
                tableOkTemp.Add(table);
                // Setting DataSource to null first forces the ListBox to rebind. Assigning the
                // same list reference again does not refresh what it shows, and the list's
                // CurrencyManager must be refreshed too, or it keeps a position past the end of
                // the shrunken list.
                lstbTables.DataSource = null;
                ((CurrencyManager)BindingContext[tableIncompleteTemp]).Refresh();
                lstbTables.DataSource = tableIncompleteTemp;
                lsbOk.DataSource = null;
                lsbOk.DataSource = tableOkTemp;
            }
        }

        /// <summary>
        /// Rebinds lsbOk to the worker's own lstOk and removes those tables from tablasSinIndices,
        /// so what remains is the set of tables that were not optimized.
        /// </summary>
        private void Ci_Complete(string message, int code)
        {
            if (this.InvokeRequired)
            {
                IOperation.CompleteDelegate d = new IOperation.CompleteDelegate(Ci_Complete);
                this.Invoke(d, new object[] { message, code });
            }
            else
            {

                List<Table> tables = ci.lstOk;
                lsbOk.DataSource = tables;
                foreach (Table table in tables)
                {
                    tablasSinIndices.Remove(table);
                }
                lstbTables.DataSource = null;
                ((CurrencyManager)BindingContext[tablasSinIndices]).Refresh();
                lstbTables.DataSource = tablasSinIndices;
                btnAplicarIndices.Enabled = true;
                cmbDbNames.Enabled = true;
                btnVerArchivoLog.Enabled = true;
                // The dialog lists the collected errors and warnings, then every optimized and
                // every remaining table.
                if (msjError.Length > 0)
                {
                    msjError.AppendLine("--------------Tablas Optimizadas-------------:");
                    foreach (Table table in tables)
                    {
                        msjError.AppendLine(String.Format("tabla: '{0}' optimizada correctamente", table.TableName));
                    }
                    msjError.AppendLine("------------Tablas no optimizadas---------------:");
                    foreach (Table table in this.tablasSinIndices)
                    {
                        msjError.AppendLine(String.Format("Tabla: '{0}' no optimizada", table.TableName));
                    }
                    MessageBox.Show("Una o mas advertencias ocurrieron al aplicar los indices", "Proceso completado",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    frmLog frmLog = new frmLog(msjError.ToString());
                    frmLog.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Proceso completado perfectamente", "Proceso completado",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                
            }
        }

        /// <summary>
        /// Errors are shown in the log box, written to the log file and added to msjError.
        /// </summary>
        private void Ci_Error(string message, int error)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new IOperation.ErrorDelegate(Ci_Error), new object[] { message, error });

            }
            else
            {
                txbLogger.Text += "[Error]:" + message + Environment.NewLine;
                SimpleLogger.Error(message, false);
                msjError.AppendLine(message);
            }
        }
        /// <summary>
        /// Warnings go to SimpleLogger.Error too and into msjError, so any warning leads to the
        /// warning dialog at completion.
        /// </summary>
        private void Ci_Warning(string message, int error)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new IOperation.WarningDelegate(Ci_Warning), new object[] { message, error });

            }
            else
            {
                txbLogger.Text += "[Warning]:" + message + Environment.NewLine;
                SimpleLogger.Error(message, false);
                msjError.AppendLine(message);
            }
        }
        private void SchemaInformationUtils_notifyProgress(string message, int code)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new INotifyChanges.NotifyDelegate(SchemaInformationUtils_notifyProgress), new object[] { message, code });

            }
            else
            {
                // Moving the caret to the end and scrolling to it keeps the newest message in
                // view.
                txbLogger.Text += message + Environment.NewLine;
                txbLogger.Select(txbLogger.Text.Length, 0);
                txbLogger.ScrollToCaret();
                SimpleLogger.Info(message, true);
            }
        }
        /// <summary>
        /// Only keystrokes are filtered: non-digit printable keys are dropped, while control keys
        /// such as Backspace still work.
        /// </summary>
        private void txbPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar)
            && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Uses ci from the last verification; this button stays hidden in the designer.
        /// </summary>
        private void btnGenerarCreates_Click(object sender, EventArgs e)
        {
            ci.CrearScriptTablas();
            MessageBox.Show("Archivos sql creados", "info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Opens the current log file through the shell. If the file is missing it opens the log
        /// folder, and if the folder is missing it opens the executable's folder.
        /// </summary>
        private void btnVerArchivoLog_Click(object sender, EventArgs e)
        {
            string exeLocation = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            var logsDir = Path.Combine(exeLocation, "log");
            if (Directory.Exists(logsDir))
            {
                string logPath = Path.Combine(logsDir, SimpleLogger.LogfileName);
                if (File.Exists(logPath))
                {
                    Process.Start(logPath);
                }
                else
                {
                    Process.Start(logsDir);
                }
            }
            else
            {
                Process.Start(exeLocation);
            }
        }

        /// <summary>
        /// Bound to a button that is hidden and disabled in the designer.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            schemaInformationUtils.DropOldTable();
        }

        /// <summary>
        /// Any change of database clears the pending and done lists and requires a new verification
        /// before indexes can be applied.
        /// </summary>
        private void cmbDbNames_SelectedValueChanged(object sender, EventArgs e)
        {
            Reset();
            lstbTables.DataSource = null;
            btnAplicarIndices.Enabled = false;
            btnVerificarTablas.Enabled = true;
        }
    }
}
