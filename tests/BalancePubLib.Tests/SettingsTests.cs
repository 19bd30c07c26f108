/*
 * Checks the INI-backed settings in GloabConfig and SIIniFile, and FuncHelper.CompareVersion. Each
 * INI test uses a new file in the temp folder and deletes it at the end. The Model test swaps the
 * static GloabConfig.IniFilePath and restores it in finally, so other tests keep the usual path.
 */
using System.IO;
using BalancePubLib.BLL;
using Xunit;

namespace BalancePubLib.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void IniFile_WritesReadsAndFallsBack()
        {
            var path = Path.Combine(Path.GetTempPath(), "balance-" + System.Guid.NewGuid().ToString("N") + ".ini");
            GloabConfig.SetLocalSysParam("Model", "Name", "传秤", path);
            Assert.Equal("传秤", GloabConfig.GetLocalSysParam("Model", "Name", "", path));
            // A key that is missing from the file returns the caller's default.
            Assert.Equal("def", SIIniFile.GetLocalSysParam("Settings", "Missing", "def", path));
            File.Delete(path);
        }

        [Fact]
        public void GloabConfigModel_FallsBackToManualMode()
        {
            var saved = GloabConfig.IniFilePath;
            GloabConfig.IniFilePath = Path.Combine(Path.GetTempPath(), "balance-" + System.Guid.NewGuid().ToString("N") + ".ini");
            try
            {
                // A new file with no CurrentModel reads as 1, and a value that isn't a number
                // ("abc") also falls back to 1.
                Assert.Equal(1, GloabConfig.Model);
                GloabConfig.Model = 0;
                Assert.Equal(0, GloabConfig.Model);
                SIIniFile.SetLocalSysParam("Model", "CurrentModel", "abc", GloabConfig.IniFilePath);
                Assert.Equal(1, GloabConfig.Model);
            }
            finally
            {
                File.Delete(GloabConfig.IniFilePath);
                GloabConfig.IniFilePath = saved;
            }
        }

        [Fact]
        public void FuncHelper_CompareVersion()
        {
            Assert.Equal(0, FuncHelper.CompareVersion("2.1.3", "2.1.3"));
            // Segments compare as numbers: 10 > 9 gives 1, although "10" sorts before "9" as text.
            Assert.Equal(1, FuncHelper.CompareVersion("2.10.0", "2.9.9"));
            Assert.Equal(-1, FuncHelper.CompareVersion("2.1.3", "2.2"));
            // When the shared segments are equal, the version with more segments is greater, so
            // "2.1.3" vs "2.1" gives 1 and the reverse gives -1.
            Assert.Equal(1, FuncHelper.CompareVersion("2.1.3", "2.1"));
            Assert.Equal(-1, FuncHelper.CompareVersion("2.1", "2.1.3"));
            // 非数字的版本段视为更小
            Assert.Equal(-1, FuncHelper.CompareVersion("2.x", "2.1"));
        }
    }
}
