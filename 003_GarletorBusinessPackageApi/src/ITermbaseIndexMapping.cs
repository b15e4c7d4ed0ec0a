using System;
using Garletor.Core.Globalization;

namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// ITermbaseIndexMapping interface definition.
	/// </summary>
	public interface ITermbaseIndexMapping
	{
		/// <summary>
		/// Retrieve or store the language to be used in this ITermbaseIndexMapping.
		/// </summary>
		/// <see cref="Language">Garletor.Core.Globalization.Language</see>
		Language Language { get; set; }
		/// <summary>
		/// Retrieve or store the index to be used in this ITermbaseIndexMapping.
		/// </summary>
		 string Index { get; set; }
	}
}
