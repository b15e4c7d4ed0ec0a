namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// PackageType types.
	/// </summary>
	public enum PackageType
	{
		/// <summary>
		/// NotSet is member zero, so it is the value of an unassigned PackageType.
		/// </summary>
		NotSet,
		Project,
		Return
	}
}
