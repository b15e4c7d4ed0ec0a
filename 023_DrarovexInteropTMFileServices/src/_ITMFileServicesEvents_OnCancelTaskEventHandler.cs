namespace Drarovex.Interop.TMFileServices
{
	/// <summary>
	/// Generated delegate type to receive _ITMFileServicesEvents.OnCancelTask events [ComVisible (false)]
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void _ITMFileServicesEvents_OnCancelTaskEventHandler([System.Runtime.InteropServices.In]  int ProcessedFiles);
}
