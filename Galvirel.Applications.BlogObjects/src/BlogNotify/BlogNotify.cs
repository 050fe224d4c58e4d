/*
 * Acts as a SOAP client for a remote notification service with two operations, Ping and Notify.
 * Each operation can be called blocking, or through a Begin/End pair that uses
 * SoapHttpClientProtocol's asynchronous support. Every method packs its arguments into an object
 * array in signature order and passes it to Invoke or BeginInvoke under the operation name. It
 * then casts the first element of the returned array to string. A Begin call's IAsyncResult must
 * be handed to the matching End method to obtain that string.
 */
namespace Galvirel.Applications.BlogObjects.BlogNotify {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services.Description;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BlogNotifySoap", Namespace="http://services.weblog-notify.example/")]
    public class BlogNotify : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public BlogNotify() {
            // This is the default endpoint; callers can assign Url after construction to target
            // another server.
            this.Url = "http://services.weblog-notify.example/BlogNotify.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.weblog-notify.example/Ping", RequestNamespace="http://services.weblog-notify.example/", ResponseNamespace="http://services.weblog-notify.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Ping(string appKey, string url, string objectName, bool singleArticle) {
            // Invoke serializes the array positionally against this method's parameters, so
            // element order must match the signature; a SOAP fault returned by the service
            // surfaces here as an exception.
            object[] results = this.Invoke("Ping", new object[] {
                        appKey,
                        url,
                        objectName,
                        singleArticle});
            // The wrapped response carries a single return value, which is read from index 0.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPing(string appKey, string url, string objectName, bool singleArticle, System.AsyncCallback callback, object asyncState) {
            // The request runs in the background, and callback, if given, is invoked when it
            // completes; asyncState is passed through untouched.
            return this.BeginInvoke("Ping", new object[] {
                        appKey,
                        url,
                        objectName,
                        singleArticle}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndPing(System.IAsyncResult asyncResult) {
            // EndInvoke waits for the request started by BeginPing to finish and rethrows any
            // failure from it.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.weblog-notify.example/Notify", RequestNamespace="http://services.weblog-notify.example/", ResponseNamespace="http://services.weblog-notify.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Notify(string appKey, string articleUrl, string articleDescription, string blogUrl, string blogDescription) {
            object[] results = this.Invoke("Notify", new object[] {
                        appKey,
                        articleUrl,
                        articleDescription,
                        blogUrl,
                        blogDescription});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginNotify(string appKey, string articleUrl, string articleDescription, string blogUrl, string blogDescription, System.AsyncCallback callback, object asyncState) {
            // The argument order here must match Notify's, since the same operation name is
            // invoked.
            return this.BeginInvoke("Notify", new object[] {
                        appKey,
                        articleUrl,
                        articleDescription,
                        blogUrl,
                        blogDescription}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndNotify(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}
