/*
 * Declares the managed COM interop layer for an XML-RPC component library: imported coclass
 * wrappers for the client, the ASP server, a Base64 codec, a struct collection and string
 * utilities, their dispatch interfaces, and the client's outgoing Error event. Calls on the
 * coclass types are bound by the runtime to the COM object and dispatched by the DispId on each
 * member. Subscribing to Error on an RPCClient goes through __RPCClient_Event to
 * __RPCClient_EventProvider. On the first subscription the provider finds the connection point for
 * the __RPCClient source interface, then advises one sink helper per handler, and the COM object
 * calls that sink's Error, which forwards to the stored delegate. Removing the last handler
 * unadvises it and releases the connection point, so the next subscription starts the lookup
 * again.
 */
namespace GALRONOR {

    // Summary:
    //     Simple sink helper to make implementing custom sinks on the consumer side
    //     easier.
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class __RPCClient_SinkHelper : __RPCClient {
        /// <summary>
        /// Handler this sink forwards to; it stays null from construction until the provider
        /// assigns it, which happens after Advise has already connected the sink.
        /// </summary>
        public __RPCClient_ErrorEventHandler m_ErrorDelegate;
        /// <summary>
        /// Starts at zero and holds the cookie returned by Advise; the provider hands it back to
        /// Unadvise to disconnect exactly this sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Called through the __RPCClient dispatch interface (dispid 1) when the component raises
        /// Error, and passes the number, description and parse error on unchanged.
        /// </summary>
        public void Error(int lNumber, string sDescription, MSXML.IXMLDOMParseError ParseError) {
            // Advise runs before the provider sets the delegate, so an Error raised in that gap
            // reaches a null delegate and is dropped here instead of throwing.
            if (m_ErrorDelegate != null) {
                m_ErrorDelegate(lNumber, sDescription, ParseError);
            }
        }

        /// <summary>
        /// Internal, so only this assembly creates sinks; the provider makes one per added handler.
        /// </summary>
        internal __RPCClient_SinkHelper() {
            m_dwCookie = 0;
            m_ErrorDelegate = null;
        }
    }

