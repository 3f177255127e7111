/*
 * Tests CrearIndicesPlus, which finds the tables in the scripts folder that lack a unique key or
 * an index and rebuilds them with their keys. Each test gets a fresh FactiDatabase and
 * SchemaInformationUtils on the same Config, and collects the Error, Warning and Complete events.
 * The apply is driven two ways: Aplicar sets tablasSinIndices by hand and calls Worker on the test
 * thread, while one test calls Start and waits for Complete on an event. CrearIndicesPlusTextTests
 * checks the text helpers that rename a CREATE TABLE to its _tmp copy, with no database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using bralador.db.alters.Index;
using bralador.db.alters.Index.DB;
using DUtils.MariaDB;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own database, which
    /// Dispose drops.
    /// </summary>
    public class CrearIndicesPlusTests : IDisposable
    {
        // The tables that stubs/facti.sql creates with their keys already.
        private static readonly string[] Keyed = { "catmonedas", "equipo", "logacceso", "sisgrupos", "timbrador" };
        /// <summary>
        /// The tables ObtenerTablasSinUniques must return; they are listed in ordinal order because
        /// Nombres sorts ordinally before Assert.Equal compares them.
        /// </summary>
        private static readonly string[] SinUnique = { "catempresadonataria", "catreceptoradic", "cfdaddendas", "tburls" };

        private readonly FactiDatabase db = new FactiDatabase();
        private readonly SchemaInformationUtils schema;
        private readonly List<string> errores = new List<string>();
        private readonly List<string> avisos = new List<string>();
        /// <summary>
        /// Last message passed to Complete, such as "CompletadoOK" or "CompletadoConError"; stays
        /// null if Complete is never raised.
        /// </summary>
        private string completo;

        public CrearIndicesPlusTests()
        {
            schema = new SchemaInformationUtils(db.Config);
        }

        public void Dispose()
        {
            db.Dispose();
        }

        private CrearIndicesPlus Crear(string bdDir)
        {
            var ci = new CrearIndicesPlus(db.Name, bdDir, db.Config, schema);
            ci.Error += (m, c) => errores.Add(m);
            ci.Warning += (m, c) => avisos.Add(m);
            // These handlers are added before any a test adds, so on Complete the message is
            // stored before a later handler, such as the one that sets the wait event, runs.
            ci.Complete += (m, c) => completo = m;
            return ci;
        }

        private static List<string> Nombres(IEnumerable<Table> tablas)
        {
            // Distinct and the ordinal sort let two table lists be compared as sets of names,
            // whatever their order or repeats.
            return tablas.Select(t => t.TableName).Distinct().OrderBy(n => n, StringComparer.Ordinal).ToList();
        }

        /// <summary>Runs the apply over the named tables of ObtenerTablas(bdDir), as Worker does.</summary>
        private CrearIndicesPlus Aplicar(string bdDir, params string[] tablas)
        {
            var ci = Crear(bdDir);
            // Only the named tables that have at least one index or unique key are kept; a table
            // with 0 of each is not processed.
            ci.tablasSinIndices = ci.ObtenerTablas(bdDir).Where(t => tablas.Contains(t.TableName) && t.indices.Count + t.uniques.Count > 0).ToList();
            ci.Worker();
            return ci;
        }

        [Fact]
        public void ProbarConexionConnectsAndListsTheDatabase()
        {
            Assert.True(MariaDbUtils.CanConnect(FactiDatabase.Server()));
            var mal = FactiDatabase.Server();
            mal.Password = "no-es";
            Assert.False(MariaDbUtils.CanConnect(mal));
            Assert.Contains(db.Name, SchemaInformationUtils.ObtenerNombreDeBaseDedatos(FactiDatabase.Server()));
        }

        [Fact]
        public void VerificarTablasNamesTheTablesThatLackAKey()
        {
            var ci = Crear(FactiDatabase.BdDir);
            List<Table> tablas = ci.ObtenerTablas(ci.BDScriptsDir);
            var todas = Nombres(tablas);
            Assert.Equal(47, todas.Count);

            Assert.Equal(SinUnique, Nombres(ci.ObtenerTablasSinUniques(tablas)));
            // tburls is left out here while it is in SinUnique, so it counts only as a table
            // without a unique key.
            Assert.Equal(todas.Except(Keyed).Except(new[] { "tburls" }), Nombres(ci.ObtenerTablasSinIndices(tablas)));
        }

        [Fact]
        public void AplicarIndicesRebuildsEveryTableThatLacksAKey()
        {
            var ci = Crear(FactiDatabase.BdDir);
            List<Table> tablas = ci.ObtenerTablas(ci.BDScriptsDir);
            ci.tablasSinIndices = ci.ObtenerTablasSinUniques(tablas).Union(ci.ObtenerTablasSinIndices(tablas)).ToList();
            var procesadas = new List<string>();
            // Start runs Worker on a background thread, so the test blocks on this event until
            // Complete is raised.
            var fin = new ManualResetEventSlim();
            ci.tableProcessed += (m, t) => procesadas.Add(t.TableName);
            ci.Complete += (m, c) => fin.Set();

            ci.Start();

            // False after three minutes of waiting fails the test.
            Assert.True(fin.Wait(TimeSpan.FromMinutes(3)));
            Assert.Equal("CompletadoOK", completo);
            Assert.Empty(errores);
            // The 47 tables less the 5 in Keyed gives 42 that must be rebuilt.
            var esperadas = Nombres(tablas).Except(Keyed).ToList();
            Assert.Equal(esperadas, Nombres(ci.lstOk));
            Assert.Equal(esperadas, procesadas.OrderBy(n => n, StringComparer.Ordinal));
            foreach (Table tabla in ci.lstOk)
            {
                // The rebuilt table has one key per entry in indices and uniques and keeps its 3
                // rows; the previous table stays under OldNameTableName with no keys and the same
                // 3 rows.
                Assert.Equal(tabla.indices.Count + tabla.uniques.Count, db.Keys(tabla.TableName));
                Assert.Equal(3, db.Rows(tabla.TableName));
                Assert.Equal(0, db.Keys(tabla.OldNameTableName));
                Assert.Equal(3, db.Rows(tabla.OldNameTableName));
            }
            // A second instance reads the schema again and must find nothing left to rebuild.
            var otra = Crear(FactiDatabase.BdDir);
            tablas = otra.ObtenerTablas(otra.BDScriptsDir);
            Assert.Empty(otra.ObtenerTablasSinUniques(tablas).Union(otra.ObtenerTablasSinIndices(tablas)));
        }

        [Fact]
        public void ApplySkipsMissingScriptsAndHandlesLeftoverTables()
        {
            // A copy of the scripts folder without create_table_cfdine.sql, named after the
            // database so it is unique to this run.
            string bd = Path.Combine(Path.GetTempPath(), "bd-" + db.Name);
            Directory.CreateDirectory(bd);
            foreach (string f in Directory.GetFiles(FactiDatabase.BdDir))
            {
                if (!f.EndsWith("create_table_cfdine.sql")) File.Copy(f, Path.Combine(bd, Path.GetFileName(f)));
            }
            // A _tmp with more rows than its table is kept; one with fewer is rebuilt.
            db.Execute(File.ReadAllText(Path.Combine(bd, "create_table_cfdleyendas.sql")));
            // The table has 3 rows, so this _tmp with 5 rows is kept and cfdleyendas is not
            // rebuilt.
            db.Execute("INSERT INTO cfdleyendas_tmp (IdCFDFacturas) VALUES (1),(2),(3),(4),(5)");
            db.Execute(File.ReadAllText(Path.Combine(bd, "create_table_cfdnotariosdet.sql")));
            // One row against the table's 3, so this _tmp is rebuilt and cfdnotariosdet is
            // processed.
            db.Execute("INSERT INTO cfdnotariosdet_tmp (IdOp) VALUES (9)");
            // An _old with fewer rows than its table is dropped and the swap goes on.
            db.Execute("CREATE TABLE cfdpagoespecie_old LIKE cfdpagoespecie; INSERT INTO cfdpagoespecie_old VALUES (7)");

            var ci = Aplicar(bd, "cfdine", "cfdleyendas", "cfdnotariosdet", "cfdpagoespecie");

            Assert.Equal("CompletadoOK", completo);
            // cfdine has no script: it is marked Omitida, an error naming it is raised, and the
            // run still completes with "CompletadoOK".
            Assert.True(ci.tablasSinIndices.Single(t => t.TableName == "cfdine").Omitida);
            Assert.Contains(errores, e => e.Contains("No existe archivo") && e.Contains("cfdine"));
            Assert.Equal(new[] { "cfdnotariosdet", "cfdpagoespecie" }, Nombres(ci.lstOk));
            Assert.Equal(0, db.Keys("cfdine"));
            Assert.Equal(5, db.Rows("cfdleyendas_tmp"));
            Assert.Equal(0, db.Keys("cfdleyendas"));
            Assert.Equal(3, db.Rows("cfdnotariosdet"));
            Assert.Equal(1, db.Keys("cfdnotariosdet"));
            Assert.Contains(avisos, a => a.Contains("cfdpagoespecie_old"));
            // The leftover _old held 1 row against 3, so it was dropped with a warning and now
            // holds the 3 rows of the swapped-out table.
            Assert.Equal(3, db.Rows("cfdpagoespecie_old"));
            Assert.Equal(1, db.Keys("cfdpagoespecie"));
            Directory.Delete(bd, true);
        }

        [Fact]
        public void DuplicateValueForAUniqueKeyEndsWithError()
        {
            // A second row with an existing Clave value, so the unique key cannot be built: the
            // table keeps its 4 rows, gets no keys and the run ends with "CompletadoConError".
            db.Execute("INSERT INTO tburls (Clave) VALUES ('Clave1')");

            var ci = Aplicar(FactiDatabase.BdDir, "tburls");

            Assert.Equal("CompletadoConError", completo);
            Assert.Empty(ci.lstOk);
            Assert.Equal(4, db.Rows("tburls"));
            Assert.Equal(0, db.Keys("tburls"));
        }

        [Fact]
        public void GenerarTablasSqlWritesOneScriptATable()
        {
            string dir = Path.Combine(Path.GetTempPath(), "gen-" + db.Name);
            Directory.CreateDirectory(dir);

            Crear(dir).CrearScriptTablas();

            Assert.Equal(47, Directory.GetFiles(dir, "create_table_*.sql").Length);
            // Each script creates the _tmp copy of its table, not the table itself.
            Assert.StartsWith("CREATE TABLE `cfdine_tmp`(", File.ReadAllText(Path.Combine(dir, "create_table_cfdine.sql")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void RespaldaTablaReadsEveryRowOfATable()
        {
            // Passes as long as reading every row of cfdine raises no exception.
            new RespaldaTablaMysql(db.Config.ToString(true)).getAllFromTable("cfdine", RespaldaTablaMysql.mode.sql);
        }

        [Fact]
        public void DropOldTableDropsOnlyOldTables()
        {
            // Both names are dropped by DropOldTable, leaving the 47 tables loaded from facti.sql.
            db.Execute("CREATE TABLE cfdine_old LIKE cfdine; CREATE TABLE tburls_older LIKE tburls");

            schema.DropOldTable();

            Assert.False(schema.ExisteTabla(db.Name, "cfdine_old"));
            Assert.False(schema.ExisteTabla(db.Name, "tburls_older"));
            Assert.Equal(47, SchemaInformationUtils.ObtenerNombresTablas(db.Config).Count);
        }
    }

    /// <summary>
    /// Text-only checks, with no database or events.
    /// </summary>
    public class CrearIndicesPlusTextTests
    {
        [Fact]
        public void MoficiarsqAndGetBetweenReadTheTableName()
        {
            // A quoted name becomes `name_tmp` with the space before "(" removed; an unquoted one
            // gets _tmp after the space, giving "cfdine _tmp"; with no "CREATE TABLE" the result
            // is "".
            Assert.Equal("CREATE TABLE `cfdine_tmp`(\n  `a` int\n)", CrearIndicesPlus.ModificarSql("CREATE TABLE `cfdine` (\n  `a` int\n)", "CREATE TABLE", "("));
            Assert.Equal("CREATE TABLE cfdine _tmp(a int)", CrearIndicesPlus.ModificarSql("CREATE TABLE cfdine (a int)", "CREATE TABLE", "("));
            Assert.Equal("", CrearIndicesPlus.ModificarSql("CREATE VIEW v AS SELECT 1", "CREATE TABLE", "("));

            // The text between the markers is returned with its spaces; with no "(" after "CREATE
            // TABLE" the result is "".
            Assert.Equal(" `cfdine` ", CrearIndicesPlus.getBetween("CREATE TABLE `cfdine` (a int)", "CREATE TABLE", "("));
            Assert.Equal("", CrearIndicesPlus.getBetween("CREATE TABLE cfdine", "CREATE TABLE", "("));
        }
    }
}
