/*
 * Broadcasts error messages statically: listeners registered with AddErrorListener are combined
 * into one multicast delegate, and SendMessage invokes each with the sender, the text and an
 * ErrorArgs bundle of extra values.
 */
namespace Drarovex.MultiTerm.Utility
{
	public class ErrorHandler
	{
		public delegate void OnError(object sender, string message, ErrorArgs args);
		private static OnError ErrorListeners;

		public static void AddErrorListener(OnError listener)
		{
			ErrorListeners += listener;
		}

		public static void SendMessage(object sender, string message, ErrorArgs args)
		{
			ErrorListeners(sender, message, args);
		}
	}
	
	public class ErrorArgs
	{
		private object[] args;

		public ErrorArgs(params object[] args)
		{
			this.args = args;
		}

		public object[] Arguments
		{
			get
			{
				return args;
			}
		}
	}
}
