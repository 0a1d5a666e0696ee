/// <summary>
/// Abstract, so only derived classes declaring the service operations get instantiated.
/// </summary>
public abstract class XSDTypesServiceRpc : System.Web.Services.WebService
{
    /// <summary>Initializes a new instance of the <see cref="T:XSDTypesServiceRpc" /> class.</summary>
    protected XSDTypesServiceRpc()
    {
    }
}
