/*
 * Declares the managed view of a set of COM types so .NET code can call them: three dual
 * interfaces for an object factory, a socket and an XML-RPC client, an enum for the socket
 * protocol, an event interface through which the socket reports activity, and one delegate per
 * event. No member has a C# body, because each is a ComImport declaration whose calls the runtime
 * forwards to the underlying COM object. On the way, strings become BSTRs and object values become
 * VARIANTs, as the MarshalAs attributes say. Properties appear as get_/set_ method pairs that
 * share one DispId rather than as C# properties. The seven __CSocket event methods and the seven
 * delegates have matching parameter lists, so a handler built on a delegate fits the event of the
 * same name.
 */
namespace ScriptableObjects {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// This ComImport interface has no InterfaceType attribute, so it is treated as dual, and the
    /// order of the method declarations below must match the COM object's vtable. Moving, adding or
    /// removing a member shifts every later slot and makes calls land on the wrong native method.
    /// The Guid is the interface id the runtime asks the object for when code casts to this type.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("7F848400-343E-4AE0-9F24-090AFC38FF80")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4304)))]
    [System.Runtime.InteropServices.ComConversionLossAttribute()]
    public interface _ObjectsFactory {
        
        /// <summary>
        /// Returns a VARIANT (UnmanagedType.Struct on an object return), so the caller gets
        /// whatever boxed value or COM object the native side puts there and must check or cast it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetRefPlop();
        