    // Summary:
    //     Wrapper class for sink helper.
    internal sealed class __RPCClient_EventProvider : __RPCClient_Event, System.IDisposable {
        /// <summary>
        /// The COM object cast to the connection point container; the cast in the constructor
        /// throws InvalidCastException if the object does not implement that interface.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per added handler, in the order added; it is null before the first add
        /// and again after the last handler is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point for the __RPCClient source interface; null means not yet looked up or
        /// already released, which is what makes add call Init.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the event connection point and starts an empty sink list; add calls it only
        /// while m_ConnectionPoint is null.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.UCOMIConnectionPoint connectionPoint = null;
            // Must equal the Guid on the __RPCClient interface; if one changes without the other
            // the lookup finds a different or no connection point.
            System.Guid eventsIid = new System.Guid("F350E88B-4150-4B23-94D9-2792AB3099AF");
            // A failing lookup surfaces as an exception before the field is assigned, so
            // m_ConnectionPoint stays null and the next add tries again.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsIid, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            // The list is created only after the lookup succeeds, so the connection point and list
            // become non-null together.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public event __RPCClient_ErrorEventHandler Error {
            add {
                // Serialises add and remove on this provider so the list, the cookies and the
                // connection point always change as one step.
                lock (this) {
                    if (m_ConnectionPoint == null) {
                        Init();
                    }
                    // A new sink for every add, even for a delegate already added: adding the same
                    // handler twice gives two sinks and two cookies, and each remove takes out
                    // only one of them.
                    __RPCClient_SinkHelper sinkHelper = new __RPCClient_SinkHelper();
                    int cookie = 0;
                    // Registers the sink with the COM object; if Advise throws, the sink has not
                    // been added to the list yet, so nothing needs undoing.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_ErrorDelegate = value;
                    // Only after Advise succeeded and the cookie and delegate are set does the
                    // sink become visible to remove.
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            // Linear search for the first sink whose delegate equals the one given; delegate
            // equality compares target and method, and an unknown handler leaves everything
            // unchanged.
            remove {
                lock (this) {
                    // Nothing has been added, or the last handler was already removed and the
                    // state reset.
                    if (m_aEventSinkHelpers == null)
                        return;
                    // Size before removal; the loop breaks right after RemoveAt, so this count is
                    // never used to index the shortened list.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        __RPCClient_SinkHelper sinkHelper = (__RPCClient_SinkHelper)m_aEventSinkHelpers[i];
                        // Skips a sink whose delegate is still null.
                        if (sinkHelper.m_ErrorDelegate != null && sinkHelper.m_ErrorDelegate.Equals(value)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The cookie stored at add time picks out this connection on the COM
                            // side.
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Because count was taken before RemoveAt, count of one or less means
                            // the list is now empty. With one handler, count is 1 and the point is
                            // released; with two, count is 2 and it stays for the other.
                            if (count <= 1) {
                                // Drops the runtime's reference to the connection point; nulling
                                // both fields makes the next add run Init again with a fresh list.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only stores the container; the connection point is looked up lazily by the first add.
        /// </summary>
        public __RPCClient_EventProvider(object connectionPointContainer) {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)connectionPointContainer;
        }

        /// <summary>
        /// Only suppresses finalisation; it does not unadvise sinks or release the connection
        /// point, which happens only when handlers are removed.
        /// </summary>
        public void Dispose() {
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Imported coclass for the RPC client: its extern members are bound by the runtime to the COM
    /// object, and ComSourceInterfaces names __RPCClient as its event source in the null-separated,
    /// double-null-terminated list form that attribute's string takes.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("GALRONOR.__RPCClient\0\0")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.Guid("A6EEAA50-AE03-4FF4-8577-B323E3E907DB")]
    public class RPCClientClass : _RPCClient, RPCClient, __RPCClient_Event {
        // Summary:
        //     This RPC client will execute the XML-RPC method and return the response
        //     XML in an XML DOM document.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809348)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern MSXML.IXMLDOMDocument Execute([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sHost, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sPage, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sMethod, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref object[] vParams);

        /// <summary>
        /// Takes a response document, such as one Execute returned, and writes the converted value
        /// into vResponse through the ref parameter; the DispId matches the same member on
        /// _RPCClient.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809349)]
        public virtual extern void ResponseToVariant([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] MSXML.IXMLDOMDocument DOMDocument, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object vResponse);

        // Summary:
        //     Raised through the __RPCClient source interface; the runtime hands the
        //     subscription to __RPCClient_EventProvider.
        public virtual extern event __RPCClient_ErrorEventHandler Error;
    }

    /// <summary>
    /// Imported coclass for the ASP server component; its three members carry the same DispIds as
    /// _RPCServerForASP.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("919B6354-5BD6-4ABC-8976-537C30FC9318")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class RPCServerForASPClass : _RPCServerForASP, RPCServerForASP {
        /// <summary>
        /// Takes no arguments and returns nothing; any input and output go through state the
        /// component holds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809344)]
        public virtual extern void Execute();

        /// <summary>
        /// In the ASP page model the host calls this with the page's ScriptingContext when the
        /// component is used on a page.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809345)]
        public virtual extern void OnStartPage([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ASPTypeLibrary.ScriptingContext ScriptingContext);

        /// <summary>
        /// Counterpart of OnStartPage, called by the ASP host when the page ends.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809346)]
        public virtual extern void OnEndPage();
    }

    /// <summary>
    /// Imported coclass for the Base64 codec; EncodeArray and DecodeArray carry the same DispIds as
    /// _RPC_Base64Codec.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("7E8A7E84-A735-4640-8345-1530B278DEAA")]
    public class RPC_Base64CodecClass : _RPC_Base64Codec, RPC_Base64Codec {
        /// <summary>
        /// The array is passed by ref in and out, so the component may replace the caller's array
        /// variable as well as returning the encoded string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809344)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string EncodeArray([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref System.Array xBytes);

        /// <summary>
        /// Returns the decoded data as a System.Array marshalled from the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809345)]
        public virtual extern System.Array DecodeArray([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sEncoded);
    }

    /// <summary>
    /// Imported coclass for the struct collection; Add and Member return RPC_Member interfaces with
    /// the same DispIds as on _RPC_Struct.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("99AC62FB-92E5-498C-B859-A173ACBF4377")]
    public class RPC_StructClass : _RPC_Struct, RPC_Struct {
        // Summary:
        //     Adds a new member to the collection.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809345)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RPC_Member Add([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sName, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vValue);

        // Summary:
        //     Retrieves a member from a collection with an integer index or a string key.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809346)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RPC_Member Member([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey);
    }

    /// <summary>
    /// Imported coclass for the string utilities, with the same three members and DispIds as
    /// _RPC_Utilities.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("F6A77FB2-D87E-4972-8569-FE16C53211DE")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RPC_UtilitiesClass : _RPC_Utilities, RPC_Utilities {
        /// <summary>
        /// Builds a string from a fault number and description.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809344)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string FormatFault([System.Runtime.InteropServices.In] int lNumber, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sDescription);

        /// <summary>
        /// String in, string out; Unescape is the member with the paired name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809345)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string Escape([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sValue);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809346)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string Unescape([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sValue);
    }

    /// <summary>
    /// Dual interface, callable by vtable or by IDispatch; for a ComImport interface the
    /// declaration order fixes the vtable slots, so members must stay in the type library's order.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("18D8D349-FB30-4EEA-81E4-02AE495339AD")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _RPCServerForASP {
        /// <summary>
        /// Declaration order here must stay in step with the coclass and the type library, since
        /// vtable calls go by slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809344)]
        void Execute();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809345)]
        void OnStartPage([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ASPTypeLibrary.ScriptingContext ScriptingContext);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809346)]
        void OnEndPage();
    }

    /// <summary>
    /// Dual dispatch interface of the Base64 codec; members must stay in type library order.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("176F6AB2-B84D-474A-8E65-92A4BA002766")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _RPC_Base64Codec {
        /// <summary>
        /// Same by-ref array contract as on the coclass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809344)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string EncodeArray([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref System.Array xBytes);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809345)]
        System.Array DecodeArray([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sEncoded);
    }

    /// <summary>
    /// Dual dispatch interface of the utilities; members must stay in type library order.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("50640B0F-C8A0-4FFB-94C5-2D7486F94541")]
    public interface _RPC_Utilities {
        /// <summary>
        /// Same signature and DispId as on the coclass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809344)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string FormatFault([System.Runtime.InteropServices.In] int lNumber, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sDescription);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809345)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Escape([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sValue);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809346)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Unescape([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sValue);
    }

    /// <summary>
    /// Pure dispatch source interface, so the component calls its sinks by DispId only; its Guid is
    /// the one Init passes to FindConnectionPoint.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.Guid("F350E88B-4150-4B23-94D9-2792AB3099AF")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface __RPCClient {
        /// <summary>
        /// PreserveSig turns off HRESULT-to-exception translation for this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Error([System.Runtime.InteropServices.In] int lNumber, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sDescription, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] MSXML.IXMLDOMParseError ParseError);
    }

    /// <summary>
    /// Has the same parameters as __RPCClient.Error, so the sink forwards them without conversion;
    /// ComVisible false keeps it from being exposed to COM.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void __RPCClient_ErrorEventHandler([System.Runtime.InteropServices.In] int lNumber, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sDescription, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] MSXML.IXMLDOMParseError ParseError);

    // Summary:
    //     The managed event interface of the RPC client, served by __RPCClient_EventProvider.
    [System.Runtime.InteropServices.ComEventInterface(typeof(__RPCClient), typeof(__RPCClient_EventProvider))]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface __RPCClient_Event {
        /// <summary>
        /// ComEventInterface ties this event to __RPCClient and the provider: the runtime builds
        /// the provider, handing it the COM object as the container, and routes add and remove to
        /// it.
        /// </summary>
        event __RPCClient_ErrorEventHandler Error;
    }

    // Summary:
    //     The code holds no interface id for _RPCClient, _RPC_Struct and RPC_Member: the ids
    //     below were made new for them and must be replaced by the type library's before a
    //     component is reached through them.
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("24E80088-A7FF-4B88-80D2-5E14E2B918BD")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _RPCClient {
        /// <summary>
        /// Sends sMethod with vParams to sHost and sPage and returns the response as an XML DOM
        /// document; vParams is passed in and out by ref.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809348)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        MSXML.IXMLDOMDocument Execute([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sHost, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sPage, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sMethod, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref object[] vParams);

        /// <summary>
        /// Same signature and DispId as ResponseToVariant on RPCClientClass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809349)]
        void ResponseToVariant([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] MSXML.IXMLDOMDocument DOMDocument, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object vResponse);
    }

    /// <summary>
    /// Dual dispatch interface of the struct collection; members must stay in type library order.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("D27C1FF5-D7DD-4097-95D7-98749CA440CB")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _RPC_Struct {
        /// <summary>
        /// Takes the value as a VARIANT and returns the member the component created.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809345)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RPC_Member Add([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sName, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vValue);

        /// <summary>
        /// The key is a VARIANT, so the component decides by its type how to look it up.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809346)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RPC_Member Member([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey);
    }

