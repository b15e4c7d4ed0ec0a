namespace Garletor.Desktop.Studio.Common.Resources
{
	/// <summary>
	/// Help topic ids of pages and dialogs that open their help topic by name.
	/// </summary>
	public enum HelpTopics : uint
	{
		CalculateProgressWizard_Page3 = 2040,
		TranslationMemoryUserIdDialog = 2041
	}
}
