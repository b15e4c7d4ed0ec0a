namespace Garletor.Desktop.Studio.Application
{
	using System;
	using System.Windows.Forms;

	public class MainClass
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.SetCompatibleTextRenderingDefault(false);
            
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
