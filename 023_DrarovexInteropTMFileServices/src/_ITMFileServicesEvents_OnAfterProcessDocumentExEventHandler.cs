namespace Drarovex.Interop.TMFileServices
{
	/// <summary>
	/// Generated delegate type to receive _ITMFileServicesEvents.OnAfterProcessDocumentEx events [ComVisible (false)]
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void _ITMFileServicesEvents_OnAfterProcessDocumentExEventHandler([System.Runtime.InteropServices.In]  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName,[System.Runtime.InteropServices.In]  int Segments,[System.Runtime.InteropServices.In]  int Words,[System.Runtime.InteropServices.In]  int Characters,[System.Runtime.InteropServices.In]  [System.Runtime.InteropServices.Out]  ref bool CancelTask);
}
