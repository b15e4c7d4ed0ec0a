/*
 * Declares the managed view of a dual COM interface that holds one set of text formatting values
 * plus a DOM attribute map, extending IFormattingAttributes. Every member is an InternalCall stub,
 * so each get, set or call runs in the wrapped COM object. Early-bound callers reach it through
 * the vtable in declaration order, and late-bound callers reach it by DispId. The two methods
 * convert between this object and an IFormattingChange, so a formatting state read here can be
 * handed to IDfElement.ApplyFormattingChange.
 */
namespace Drarovex.Interop.XConvert {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport means there is no managed implementation. Casting a COM object to this interface
    /// queries it for the GUID below, and the cast fails if the object lacks it. Because the
    /// interface is dual, member order must match the COM vtable, so members must not be reordered
    /// or inserted.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("C4BE03B8-958D-11D5-88EB-00B0D0777F8B")]
    [TypeLibTypeAttribute(((short)(4304)))]
    public interface IDfAttributes : global::Drarovex.Interop.XConvert.IFormattingAttributes {
        
        #region COM Members  
        /// <summary>
        /// The getter and setter share DispId 100, as COM property pairs do, and the map crosses as
        /// an interface pointer in both directions.
        /// </summary>
        [DispId(100)]
        NamedNodeMap DomAttributes {
            [DispId(100)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(100)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Font and BaseOffset cross as BSTRs, so each get and set converts between a managed
        /// string and a BSTR.
        /// </summary>
        [DispId(99)]
        string Font {
            [DispId(99)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(99)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Size is a 16-bit short, the same type as the Size argument of IDfElement.ApplyDf, so
        /// values above 32767 cannot be passed.
        /// </summary>
        [DispId(97)]
        short Size {
            [DispId(97)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(97)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Colour is an OLE_COLOR carried as an unsigned 32-bit value. ComAliasName only records
        /// the COM type name and does not change how the value is marshaled.
        /// </summary>
        [ComAliasName("stdole.OLE_COLOR")]
        [DispId(96)]
        uint Colour {
            [return: ComAliasName("stdole.OLE_COLOR")]
            [DispId(96)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(96)]
            [param: In()]
            [param: ComAliasName("stdole.OLE_COLOR")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(95)]
        ttTextPosition Position {
            [DispId(95)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(95)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Bold through Shadow share the tt3State type, and IDfElement.ApplyDf passes
        /// tt3StateUndefined for any of them that is omitted.
        /// </summary>
        [DispId(94)]
        tt3State Bold {
            [DispId(94)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(94)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(93)]
        tt3State Italic {
            [DispId(93)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(93)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(92)]
        tt3State Underline {
            [DispId(92)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(92)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(91)]
        tt3State Strikethrough {
            [DispId(91)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(91)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(90)]
        tt3State SmallCaps {
            [DispId(90)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(90)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(89)]
        tt3State Emboss {
            [DispId(89)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(89)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(88)]
        tt3State Shadow {
            [DispId(88)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(88)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(87)]
        string BaseOffset {
            [DispId(87)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(87)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Loads this object's values from the given IFormattingChange. The argument is In only, so
        /// nothing is written back to it.
        /// </summary>
        [DispId(80)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetFromFormattingChange([In()] [MarshalAs(UnmanagedType.Interface)] global::Drarovex.Interop.XConvert.IFormattingChange Formatting);
        
        /// <summary>
        /// Returns the values as an IFormattingChange, the type IDfElement.ApplyFormattingChange
        /// takes, so one element's formatting can be applied to a range elsewhere.
        /// </summary>
        [DispId(81)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        global::Drarovex.Interop.XConvert.IFormattingChange AsFormattingChange();
        #endregion
    }
}
