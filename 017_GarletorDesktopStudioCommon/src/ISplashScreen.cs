/*
 * Splash-screen window with a settable message and a way to hide it.
 */
using System.Windows.Forms;

namespace Garletor.Desktop.Studio.Common
{
	public interface ISplashScreen : IWin32Window
	{
		string Message { get; set; }
		void HideSplashScreen();
	}
}