        /// <summary>
        /// All three arguments are In/Out by ref, so the object may overwrite them and the new
        /// values are copied back into the caller's variables. AddMembers is optional with a
        /// default of false, so C# callers can leave it out. objObject travels as a VARIANT and
        /// objName as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object AddObject(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                ref string objName, 
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] 
                ref object objObject, 
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.OptionalAttribute()] 
                [System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] 
                ref bool AddMembers);
        
        /// <summary>
        /// Takes a name as a BSTR passed by reference and returns a VARIANT. The declaration does
        /// not fix the result type, so callers cast it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object getRefObj(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                ref string objName);
        
        /// <summary>
        /// objectName is optional while objectId is not. Both are BSTRs passed In/Out, so the
        /// callee may change either string in the caller's variables.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809349)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object CreatePredefObject(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                ref string objectId, 
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.OptionalAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                ref string objectName);
    }
    
    /// <summary>
    /// Also a dual interface, so declaration order is vtable order. The interleaved sequence
    /// get_ScriptControl, InitControlEvents, set_ScriptControl must stay as written even though it
    /// splits a property pair.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("773977EF-4092-4B60-B569-6DD47E4A69A2")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4304)))]
    public interface _Winsock {
        
        /// <summary>
        /// get_Id and set_Id share DispId 1745027084, which makes them the read and write halves of
        /// one Id property for late-bound callers. The same pairing holds below for ScriptControl,
        /// LocalPort, Protocol, RemoteHost and RemotePort.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027084)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_Id();
        
        /// <summary>
        /// The new value is passed by reference as an In/Out BSTR, so the setter can write back
        /// into the caller's string variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027084)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Id(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                ref string p0);
        
        /// <summary>
        /// Returns an interface pointer, marshalled as UnmanagedType.Interface and wrapped as an
        /// MSScriptControl.ScriptControl. A null pointer arrives as null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027083)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MSScriptControl.ScriptControl get_ScriptControl();
        
        /// <summary>
        /// Takes and returns nothing, so whatever it sets up happens on the COM side. Its position
        /// between get_ScriptControl and set_ScriptControl is part of the vtable layout.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809358)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InitControlEvents();
        
        /// <summary>
        /// Setter half of ScriptControl, matched to get_ScriptControl by DispId. The interface is
        /// passed by reference, so the callee can replace the caller's reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027083)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_ScriptControl(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                ref MSScriptControl.ScriptControl p0);
        
        /// <summary>
        /// requestID is an int passed by reference, the same type the OnConnectionRequest event
        /// delivers, so a handler can pass that value straight to this method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809366)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Accept(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                ref int requestID);
        
        /// <summary>
        /// Both arguments are optional, so a caller can give only a port, only an address, or
        /// neither. The port is a plain int, while the address goes as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809367)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Bind(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.OptionalAttribute()] 
                ref int lngLocalPort, 
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.OptionalAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                ref string strLocalIP);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809368)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CloseSocket();
        
        /// <summary>
        /// Host and port are VARIANTs here, unlike the string RemoteHost and int RemotePort
        /// properties. A caller can therefore pass any typed value or leave either argument out,
        /// since both are optional.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809369)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Connect(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.OptionalAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] 
                ref object strRemoteHost, 
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.OptionalAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] 
                ref object lngRemotePort);
        
        /// <summary>
        /// varData receives the data through a by-ref VARIANT rather than a return value. varType
        /// and maxLen are optional VARIANTs, and the COM side decides how to interpret them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809370)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetData(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] 
                ref object varData, 
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.OptionalAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] 
                ref object varType, 
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.OptionalAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] 
                ref object maxLen);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809371)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Listen();
        
        /// <summary>
        /// Reads the LocalPort property as an int and is paired with set_LocalPort by DispId
        /// 1745027078.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_LocalPort();
        
        /// <summary>
        /// Takes the port by reference as an In/Out int, so the callee can write a value back into
        /// the caller's variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_LocalPort(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                ref int p0);
        
        /// <summary>
        /// Has the same parameter list as GetData, with data delivered through the by-ref varData
        /// VARIANT. Because the signatures are identical, callers can switch between the two
        /// without changing arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809372)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PeekData(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] 
                ref object varData, 
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.OptionalAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] 
                ref object varType, 
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.OptionalAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] 
                ref object maxLen);
        
        /// <summary>
        /// Returns the protocol as the ProtocolConstants enum, which crosses COM as its underlying
        /// int: 0 for TCP, 1 for UDP.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ProtocolConstants get_Protocol();
        
        /// <summary>
        /// The enum is passed by reference as its integer, so a value outside the two named members
        /// still crosses unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Protocol(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                ref ProtocolConstants p0);
        
        /// <summary>
        /// RemoteHost is exposed as a BSTR string, while Connect accepts the host as a VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_RemoteHost();
        
        /// <summary>
        /// Setter half of RemoteHost; it shares DispId 1745027076 with the getter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_RemoteHost(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                ref string p0);
        
        /// <summary>
        /// RemotePort is a plain int here, and its getter and setter share DispId 1745027074.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_RemotePort();
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_RemotePort(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                ref int p0);
        
        /// <summary>
        /// varData is a VARIANT, so strings, numbers or arrays can be handed over without a typed
        /// overload. It is passed by reference and may be changed by the callee.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809375)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SendData(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] 
                ref object varData);
        
        /// <summary>
        /// Returns an int and takes no arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809376)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int vbSocket();
    }
    
    /// <summary>
    /// A dual interface with the same vtable rule as the others. Here set_Id is declared before
    /// get_Id, and that order must be kept.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("898FA0AF-926A-4A1A-B049-C0CBA9C22C2B")]
    [System.Runtime.InteropServices.ComConversionLossAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4304)))]
    public interface _XMLRPCClient {
        
        /// <summary>
        /// Setter and getter share DispId 1745027077 and form one Id property for late-bound
        /// callers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Id(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                ref string p0);
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_Id();
        
        /// <summary>
        /// Has the same name as the method on _Winsock but its own DispId and slot. The two
        /// interfaces have no common base type, so code that calls it on both needs each interface
        /// separately.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809351)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InitControlEvents();
        
        /// <summary>
        /// Takes the host, page and method name as BSTRs and the parameters as an object array,
        /// which default marshalling sends as a SAFEARRAY of VARIANTs. The reply comes back as an
        /// MSXML.IXMLDOMDocument. All four arguments are by ref, so the callee may rewrite them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809353)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        MSXML.IXMLDOMDocument Execute(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                ref string sHost, 
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                ref string sPage, 
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                ref string sMethod, 
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                ref object[] vParams);
        
        /// <summary>
        /// Counterpart of Execute: takes a document, such as the one Execute returns, and writes
        /// the converted value into vResponse, a by-ref VARIANT, instead of returning it. The
        /// document argument is In only, so the caller's reference is not replaced.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809354)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResponseToVariant(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                MSXML.IXMLDOMDocument DOMDocument, 
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] 
                ref object vResponse);
    }
    
    /// <summary>
    /// Transport protocol of the socket, read and written through get_Protocol and set_Protocol.
    /// </summary>
    public enum ProtocolConstants {
        
        /// <summary>
        /// These integer values are what crosses COM through get_Protocol and set_Protocol, so
        /// renumbering the members would change which protocol the COM side sees.
        /// </summary>
        sckTCPProtocol = 0,
        
        /// <summary>
        /// UDP is 1, and the enum has no named member for any other value.
        /// </summary>
        sckUDPProtocol = 1,
    }
    
    /// <summary>
    /// Declared as a pure IDispatch interface, so its members are reached through IDispatch::Invoke
    /// by DispId, not by vtable slot. The DispIds 1 through 7 identify each event and must match
    /// the COM side, while the order of the declarations does not matter.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3937431B-99E1-4C52-BF08-C145187CE084")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4240)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface __CSocket {
        
        /// <summary>
        /// Raised with no arguments; its matching delegate is __CSocket_OnCloseEventHandler.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnClose();
        
        /// <summary>
        /// Also parameterless; its matching delegate is __CSocket_OnConnectEventHandler.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnConnect();
        
        /// <summary>
        /// requestID arrives In only and is the same int type that Accept on _Winsock takes by
        /// reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnConnectionRequest(
                [System.Runtime.InteropServices.InAttribute] 
                int requestID);
        
        /// <summary>
        /// bytesTotal is an int count passed In only, so a handler cannot report a value back
        /// through it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnDataArrival(
                [System.Runtime.InteropServices.InAttribute] 
                int bytesTotal);
        
        /// <summary>
        /// Of the seven arguments, Description and CancelDisplay are by-ref In/Out, so a handler
        /// can rewrite the description text or set CancelDisplay and the new values go back to the
        /// COM side. Number is a 16-bit short, Scode and HelpContext are ints, and Source and
        /// HelpFile are BSTRs passed In only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnError(
                [System.Runtime.InteropServices.InAttribute] 
                short Number, 
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                ref string Description, 
                [System.Runtime.InteropServices.InAttribute()] 
                int Scode, 
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                string Source, 
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                string HelpFile, 
                [System.Runtime.InteropServices.InAttribute()] 
                int HelpContext, 
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.OutAttribute()] 
                ref bool CancelDisplay);
        
        /// <summary>
        /// Parameterless, like OnClose and OnConnect.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnSendComplete();
        
        /// <summary>
        /// Both counts are ints passed In only as separate arguments; nothing here derives one from
        /// the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnSendProgress(
                [System.Runtime.InteropServices.InAttribute] 
                int bytesSent, 
                [System.Runtime.InteropServices.InAttribute] 
                int bytesRemaining);
    }
    
    /// <summary>
    /// The delegates are marked ComVisible(false), so .NET code can use them but COM cannot see
    /// them. Each one matches the __CSocket method with the same suffix, parameter for parameter.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void __CSocket_OnCloseEventHandler();
    
    /// <summary>
    /// Parameterless, matching the OnConnect event.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void __CSocket_OnConnectEventHandler();
    
    /// <summary>
    /// Takes the same single In int as OnConnectionRequest.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void __CSocket_OnConnectionRequestEventHandler(
            [System.Runtime.InteropServices.InAttribute()] 
            int requestID);
    
    /// <summary>
    /// Matches OnDataArrival's int bytesTotal.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void __CSocket_OnDataArrivalEventHandler(
            [System.Runtime.InteropServices.InAttribute()] 
            int bytesTotal);
    
    /// <summary>
    /// Mirrors OnError, including the by-ref Description and CancelDisplay. A handler built on this
    /// delegate can change both, just as an event sink implementing __CSocket can.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void __CSocket_OnErrorEventHandler(
            [System.Runtime.InteropServices.InAttribute()] 
            short Number, 
            [System.Runtime.InteropServices.InAttribute()] 
            [System.Runtime.InteropServices.OutAttribute()] 
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            ref string Description, 
            [System.Runtime.InteropServices.InAttribute()] 
            int Scode, 
            [System.Runtime.InteropServices.InAttribute()] 
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string Source, 
            [System.Runtime.InteropServices.InAttribute()] 
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string HelpFile, 
            [System.Runtime.InteropServices.InAttribute()] 
            int HelpContext, 
            [System.Runtime.InteropServices.InAttribute()] 
            [System.Runtime.InteropServices.OutAttribute()] 
            ref bool CancelDisplay);
    
    /// <summary>
    /// Matches OnSendComplete, with no parameters.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void __CSocket_OnSendCompleteEventHandler();
    
    /// <summary>
    /// Matches OnSendProgress: two In ints for bytes sent and bytes remaining.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void __CSocket_OnSendProgressEventHandler(
            [System.Runtime.InteropServices.InAttribute()] 
            int bytesSent, 
            [System.Runtime.InteropServices.InAttribute()] 
            int bytesRemaining);
}
