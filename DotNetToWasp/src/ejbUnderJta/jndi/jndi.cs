/*
 * Declares a compiled SOAP client for the binding named AccountHome, together with the
 * XML-serialized types it exchanges. Each operation is sent as document/literal with bare
 * parameters to the address set in the constructor. Each one carries the TxIdValue field as an
 * optional in-out TxId header and, when it returns a value, casts the first element of the result
 * array to serviceReference. Every operation also has a Begin/End pair that starts the same call
 * asynchronously and later unpacks the same result. serviceReference and interfaceMapping describe
 * the reference the server returns, and TxId is the header type.
 */
namespace ejbUnderJta.jndi {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Diagnostics;
    using System;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these methods, and the "code" designer
    /// category opens the class as code rather than in a designer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AccountHome", Namespace="http://systinet.com/j2ee/ejb/")]
    public class jndiAccountBean : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Each operation's SoapHeader attribute names this field, so its TxId is written into the
        /// request and, because the direction is InOut, replaced by the header in the response;
        /// Required=false lets it be null.
        /// </summary>
        public TxId TxIdValue;
        
        public jndiAccountBean() {
            // This is the default endpoint; callers can assign Url before making calls.
            this.Url = "http://wasp-host.example:80/wasp/demo/ejbWebservice/AccountBean";
        }
        
