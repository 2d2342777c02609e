/*
 * Checks that the reminder type setting returns each of four values after it is set, and that the
 * imprint and dynamic content settings are already filled in from bundled files.
 */
using zennorex.Core;
using Xunit;

namespace zennorex.Tests
{
    public class SettingsTests
    {
        public SettingsTests()
        {
            // Reading DataDir runs the static initializer that creates the temporary folder and
            // sets the data directory variable before any setting is read.
            Assert.NotNull(TestEnvironment.DataDir);
        }

        [Fact]
        public void CounterReminderTypeRoundTrips()
        {
            foreach (var type in new[] { CounterReminderType.OneMonth, CounterReminderType.ThreeMonth, CounterReminderType.SixMonth, CounterReminderType.None })
            {
                Settings.CounterReminderType = type;
                Assert.Equal(type, Settings.CounterReminderType);
            }
        }

        [Fact]
        public void ImprintAndDynamicContentAreSeededFromTheBundledFiles()
        {
            Assert.StartsWith("[", Settings.Imprint.Trim());
            Assert.Contains("\"teaser\"", Settings.DynamicContent);
        }
    }
}
