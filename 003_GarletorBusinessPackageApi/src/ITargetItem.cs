using Garletor.Core.Globalization;

namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// ITargetItem interface definition.
	/// </summary>
	public interface ITargetItem : IItem, IPackageObject
	{
		/// <summary>
		/// Retrieves the IWordCountInformation object associated with the target item.
		/// </summary>
		IWordCountInformation WordCounts { get; }
	}
}
