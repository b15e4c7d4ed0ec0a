using System.Windows.Forms;

using Garletor.ProjectApi;


namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Represents the code hook into filtering physical translation 
	/// memories.
	/// </summary>
    public interface ITranslationMemoryFilter
    {
        /// <summary>
        /// Return true if the specified translation memory is the one you want or false otherwise.
        /// </summary>
        /// <param name="tm">The <see cref="IPhysicalTranslationMemory"/> to check</param>
        bool Filter(IPhysicalTranslationMemory tm);
    }
}
