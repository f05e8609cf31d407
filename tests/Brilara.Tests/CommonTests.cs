/*
 * Checks the shared helpers: CobConverter parses text or falls back to the given default, and
 * ConfigReader reads this assembly's App.config and gives null for keys it lacks. The assembly
 * attribute below turns off parallel runs for every test class here, so tests that share settings
 * files, environment variables and servers run one at a time.
 */
using System;
using Brilara.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brilara.Tests
{
    public class CommonTests
    {
        [Fact]
        public void CobConverterConvertsOrGivesTheDefault()
        {
            Assert.Equal(42, CobConverter.ToInt32("42", 7));
            Assert.Equal(7, CobConverter.ToInt32("forty", 7));
            Assert.Equal(9000000000L, CobConverter.ToInt64("9000000000", 7));
            // Exponent notation is not accepted and gives the default.
            Assert.Equal(7L, CobConverter.ToInt64("9e9", 7));
            Assert.True(CobConverter.ToBoolean("True", false));
            // Text other than a boolean's name, such as yes, gives the default.
            Assert.False(CobConverter.ToBoolean("yes", false));

            DateTime now = DateTime.Now;
            // Assert.Equal compares ticks, so the string form must keep the full precision of Now.
            Assert.Equal(now, CobConverter.StringToDateTime(CobConverter.DateTimeToString(now), DateTime.MinValue));
            Assert.Equal(DateTime.MinValue, CobConverter.StringToDateTime("yesterday", DateTime.MinValue));
        }

        [Fact]
        public void ConfigReaderReadsTheAppConfigOrGivesNull()
        {
            Assert.Equal("user", ConfigReader.GetApplicationSetting("id"));
            Assert.Equal(300, ConfigReader.GetApplicationSettingInt("interval"));
            Assert.Equal(true, ConfigReader.GetApplicationSettingBool("log"));
            Assert.Equal("Data Source=ddns.db", ConfigReader.GetConnectionString("ddns"));
            Assert.Equal("Data Source=ddns.db", ConfigReader.GetConnectionStringWeb("ddns"));

            Assert.Null(ConfigReader.GetApplicationSetting("missing"));
            Assert.Null(ConfigReader.GetApplicationSettingInt("missing"));
            Assert.Null(ConfigReader.GetApplicationSettingBool("missing"));
            Assert.Null(ConfigReader.GetConnectionString("missing"));
            Assert.Null(ConfigReader.GetConnectionStringWeb("missing"));
        }
    }
}
