/*
 * Project settings with exactly the field arrays and change behavior of ProjectFilterSettingsType.
 */
namespace Garletor.ProjectApi.Settings
{
	public class TranslationMemorySettingsProjectSettings : ProjectFilterSettingsType
	{
		public TranslationMemorySettingsProjectSettings()
		{
		}
	}
}
