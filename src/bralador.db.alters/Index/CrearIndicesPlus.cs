/*
 * Rebuilds MariaDB/MySQL tables so that they gain missing indexes and unique constraints: each
 * table's data is copied into a freshly created copy, and then the two are swapped by name.
 * CrearScriptTablas writes each table's CREATE statement to a file, with the table name rewritten
 * to a "_tmp" name. ObtenerTablas lists the tables together with the indexes and uniques expected
 * of them, and ObtenerTablasSinIndices or ObtenerTablasSinUniques mark what already exists and
 * return the tables still lacking something. Worker then runs MigrarTablas over tablasSinIndices,
 * which must be assigned beforehand. For each table MigrarTablas runs its script, copies the rows,
 * compares counts, and renames the original to the old name and the copy to the original name. A
 * final pass checks that the tables present at the start still exist and that no row counts
 * dropped.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using DUtils.DTOs;
using MySql.Data.MySqlClient;

namespace bralador.db.alters.Index
{
    using DB;
    using DUtils;
    using LoggerD = DUtils.LoggerD;

    /// <summary>
    /// Holds one run's state: the list of tables to process, the list of successful tables, a
    /// snapshot of table names taken at the start, and the settings and schema helper given to the
    /// constructor. Each MigrarTablas call overwrites the snapshot, and each Worker call replaces
    /// lstOk.
    /// </summary>
    public class CrearIndicesPlus : TableProcess
    {
        /// <summary>
        /// Input to Worker, and it must be assigned before Worker runs; a null list fails inside
        /// Worker's try block and is reported as an error. The lists returned by
        /// ObtenerTablasSinIndices and ObtenerTablasSinUniques have the element type it expects.
        /// </summary>
        public List<Table>  tablasSinIndices;
        /// <summary>
        /// Tables that completed the full swap in the last Worker run. Worker resets it to an empty
        /// list first, so a run that throws leaves it empty.
        /// </summary>
        public List<Table> lstOk;
        /// <summary>
        /// Every table name in configuracion.DatabaseName, read at the start of MigrarTablas; the
        /// names without "_old" are the ones checked for existence at the end of the run.
        /// </summary>
        public List<string> TODAS_LAS_TABLAS_ANTES;
        /// <summary>
        /// Source of the server, user, port, password and DatabaseName values used for the name
        /// listing, CrearTabla's connection and the final existence check.
        /// </summary>
        private DUtils.Models.Configuracion configuracion;
        /// <summary>
        /// This field has the same name as its type. The fully qualified ObtenerNombresTablas calls
        /// therefore reach the static member of the type, while the unqualified calls in this class
        /// go through this instance.
        /// </summary>
        private DUtils.MariaDB.SchemaInformationUtils SchemaInformationUtils;
        public string StringConnection { get; set; } 
        /// <summary>
        /// Folder where CrearScriptTablas writes create_table_&lt;name&gt;.sql files. MigrarTablas
        /// reads each Table's own scriptFileName, so that path must point into this folder for the
        /// generated file to be used.
        /// </summary>
        public string BDScriptsDir { get; set; } 
        /// <summary>
        /// schemaName must be non-empty; the other arguments are not checked, and configuracion
        /// supplies connection settings used in CrearTabla and ComprobarListaDeTablas.
        /// </summary>
        public CrearIndicesPlus(String schemaName, string BDScriptsDir,DUtils.Models.Configuracion configuracion,DUtils.MariaDB.SchemaInformationUtils schemaInformationUtils )
        {
            if (String.IsNullOrEmpty(schemaName))
            {
                throw new ArgumentException("se debe indicar el nombre del esquema");
            }
            // SchemaName scopes the existence, index, unique and column lookups, and it is the
            // database CrearTabla connects to during MigrarTablas.
            this.SchemaName = schemaName;
            this.BDScriptsDir = BDScriptsDir;
            this.configuracion = configuracion;
            this.SchemaInformationUtils = schemaInformationUtils;
        }

        /// <summary>
        /// The folder is not created here. If it is missing, File.WriteAllText throws and the
        /// exception leaves the loop at that table, so later tables get no file.
        /// </summary>
        public void CrearScriptTablas()
        {
            RaiseProgress("Obteniendo nombres tablas de base de datos " + configuracion.DatabaseName);
            // The names come from configuracion's database, while each CREATE statement is read
            // through the helper instance.
            IList<string> nombreTablas = DUtils.MariaDB.SchemaInformationUtils.ObtenerNombresTablas(configuracion);
            foreach (var table in nombreTablas)
            {
                RaiseProgress(String.Format("Obteniendo sentencias Create de tabla '{0}'", table));
                string sql = SchemaInformationUtils.ObtenerCreateTable( table);
                // Tables whose CREATE statement cannot be read get no file;
                // MigrarTablas later skips any table whose script file is missing.
                if (String.IsNullOrEmpty(sql) == false)
                {
                    string filePath = Path.Combine(BDScriptsDir, "create_table_" + table + ".sql");
                    RaiseProgress(String.Format("Escribiendo sql script en {0} de tabla:'{1}'", filePath, table));
                    // Rewrites only the first name after "CREATE TABLE": for example, CREATE TABLE
                    // `clientes` ( becomes CREATE TABLE `clientes_tmp`(. Running the file then
                    // creates a new empty table beside the original instead of clashing with it.
                    // If the statement lacks either marker, the result is an empty string and an
                    // empty file is written.
                    string newSqlContent = ModificarSql(sql, "CREATE TABLE", "(");
                    
                    // An existing file at the same path is overwritten.
                    File.WriteAllText(filePath, newSqlContent);
                }
                else
                    RaiseError("No obtuvo sql create de tabla: " + table);

            }
        }

        /// <summary>
        /// Returns the text between the first strStart and the first strEnd after it, with both
        /// markers excluded. For "CREATE TABLE `a` (" with markers "CREATE TABLE" and "(", it
        /// returns " `a` " including both spaces. Returns an empty string when either marker is
        /// absent from the source.
        /// </summary>
        public static String getBetween(String strSource, String strStart, String strEnd)
        {
            if (strSource.Contains(strStart) && strSource.Contains(strEnd))
            {
                int Start, End;
                // Start points just past strStart, so the search for strEnd skips any occurrence
                // inside strStart itself.
                Start = strSource.IndexOf(strStart, 0) + strStart.Length;
                End = strSource.IndexOf(strEnd, Start);
                return strSource.Substring(Start, End - Start);
            }

            else
            {
                return "";
            }
        }

        /// <summary>
        /// Makes the same cut as getBetween but rebuilds the whole string from three parts:
        /// everything up to and including strStart, the rewritten middle segment, and everything
        /// from strEnd onward. Returns an empty string when either marker is missing.
        /// </summary>
        public static String ModificarSql(String strSource, String strStart, String strEnd)
        {
            if (strSource.Contains(strStart) && strSource.Contains(strEnd))
            {
                int Start, End;
                Start = strSource.IndexOf(strStart, 0) + strStart.Length;
                End = strSource.IndexOf(strEnd, Start);
                string first = strSource.Substring(0, Start);
                string second = strSource.Substring(End, strSource.Length - End);
                string third = strSource.Substring(Start, End - Start);

                // A quoted segment such as " `clientes` " is cut just before its last backtick,
                // which drops that backtick and any trailing space, and then "_tmp`" is appended,
                // giving " `clientes_tmp`".
                if (third.Contains("`"))
                {
                    int index = third.LastIndexOf("`");
                    // When the only backtick is the segment's first character, the segment is left
                    // unchanged.
                    if (index != 0)
                    {
                        string newName = third.Substring(0, index);
                        third = newName + "_tmp`";
                    }
                }
                else
                {
                    // An unquoted segment gets "_tmp" appended to the text exactly as it was cut.
                    third += "_tmp";
                }
                return first + third + second;
            }

            else
            {
                return "";
            }
        }
        

        public string SchemaName { get; set; }

        /// <summary>
        /// Queries every expected unique of every table and sets Exists on the Unique objects
        /// themselves, so the Table instances passed in are changed in place. It then returns, in
        /// input order, the tables whose HasAllUniques reports something missing.
        /// </summary>
        public List<Table> ObtenerTablasSinUniques(List<Table> tablas)
        {
            RaiseProgress("Obteniendo tablas sin UNIQUE");

            foreach (var tabla in tablas)
                foreach (var unique in tabla.uniques)
                {
                    // A constraint counts as present when the helper returns a positive number;
                    // the lookup receives schema, table, constraint name and column.
                    if (SchemaInformationUtils.TieneUnique(SchemaName, tabla.TableName, unique.UniqueName, unique.ColumnName) > 0)
                    {
                        unique.Exists = true;
                        RaiseProgress(String.Format("Tabla: {0}, del schema:{1}  ya tiene el constraint: {2}", tabla.TableName, SchemaName, unique.UniqueName));

                    }
                    else
                    {
                        RaiseProgress(String.Format("Tabla: {0}, del schema:{1} No tiene tiene constraint: {2}  ", tabla.TableName, SchemaName, unique.UniqueName));
                    }
                }
            RaiseProgress("Filtrando");
            // Filtering is a separate second pass, so every lookup runs and is logged before any
            // table is judged.
            var tablasIncompletas = new List<Table>();
            foreach (var tabla in tablas)
            {
                if (tabla.HasAllUniques() == false)
                {
                    tablasIncompletas.Add(tabla);
                }
            }
            RaiseProgress("El numero de tablas que le faltan algun unique es de " + tablasIncompletas.Count);
            return tablasIncompletas;
        }

        /// <summary>
        /// Uses the same two-pass pattern as ObtenerTablasSinUniques, but for indices: it sets
        /// Exists on each Index found, then keeps the tables whose HasAllIndexes is false. The
        /// Table objects passed in are changed in place.
        /// </summary>
        public List<Table> ObtenerTablasSinIndices(List<Table> tablas)
        {
            RaiseProgress("Obteniendo tablas sin indices");

            foreach (var tabla in tablas)
                foreach (var idx in tabla.indices)
                {
                    // Only the index name is passed, so an index with the expected name counts as
                    // present whatever columns it covers.
                    if (SchemaInformationUtils.TieneIndice(SchemaName , tabla.TableName,idx.IndexName ) > 0) {
                        idx.Exists = true;
                        RaiseProgress(String.Format("Tabla: {0}, del schema:{1}  ya tiene indice: {2}", tabla.TableName, SchemaName, idx.IndexName));

                    }else
                    {
                        RaiseProgress(String.Format("Tabla: {0}, del schema:{1} No tiene tiene indice: {2}  ", tabla.TableName, SchemaName, idx.IndexName));
                    }
                }
            RaiseProgress("Filtrando");
            var tablasIncompletas = new List<Table>();
            foreach (var tabla in tablas)
            {
                if (tabla.HasAllIndexes() == false)
                {
                    tablasIncompletas.Add(tabla);
                }
            }
            RaiseProgress("El numero de tablas que le faltan algun indice es de " + tablasIncompletas.Count);
            return tablasIncompletas;
        }
        /// <summary>
        /// Returns only the tables whose swap finished. A failure at any step skips that table with
        /// continue instead of stopping the run, so one bad table does not block the rest. Skipped
        /// tables keep their current state, apart from any temporary or old tables dropped along
        /// the way.
        /// </summary>
        List<Table> MigrarTablas(List<Table>  tablasSinIndices)
        {
            RaiseProgress( String.Format("*******************Analizando estado de base de datos:{0}, obteniendo tablas", configuracion.DatabaseName) );

             // The cast requires ObtenerNombresTablas to return a List<string> at runtime; any
             // other list type throws here and ends the run in Worker.
             TODAS_LAS_TABLAS_ANTES  =  (List<string>)DUtils.MariaDB.SchemaInformationUtils.ObtenerNombresTablas(configuracion);

            var tablasAComprobar = new List<String>();
            foreach (var table in TODAS_LAS_TABLAS_ANTES)
            {
                if (!table.Contains("_old"))
                {
                    tablasAComprobar.Add(table);
                }
            }
            RaiseProgress( String.Format("Numero obtenido de tablas:{0}" ,TODAS_LAS_TABLAS_ANTES.Count ));
            RaiseProgress("**********************Comenzando aplicacion de indices*************************");
            Debug.WriteLine("El numero de tablas a tratar es :" + tablasSinIndices.Count);
            // This local list shadows the lstOk field; Worker stores the returned list into the
            // field.
            List<Table>  lstOk = new List<Table>();
            foreach (var tabla in tablasSinIndices)
            {

                RaiseProgress(String.Format("--------------------Migrando tabla: {0}----------------", tabla.TableName));
                // Omitida is set only for a missing script; the other skip paths below leave it
                // unchanged.
                if (!File.Exists(tabla.scriptFileName) )
                {
                    RaiseError("..No existe archivo , se omitira esta tabla;" + tabla.TableName);
                    tabla.Omitida = true;
                    continue ;
                }

                RaiseProgress(String.Format("..Leyendo definicion de tabla: {0}", tabla.scriptFileName)   );
                tabla.ScriptContent = File.ReadAllText(tabla.scriptFileName);
                // CrearTabla's return value is ignored, and success is judged by the existence
                // check that follows. The script must therefore create exactly the table named by
                // TemporalTableName in SchemaName.
                CrearTabla(tabla.ScriptContent, SchemaName);
                if ( ! SchemaInformationUtils.ExisteTabla(SchemaName, tabla.TemporalTableName   ))
                {
                    RaiseError(String.Format("..No se pudo crear la tabla temporal:{0}. Script Name:{1} ", tabla.TemporalTableName , tabla.scriptFileName));
                    continue;
                }

                RaiseProgress(String.Format("...Comprobado, tabla {0} existe,correcto", tabla.TemporalTableName ));
                RaiseProgress(String.Format("...Comprobado, que la nueva tabla {0} no tenga registros", tabla.TemporalTableName) ); 
                // A temporary table that already holds rows comes from an earlier run that stopped
                // partway. Example: temp has 5 rows and the original 10, so 10 >= 5 and the temp
                // table is dropped and recreated empty. If temp has 20 rows and the original 10,
                // the table is skipped so those rows are not thrown away.
                int rowsTemp  = SchemaInformationUtils.NumeroRowsTable(tabla.TemporalTableName );
                if (rowsTemp >0)
                {
                    RaiseError(String.Format("....Error la tabla temporal:{0} ya tiene registros, numero de registros: {1}", tabla.TemporalTableName , rowsTemp ));
                   int rowsOriginal =  SchemaInformationUtils.NumeroRowsTable( tabla.TableName );
                    if( rowsOriginal >= rowsTemp  ) // eliminar y reanalizar esta tabla
                    {
                        RaiseProgress(
                            String.Format("Eliminando tabla temporal:{0} ya que tiene menos que la tabla actual{1}"  ,tabla.TemporalTableName ,tabla.TableName ));
                        SchemaInformationUtils.DropTableIfExist(tabla.TemporalTableName );
                        // After the recreate, the flow goes straight on to reading columns and
                        // copying, without checking the temporary table's existence again.
                        CrearTabla(tabla.ScriptContent, SchemaName);

                    }else
                    {
                        RaiseProgress(String.Format("....Omitiendo tabla temporal:{0} ya tiene registros", tabla.TemporalTableName,rowsTemp ));
                    
                        continue; } 
                }
                else
                {
                    RaiseProgress(String.Format("...La nueva tabla {0} no tiene registros:{1}, todo correcto", tabla.TemporalTableName, rowsTemp)); 
                }
                 
                // The column list is read from the original table and passed to the copy. An empty
                // list skips the table with a warning written to the simple logger, not through
                // RaiseError.
                tabla.ColumnNames = SchemaInformationUtils.ObtenerColumNames(SchemaName, tabla.TableName);
                if (tabla.ColumnNames.Count == 0)
                {
                    LoggerD.SimpleLogger.Warning(String.Format("....No se pudo obtener las columnas de la tabla: {0}", tabla.TableName));
                    continue;
                }
                RaiseProgress(String.Format("...Bloqueado tabla {0} y traspasando a tabla con indices: {1}", tabla.TableName, tabla.TemporalTableName));
                // The copy is done by MigrarDatosDeTablaATabla; the two counts read right after it
                // decide whether the swap may go ahead.
                SchemaInformationUtils.MigrarDatosDeTablaATabla(tabla.TableName, tabla.TemporalTableName, tabla.ColumnNames);
                int rowsOrigen = SchemaInformationUtils.NumeroRowsTable(tabla.TableName );
                // RowNumber is the source count taken after the copy, and it is the baseline for
                // the end-of-run check. Tables skipped before this point keep whatever RowNumber
                // they already had.
                tabla.RowNumber = rowsOrigen;
                int rowsDestino = SchemaInformationUtils.NumeroRowsTable(tabla.TemporalTableName );
                RaiseProgress(String.Format("...Tabla origen: {0}, registros: {1} . Destino: {2} registros: {3}.",
                    tabla.TableName, rowsOrigen, tabla.TemporalTableName, rowsDestino) );

                // Example: origin 1000 rows and destination 998, so fewer rows were copied; the
                // temporary table is dropped and the table skipped. With origin 1000 and
                // destination 1002, the table is skipped but the temporary table stays, and on a
                // later run the nonempty-temp check above skips it again.
                if (rowsOrigen != rowsDestino) // No tiene el mismo numero de reg!)
                {
                    RaiseError(String.Format("....Error, el numero de registros de la tabla origen:{0} y destino {1} no coinciden", tabla.TableName, tabla.TemporalTableName));
                    if (rowsDestino < rowsOrigen)
                    {
                        RaiseProgress(String.Format("Deshaciendo tabla temporal: {0}", tabla.TemporalTableName));
                        SchemaInformationUtils.DropTableIfExist(tabla.TemporalTableName);
                    }
                    continue;
                }
                else
                {
                    RaiseProgress(String.Format("....OK, EL NUMERO DE REGISTROS {0}={1} de ambas tablas es el mismo", rowsOrigen, rowsDestino));
                }
                RaiseProgress( String.Format("....Renombrando tabla: {0} a tabla {1}", tabla.TableName,tabla.OldNameTableName));
                // The original can only take OldNameTableName if no table already has that name.
                // Example: if the old table is empty, or the original has 40 rows against the old
                // table's 30, the old table is dropped. If the old table has 50 rows against the
                // original's 40, it is kept and this table is skipped, leaving the original and
                // temporary tables in place.
                if (SchemaInformationUtils.ExisteTabla(SchemaName, tabla.OldNameTableName))
                {

                    RaiseWarning(String.Format(".....Ya existe una tablaOld con nombre:{0} en la base de datos: {1}. No se puede renombrar la tabla original:{2}", tabla.OldNameTableName,  SchemaName, tabla.TableName));
                    int rowsOld = SchemaInformationUtils.NumeroRowsTable(tabla.OldNameTableName);
                    int rowsfinal = SchemaInformationUtils.NumeroRowsTable(tabla.TableName);
                    RaiseWarning(String.Format(".....La tablaOLD: {0} ,numero de registros :{1}",tabla.OldNameTableName , rowsOld));
                    if (rowsOld==0 || rowsfinal >= rowsOld) 
                    {
                        RaiseWarning(String.Format("La tablaold: {0} tiene menos registros que la actual, se procedera a eliminar. (Solucionado)",tabla.OldNameTableName));
                        SchemaInformationUtils.DropTableIfExist(tabla.OldNameTableName);
                    }else
                    {
                        RaiseError(String.Format("Se omittira La tablaOld:{0} ya que tiene mas registros: {1} que la tabla actual:{2} con {3} registros.", 
                            tabla.OldNameTableName ,rowsOld, tabla.TableName, rowsfinal));
                        continue;
                    }
                }

                // The swap is done as two renames, each verified with existence checks: first the
                // original to the old name, then the temporary table to the original name.
                SchemaInformationUtils.RenombrarTabla(tabla.TableName, tabla.OldNameTableName);
                
                // The second rename happens only if the original name is now free and the old name
                // exists; otherwise the temporary table stays beside the original.
                if ( ! SchemaInformationUtils.ExisteTabla(SchemaName, tabla.TableName) &&  SchemaInformationUtils.ExisteTabla(SchemaName, tabla.OldNameTableName))
                {

                    RaiseProgress("....Renombre EXITOSO");
                    //Renombramos ahora la tabla temporal con el original
                    SchemaInformationUtils.RenombrarTabla(tabla.TemporalTableName, tabla.TableName);
                    // Between the two renames the original name does not exist. If the second
                    // rename fails, the data remains under OldNameTableName and TemporalTableName.
                    if (SchemaInformationUtils.ExisteTabla(SchemaName, tabla.TableName))
                    {
                        RaiseProgress( String.Format(".....Operacion existosa, tabla: {0} renombrada correctamente", tabla.TableName));
                        this.RaiseTableProcessed("Tabla lista", tabla);
                        lstOk.Add(tabla);
                    }
                    else
                    {
                        RaiseError(String.Format(".....No se pudo renombrar tabla{0}",tabla.TableName));
                    }
                }
                else
                {
                    RaiseError(String.Format("....Error, existe una tabla con el nombre:{0}, no se puede renombrar. ", tabla.TableName ));
                }               

            }
            // Runs once after all tables, so a failed rename only shows up here as a missing name
            // in the report; nothing is rolled back.
            ComprobarListaDeTablas(tablasAComprobar);
            foreach (var tabla in tablasSinIndices)
            {
                // Every input table is checked, including skipped ones, whose RowNumber may not
                // have been set in this run.
                ComprobarNumeroDeRegistrostablasOriginalConElNuevo(tabla);
            }
            RaiseProgress("PROCESO COMPLETADO!!");
            return lstOk;
        }
        /// <summary>
        /// /Dada una lista de nombre de tablas, hacer very y que exitan todas
        /// </summary>
        /// <param name="tableNames"></param>
        void ComprobarListaDeTablas(List<String> tableNames)
        {
            RaiseProgress(String.Format(".Comprobando  intregridad de base de datos, verificando existencia de todas las tablas", tableNames.Count ));
            // Collects every missing name into one message and raises a single error, rather than
            // one error per table.
            StringBuilder sb = new StringBuilder();
            foreach (var name in tableNames)
            {
                // Existence is checked in configuracion.DatabaseName, while the rest of the process
                // uses SchemaName; the two must name the same database for this check to mean
                // anything.
                if (!SchemaInformationUtils.ExisteTabla(configuracion.DatabaseName, name))
                {
                    sb.AppendLine(String.Format("La tabla: {0} no existe:", name));
                }
            }
            if (sb.Length > 0 )
            {
                RaiseError("..Error en veriifcacion" + sb.ToString());
            }else
            {
                RaiseProgress(String.Format("..Verificacion completada y correcta tabla",  tableNames.Count));
            }
        }
        /// <summary>
        /// Ver que tablatemporal tiene el mismo numero de registros que al inicio  
        /// </summary>
        /// <param name="tabla"></param>
        void ComprobarNumeroDeRegistrostablasOriginalConElNuevo(Table tabla)
        {
            RaiseProgress(String.Format(".Comprobando  registros de tabla:{0}", tabla.TableName));
            
            var rowsFinal    = SchemaInformationUtils.NumeroRowsTable(tabla.TableName);
            RaiseProgress(String.Format("..Comprobando numero original de rows:{0} con el numero actual:{1}", tabla.RowNumber, rowsFinal));

            // Only a drop in rows is an error. A table that gained rows since the copy passes, for
            // example 1000 recorded and 1005 now.
            if (rowsFinal < tabla.RowNumber)
            {
                RaiseError(String.Format("...El numero de registros antes de iniciar el proceso es de {0} no coincide con el numero de registros actual:{1}",
                    tabla.RowNumber, rowsFinal ));
            }else
            {
                RaiseProgress(String.Format("...Numero de registros correcto en tabla: {0}", tabla.TableName  ));
            }

        }

        /// <summary>
        /// Opens a new connection on each call, with the database set to schemaName, and runs the
        /// whole script as one command. It returns the affected-row count, or -1 after reporting an
        /// exception through RaiseError, so SQL failures do not reach the caller.
        /// </summary>
        public int CrearTabla(string sql, string schemaName)
        {
            RaiseProgress( String.Format("Creando tabla en esquema: {0}", schemaName));            
            try
            {
                // All connection values except the database come from configuracion; CharSet=utf8
                // sets the session's client character set.
                using (MySqlConnection conn = new MySqlConnection($"server={configuracion.Servidor};user={configuracion.Usuario};port={configuracion.Puerto};password={configuracion.Password};database={schemaName};CharSet=utf8;"))
                { 
                    conn.Open();
                    DbCommand cmd = new MySqlCommand(sql, conn);                    
                    return cmd.ExecuteNonQuery();
                }
            }catch (Exception e)
            {
                RaiseError(e.ToString() + "Sentencia sql:" + sql);
            }
            return -1;
        }

        /// <summary>
        /// Builds the fixed catalog of tables this process handles, each with the indices and
        /// uniques it should have and its script path under dir; nothing is read from the database
        /// or from disk here. A table's expectations are changed by editing its entry, and an entry
        /// that omits indices or uniques leaves those lists at the Table defaults.
        /// </summary>
        public List<Table> ObtenerTablas(string dir)
        {
            Debug.WriteLine("ObtenerTablas()");

            var lst = new List<Table>();
            lst.Add(new Table { TableName = "cfdaddendas" ,scriptFileName = Path.Combine(dir, "create_table_cfdaddendas.sql") ,indices = new List<Index> { new Index("idCfdFactura", "idCfdFactura") } ,uniques = new List<Unique> { new Unique("uk_idCfdFactura", "idCfdFactura") } });
            lst.Add(new Table { TableName = "cfdconceptos" ,scriptFileName = Path.Combine(dir, "create_table_cfdconceptos.sql") ,indices = new List<Index> { new Index("NewIndex1", "IdEmpresa") ,new Index("NewIndex2", "IdCFDFacturas") ,new Index("ClaveIEDU", "ClaveIEDU") } });
            lst.Add(new Table { TableName = "cfdfacturas" ,scriptFileName = Path.Combine(dir, "create_table_cfdfacturas.sql") ,indices = new List<Index> { new Index("NewIndex1", "Serie") ,new Index("NewIndex2", "Folio") ,new Index("NewIndex3", "Fecha") ,new Index("NewIndex4", "tipoDeComprobante") ,new Index("NewIndex5", "IdEmpresa") ,new Index("NewIndex6", "idMoneda") ,new Index("idGUID", "idGUID") ,new Index("idReceptor", "idReceptor") ,new Index("Version", "Version") ,new Index("NewIndex7", "Sello") } });
            lst.Add(new Table { TableName = "cfdfacturasadic" ,scriptFileName = Path.Combine(dir, "create_table_cfdfacturasadic.sql") });
            lst.Add(new Table { TableName = "cfditimbres" ,scriptFileName = Path.Combine(dir, "create_table_cfditimbres.sql") ,indices = new List<Index> { new Index("NewIndex2", "idEmpresa") ,new Index("NewIndex3", "idCfdFactura") } });
            lst.Add(new Table { TableName = "catreceptor" ,scriptFileName = Path.Combine(dir, "create_table_catreceptor.sql") ,indices = new List<Index> { new Index("IdExt", "IdExt") ,new Index("RfcCli", "RfcCli") ,new Index("IdEmpresa", "IdEmpresa") ,new Index("TipoContrib", "TipoContrib") ,new Index("TipoCli", "TipoCli") ,new Index("CorreoElect", "CorreoElect") } });
            lst.Add(new Table { TableName = "auxalmacensolrazo" ,scriptFileName = Path.Combine(dir, "create_table_auxalmacensolrazo.sql") ,indices = new List<Index> { new Index("NewIndex1", "Almacen") ,new Index("NewIndex2", "Entidad") } });
            lst.Add(new Table { TableName = "cataddendas" ,scriptFileName = Path.Combine(dir, "create_table_cataddendas.sql") ,indices = new List<Index> { new Index("NewIndex1", "idEmpresa") } });
            lst.Add(new Table { TableName = "catempresadonataria" ,scriptFileName = Path.Combine(dir, "create_table_catempresadonataria.sql") ,indices = new List<Index> { new Index("ClaveIEDU", "ClaveIEDU") } ,uniques = new List<Unique> { new Unique("IdEmpresa", "IdEmpresa") } });
            lst.Add(new Table { TableName = "catempresadetallista" ,scriptFileName = Path.Combine(dir, "create_table_catempresadetallista.sql") ,indices = new List<Index> { new Index("IdEmpresa", "IdEmpresa") } });
            lst.Add(new Table { TableName = "catempresaine" ,scriptFileName = Path.Combine(dir, "create_table_catempresaine.sql") ,indices = new List<Index> { new Index("IdEmpresa", "IdEmpresa") } });
            lst.Add(new Table { TableName = "catempresaleyendas" ,scriptFileName = Path.Combine(dir, "create_table_catempresaleyendas.sql") ,indices = new List<Index> { new Index("IdEmpresa", "IdEmpresa") } });
            lst.Add(new Table { TableName = "catempresapagoespecie" ,scriptFileName = Path.Combine(dir, "create_table_catempresapagoespecie.sql") ,indices = new List<Index> { new Index("IdEmpresa", "IdEmpresa") } });
            lst.Add(new Table { TableName = "catempresaservconstruc" ,scriptFileName = Path.Combine(dir, "create_table_catempresaservconstruc.sql") ,indices = new List<Index> { new Index("IdEmpresa", "IdEmpresa") } });
            lst.Add(new Table { TableName = "catimpuestos2" ,scriptFileName = Path.Combine(dir, "create_table_catimpuestos2.sql") ,indices = new List<Index> { new Index("IdEmpresa", "IdEmpresa") } });
            lst.Add(new Table { TableName = "catimpuestoslocales" ,scriptFileName = Path.Combine(dir, "create_table_catimpuestoslocales.sql") ,indices = new List<Index> { new Index("IdEmpresa", "IdEmpresa") } });
            lst.Add(new Table { TableName = "catinmueble" ,scriptFileName = Path.Combine(dir, "create_table_catinmueble.sql") ,indices = new List<Index> { new Index("Clave", "Clave") ,new Index("IdEmpresa", "IdEmpresa") } });
            lst.Add(new Table { TableName = "catmonedas" ,scriptFileName = Path.Combine(dir, "create_table_catmonedas.sql") ,indices = new List<Index> { new Index("idEmpresa", "idEmpresa") } });
            lst.Add(new Table { TableName = "catordenestaller" ,scriptFileName = Path.Combine(dir, "create_table_catordenestaller.sql") ,indices = new List<Index> { new Index("idEmpresa", "idEmpresa") } });
            lst.Add(new Table { TableName = "catprodserv" ,scriptFileName = Path.Combine(dir, "create_table_catprodserv.sql") ,indices = new List<Index> { new Index("baseIVA", "baseIVA") } });
            lst.Add(new Table { TableName = "catreceptoradic" ,scriptFileName = Path.Combine(dir, "create_table_catreceptoradic.sql") ,indices = new List<Index> { new Index("IdEmpresa", "IdEmpresa") } ,uniques = new List<Unique> { new Unique("IdCli", "IdCli") } });
            lst.Add(new Table { TableName = "catreceptorcontacto" ,scriptFileName = Path.Combine(dir, "create_table_catreceptorcontacto.sql") ,indices = new List<Index> { new Index("IdReceptor", "IdReceptor") ,new Index("RFC", "RFC") } });
            lst.Add(new Table { TableName = "catsubcategorias" ,scriptFileName = Path.Combine(dir, "create_table_catsubcategorias.sql") ,indices = new List<Index> { new Index("IdEmpresa", "IdEmpresa") } });
            lst.Add(new Table { TableName = "catusuarios" ,scriptFileName = Path.Combine(dir, "create_table_catusuarios.sql") ,indices = new List<Index> { new Index("idEmpresa", "IdEmpresa") } });
            lst.Add(new Table { TableName = "cfdacreditamientoieps" ,scriptFileName = Path.Combine(dir, "create_table_cfdacreditamientoieps.sql") ,indices = new List<Index> { new Index("IdCfdFactura", "IdCfdFactura") } });
            lst.Add(new Table { TableName = "cfddetallista" ,scriptFileName = Path.Combine(dir, "create_table_cfddetallista.sql") ,indices = new List<Index> { new Index("IdCfdFactura", "IdCfdFactura") } });
            lst.Add(new Table { TableName = "cfddonataria" ,scriptFileName = Path.Combine(dir, "create_table_cfddonataria.sql") ,indices = new List<Index> { new Index("IdCFDFacturas", "IdCFDFacturas") } });
            lst.Add(new Table { TableName = "cfdfacturasadic" ,scriptFileName = Path.Combine(dir, "create_table_cfdfacturasadic.sql") ,indices = new List<Index> { new Index("IdExterno", "IdExterno") } });
            lst.Add(new Table { TableName = "cfdfacturas_impuestos" ,scriptFileName = Path.Combine(dir, "create_table_cfdfacturas_impuestos.sql") ,indices = new List<Index> { new Index("idCfdFactura", "idCfdFactura") } });
            lst.Add(new Table { TableName = "cfdfacturascfdirelacionados" ,scriptFileName = Path.Combine(dir, "create_table_cfdfacturascfdirelacionados.sql") ,indices = new List<Index> { new Index("IdCFDFacturas", "IdCFDFacturas") } });
            lst.Add(new Table { TableName = "cfdiacusecanceldetalle" ,scriptFileName = Path.Combine(dir, "create_table_cfdiacusecanceldetalle.sql") ,indices = new List<Index> { new Index("IdAcuse", "IdAcuse") ,new Index("UUID", "UUID") } });
            lst.Add(new Table { TableName = "cfdimpuestolocal" ,scriptFileName = Path.Combine(dir, "create_table_cfdimpuestolocal.sql") ,indices = new List<Index> { new Index("IdCFDFacturas", "IdCFDFacturas") } });
            lst.Add(new Table { TableName = "cfdine" ,scriptFileName = Path.Combine(dir, "create_table_cfdine.sql") ,indices = new List<Index> { new Index("IdCfdFactura", "IdCfdFactura") } });
            lst.Add(new Table { TableName = "cfdleyendas" ,scriptFileName = Path.Combine(dir, "create_table_cfdleyendas.sql") ,indices = new List<Index> { new Index("IdCFDFacturas", "IdCFDFacturas") } });
            lst.Add(new Table { TableName = "cfdnotarios" ,scriptFileName = Path.Combine(dir, "create_table_cfdnotarios.sql") ,indices = new List<Index> { new Index("Clave", "Clave") ,new Index("IdCFDFacturas", "IdCFDFacturas") } });
            lst.Add(new Table { TableName = "cfdnotariosdet" ,scriptFileName = Path.Combine(dir, "create_table_cfdnotariosdet.sql") ,indices = new List<Index> { new Index("IdOp", "IdOp") } });
            lst.Add(new Table { TableName = "cfdpagoespecie" ,scriptFileName = Path.Combine(dir, "create_table_cfdpagoespecie.sql") ,indices = new List<Index> { new Index("IdCfdFactura", "IdCfdFactura") } });
            lst.Add(new Table { TableName = "cfdservconstruc" ,scriptFileName = Path.Combine(dir, "create_table_cfdservconstruc.sql") ,indices = new List<Index> { new Index("IdCfdFactura", "IdCfdFactura") } });
            lst.Add(new Table { TableName = "cfdvehiculousado" ,scriptFileName = Path.Combine(dir, "create_table_cfdvehiculousado.sql") ,indices = new List<Index> { new Index("IdCfdFactura", "IdCfdFactura") } });
            lst.Add(new Table { TableName = "detopenotario" ,scriptFileName = Path.Combine(dir, "create_table_detopenotario.sql") ,indices = new List<Index> { new Index("IdAdEnaje", "IdAdEnaje") ,new Index("IdEmpresa", "IdEmpresa") ,new Index("IdOp", "IdOp") } });
            lst.Add(new Table { TableName = "equipo" ,scriptFileName = Path.Combine(dir, "create_table_equipo.sql") ,indices = new List<Index> { new Index("Clave", "Clave") } });
            lst.Add(new Table { TableName = "logacceso" ,scriptFileName = Path.Combine(dir, "create_table_logacceso.sql") ,indices = new List<Index> { new Index("IdUsuario", "IdUsuario") } });
            lst.Add(new Table { TableName = "logsistema" ,scriptFileName = Path.Combine(dir, "create_table_logsistema.sql") ,indices = new List<Index> { new Index("IdEmpresa", "IdEmpresa") ,new Index("IdUsuario", "IdUsuario") } });
            lst.Add(new Table { TableName = "operacionesnotario" ,scriptFileName = Path.Combine(dir, "create_table_operacionesnotario.sql") ,indices = new List<Index> { new Index("IdEmpresa", "IdEmpresa") ,new Index("IdInmueble", "IdInmueble") } });
            lst.Add(new Table { TableName = "sisgrupos" ,scriptFileName = Path.Combine(dir, "create_table_sisgrupos.sql") ,indices = new List<Index> { new Index("IdEmpresa", "IdEmpresa") } });
            lst.Add(new Table { TableName = "sisusuarios" ,scriptFileName = Path.Combine(dir, "create_table_sisusuarios.sql") ,indices = new List<Index> { new Index("ClaveHist1", "ClaveHist1") ,new Index("ClaveHist2", "ClaveHist2") } });
            lst.Add(new Table { TableName = "timbrador" ,scriptFileName = Path.Combine(dir, "create_table_timbrador.sql") ,indices = new List<Index> { new Index("Clave", "Clave") } });
            lst.Add(new Table { TableName = "tburls" ,scriptFileName = Path.Combine(dir, "create_table_tburls.sql") ,uniques = new List<Unique> { new Unique("Clave", "Clave") } });
            return lst;

        }
        /// <summary>
        /// Overrides the base Worker. It reports CompletadoOK whenever MigrarTablas returns, even
        /// if tables were skipped, because per-table failures are raised as errors rather than
        /// thrown.
        /// </summary>
        public override void Worker()
        {
            this.lstOk = new List<Table>();
            try
            {
                RaiseProgress(String.Format("Iniciando Proceso, numero de tablas sin indice:{0}", tablasSinIndices.Count));                
                this.lstOk =  MigrarTablas(tablasSinIndices   );
                RaiseComplete("CompletadoOK");

            }catch (Exception ex)
            {
                // Any exception here, including a null tablasSinIndices or the failed cast in
                // MigrarTablas, ends the whole run. Tables already swapped stay swapped, and lstOk
                // stays empty.
                RaiseError(ex.ToString());
                RaiseComplete("CompletadoConError");
                System.Threading.Thread.Sleep(1000);
            }
        }
    }
}
