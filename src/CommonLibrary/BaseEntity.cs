#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Transactions;
using System.Xml;
using System.Xml.Linq;
using Microsoft.SqlServer.Server;
using Fenlalio.CommonLibrary.Serialization;

#endregion

namespace Fenlalio.CommonLibrary.Entities
{
	/// <summary>
	/// Base of every entity: identity and version, the values from before the first change of
	/// each property, and the binary and XML exchange that the generated entities fill in.
	/// </summary>
	[Serializable]
	public abstract class BaseEntity : ICloneable
	{
		#region Constants

		/// <summary>
		/// Field code after which the stream holds the base class fields.
		/// </summary>
		public const short GO_TO_BASE_SERIALIZATION_TOKEN = 0;
		public const short END_OF_OBJECT_SERIALIZATION_TOKEN = -1;
		public const short END_OF_SERIALIZATION_STREAM_TOKEN = -2;

		#endregion

		#region Models

		private Dictionary<string, object> persistenceValues = new Dictionary<string, object>();

		#endregion

		#region Properties

		public long Id { get; set; }

		/// <summary>
		/// Version of the stored row; 0 while the entity has never been stored.
		/// </summary>
		public int VersionNumber { get; set; }

		public int PersistOrder { get; set; }

		/// <summary>
		/// When the row was created; only set when loaded with the audit fields.
		/// </summary>
		public DateTime? CreatedOn { get; private set; }

		/// <summary>
		/// When the row last changed; only set when loaded with the audit fields.
		/// </summary>
		public DateTime? UpdatedOn { get; private set; }

		public abstract string ClassName { get; }

		public abstract string EntityName { get; }

		public abstract string GetEntityUniqueCode { get; }

		/// <summary>
		/// The changed properties, each with its value from before the first change.
		/// </summary>
		public Dictionary<string, object> DirtyProperties
		{
			get { return persistenceValues; }
		}

		public static TransactionOptions DefaultTransactionOptions
		{
			get { return new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted, Timeout = TransactionManager.DefaultTimeout }; }
		}

		public static bool IsIndexable
		{
			get { return false; }
		}

		internal bool IsNew
		{
			get { return VersionNumber == 0; }
		}

		#endregion

		#region Persistence

		public abstract void Persist();

		public abstract void Delete();

		public abstract Repository GetRepository();

		/// <summary>
		/// Runs after Persist and Delete, inside their transaction.
		/// </summary>
		protected virtual void OnAfterPersist()
		{
		}

		protected bool CompareProperty(object currentValue, object newValue)
		{
			return object.Equals(currentValue, newValue);
		}

		/// <summary>
		/// Keeps the value from before the first change of the property; later changes keep it.
		/// </summary>
		protected void AddPersistenceValue(string propertyName, object value)
		{
			if (!persistenceValues.ContainsKey(propertyName))
			{
				persistenceValues.Add(propertyName, value);
			}
		}

		protected object GetPersistenceValue(string propertyName)
		{
			object value;
			persistenceValues.TryGetValue(propertyName, out value);
			return value;
		}

		internal void ClearPersistenceValues()
		{
			persistenceValues.Clear();
		}

		public abstract bool AutoMergeIsPossible(BaseEntity entity);

		public abstract void MergeVersions(BaseEntity entity);

		/// <summary>
		/// Adds the entity's own values to a row of a bulk table after the standard columns.
		/// </summary>
		public virtual void PrepareDataRecord(SqlDataRecord record)
		{
		}

		#endregion

		#region Load & Fill

		internal void Fill(IDataReader dr, bool withAuditFields)
		{
			FillInternal(dr);
			if (withAuditFields)
			{
				CreatedOn = GetDateTime(dr, "CreatedOn");
				UpdatedOn = GetDateTime(dr, "UpdatedOn");
			}
			persistenceValues.Clear();
		}

		protected virtual void FillInternal(IDataReader dr)
		{
			Id = dr.GetInt64(dr.GetOrdinal("Id"));
			VersionNumber = GetInt32(dr, "VersionNumber");
		}

		protected static string GetString(IDataReader dr, string columnName)
		{
			return dr.GetString(dr.GetOrdinal(columnName));
		}

		protected static bool GetBoolean(IDataReader dr, string columnName)
		{
			return dr.GetBoolean(dr.GetOrdinal(columnName));
		}

