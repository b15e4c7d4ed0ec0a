using Garletor.ProjectApi.Settings;
using Xunit;
using ProjectSettings = Garletor.ProjectApi.Settings.Settings;

namespace Garletor.Tests.Settings
{
    /// <summary>
    /// Round trips and clone behaviour of the settings classes, as the program's settings code uses
    /// them.
    /// </summary>
    public class SettingsUtilTests
    {
        [Fact]
        public void TranslationMemorySettings_RoundTripThroughXml()
        {
            var settings = new TranslationMemorySettings();
            settings.ProjectSettings = new TranslationMemorySettingsProjectSettings();
            settings.ProjectSettings.TextFields = new[] { new FieldsTypeField { Name = "Client", Value = "ACME" } };
            settings.TranslationMemoryOptions = new TranslationMemorySettingsTranslationMemoryOptions();
            settings.TranslationMemoryOptions.General = new TranslationMemorySettingsTranslationMemoryOptionsGeneral { MinMatchValue = 70, MaxHits = 5, CopySourceOnNoMatch = true };

            string xml = SettingsUtil.SerializeTranslationMemorySettings(settings);
            TranslationMemorySettings copy = SettingsUtil.DeserializeTranslationMemorySettings(xml);

            Assert.Contains("<TranslationMemorySettings", xml);
            Assert.Equal(70, copy.TranslationMemoryOptions.General.MinMatchValue);
            Assert.Equal("ACME", copy.ProjectSettings.TextFields[0].Value);
            // The copy is a separate object built from the XML, so this holds only if Equals
            // compares content rather than reference.
            Assert.True(settings.Equals(copy));
        }

        [Fact]
        public void Clone_EditRaisesTheClonesChangedNotTheOriginals()
        {
            var original = new ProjectSettings();
            original.UserDefinedSettings = new UserDefinedSettings { Value = "a" };
            int originalChanges = 0, cloneChanges = 0;
            original.Changed += (sender, e) => originalChanges++;
            var clone = (ProjectSettings)original.Clone();
            clone.Changed += (sender, e) => cloneChanges++;

            // Each edit must raise exactly one Changed, on its own object only, so the clone must
            // not share the original's UserDefinedSettings or its handlers.
            clone.UserDefinedSettings.Value = "b";
            original.UserDefinedSettings.Value = "c";

            Assert.Equal(1, cloneChanges);
            Assert.Equal(1, originalChanges);
        }

        [Fact]
        public void UserDefinedSettings_PassRawTextBothWays()
        {
            const string raw = "<UserDefinedSettings><Mine a=\"1\"/></UserDefinedSettings>";

            // User-defined settings are raw XML text, passed through unchanged in both directions,
            // with no extra wrapping or escaping.
            Assert.Equal(raw, SettingsUtil.SerializeUserDefinedSettings(new UserDefinedSettings { Value = raw }));
            Assert.Equal(raw, SettingsUtil.DeserializeUserDefinedSettings(raw).Value);
        }
    }
}
