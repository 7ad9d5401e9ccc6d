/*
 * Checks file loading and command-line options together: a file read by ConfigFactory and then
 * overridden by options from OptionParser, plus the rules for combining -c and -nc.
 */
using System;
using System.IO;
using ReportingExecutorLib.Configuration;
using Xunit;

namespace ExecutorForm.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void CommandLineSettingOverwritesTheFileAndKeepsItsOtherSettings()
        {
            string file = Path.GetTempFileName();
            // The text covers comment and blank lines, two sections and padded keys and values;
            // the padded ADDRESS must still read back trimmed.
            File.WriteAllText(file, "; comment\n[CONFIG]\n ADDRESS = 127.0.0.1:7401 \n\n[REPORT]\nPATH=reports\n");
            Config config = ConfigFactory.InitInstance(file);
            File.Delete(file);

            // An option written as -SECTION.KEY value must replace only that one setting.
            config.OverWritedBy(new OptionParser().Parse(new[] { "-CONFIG.ADDRESS", "127.0.0.1:7406" }));

            Assert.Equal("127.0.0.1:7406", config["CONFIG", "ADDRESS"]);
            Assert.Equal("reports", config["REPORT", "PATH"]);
        }

        [Fact]
        public void ConfigFileAndNoConfigFileOptionsAreParsed()
        {
            OptionParser withFile = new OptionParser();
            withFile.Parse(new[] { "-c", "other.ini" });
            OptionParser withoutFile = new OptionParser();
            withoutFile.Parse(new[] { "-nc" });

            Assert.Equal("other.ini", withFile.ConfigFile);
            Assert.False(withFile.NoConfigFile);
            Assert.True(withoutFile.NoConfigFile);
        }

        [Theory]
        [InlineData("-c", "x.ini", "-nc")]
        [InlineData("-nc", "-c", "x.ini")]
        public void ConfigFileWithNoConfigFileIsRejected(params string[] args)
        {
            // Either order must throw exactly System.Exception, because Assert.Throws rejects
            // subclasses.
            Assert.Throws<Exception>(() => new OptionParser().Parse(args));
        }
    }
}
