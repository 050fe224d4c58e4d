namespace Galvirel.XmlRpc.Elements
{
	/// <summary>
	/// The base interface that all XmlRpc element should inherit.
	/// </summary>
	public interface IXmlRpcElement
	{
		/// <summary>
		/// Returns the Xml of the element.
		/// </summary>
		string ToXml();
		
		/// <summary>
		/// Returns a string value that represents the element. This function is used for a casting optimization.
		/// </summary>
		string ToString();		
	}
}
