namespace Drarovex.Interop.TagEditor {
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Drarovex.Interop.MessageCollection;
	using Garletor.Interop.ConfigurablePlugins;
	
	
	
	// IMessageView
	// Description: A message View onto a Document
	// Guid: 0E7BA9E3-C26E-11d5-8925-00B0D0777F8B
	/// <summary>
	/// A message View onto a Document
	/// </summary>
	[ComImport()]
	[Guid("0E7BA9E3-C26E-11d5-8925-00B0D0777F8B")]
	[TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)))]
	public interface IMessageView {
		// Application
		/// <summary>
		/// The Application object
		/// </summary>
		[DispId(1)]
		Application Application {
			// Every interface in this library exposes Application so a caller can get back to the
			// root object from any child.
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(1)]
			get;
		}

		// Parent
		/// <summary>
		/// The parent document
		/// </summary>
		[DispId(2)]
		Document Parent {
			// Parent is typed Document, so a view always belongs to one document and cannot stand
			// alone.
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(2)]
			get;
		}

		// Visible
		/// <summary>
		/// Should the messges be visible
		/// </summary>
		[DispId(3)]
		bool Visible {
			[DispId(3)]
			get;
			// COM bool is VARIANT_BOOL; the interop layer converts it to and from the managed
			// bool, so callers never see -1.
			[DispId(3)]
			[param: In]
			set;
		}

		// FiltersEnabled
		/// <summary>
		/// Enable the Filter to reduce the number of messages displayed
		/// </summary>
		[DispId(4)]
		bool FiltersEnabled {
			[DispId(4)]
			get;
			// Turning the filters on or off changes what GetVisibleMessages returns, not what
			// GetMessages returns.
			[DispId(4)]
			[param: In]
			set;
		}

		// GetMessages
		// Description: Returns all messages in this view
		/// <summary>
		/// Returns set of messages in the collection which are visible
		/// </summary>
		/// <returns>Messages collection, containing all messages in the view</returns>
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Drarovex.Interop.MessageCollection.Messages GetMessages();

		// SetMessages
		// Description: Replaces all messages in this view with the given messages
		/// <summary>
		/// Replaces the messages in this view with the given messages.
		/// </summary>
		/// <param name="NewMessages">New messages for view</param>
		[DispId(11)]
		void SetMessages([In] [MarshalAs(UnmanagedType.Interface)] Drarovex.Interop.MessageCollection.Messages NewMessages);

		// GetVisibleMessages
		// Description: Returns all messages which are currently visible in this view
		/// <summary>
		/// Returns all messages which are currently visible in this view
		/// </summary>
		/// <returns>Messages collection containing all visible messages in the view</returns>
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Drarovex.Interop.MessageCollection.Messages GetVisibleMessages();

		// SetVisibleMessages
		// Description: Sets which messages are currently visible in this view
		/// <summary>
		/// Sets which messages are currently visible in this view
		/// </summary>
		/// <param name="NewMessages">New messages for view</param>
		[DispId(13)]
		void SetVisibleMessages([In] [MarshalAs(UnmanagedType.Interface)] Drarovex.Interop.MessageCollection.Messages NewMessages);
	}
}
