using Garletor.Core.Globalization;

namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// IConfiguration interface definition.
	/// </summary>
	public interface IConfiguration : IPackageObject
	{
		/// <summary>
		/// Retrieve the content types associated with the configuration.
		/// </summary>
		IContentType[] ContentTypes {get;}
		/// <summary>
		/// Retrieve the language pairs associated with the project configuration.
		/// </summary>
		ILanguagePair[] LanguagePairs {get;}
		/// <summary>
		/// Add a new content type to the configuration.
		/// </summary>
		/// <param name="Name">The name of the content type to be added.</param>
		/// <returns>The newly created content type object.</returns>
		IContentType AddContentType(string Name);
		/// <summary>
		/// Add a new language pair to the configuration.
		/// </summary>
		/// <param name="sourceLanguage">The source language.</param>
		/// <param name="targetLanguage">The target language.</param>
		/// <returns>The newly created language pair object.</returns>
		ILanguagePair AddLanguagePair(Language sourceLanguage, Language targetLanguage);
	}
}
