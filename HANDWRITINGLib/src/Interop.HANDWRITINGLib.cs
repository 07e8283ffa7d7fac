/*
 * Declares the managed COM interop surface of a handwriting ActiveX control: the creatable class
 * HandwritingClass, its dispatch interface _DHandwriting with fifteen members, the outgoing
 * interface _DHandwritingEvents, and the managed plumbing for the WritingResult event. Method
 * calls go out through IDispatch by dispatch id into the COM object, with strings marshaled as
 * BSTRs. Events travel the other way. Subscribing to WritingResult makes
 * _DHandwritingEvents_EventProvider find the control's connection point for _DHandwritingEvents
 * and advise one _DHandwritingEvents_SinkHelper per handler, keeping its cookie. The control then
 * calls the sink's WritingResult, which invokes the stored delegate. The Handwriting interface
 * shares _DHandwriting's GUID and names HandwritingClass as its coclass, so code can create the
 * control through the interface type.
 */
namespace HANDWRITINGLib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Receives the control's WritingResult calls on the managed side. ClassInterfaceType.None
    /// means COM sees no generated class interface, only _DHandwritingEvents, which is the
    /// interface the connection point's Advise is handed. The event provider creates one instance
    /// per subscribed handler, passes it to Advise, stores the returned cookie in m_dwCookie, then
    /// assigns the handler, and keeps the instance in its list until the handler is removed.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DHandwritingEvents_SinkHelper : HANDWRITINGLib._DHandwritingEvents
    {
        
        /// <summary>
        /// This field is public so the event provider can set and compare it. It holds the one
        /// WritingResult handler that this sink was created for.
        /// </summary>
        public _DHandwritingEvents_WritingResultEventHandler m_WritingResultDelegate;
        
        /// <summary>
        /// The cookie identifies this sink's connection to the control. It stays zero until a
        /// connection is made, and disconnecting needs that same value, so it must not be
        /// overwritten while the sink is attached.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The control reaches this through dispatch id 1 of _DHandwritingEvents, passing its
        /// string. Each sink forwards to exactly one delegate. With two handlers subscribed there
        /// are two advised sinks, so each handler is reached through its own sink.
        /// </summary>
        public void WritingResult(string pszCandidate)
        {
            // If no delegate is attached, the result string is dropped without any error, so a
            // result that arrives before a handler is attached is lost.
            if (this.m_WritingResultDelegate != null)
            {
                // The handler receives the string exactly as marshaled from the BSTR, and a null
                // BSTR arrives as null, so handlers need to allow for a null argument.
                this.m_WritingResultDelegate.Invoke(pszCandidate);
            }
        }
        
        /// <summary>
        /// Only this assembly can create the sink. It starts with no cookie and no handler, so
        /// WritingResult does nothing until both are set.
        /// </summary>
        internal _DHandwritingEvents_SinkHelper()
        {
            // These assignments match the default field values. In add_WritingResult, Advise fills
            // the cookie before the delegate is set, so a call the control makes in between finds
            // a null delegate and is dropped.
            m_dwCookie = 0;
            m_WritingResultDelegate = null;
        }
    }
    
    /// <summary>
    /// This is the creatable ActiveX control class. Its methods are runtime-implemented calls into
    /// the COM object, and ComSourceInterfaces names _DHandwritingEvents as the outgoing interface
    /// that the WritingResult event is raised on.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("HANDWRITINGLib._DHandwritingEvents\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("FED82A6A-E309-4EAA-B3FD-A5852A0CC294")]
    public class HandwritingClass : HANDWRITINGLib._DHandwriting, HANDWRITINGLib.Handwriting, HANDWRITINGLib._DHandwritingEvents_Event
    {
        
        /// <summary>
        /// PreserveSig is set, so an int return comes straight back from the control instead of a
        /// failing HRESULT being turned into an exception. The caller has to check the result
        /// itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int Authorize(int SN1, int SN2, int SN3, int SN4, int SN5);

        /// <summary>
        /// Dispatch id 2. For these IDispatch calls the runtime finds the member by dispatch id,
        /// not by name or declaration order, so each id here must equal the id on the same member
        /// of _DHandwriting. Writing passes iX and iY unchanged and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void Writing(int iX, int iY);

        /// <summary>
        /// Returns an int straight from the control. Nothing here maps it to a bool, so a caller
        /// testing it has to use the control's own values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int IsWriting();

        /// <summary>
        /// Passes crBackground unchanged; how the value is read is up to the control.
        /// BeginSignature, EndSignature and ClearSignature return nothing, and among the shown
        /// members IsSigning is the one that reports back about signing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void BeginSignature(int crBackground);

        /// <summary>
        /// Takes no arguments and returns nothing. Any order the signature calls need is enforced,
        /// if at all, by the control and is not checked here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void EndSignature();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void ClearSignature();

        /// <summary>
        /// The path is converted to a BSTR for the call, and a null string goes as a null BSTR.
        /// Nothing here checks the path or interprets the returned int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern int SaveSignature([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pszPath);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern int IsSigning();

        /// <summary>
        /// The returned BSTR is converted into a managed string, and the interop marshaler frees
        /// the BSTR, so the caller has nothing to release.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetCandidate();

        /// <summary>
        /// Takes one string and returns one, both as BSTRs. GetSentence has the same shape under
        /// dispatch id 11.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetPhrase([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pszChar);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetSentence([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pszChar);

        /// <summary>
        /// iStyle, iWidth and crColor are passed through as plain ints. No range check happens on
        /// the managed side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern void SetPen(int iStyle, int iWidth, int crColor);

        /// <summary>
        /// All five ints, hwndPaint and the four margins, are passed to the control unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void SetCanvas(int hwndPaint, int iMarginLeft, int iMarginTop, int iMarginRight, int iMarginBottom);

        /// <summary>
        /// bStrokeSmooth and bStrokeExtend are declared as ints rather than bools, so the caller
        /// passes the integer form the control expects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void SetOption(int bStrokeSmooth, int bStrokeExtend);

        /// <summary>
        /// Three ints passed unchanged. This is the last member, dispatch id 15, of the control's
        /// interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern void SetRecognize(int iStrokeInterval, int iMatchRange, int bMatchMulti);

        /// <summary>
        /// The runtime supplies add and remove for this extern event. It creates the
        /// _DHandwritingEvents_EventProvider named by ComEventInterface on
        /// _DHandwritingEvents_Event, giving it this object, and forwards subscriptions to its
        /// add_WritingResult and remove_WritingResult.
        /// </summary>
        public virtual extern event HANDWRITINGLib._DHandwritingEvents_WritingResultEventHandler WritingResult;
    }

    /// <summary>
    /// The control's dispatch-only interface. FHidden hides it in the type library.
    /// HandwritingClass implements these members, and the Handwriting interface inherits them and
    /// carries this same GUID.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.GuidAttribute("2D7613DD-48E3-478E-8597-C7775DCA7C0A")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DHandwriting
    {
        
        /// <summary>
        /// The declarations here repeat the class's. A signature change made in only one place
        /// fails to compile. A dispatch id changed in only one place compiles, but the two
        /// declarations then name different members of the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Authorize(int SN1, int SN2, int SN3, int SN4, int SN5);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void Writing(int iX, int iY);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int IsWriting();

        /// <summary>
        /// Same int parameter as on the class. Calls made through this interface and calls made
        /// through HandwritingClass reach the same dispatch id, 4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void BeginSignature(int crBackground);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void EndSignature();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void ClearSignature();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        int SaveSignature([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pszPath);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        int IsSigning();

        /// <summary>
        /// Returns a BSTR converted to a managed string, just as the class member with dispatch id
        /// 9 does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetCandidate();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPhrase([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pszChar);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetSentence([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pszChar);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void SetPen(int iStyle, int iWidth, int crColor);

        /// <summary>
        /// Five ints in this order: hwndPaint, then the left, top, right and bottom margins.
        /// Swapping arguments is not detected, because every parameter has the same type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void SetCanvas(int hwndPaint, int iMarginLeft, int iMarginTop, int iMarginRight, int iMarginBottom);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void SetOption(int bStrokeSmooth, int bStrokeExtend);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void SetRecognize(int iStrokeInterval, int iMatchRange, int bMatchMulti);
    }

    /// <summary>
    /// The control's outgoing interface. The event provider's Init asks the connection point
    /// container for the point whose IID is this interface's GUID, and the sink helper implements
    /// this interface so it can be handed to Advise.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("A5BB5019-C23A-418B-979F-5CBF35601220")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DHandwritingEvents
    {
        
        /// <summary>
        /// The control raises the event by invoking dispatch id 1 on each advised sink. That id has
        /// to match the sink helper's WritingResult, or the call does not reach it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void WritingResult([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pszCandidate);
    }

    /// <summary>
    /// Because of ComImport and CoClass, new Handwriting() in C# creates a HandwritingClass
    /// instance. The GUID shared with _DHandwriting ties both interface types to the same COM
    /// interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("2D7613DD-48E3-478E-8597-C7775DCA7C0A")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(HANDWRITINGLib.HandwritingClass))]
    public interface Handwriting : HANDWRITINGLib._DHandwriting, HANDWRITINGLib._DHandwritingEvents_Event
    {
    }

    /// <summary>
    /// The managed event interface of the control. ComEventInterface names the provider that the
    /// runtime creates, with the control's object, when a caller subscribes to WritingResult.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(HANDWRITINGLib._DHandwritingEvents), typeof(HANDWRITINGLib._DHandwritingEvents_EventProvider))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface _DHandwritingEvents_Event
    {
        
        /// <summary>
        /// The event provider implements this event explicitly and forwards add and remove to
        /// add_WritingResult and remove_WritingResult. Removal matches handlers with Equals, and
        /// removing a handler that was never added changes nothing.
        /// </summary>
        event HANDWRITINGLib._DHandwritingEvents_WritingResultEventHandler WritingResult;
    }

    /// <summary>
    /// The delegate type used for the WritingResult event. It is hidden from COM because it exists
    /// only on the managed side.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DHandwritingEvents_WritingResultEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pszCandidate);
}
