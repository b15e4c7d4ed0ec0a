using Garletor.Core.Globalization;

namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// ITM interface definition.
	/// </summary>
	public interface ITM : IPackageObject
	{
		/// <summary>
		/// Retrieve an array of ILanguagePair objects associated with this TM.
		/// </summary>
		ILanguagePair[] LanguagePairs { get; }
		/// <summary>
		/// Adds the specified language pair to this TM.
		/// </summary>
		/// <param name="languagePair">An ILanguagePair object to be added.</param>
		void AddLanguagePair (ILanguagePair languagePair);
	}
}
