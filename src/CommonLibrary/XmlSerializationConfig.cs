#region Using Directives

using System.Collections.Generic;

#endregion

namespace Fenlalio.CommonLibrary.Serialization
{
	/// <summary>
	/// The fields written as XML, in order, each as an attribute or an element.
	/// </summary>
	public class XmlSerializationConfig
	{
		#region Models

		private List<KeyValuePair<string, FieldXmlSerializationConfig>> fields = new List<KeyValuePair<string, FieldXmlSerializationConfig>>();

		#endregion

		public IEnumerable<KeyValuePair<string, FieldXmlSerializationConfig>> Fields
		{
			get { return fields; }
		}

		public void AddFieldSerialization(string fieldName, FieldXmlSerializationConfig config)
		{
			fields.Add(new KeyValuePair<string, FieldXmlSerializationConfig>(fieldName, config));
		}
	}

	/// <summary>
	/// How one field is written as XML.
	/// </summary>
	public abstract class FieldXmlSerializationConfig
	{
	}

	/// <summary>
	/// The field is written as an attribute named after it.
	/// </summary>
	public class AttributeXmlSerializationConfig : FieldXmlSerializationConfig
	{
	}

	/// <summary>
	/// The field is written as a child element named after it.
	/// </summary>
	public class ElementXmlSerializationConfig : FieldXmlSerializationConfig
	{
	}
}
