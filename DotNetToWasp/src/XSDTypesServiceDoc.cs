/*
 * Abstract web service base whose protected constructor lets only subclasses create instances.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Runtime.Remoting.Messaging;

public abstract class XSDTypesServiceDoc : WebService {

  protected XSDTypesServiceDoc() {

  }
}
