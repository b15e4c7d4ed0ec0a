/*
 * Exposes a settable link from a property page to its FilePropertiesControl.
 */
namespace Garletor.Desktop.Studio.Common
{
	public interface IParentAwareFilePropertyPage
	{
		FilePropertiesControl FilePropertiesControl
		{
			get; set;
		}

	}
}
