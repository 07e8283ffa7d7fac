/*
 * Wraps a COM ActiveX handwriting control so a Windows Forms form can host it. Each public method
 * forwards to the control's COM interface, and the control's one outgoing event is raised again as
 * the .NET WritingResult event. AxHost creates the COM object, then AttachInterfaces stores its
 * interface in ocx and CreateSink connects an event sink to the control's connection point;
 * DetachSink disconnects that sink. Until ocx is set, every wrapper method throws
 * InvalidActiveXStateException instead of calling through.
 */
namespace AxHANDWRITINGLib
{
    /// <summary>
    /// DefaultEvent makes WritingResult the event the designer wires up on double-click. The CLSID
    /// in ClsidAttribute and the one passed to the base constructor name the same COM class and
    /// must match.
    /// </summary>
    [System.ComponentModel.DefaultEvent("WritingResult")]
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{fed82a6a-e309-4eaa-b3fd-a5852a0cc294}")]
    public class AxHandwriting : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Typed COM interface of the hosted control. It is null until AttachInterfaces succeeds,
        /// and it stays null if the cast there fails, so every wrapper method would then throw.
        /// </summary>
        private HANDWRITINGLib._DHandwriting ocx;
        private AxHandwritingEventMulticaster eventMulticaster;
        /// <summary>
        /// Token from connecting the sink, kept so DetachSink can disconnect it. It stays null if
        /// CreateSink failed; the Disconnect call then throws, and that exception is swallowed.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        public AxHandwriting() : 
                base("fed82a6a-e309-4eaa-b3fd-a5852a0cc294")
        {
        }
        
        /// <summary>
        /// Subscribers receive each result through an argument object carrying one candidate
        /// string.
        /// </summary>
        public event _DHandwritingEvents_WritingResultEventHandler WritingResult;
        
        /// <summary>
        /// Passes the five integers through and returns the control's integer unchanged; nothing is
        /// checked or interpreted here.
        /// </summary>
        public virtual int Authorize(int sN1, int sN2, int sN3, int sN4, int sN5)
        {
            // Every method below uses the same guard. A call made before AxHost has created the
            // control and attached its interface raises InvalidActiveXStateException naming the
            // method, rather than a NullReferenceException.
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Authorize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.Authorize(sN1, sN2, sN3, sN4, sN5);
        }
        
        public virtual void Writing(int iX, int iY)
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Writing", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Writing(iX, iY);
        }
        
        public virtual int IsWriting()
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsWriting", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.IsWriting();
        }
        
        /// <summary>
        /// The colour is a plain int, so a caller holding a System.Drawing.Color must convert it to
        /// an integer first.
        /// </summary>
        public virtual void BeginSignature(int crBackground)
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BeginSignature", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.BeginSignature(crBackground);
        }
        
        public virtual void EndSignature()
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EndSignature", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.EndSignature();
        }
        
        public virtual void ClearSignature()
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClearSignature", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ClearSignature();
        }
        
        /// <summary>
        /// The path goes to the control as given and its integer result comes back unchanged; the
        /// wrapper neither validates the path nor reads the result.
        /// </summary>
        public virtual int SaveSignature(string pszPath)
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveSignature", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.SaveSignature(pszPath);
        }
        
        public virtual int IsSigning()
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsSigning", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.IsSigning();
        }
        
        public virtual string GetCandidate()
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCandidate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetCandidate();
        }
        
        public virtual string GetPhrase(string pszChar)
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPhrase", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetPhrase(pszChar);
        }
        
        public virtual string GetSentence(string pszChar)
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSentence", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetSentence(pszChar);
        }
        
        public virtual void SetPen(int iStyle, int iWidth, int crColor)
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPen", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetPen(iStyle, iWidth, crColor);
        }
        
        /// <summary>
        /// The window handle parameter is a 32-bit int, so a handle held as an IntPtr must be
        /// converted by the caller before the call.
        /// </summary>
        public virtual void SetCanvas(int hwndPaint, int iMarginLeft, int iMarginTop, int iMarginRight, int iMarginBottom)
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCanvas", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetCanvas(hwndPaint, iMarginLeft, iMarginTop, iMarginRight, iMarginBottom);
        }
        
        public virtual void SetOption(int bStrokeSmooth, int bStrokeExtend)
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetOption", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetOption(bStrokeSmooth, bStrokeExtend);
        }
        
        public virtual void SetRecognize(int iStrokeInterval, int iMatchRange, int bMatchMulti)
        {
            if (ocx == null)
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetRecognize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetRecognize(iStrokeInterval, iMatchRange, bMatchMulti);
        }
        
        /// <summary>
        /// Subscribes a sink to the control's _DHandwritingEvents connection point and keeps the
        /// cookie for DetachSink. Any exception is swallowed, so if connecting fails the methods
        /// still work but no WritingResult is ever raised.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // The multicaster is built first because the cookie constructor takes it as the
                // sink object.
                this.eventMulticaster = new AxHandwritingEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(HANDWRITINGLib._DHandwritingEvents));
            }
            catch (System.Exception )
            {
            }
        }
        
        /// <summary>
        /// Disconnects the sink through the saved cookie; a failure here, including a null cookie,
        /// is ignored.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception )
            {
            }
        }
        
        /// <summary>
        /// AxHost calls this once the COM object exists. If the cast fails, the exception is
        /// swallowed and ocx keeps its null value.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (HANDWRITINGLib._DHandwriting)this.GetOcx();
            }
            catch (System.Exception )
            {
            }
        }
        
        /// <summary>
        /// Internal, so it can be called from inside this assembly; sender and arguments are passed
        /// to the handlers unchanged, on the calling thread.
        /// </summary>
        internal void RaiseOnWritingResult(object sender, _DHandwritingEvents_WritingResultEvent e)
        {
            // Nothing is raised when no handler is attached.
            if (this.WritingResult != null)
            {
                this.WritingResult(sender, e);
            }
        }
    }
    
    /// <summary>
    /// Argument type for WritingResult. It does not derive from EventArgs and exposes the candidate
    /// as a public, writable field.
    /// </summary>
    public class _DHandwritingEvents_WritingResultEvent
    {
        public string pszCandidate;
        
        public _DHandwritingEvents_WritingResultEvent(string pszCandidate)
        {
            this.pszCandidate = pszCandidate;
        }
    }
    
    /// <summary>
    /// Handler signature for WritingResult, taking a sender and the argument object.
    /// </summary>
    public delegate void _DHandwritingEvents_WritingResultEventHandler(object sender, _DHandwritingEvents_WritingResultEvent e);
}
