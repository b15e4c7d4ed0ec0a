using System;

namespace Garletor.Desktop.Studio.Common.Packages
{
	/// <summary>
	/// Represents the various ways you can split a <see cref="ProjectPackage"/>.
	/// </summary>
	[Flags]
	public enum ProjectPackageSplitOptions
	{
		/// <summary>
		/// No splitting required.
		/// </summary>
		NoSplit = 1,

		/// <summary>
		/// Split the package by language.
		/// </summary>
		SplitByLanguage = 2
	}
}
