/*
 * Callback contract whose four methods TraverseHelper subscribes to the matching XsdTraverser
 * events.
 */
namespace pelsaria.Eric.Xml
{
	public interface ICreateInfoHelper
	{
		int QueryOccurrencies(string name, int maxOccurrencies, string[] elements);
		string QueryValue(string name, int occurrency);
		void BeginNode(string name);
		void EndNode(string name);
	}
}
