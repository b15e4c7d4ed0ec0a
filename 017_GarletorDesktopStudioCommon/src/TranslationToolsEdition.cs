namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Encapsulates the constants representing the possible flavors of Translation Studio in which the tool can run.
	/// </summary>
	public enum TranslationToolsEdition
	{
		/// <summary>
		/// Indicates that the tool is running in Freelance Edition.
		/// </summary>
		Freelance,

		/// <summary>
		/// Indicates that the tool is running in Professional Edition.
		/// </summary>
		Professional
	}
}
