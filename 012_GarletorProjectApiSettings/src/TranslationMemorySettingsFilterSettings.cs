/*
 * Declares a subclass that adds no members, so all its state and behavior come from
 * ProjectFilterSettingsType.
 */
namespace Garletor.ProjectApi.Settings
{
    public class TranslationMemorySettingsFilterSettings : ProjectFilterSettingsType
    {
    }
}
