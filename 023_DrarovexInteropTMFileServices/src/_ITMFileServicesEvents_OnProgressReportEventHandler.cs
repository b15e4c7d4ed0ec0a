namespace Drarovex.Interop.TMFileServices
{
	/// <summary>
	/// Generated delegate type to receive _ITMFileServicesEvents.OnProgressReport events [ComVisible (false)]
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void _ITMFileServicesEvents_OnProgressReportEventHandler([System.Runtime.InteropServices.In]  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName,[System.Runtime.InteropServices.In]  int ActiveFileNumber,[System.Runtime.InteropServices.In]  int FilePercentDone,[System.Runtime.InteropServices.In]  int JobPercentDone,[System.Runtime.InteropServices.In]  [System.Runtime.InteropServices.Out]  ref bool CancelTask);
}
