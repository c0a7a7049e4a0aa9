/*
 * Adapts an XmlCreateInfo to ICreateInfoHelper by forwarding every call unchanged. The methods are
 * virtual, so a subclass can change one callback, such as QueryValue, and call base for the
 * default lookup.
 */
namespace pelsaria.Eric.Xml
{
	public class CreateInfoHelper : ICreateInfoHelper
	{
		protected XmlCreateInfo CreateInfo { get; private set; }

		public CreateInfoHelper(XmlCreateInfo createInfo)
		{
			CreateInfo = createInfo;
		}

		#region ICreateInfoHelper Members

		public virtual int QueryOccurrencies(string name, int maxOccurrencies, string[] elements)
		{
			return CreateInfo.QueryOccurrencies(name, maxOccurrencies, elements);
		}

		public virtual string QueryValue(string name, int occurrency)
		{
			return CreateInfo.QueryValue(name, occurrency);
		}

		public virtual void BeginNode(string name)
		{
			CreateInfo.BeginNode(name);
		}

		public virtual void EndNode(string name)
		{
			CreateInfo.EndNode(name);
		}

		#endregion
	}
}
