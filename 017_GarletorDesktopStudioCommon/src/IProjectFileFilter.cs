using System.Windows.Forms;

using Garletor.ProjectApi;


namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Represents the code hook into filtering project files 
	/// for various functions.
	/// </summary>
	/// <seealso cref="M:ProjectFileData.GetFiles(Folder,bool,IProjectFileFilter)"/>
	public interface IProjectFileFilter
	{
		/// <summary>
		/// Return true if the specified file is the one you want or false otherwise.
		/// </summary>
		/// <param name="projectFile">The <see cref="IProjectFile"/> to check</param>
		bool Check(IProjectFile projectFile);
	}
}
