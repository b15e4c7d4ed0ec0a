namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// IOrganization interface definition.
	/// </summary>
	public interface IOrganization : IPackageObject, INonTranslatableAssets
	{
		/// <summary>
		/// Returns all projects associated with this IOrganization
		/// </summary>
		IProject[] Projects { get; }
		/// <summary>
		/// Returns all configurations associated with this IOrganization
		/// </summary>
		IConfiguration[] Configurations { get; }
		/// <summary>
		/// Creates a new project.
		/// </summary>
		/// <param name="projectName">The name of the project.</param>
		/// <returns>The newly created IProject instance.</returns>
		IProject AddProject(string projectName);
		/// <summary>
		/// Creates a new configuration.
		/// </summary>
		/// <param name="name">The name of the new configuration.</param>
		/// <returns>The newly created IConfiguration instance.</returns>
		IConfiguration AddConfiguration(string name);
	}
}