		protected static DateTime GetDateTime(IDataReader dr, string columnName)
		{
			return dr.GetDateTime(dr.GetOrdinal(columnName));
		}

		protected static int GetInt32(IDataReader dr, string columnName)
		{
			return dr.GetInt32(dr.GetOrdinal(columnName));
		}

		#endregion

		#region Clone

		public abstract object Clone();

		/// <summary>
		/// Makes the entity count as never stored, so that Persist inserts it.
		/// </summary>
		public virtual void MarkNew()
		{
			VersionNumber = 0;
			MarkCompositionsNew(true);
		}

		public abstract void MarkCompositionsNew(bool deep);

		/// <summary>
		/// A negative random Id, which no stored row has.
		/// </summary>
		public static long GenerateRandomId()
		{
			return -Random.Shared.NextInt64(1, long.MaxValue);
		}

		#endregion

		#region Binary Serialization

		public abstract int GetSerializationTypeCode();

		/// <summary>
		/// Writes the type code, the fields and an end-of-object token.
		/// </summary>
		public byte[] SerializeToBinary()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				using (BinaryWriter bw = new BinaryWriter(stream))
				{
					bw.Write(GetSerializationTypeCode());
					SerializeFields(bw);
					bw.Write(END_OF_OBJECT_SERIALIZATION_TOKEN);
				}
				return stream.ToArray();
			}
		}

		/// <summary>
		/// Reads an entity written by SerializeToBinary, creating the type of its type code.
		/// </summary>
		public static BaseEntity DeserializeFromBinary(byte[] data)
		{
			using (BinaryReader br = new BinaryReader(new MemoryStream(data)))
			{
				int typeCode = br.ReadInt32();
				BaseEntity entity = CreateEntity(metaData => metaData.TypeCode == typeCode);
				entity.DeserializeFieldsFromBinary(br);
				return entity;
			}
		}

		protected virtual void SerializeFields(BinaryWriter bw)
		{
			bw.Write(Id);
			bw.Write(VersionNumber);
		}

		/// <summary>
		/// Reads the base fields only; the end token is left to the entity's reader.
		/// </summary>
		protected virtual void DeserializeFieldsFromBinary(BinaryReader br)
		{
			Id = br.ReadInt64();
			VersionNumber = br.ReadInt32();
		}

		#endregion

		#region Xml Serialization

		public abstract string GetXmlSerializationElementName();

		public abstract XmlSerializationConfig GetDefaultXmlSerializationConfiguration();

		public string SerializeToXml()
		{
			return SerializeToXml(GetDefaultXmlSerializationConfiguration(), null);
		}

		public string SerializeToXml(XmlSerializationConfig config)
		{
			return SerializeToXml(config, null);
		}

		/// <summary>
		/// Writes one element named by GetXmlSerializationElementName, with each field as the
		/// configuration says. When aggregatedEntities is given, the aggregated entities met on
		/// the way are collected into it.
		/// </summary>
		public string SerializeToXml(XmlSerializationConfig config, Dictionary<string, BaseEntityToSerialize> aggregatedEntities)
		{
			StringBuilder text = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings() { OmitXmlDeclaration = true }))
			{
				writer.WriteStartElement(GetXmlSerializationElementName());
				foreach (KeyValuePair<string, FieldXmlSerializationConfig> field in config.Fields.Where(f => f.Value is AttributeXmlSerializationConfig))
				{
					AttributeXmlSerializationConfig attributeConfig = (AttributeXmlSerializationConfig)field.Value;
					string baseValue = GetBaseFieldText(field.Key);
					if (baseValue != null)
					{
						writer.WriteAttributeString(field.Key, baseValue);
					}
					else if (aggregatedEntities == null)
					{
						SerializeFieldAsXmlAttribute(writer, attributeConfig, field.Key, field.Key);
					}
					else
					{
						SerializeFieldAsXmlAttributeExtended(aggregatedEntities, EntityName, writer, attributeConfig, field.Key, field.Key);
					}
				}
				foreach (KeyValuePair<string, FieldXmlSerializationConfig> field in config.Fields.Where(f => f.Value is ElementXmlSerializationConfig))
				{
					ElementXmlSerializationConfig elementConfig = (ElementXmlSerializationConfig)field.Value;
					string baseValue = GetBaseFieldText(field.Key);
					if (baseValue != null)
					{
						writer.WriteElementString(field.Key, baseValue);
					}
					else if (aggregatedEntities == null)
					{
						SerializeFieldAsXmlElement(writer, elementConfig, field.Key, field.Key);
					}
					else
					{
						SerializeFieldAsXmlElementExtended(aggregatedEntities, EntityName, writer, elementConfig, field.Key, field.Key);
					}
				}
				writer.WriteEndElement();
			}
			return text.ToString();
		}

		/// <summary>
		/// Reads an entity written by SerializeToXml, creating the type of its element name.
		/// </summary>
		public static BaseEntity DeserializeFromXml(string xml)
		{
			XElement root = XElement.Parse(xml);
			BaseEntity entity = CreateEntity(metaData => metaData.XmlElementName == root.Name.LocalName);
			foreach (XAttribute attribute in root.Attributes())
			{
				entity.SetFieldText(attribute.Name.LocalName, attribute.Value);
			}
			foreach (XElement field in root.Elements())
			{
				string fieldName = field.Name.LocalName;
				// An empty element has no text node for the entity's reader to step over.
				if (field.Value.Length == 0 || entity.GetBaseFieldText(fieldName) != null)
				{
					entity.SetFieldText(fieldName, field.Value);
				}
				else
				{
					using (XmlReader reader = field.CreateReader())
					{
						reader.MoveToContent();
						entity.DeserializeFieldFromXmlElement(reader, fieldName, null);
					}
				}
			}
			return entity;
		}

		protected abstract void SerializeFieldAsXmlAttribute(XmlWriter writer, AttributeXmlSerializationConfig config, string fieldName, string attributeName);

		protected abstract void SerializeFieldAsXmlAttributeExtended(Dictionary<string, BaseEntityToSerialize> aggregatedEntities, string currentPath, XmlWriter writer, AttributeXmlSerializationConfig config, string fieldName, string attributeName);

		protected abstract void SerializeFieldAsXmlElement(XmlWriter writer, ElementXmlSerializationConfig elemConfig, string fieldName, string elementName);

		protected abstract void SerializeFieldAsXmlElementExtended(Dictionary<string, BaseEntityToSerialize> aggregatedEntities, string currentPath, XmlWriter writer, ElementXmlSerializationConfig elemConfig, string fieldName, string elementName);

		protected abstract void DeserializeFieldFromXmlElement(XmlReader reader, string fieldName, ElementXmlSerializationConfig elemConfig);

		public abstract void SetFieldValue(string fieldName, string fieldValue);

		public abstract void SetAggregationValue(string fieldName, BaseEntity value);

		public abstract List<AggregationPropertyInformation> GetAggregationsInfo();

		/// <summary>
		/// The text of Id or VersionNumber, or null for a field of the entity.
		/// </summary>
		private string GetBaseFieldText(string fieldName)
		{
			if (fieldName == "Id") return Id.ToString(CultureInfo.InvariantCulture);
			if (fieldName == "VersionNumber") return VersionNumber.ToString(CultureInfo.InvariantCulture);
			return null;
		}

		private void SetFieldText(string fieldName, string fieldValue)
		{
			if (fieldName == "Id") Id = long.Parse(fieldValue, CultureInfo.InvariantCulture);
			else if (fieldName == "VersionNumber") VersionNumber = int.Parse(fieldValue, CultureInfo.InvariantCulture);
			else SetFieldValue(fieldName, fieldValue);
		}

		/// <summary>
		/// Creates the concrete entity type whose metadata matches, looking in this assembly and
		/// in those that reference it.
		/// </summary>
		private static BaseEntity CreateEntity(Func<BaseEntityMetaDataAttribute, bool> match)
		{
			Assembly library = typeof(BaseEntity).Assembly;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => a == library || a.GetReferencedAssemblies().Any(n => n.FullName == library.FullName)))
			{
				foreach (Type type in assembly.GetTypes().Where(t => !t.IsAbstract && typeof(BaseEntity).IsAssignableFrom(t)))
				{
					BaseEntityMetaDataAttribute metaData = type.GetCustomAttribute<BaseEntityMetaDataAttribute>(true);
					if (metaData != null && match(metaData))
					{
						return (BaseEntity)Activator.CreateInstance(type);
					}
				}
			}
			throw new SerializationException("No entity type matches the serialized data.");
		}

		#endregion

		#region System.Object Overrides

		/// <summary>
		/// Equal entities have equal Ids, so the hash is the Id's.
		/// </summary>
		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}

		#endregion
	}
}
