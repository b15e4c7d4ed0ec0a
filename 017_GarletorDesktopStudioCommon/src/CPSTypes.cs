namespace Garletor.Desktop.Studio.Common
{
	/// <summary>The navigation groups that views are shown in (a view's group id).</summary>
	public static class CPSTypes
	{
		/// <summary>The group of the views that list all projects.</summary>
		public const int All = 2;
	}
}
