#pragma warning disable 1591

namespace AxRentaTec {
    
    
    /// <summary>
    /// This class contains the wrapper code for the WelreNia ActiveX control.
    ///</summary>
    [System.ComponentModel.DesignTimeVisibleAttribute(true), 
     System.ComponentModel.DefaultPropertyAttribute("hIml"), 
     System.Windows.Forms.AxHost.ClsidAttribute("{75cee574-f150-4471-80e7-463d72308dfa}")]
    public class AxWelreNia : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Typed view of the hosted COM object. It stays null until AttachInterfaces succeeds, and
        /// the null check at the top of each member depends on that.
        /// </summary>
        private RentaTec._WelreNia ocx;
        
        /// <summary>
        /// Event sink handed to the connection point in CreateSink. It is kept in a field so it
        /// stays referenced for as long as the connection exists.
        /// </summary>
        private AxWelreNiaEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Connection between the control and the multicaster. DetachSink disconnects through it,
        /// so it only holds a value after CreateSink has run successfully.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// The class id string given to AxHost matches the ClsidAttribute on the class, and AxHost
        /// uses it to create the underlying control.
        /// </summary>
        public AxWelreNia() : 
                base("75cee574-f150-4471-80e7-463d72308dfa") {
        }
        
        /// <summary>
        /// DispId fixes the COM dispatch id of the property. Hidden keeps the Forms designer from
        /// writing its value into the form's InitializeComponent code, so the value lives only in
        /// the running control. There is no setter, so the property is read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027082), 
         System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual RentaTec.eilColourDepth SystemColourDepth {
            // Throwing here, instead of touching a null ocx, gives a named error that reports the
            // member and that it was a property read.
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SystemColourDepth", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SystemColourDepth;
            }
        }
        
        /// <summary>
        /// Reads and writes both pass through the same null check. The value goes to the control as
        /// it is, with no range check in this wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027081), 
         System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int IconSizeX {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IconSizeX", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IconSizeX;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IconSizeX", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.IconSizeX = value;
            }
        }
        
        /// <summary>
        /// Checked get and set forwarding, following the same pattern as IconSizeX.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027080), 
         System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int IconSizeY {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IconSizeY", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IconSizeY;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IconSizeY", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.IconSizeY = value;
            }
        }
        
        /// <summary>
        /// Unlike SystemColourDepth, which has only a getter, this property can be set. Both
        /// properties use the same enum type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027079), 
         System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual RentaTec.eilColourDepth ColourDepth {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColourDepth", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ColourDepth;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColourDepth", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ColourDepth = value;
            }
        }
        
        /// <summary>
        /// Read-only. The count comes from the control on every read and is not cached here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027078), 
         System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual short ImageCount {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ImageCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ImageCount;
            }
        }
        
        /// <summary>
        /// DispId 0 makes this the default member of the COM interface. DefaultPropertyAttribute on
        /// the class makes it the property the property grid selects first. The int is returned
        /// unchanged from the control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0), 
         System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int hIml {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("hIml", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.hIml;
            }
        }
        
        /// <summary>
        /// Returns the control's own success flag, so a failure reported that way does not throw. A
        /// COM error raised by the call passes straight to the caller, because nothing here catches
        /// it.
        /// </summary>
        public virtual bool LoadFromFile(string sFile) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadFromFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LoadFromFile(sFile);
        }
        
        /// <summary>
        /// Same pattern as LoadFromFile. The bool comes from the control, and errors from the call
        /// are not caught.
        /// </summary>
        public virtual bool SaveToFile(string sFile) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveToFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SaveToFile(sFile);
        }
        
        /// <summary>
        /// When a C# caller leaves out an object-typed Optional parameter, it arrives as
        /// Type.Missing, which COM receives as an absent argument. A uint colour that is left out
        /// arrives as 0.
        /// </summary>
        public virtual System.Drawing.Image get_ImagePictureStrip([System.Runtime.InteropServices.OptionalAttribute()] object vStartKey, [System.Runtime.InteropServices.OptionalAttribute()] object vEndKey, [System.Runtime.InteropServices.OptionalAttribute()] uint oBackColor) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_ImagePictureStrip", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // GetPictureFromIPicture turns the COM picture object into a System.Drawing.Image, so
            // callers never handle IPicture directly.
            return System.Windows.Forms.AxHost.GetPictureFromIPicture(this.ocx.get_ImagePictureStrip(vStartKey, vEndKey, oBackColor));
        }
        
        /// <summary>
        /// pic is passed by ref, so the control may hand back a different object, and the caller
        /// sees that object after the call. The int result is returned exactly as the control gives
        /// it.
        /// </summary>
        public virtual int AddFromPictureBox(int hdc, ref object pic, [System.Runtime.InteropServices.OptionalAttribute()] object vKey, [System.Runtime.InteropServices.OptionalAttribute()] int leftPixels, [System.Runtime.InteropServices.OptionalAttribute()] int topPixels, [System.Runtime.InteropServices.OptionalAttribute()] uint lBackColor) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddFromPictureBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AddFromPictureBox(hdc, ref pic, vKey, leftPixels, topPixels, lBackColor);
        }
        
        public virtual bool AddFromHandle(int hImage, RentaTec.ImageTypes iType, [System.Runtime.InteropServices.OptionalAttribute()] object vKey, [System.Runtime.InteropServices.OptionalAttribute()] uint lBackColor, [System.Runtime.InteropServices.OptionalAttribute()] object vKeyAfter) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddFromHandle", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AddFromHandle(hImage, iType, vKey, lBackColor, vKeyAfter);
        }
        
        /// <summary>
        /// Returns int, while AddFromHandle returns bool. The wrapper passes through whatever the
        /// control reports and interprets neither result.
        /// </summary>
        public virtual int AddFromResourceID(int lID, int hInst, RentaTec.ImageTypes iType, [System.Runtime.InteropServices.OptionalAttribute()] object vKey, [System.Runtime.InteropServices.OptionalAttribute()] bool bMapSysColors, [System.Runtime.InteropServices.OptionalAttribute()] uint lBackColor, [System.Runtime.InteropServices.OptionalAttribute()] object vKeyAfter) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddFromResourceID", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AddFromResourceID(lID, hInst, iType, vKey, bMapSysColors, lBackColor, vKeyAfter);
        }
        
        public virtual int AddFromFile(string sFileName, RentaTec.ImageTypes iType, [System.Runtime.InteropServices.OptionalAttribute()] object vKey, [System.Runtime.InteropServices.OptionalAttribute()] bool bMapSysColors, [System.Runtime.InteropServices.OptionalAttribute()] uint lBackColor, [System.Runtime.InteropServices.OptionalAttribute()] object vKeyAfter) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddFromFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AddFromFile(sFileName, iType, vKey, bMapSysColors, lBackColor, vKeyAfter);
        }
        
        /// <summary>
        /// Forwards with no arguments. Any error raised by the control reaches the caller.
        /// </summary>
        public virtual void Clear() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Clear", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Clear();
        }
        
        /// <summary>
        /// Returns the control's int unchanged. This wrapper neither takes ownership of nor frees
        /// anything that value refers to.
        /// </summary>
        public virtual int get_ItemCopyOfIcon(object vKey) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_ItemCopyOfIcon", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ItemCopyOfIcon(vKey);
        }
        
        public virtual System.Drawing.Image get_ItemPicture(object vKey) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_ItemPicture", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same IPicture-to-Image conversion as get_ImagePictureStrip.
            return System.Windows.Forms.AxHost.GetPictureFromIPicture(this.ocx.get_ItemPicture(vKey));
        }
        
        public virtual bool get_KeyExists(string sKey) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_KeyExists", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_KeyExists(sKey);
        }
        
        /// <summary>
        /// Forms an indexed accessor pair with get_ItemKey. Because it takes an index, it is a pair
        /// of methods rather than a C# property. The new value goes in param0, after the index.
        /// </summary>
        public virtual void set_ItemKey(int iIndex, object param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_ItemKey", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ItemKey(iIndex, param0);
        }
        
        public virtual object get_ItemKey(int iIndex) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_ItemKey", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ItemKey(iIndex);
        }
        
        /// <summary>
        /// The reverse lookup of get_ItemKey, mapping a key to an index. Both forward to the
        /// control without checking whether the key or index exists.
        /// </summary>
        public virtual int get_ItemIndex(object vKey) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_ItemIndex", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ItemIndex(vKey);
        }
        
        public virtual void RemoveImage(object vKey) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RemoveImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RemoveImage(vKey);
        }
        
        /// <summary>
        /// The three flags are typed object rather than bool, so an omitted flag arrives as
        /// Type.Missing instead of false. The short coordinates limit x and y to the range -32768
        /// to 32767.
        /// </summary>
        public virtual void DrawImage(object vKey, int hdc, short xPixels, short yPixels, [System.Runtime.InteropServices.OptionalAttribute()] object bSelected, [System.Runtime.InteropServices.OptionalAttribute()] object bCut, [System.Runtime.InteropServices.OptionalAttribute()] object bDisabled, [System.Runtime.InteropServices.OptionalAttribute()] uint oCutDitherColour, [System.Runtime.InteropServices.OptionalAttribute()] int hExternalIml) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DrawImage(vKey, hdc, xPixels, yPixels, bSelected, bCut, bDisabled, oCutDitherColour, hExternalIml);
        }
        
        public virtual void Destroy() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Destroy", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Destroy();
        }
        
        /// <summary>
        /// Returns the control's bool result unchanged. Destroy and Create are separate forwards,
        /// and this wrapper does not track which one ran last.
        /// </summary>
        public virtual bool Create() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Create", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.Create();
        }
        
        /// <summary>
        /// eSwap is an Optional enum, so leaving it out passes the enum's zero value.
        /// </summary>
        public virtual void SwapOrCopyImage(object vKeySrc, object vKeyDst, [System.Runtime.InteropServices.OptionalAttribute()] RentaTec.eilSwapTypes eSwap) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SwapOrCopyImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SwapOrCopyImage(vKeySrc, vKeyDst, eSwap);
        }
        
        /// <summary>
        /// Exceptions are swallowed here. A control without the event connection point still works
        /// for calls; it just raises no events, and cookie stays null.
        /// </summary>
        protected override void CreateSink() {
            try {
                // The multicaster is created before the cookie because the connection point needs
                // the sink object to register with.
                this.eventMulticaster = new AxWelreNiaEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(RentaTec.__WelreNia));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Any failure is caught, including a null cookie left behind by a failed CreateSink, so
        /// detaching never throws.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// The cast to _WelreNia fails if the hosted object does not expose that interface; the
        /// exception is swallowed and ocx stays null, so later calls throw
        /// InvalidActiveXStateException instead.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                // Every forwarding member reads ocx, so none of them can work until this
                // assignment has run.
                this.ocx = ((RentaTec._WelreNia)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
    }
    
    /// <summary>
    ///Base class for handling WelreNia events.
    ///</summary>
    public class AxWelreNiaEventMulticaster : RentaTec.__WelreNia {
        
        /// <summary>
        /// The owning wrapper, stored by the constructor. The class declares no other members.
        /// </summary>
        private AxWelreNia parent;
        
        /// <summary>
        /// Called only from CreateSink, which passes the wrapper that owns the connection.
        /// </summary>
        public AxWelreNiaEventMulticaster(AxWelreNia parent) {
            this.parent = parent;
        }
    }
}

#pragma warning restore 1591
