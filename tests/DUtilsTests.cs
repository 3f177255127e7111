/*
 * Tests DUtils helpers one by one: command-line parsing, reading settings from .exe.config files,
 * install paths read from the registry, Configuracion.Validate and SimpleLogger. Config files are
 * written as minimal applicationSettings XML into fresh temp folders. The registry test writes its
 * keys under HKEY_USERS\.DEFAULT and removes them in finally, so later reads see empty paths.
 */
using System;
using System.IO;
using System.Reflection;
using DUtils.Instalation;
using DUtils.LoggerD;
using DUtils.Models;
using DUtils.Plus.Shared;
using DUtils.Share.CommandLine;
using DUtils.Share.Configuraciones;
using Microsoft.Win32;
using Xunit;

namespace BackEnd.Tests
{
    public class DUtilsTests
    {
        private static string TempDir()
        {
            // A GUID name gives each call its own empty folder, so tests never read one another's
            // files.
            string dir = Path.Combine(Path.GetTempPath(), "dutils-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static string Setting(string name, string value)
        {
            return "<setting name=\"" + name + "\" serializeAs=\"String\"><value>" + value + "</value></setting>";
        }

        /// <summary>
        /// Wraps the settings in the applicationSettings section that the readers look in.
        /// </summary>
        private static string Config(params string[] settings)
        {
            return "<?xml version=\"1.0\"?><configuration><applicationSettings><app.Properties.Settings>"
                + string.Concat(settings) + "</app.Properties.Settings></applicationSettings></configuration>";
        }

        [Fact]
        public void GetCommandArgumentsSplitsNamesAndValueLists()
        {
            // The first argument is skipped, and "a, b" is split on the comma and trimmed to {
            // "a", "b" }.
            var args = CommandArgumentUtils.GetCommandArguments(new[] { "programa", "--db=a, b", "--port=3306" });

            Assert.Equal(2, args.Count);
            Assert.Equal("db", args[0].ArgumentName);
            Assert.Equal(new[] { "a", "b" }, args[0].ArgumentValues);
            Assert.Equal("port", args[1].ArgumentName);
            Assert.Equal(new[] { "3306" }, args[1].ArgumentValues);
        }

        [Fact]
        public void ObtenerConfigPlusReadsTheFourSettingsOrGivesNull()
        {
            string dir = TempDir();
            string file = Path.Combine(dir, "sfAddendas.exe.config");
            // With no sfAddendas.exe.config in the folder the result is null.
            Assert.Null(ObtenerConfiguracionFromFilesPlus.ObtenerConfigPlus(dir));

            File.WriteAllText(file, Config(Setting("server", "127.0.0.1"), Setting("un", "root"), Setting("up", "secreto"), Setting("port", "3307")));
            Configuracion c = ObtenerConfiguracionFromFilesPlus.ObtenerConfigPlus(dir);
            Assert.Equal("127.0.0.1", c.Servidor);
            Assert.Equal("root", c.Usuario);
            Assert.Equal("secreto", c.Password);
            Assert.Equal("3307", c.Puerto);

            // An empty up setting makes the whole result null, though the other three are present.
            File.WriteAllText(file, Config(Setting("server", "127.0.0.1"), Setting("un", "root"), "<setting name=\"up\"></setting>", Setting("port", "3307")));
            Assert.Null(ObtenerConfiguracionFromFilesPlus.ObtenerConfigPlus(dir));
        }

        [Fact]
        public void ObtenerRutaReadsTheRutaSetting()
        {
            string file = Path.Combine(TempDir(), "app.exe.config");
            File.WriteAllText(file, Config(Setting("otro", "x"), Setting("ruta", "/datos/facturas")));

            var lector = new ObtenerRutafromExeFile();
            Assert.Equal("/datos/facturas", lector.ObtenerRuta(file));
            Assert.True(lector.ParametrosOk);
            // A file that does not exist gives null.
            Assert.Null(new ObtenerRutafromExeFile().ObtenerRuta(Path.Combine(TempDir(), "falta.config")));
        }

        [Fact]
        public void InstallPathsComeFromTheRegistry()
        {
            string baseDir = TempDir();
            string bd = Path.Combine(baseDir, "BD");
            try
            {
                // Writing under HKEY_USERS needs rights to change the registry; the keys are
                // removed in finally whatever happens.
                Registry.SetValue(@"HKEY_USERS\.DEFAULT\Buzon Bralador", "InstallPathBD", bd);
                Registry.SetValue(@"HKEY_USERS\.DEFAULT\CfdiPremium", "InstallPath", baseDir);
                Registry.SetValue(@"HKEY_USERS\.DEFAULT\Bralador Desktop CFDI", "InstallPath", baseDir);

                Assert.Equal(bd, InstalacionUtils.GetInstalationPathBraladorPremium());
                Assert.Equal(baseDir, InstalacionUtils.GetActualInstallationPathBralador());
                Assert.Equal(Path.Combine(baseDir, "CFDi Premium"), InstalacionUtils.GetPremiumExeConfigPathBraladorV2W());
                Assert.Equal(Path.Combine(baseDir, "CFDi Plus"), InstalationPlusUtils.GetInstallationPlusExeConfigPath());

                // The BD subfolder is never created, so the non-recursive Delete succeeds; once
                // the folder is gone, the Plus path comes back empty.
                Directory.Delete(baseDir);
                Assert.Equal(string.Empty, InstalationPlusUtils.GetInstallationPlusExeConfigPath());
            }
            finally
            {
                Registry.Users.DeleteSubKeyTree(@".DEFAULT\Buzon Bralador", false);
                Registry.Users.DeleteSubKeyTree(@".DEFAULT\CfdiPremium", false);
                Registry.Users.DeleteSubKeyTree(@".DEFAULT\Bralador Desktop CFDI", false);
            }
            // With the keys removed, the lookups give string.Empty, not null.
            Assert.Equal(string.Empty, InstalacionUtils.GetActualInstallationPathBralador());
            Assert.Equal(string.Empty, InstalationPlusUtils.GetInstalationPlusPath());
        }

        [Fact]
        public void ValidateChecksEveryFieldAndKeepsTheLastError()
        {
            var c = new Configuracion { Servidor = "localhost", Usuario = "root", Password = "x", Puerto = " 3306 " };
            // Validate also trims Puerto, turning " 3306 " into "3306".
            Assert.True(c.Validate());
            Assert.Equal("3306", c.Puerto);

            c.Puerto = "tres";
            Assert.False(c.Validate());
            Assert.Equal("Puerto no es numero", c.Error);

            c.Usuario = "";
            c.Password = null;
            // Usuario and Password are both bad now, and Error holds the password message only.
            Assert.False(c.Validate());
            Assert.Equal("El campo password esta vacio", c.Error);
        }

        [Fact]
        public void SimpleLoggerWritesUnderLog()
        {
            // A fresh GUID marker, so text from an earlier run cannot satisfy the assertions.
            string marca = Guid.NewGuid().ToString("N");
            SimpleLogger.Warning(marca);

            string exeDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            string text = File.ReadAllText(Path.Combine(exeDir, "log", SimpleLogger.LogfileName));
            Assert.Contains("Warning:[", text);
            Assert.Contains("]:" + marca, text);
        }
    }
}
