namespace Galvirel.Applications.BlogObjects.Publishing.ConnectionClients
{
  /// <summary>
  /// Summary description for XmlRpcClient.
  /// </summary>
  public class XmlRpcClient : Galvirel.XmlRpc.XmlRpcClient
  {
    /// <summary>
    /// Adds no behaviour; it exposes the base client under this namespace.
    /// </summary>
    public XmlRpcClient() : base() { }
  }
}
