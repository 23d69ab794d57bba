/*
 * Wraps a COM ActiveX signing control as a Windows Forms control by deriving from AxHost, and
 * forwards each public method to the control's _DPPAXSignTool interface. AxHost calls
 * AttachInterfaces to get that interface into the ocx field. Every wrapper method checks ocx
 * before it forwards the call. CreateSink and DetachSink connect and disconnect an
 * AxPPAXSignToolEventMulticaster on the control's _DPPAXSignToolEvents connection point, and the
 * cookie field links the two steps.
 */
#pragma warning disable 1591

namespace AxPPAXSignToolLib {
    
    
    [System.Windows.Forms.AxHost.ClsidAttribute("{ff9452c5-f8d0-4dfd-9596-464d5be3a6ca}")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class AxPPAXSignTool : System.Windows.Forms.AxHost {

        /// <summary>
        /// Stays null until AttachInterfaces gets and casts the control; each public method throws
        /// InvalidActiveXStateException while it is null.
        /// </summary>
        private PPAXSignToolLib._DPPAXSignTool ocx;
        
        /// <summary>
        /// Event receiver created in CreateSink and registered with the control through the cookie.
        /// </summary>
        private AxPPAXSignToolEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Set in CreateSink and used by DetachSink to undo the connection; it stays null if
        /// CreateSink fails before assigning it.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// The CLSID passed to the base must match the ClsidAttribute above, because AxHost uses it
        /// to create the COM object.
        /// </summary>
        public AxPPAXSignTool() : 
                base("ff9452c5-f8d0-4dfd-9596-464d5be3a6ca") {
            // Routes AxHost's About box request to AboutBox, which in turn needs the control to be
            // attached.
            SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(AboutBox));
        }

        public virtual void AboutBox() {
            if ((this.ocx == null)) {
                // Names the method and the kind of access, so a call made before the control is
                // attached fails with a clear message instead of a NullReferenceException.
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        /// <summary>
        /// The int result comes straight from the control, with no check or mapping here, so
        /// callers must read status codes as the control defines them.
        /// </summary>
        public virtual int SetCanvasSize(uint ulCanvasWidth, uint ulCanvasHeight) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCanvasSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetCanvasSize(ulCanvasWidth, ulCanvasHeight);
        }
        
        public virtual int SetPenColor(uint ulR, uint ulG, uint ulB) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPenColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetPenColor(ulR, ulG, ulB);
        }
        
        public virtual int SetPenWidth(uint ulWidth) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPenWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetPenWidth(ulWidth);
        }
        
        public virtual int SetPenID(uint ulPenID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPenID", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetPenID(ulPenID);
        }
        
        public virtual int SaveToFile() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveToFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SaveToFile();
        }
        
        public virtual int Clear() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Clear", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Clear();
        }
        
        /// <summary>
        /// Returns the control's string unchanged; ulFormat is passed through without validation.
        /// </summary>
        public virtual string InkBase64Encode(uint ulFormat) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InkBase64Encode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.InkBase64Encode(ulFormat);
        }
        
        /// <summary>
        /// Hands the string back to the control's InkBase64EncodeFree; the wrapper itself releases
        /// nothing.
        /// </summary>
        public virtual void InkBase64EncodeFree(string bstrMem) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InkBase64EncodeFree", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.InkBase64EncodeFree(bstrMem);
        }
        
        /// <summary>
        /// lIndex is not bounds-checked here against GetInkPointSize, so any range rule is up to
        /// the control.
        /// </summary>
        public virtual int GetInkPointData(int lIndex, int lGetInkDataType) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetInkPointData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetInkPointData(lIndex, lGetInkDataType);
        }
        
        public virtual int GetInkPointSize() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetInkPointSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetInkPointSize();
        }
        
        public virtual bool GetProtectValidStatus() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetProtectValidStatus", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetProtectValidStatus();
        }
        
        /// <summary>
        /// bClipBlank is an int rather than a bool and is forwarded as is.
        /// </summary>
        public virtual int SetSaveImgClip(int bClipBlank, uint ulClipBlankMargin) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetSaveImgClip", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetSaveImgClip(bClipBlank, ulClipBlankMargin);
        }
        
        public virtual string GetInkPointTime(int lIndex) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetInkPointTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetInkPointTime(lIndex);
        }
        
        /// <summary>
        /// Like InkBase64EncodeFree, passes a string from GetInkPointTime back to the control and
        /// does nothing else.
        /// </summary>
        public virtual void FreeInkPointTime(string bstrMem) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FreeInkPointTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.FreeInkPointTime(bstrMem);
        }
        
        /// <summary>
        /// Uses this.ocx as the event source, so it relies on AttachInterfaces having run first.
        /// Any exception is swallowed, so a failed connection only means events never arrive.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxPPAXSignToolEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(PPAXSignToolLib._DPPAXSignToolEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void DetachSink() {
            try {
                // If CreateSink failed and cookie is null, the NullReferenceException thrown here
                // is caught by the empty handler below.
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// A failed GetOcx or cast is swallowed and leaves ocx null, so the failure only shows
        /// later as InvalidActiveXStateException from the wrapper methods.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((PPAXSignToolLib._DPPAXSignTool)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
    }
    
    /// <summary>
    /// ClassInterfaceType.None makes COM see only the implemented _DPPAXSignToolEvents interface on
    /// this object, not a generated class interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxPPAXSignToolEventMulticaster : PPAXSignToolLib._DPPAXSignToolEvents {
        
        /// <summary>
        /// The owning control, kept so event callbacks can reach it.
        /// </summary>
        private AxPPAXSignTool parent;
        
        public AxPPAXSignToolEventMulticaster(AxPPAXSignTool parent) {
            this.parent = parent;
        }
    }
}
#pragma warning restore 1591
