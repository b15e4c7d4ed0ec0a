using Garletor.Core.Globalization;

namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// ILanguagePair definition : Organizational concept for the package contents.
	/// </summary>
	public interface ILanguagePair : IPackageObject
	{
		/// <summary>
		/// Retrieve and store the source language.
		/// </summary>
		/// <see cref="Garletor.Core.Globalization.Language">Garletor.Core.Globalization.Language type</see>
		Language SourceLanguage {get;set;}
		/// <summary>
		///  Retrieve and store the target language.
		/// </summary>
		/// <see cref="Language">Garletor.Core.Globalization.Language type</see>
		Language TargetLanguage {get;set;}
	}
}
