using Garletor.Core.Globalization;

namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// ITermbase interface definition.
	/// </summary>
	public interface ITermbase : IPackageObject
	{
		/// <summary>
		/// Retrieves an array of ITermbaseIndexMapping objects associated with this ITermbase.
		/// </summary>
		ITermbaseIndexMapping[] TermbaseIndexMappings { get; }
		/// <summary>
		/// Adds an ITermbaseIndexMapping with the specified language and index.
		/// </summary>
		/// <param name="language">The language to be used in the ITermbaseIndexMapping.</param>
		/// <param name="index">The index to be used in the ITermbaseIndexMapping.</param>
		void AddTermbaseIndexMapping(Language language, string index);
	}
}