        /// <summary>
        /// The first string is sent as the SOAP action. Bare means the argument element forms the
        /// body itself, with no wrapper element named after the method.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("TxIdValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut, Required=false)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://systinet.com/j2ee/ejb/AccountHome#create#KClMZGVtby9hZHZhbmNlZC9qbmRpT3ZlclNvY" +
            "XAvQWNjb3VudDs=", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("serviceReference_Response", Namespace="http://systinet.com/xsd/SchemaTypes/", IsNullable=true)]
        public serviceReference create() {
            // Invoke matches "create" to this method's attributes; results[0] is the deserialized
            // response element, and a nil response becomes null through the cast.
            object[] results = this.Invoke("create", new object[0]);
            return ((serviceReference)(results[0]));
        }
        
        /// <summary>
        /// The IAsyncResult returned here must be passed to Endcreate to obtain the result.
        /// </summary>
        public System.IAsyncResult Begincreate(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("create", new object[0], callback, asyncState);
        }
        
        public serviceReference Endcreate(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the call finishes and throws if the server returned a fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((serviceReference)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("TxIdValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut, Required=false)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://systinet.com/j2ee/ejb/AccountHome#findByPrimaryKey#KExqYXZhL2xhbmcvSW50ZWdlcjs" +
            "pTGRlbW8vYWR2YW5jZWQvam5kaU92ZXJTb2FwL0FjY291bnQ7", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("serviceReference_Response", Namespace="http://systinet.com/xsd/SchemaTypes/", IsNullable=true)]
        public serviceReference findByPrimaryKey([System.Xml.Serialization.XmlElementAttribute(Namespace="http://systinet.com/xsd/SchemaTypes/")] int p0) {
            // The argument array follows the parameter order; the int is boxed into it.
            object[] results = this.Invoke("findByPrimaryKey", new object[] {
                        p0});
            return ((serviceReference)(results[0]));
        }
        
        public System.IAsyncResult BeginfindByPrimaryKey(int p0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("findByPrimaryKey", new object[] {
                        p0}, callback, asyncState);
        }
        
        public serviceReference EndfindByPrimaryKey(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((serviceReference)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("TxIdValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut, Required=false)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://systinet.com/j2ee/ejb/AccountHome#findAll#KClMamF2YS91dGlsL0NvbGxlY3Rpb247", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("serviceReference_Response", Namespace="http://systinet.com/xsd/SchemaTypes/", IsNullable=true)]
        public serviceReference findAll() {
            object[] results = this.Invoke("findAll", new object[0]);
            return ((serviceReference)(results[0]));
        }
        
        public System.IAsyncResult BeginfindAll(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("findAll", new object[0], callback, asyncState);
        }
        
        public serviceReference EndfindAll(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((serviceReference)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("TxIdValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut, Required=false)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://systinet.com/j2ee/ejb/AccountHome#findByName#KExqYXZhL2xhbmcvU3RyaW5nOylMamF" +
            "2YS91dGlsL0NvbGxlY3Rpb247", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("serviceReference_Response", Namespace="http://systinet.com/xsd/SchemaTypes/", IsNullable=true)]
        public serviceReference findByName([System.Xml.Serialization.XmlElementAttribute(Namespace="http://systinet.com/xsd/SchemaTypes/", IsNullable=true)] string p0_1) {
            // Because IsNullable is true, a null name is sent as a nil element rather than left
            // out.
            object[] results = this.Invoke("findByName", new object[] {
                        p0_1});
            return ((serviceReference)(results[0]));
        }
        
        public System.IAsyncResult BeginfindByName(string p0_1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("findByName", new object[] {
                        p0_1}, callback, asyncState);
        }
        
        public serviceReference EndfindByName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((serviceReference)(results[0]));
        }
        
        /// <summary>
        /// The parameter is typed as object, so the serializer must know the runtime type of
        /// whatever value is passed.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("TxIdValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut, Required=false)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://systinet.com/j2ee/ejb/AccountHome#remove#KExqYXZhL2xhbmcvT2JqZWN0OylW", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void remove([System.Xml.Serialization.XmlElementAttribute(Namespace="http://systinet.com/xsd/SchemaTypes/", IsNullable=true)] object p0_2) {
            this.Invoke("remove", new object[] {
                        p0_2});
        }
        
        public System.IAsyncResult Beginremove(object p0_2, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("remove", new object[] {
                        p0_2}, callback, asyncState);
        }
        
        public void Endremove(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Two C# methods are named remove, so MessageName gives this one the distinct name
        /// "remove1"; Invoke and the Begin/End pair use that name, and it has its own SOAP action.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("TxIdValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut, Required=false)]
        [System.Web.Services.WebMethodAttribute(MessageName="remove1")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://systinet.com/j2ee/ejb/AccountHome#remove#KExqYXZheC9lamIvSGFuZGxlOylW", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void remove([System.Xml.Serialization.XmlElementAttribute(Namespace="http://systinet.com/xsd/SchemaTypes/", IsNullable=true)] serviceReference p0_3) {
            this.Invoke("remove1", new object[] {
                        p0_3});
        }
        
        /// <summary>
        /// The asynchronous pair takes its name from the message name, not from the C# method name.
        /// </summary>
        public System.IAsyncResult Beginremove1(serviceReference p0_3, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("remove1", new object[] {
                        p0_3}, callback, asyncState);
        }
        
        public void Endremove1(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("TxIdValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut, Required=false)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://systinet.com/j2ee/ejb/AccountHome#getEJBMetaData#KClMamF2YXgvZWpiL0VKQk1ldGFEYX" +
            "RhOw==", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("serviceReference_Response", Namespace="http://systinet.com/xsd/SchemaTypes/", IsNullable=true)]
        public serviceReference getEJBMetaData() {
            // The result is unpacked the same way as in create, so a nil response yields null.
            object[] results = this.Invoke("getEJBMetaData", new object[0]);
            return ((serviceReference)(results[0]));
        }
        
        public System.IAsyncResult BegingetEJBMetaData(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getEJBMetaData", new object[0], callback, asyncState);
        }
        
        public serviceReference EndgetEJBMetaData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((serviceReference)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("TxIdValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut, Required=false)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://systinet.com/j2ee/ejb/AccountHome#getHomeHandle#KClMamF2YXgvZWpiL0hvbWVIYW5kbGU" +
            "7", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("serviceReference_Response", Namespace="http://systinet.com/xsd/SchemaTypes/", IsNullable=true)]
        public serviceReference getHomeHandle() {
            // This call takes no arguments and returns a serviceReference, like getEJBMetaData.
            object[] results = this.Invoke("getHomeHandle", new object[0]);
            return ((serviceReference)(results[0]));
        }
        
        public System.IAsyncResult BegingetHomeHandle(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getHomeHandle", new object[0], callback, asyncState);
        }
        
        public serviceReference EndgetHomeHandle(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((serviceReference)(results[0]));
        }
    }
    
    /// <summary>
    /// The header is written as a root element in its own namespace; SoapHeader supplies members
    /// such as MustUnderstand.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://systinet.com/soap-jta/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://systinet.com/soap-jta/", IsNullable=false)]
    public class TxId : System.Web.Services.Protocols.SoapHeader {
        
        /// <summary>
        /// IsNullable makes a null id appear as a nil element instead of being omitted; NoTxResume
        /// behaves the same way.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string id;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NoTxResume;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://idoox.com/interface")]
    public class interfaceMapping {
        
        public System.Xml.XmlQualifiedName portType;
        
        public string className;
    }
    
    /// <summary>
    /// The server's reference is deserialized into this shape: a qualified service name, a WSDL
    /// location, an instance id and port-type mappings.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://idoox.com/interface")]
    public class serviceReference {
        
        public System.Xml.XmlQualifiedName service;
        
        /// <summary>
        /// The anyURI data type keeps the value as a plain string in .NET while marking it as a URI
        /// in XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string wsdl;
        
        public string instanceID;
        
        /// <summary>
        /// Each array entry is serialized as an element named "item" inside the portTypeMappings
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false)]
        public interfaceMapping[] portTypeMappings;
    }
}
