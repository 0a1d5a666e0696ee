/*
 * Declares a compiled SOAP client for a transaction service whose operations begin, commit and
 * roll back a transaction, mark it rollback-only, query its status and set its timeout. Each
 * operation is sent document/literal with bare parameters to the address fixed in the constructor.
 * Each one carries the TxIdValue field as an optional in-out TxId header, so a TxId header in any
 * response is written back into that field and sent with the next call unless the caller replaces
 * it. Each operation has a synchronous form and a Begin/End asynchronous form built on the same
 * invocation. TxId here is a separate type from the one in the jndi namespace, but it has the same
 * XML shape.
 */
namespace ejbUnderJta.jta {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Diagnostics;
    using System;
    
    
    /// <summary>
    /// The debugger steps over these methods, and the class opens as code rather than in a
    /// designer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="JTAServiceImpl", Namespace="http://systinet.com/j2ee/jta/")]
    public class JTAService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Because every operation's header attribute names this field, one JTAService instance
        /// keeps one transaction header across its calls.
        /// </summary>
        public TxId TxIdValue;
        
        public JTAService() {
            // This is the default endpoint; callers can assign Url before making calls.
            this.Url = "http://wasp-host.example:80/wasp/internal/jta-dl/";
        }
        
        /// <summary>
        /// The response element is not nullable, so the server must return a value that
        /// deserializes to int.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("TxIdValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut, Required=false)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://com.systinet/wasp/advanced/jta/JTAServiceImpl#getStatus#KClJ", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("int_Response", Namespace="http://systinet.com/xsd/SchemaTypes/")]
        public int getStatus() {
            object[] results = this.Invoke("getStatus", new object[0]);
            // results[0] holds a boxed int, and the cast unboxes it; a different boxed type would
            // throw InvalidCastException.
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BegingetStatus(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getStatus", new object[0], callback, asyncState);
        }
        
        public int EndgetStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("TxIdValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut, Required=false)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://com.systinet/wasp/advanced/jta/JTAServiceImpl#commit#KClW", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void commit() {
            // No result is read, but the InOut header still updates TxIdValue from the response.
            this.Invoke("commit", new object[0]);
        }
        
        public System.IAsyncResult Begincommit(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("commit", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke throws here if the server answered with a fault; for a void operation, no
        /// other outcome is reported.
        /// </summary>
        public void Endcommit(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("TxIdValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut, Required=false)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://com.systinet/wasp/advanced/jta/JTAServiceImpl#rollback#KClW", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void rollback() {
            // This call is invoked the same way as commit, differing only in the operation name
            // and SOAP action.
            this.Invoke("rollback", new object[0]);
        }
        
        public System.IAsyncResult Beginrollback(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("rollback", new object[0], callback, asyncState);
        }
        
        public void Endrollback(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("TxIdValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut, Required=false)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://com.systinet/wasp/advanced/jta/JTAServiceImpl#begin#KClW", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void begin() {
            // A header the response carries ends up in TxIdValue, where later calls on this
            // instance pick it up.
            this.Invoke("begin", new object[0]);
        }
        
        public System.IAsyncResult Beginbegin(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("begin", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// The IAsyncResult must be the one returned by Beginbegin on this same client.
        /// </summary>
        public void Endbegin(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("TxIdValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut, Required=false)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://com.systinet/wasp/advanced/jta/JTAServiceImpl#setRollbackOnly#KClW", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void setRollbackOnly() {
            // This call takes no arguments and returns nothing; its only inputs are the current
            // TxIdValue header and the SOAP action.
            this.Invoke("setRollbackOnly", new object[0]);
        }
        
        public System.IAsyncResult BeginsetRollbackOnly(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setRollbackOnly", new object[0], callback, asyncState);
        }
        
        public void EndsetRollbackOnly(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// The single int is sent in the schema-types namespace as a bare body element.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("TxIdValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut, Required=false)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://com.systinet/wasp/advanced/jta/JTAServiceImpl#setTransactionTimeout#KEkpVg==", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void setTransactionTimeout([System.Xml.Serialization.XmlElementAttribute(Namespace="http://systinet.com/xsd/SchemaTypes/")] int p0) {
            // The argument is boxed into a one-element array that matches the parameter order.
            this.Invoke("setTransactionTimeout", new object[] {
                        p0});
        }
        
        /// <summary>
        /// The asynchronous form takes the same int, followed by the callback and the state object.
        /// </summary>
        public System.IAsyncResult BeginsetTransactionTimeout(int p0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setTransactionTimeout", new object[] {
                        p0}, callback, asyncState);
        }
        
        public void EndsetTransactionTimeout(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
    }
    
    /// <summary>
    /// This header is serialized exactly like TxId in the jndi namespace: same namespace, root
    /// element and fields.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://systinet.com/soap-jta/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://systinet.com/soap-jta/", IsNullable=false)]
    public class TxId : System.Web.Services.Protocols.SoapHeader {
        
        /// <summary>
        /// A null id is written as a nil element because IsNullable is true; NoTxResume is handled
        /// the same way.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string id;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NoTxResume;
    }
}
