namespace Garletor.Core.Globalization
{
	/// <summary>
	/// How a language is shown to the user: by its English name, its native name or its ISO code.
	/// </summary>
	public enum LanguageFormat
	{
		English,
		Native,
		IsoCode
	}
}
