namespace Garletor.Desktop.Studio.Application
{
	using System;
	using System.Threading;
	using System.Windows.Forms;

	public class MainClass
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.SetCompatibleTextRenderingDefault(false);
			// Mono's WindowsFormsSynchronizationContext posts every completion through one control
			// made on the first thread that uses it; made here, before the splash screen's thread,
			// that control is this thread's, so background work completes on the main window's loop.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            
			Launcher launcher = null;

			// "preload" as the first argument starts hidden preloading. Any other first argument
			// is handed to the window.
			if (args.Length > 0 && args[0] == "preload")
				launcher = new Launcher(true);
			else
				launcher = new Launcher(args.Length > 0 ? args[0] : null);

			launcher.Run();
		}
	}
}