    // Summary:
    //     A member of an RPC_Struct, as Add and Member return it.
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("7CA54C86-99A0-4C71-848B-227316353CAD")]
    public interface RPC_Member {
    }

    // Summary:
    //     The coclasses as callers name them: each one's default interface (with the
    //     client's events for RPCClient).
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("24E80088-A7FF-4B88-80D2-5E14E2B918BD")]
    [System.Runtime.InteropServices.CoClass(typeof(RPCClientClass))]
    public interface RPCClient : _RPCClient, __RPCClient_Event {
    }

    /// <summary>
    /// CoClass lets C# code write new RPC_Struct() and get an RPC_StructClass; the Guid matches
    /// _RPC_Struct.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("D27C1FF5-D7DD-4097-95D7-98749CA440CB")]
    [System.Runtime.InteropServices.CoClass(typeof(RPC_StructClass))]
    public interface RPC_Struct : _RPC_Struct {
    }

    /// <summary>
    /// CoClass maps new RPCServerForASP() to RPCServerForASPClass; the Guid matches
    /// _RPCServerForASP.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("18D8D349-FB30-4EEA-81E4-02AE495339AD")]
    [System.Runtime.InteropServices.CoClass(typeof(RPCServerForASPClass))]
    public interface RPCServerForASP : _RPCServerForASP {
    }

    /// <summary>
    /// CoClass maps new RPC_Base64Codec() to RPC_Base64CodecClass; the Guid matches
    /// _RPC_Base64Codec.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("176F6AB2-B84D-474A-8E65-92A4BA002766")]
    [System.Runtime.InteropServices.CoClass(typeof(RPC_Base64CodecClass))]
    public interface RPC_Base64Codec : _RPC_Base64Codec {
    }

    /// <summary>
    /// CoClass maps new RPC_Utilities() to RPC_UtilitiesClass; the Guid matches _RPC_Utilities.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("50640B0F-C8A0-4FFB-94C5-2D7486F94541")]
    [System.Runtime.InteropServices.CoClass(typeof(RPC_UtilitiesClass))]
    public interface RPC_Utilities : _RPC_Utilities {
    }
}
