/*
 * Holds one record built on BaseEntity: a folder path enum, a file id, an alias, a creation date
 * and an optional deletable flag. Property setters record the old value through
 * AddPersistenceValue before changing it, and AutoMergeIsPossible later compares those recorded
 * values with another copy. Persist and Delete go through one shared repository, created lazily,
 * inside a transaction scope. The same five fields move through a tagged binary format, XML
 * attribute and element writers, an XML element reader, the string-based SetFieldValue and
 * FillInternal from a data reader, so a field added or renamed must be changed in all of them.
 * Clone, Equals and MergeVersions copy or compare those fields along with Id and VersionNumber.
 */
#region Using Directives

using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Transactions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Fenlalio.CommonLibrary.BaseObjects;
using Fenlalio.CommonLibrary.Entities;
using Fenlalio.CommonLibrary.Logging;
using Fenlalio.CommonLibrary.Serialization;
using Fenlalio.CommonLibrary.Utilities;

#endregion

namespace Fenlalio.Archive.Entities.Base
{
	/// <summary>
	/// The TypeCode given here is the same number GetSerializationTypeCode returns, and the two
	/// must stay equal.
	/// </summary>
	[global::System.SerializableAttribute()]
	[Fenlalio.CommonLibrary.Entities.BaseEntityMetaDataAttribute(TypeCode =  -1062250631, XmlElementName="Fenlalio.Archive.Entities.Base.ArchiveFileResourceMap")]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("MdaStudio.EntityCodeGenerator", "1.0.0.0")]
	public abstract class ArchiveFileResourceMapGenerated : Fenlalio.CommonLibrary.Entities.BaseEntity 
	{
		#region Constants

		/// <summary>
		/// Returned both as ClassName and as the XML element name from
		/// GetXmlSerializationElementName.
		/// </summary>
		public const string CLASS_NAME = "Fenlalio.Archive.Entities.Base.ArchiveFileResourceMap";
		public const string ENTITY_NAME = "ArchiveFileResourceMap";

		#endregion

		#region Models

		private FolderPathTypeEnum _FolderPath;
		private string _FileId;
		private string _Alias;
		/// <summary>
		/// Not nullable, so every serializer always writes it, even when it still holds DateTime's
		/// default.
		/// </summary>
		private DateTime _DateCreated;
		/// <summary>
		/// Null means no value: the binary and XML writers skip the field, and Equals treats two
		/// nulls as equal.
		/// </summary>
		private bool? _CanBeDeleted;
		/// <summary>
		/// Volatile because the Repository getter reads it outside the lock in its double-checked
		/// creation.
		/// </summary>
		private static volatile ArchiveFileResourceMapRepository repository;
		/// <summary>
		/// Passed to the repository constructor the first time Repository is read.
		/// </summary>
		private static string dataBaseName = "FenlalioArchive";

		#endregion

		#region Base Method Overrides
	
		public override string ClassName
		{
			get { return CLASS_NAME; }
		}
		
		public override string EntityName
		{
			get { return ENTITY_NAME; }
		}

		public virtual FolderPathTypeEnum FolderPath
		{
			get { return _FolderPath; } 
			set 
			{ 
				// Setting the current value again records nothing. Otherwise AddPersistenceValue
				// gets the old value, so it must run before the assignment, or it would record the
				// new value. The other four setters follow the same order.
				if (!CompareProperty(_FolderPath, value))
				{
					AddPersistenceValue("FolderPath", _FolderPath);
					_FolderPath = value;
				}
			}
		}

		public virtual string FileId
		{
			get { return _FileId; } 
			set 
			{ 
				if (!CompareProperty(_FileId, value))
				{
					AddPersistenceValue("FileId", _FileId);
					_FileId = value;
				}
			}
		}

		public virtual string Alias
		{
			get { return _Alias; } 
			set 
			{ 
				if (!CompareProperty(_Alias, value))
				{
					AddPersistenceValue("Alias", _Alias);
					_Alias = value;
				}
			}
		}

		public virtual DateTime DateCreated
		{
			get { return _DateCreated; } 
			set 
			{ 
				if (!CompareProperty(_DateCreated, value))
				{
					AddPersistenceValue("DateCreated", _DateCreated);
					_DateCreated = value;
				}
			}
		}

		public virtual bool? CanBeDeleted
		{
			get { return _CanBeDeleted; } 
			set 
			{ 
				if (!CompareProperty(_CanBeDeleted, value))
				{
					AddPersistenceValue("CanBeDeleted", _CanBeDeleted);
					_CanBeDeleted = value;
				}
			}
		}

		/// <summary>
		/// Gets a unique string code that represents this instance  
		/// </summary>
		public override string GetEntityUniqueCode
		{
			get
			{
				// Built only from Id, so two instances with the same Id give the same code
				// whatever their other fields hold.
				return this.Id.ToString();
			}
		}

		#endregion

		#region Repository and Persistance methods

		public static ArchiveFileResourceMapRepository Repository
		{
			get
			{
				if (repository == null)
				{
					// Locks on the Type object, so any other code that locks
					// typeof(ArchiveFileResourceMap) waits on the same lock.
					lock(typeof(ArchiveFileResourceMap))
					{
						if (repository == null)
						{
							// The field is assigned only after Initialize has finished, so a
							// concurrent reader that skips the lock never sees an uninitialized one.
							ArchiveFileResourceMapRepository newRepository = new ArchiveFileResourceMapRepository(ArchiveFileResourceMap.dataBaseName);
							newRepository.Initialize();
							repository = newRepository;
						}
					}
				}

				return repository;
			}
			// The setter stores the value as it is, without the lock and without calling
			// Initialize.
			set { repository = value;}
		}

		public override void Persist()
		{
			
			// Required joins an ambient transaction if one exists. Complete runs only after Save
			// and OnAfterPersist return, so if either throws, disposing the scope leaves the work
			// uncommitted.
			using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, BaseEntity.DefaultTransactionOptions))
			{
				Repository.Save((ArchiveFileResourceMap)this);	
				this.OnAfterPersist();
				transaction.Complete();
			}
		}

		public override void Delete()
		{
			using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, BaseEntity.DefaultTransactionOptions))
			{
				Repository.Delete((ArchiveFileResourceMap)this);
				// Delete also ends with OnAfterPersist, so that hook runs after both saving and
				// deleting.
				this.OnAfterPersist();
				transaction.Complete();
			}
		}
		#endregion
	
		#region Clone logic and methods

		public override object Clone()
		{
			// Uses the shared default configuration, so whether the copy is marked new depends on
			// that object's MarkAsNew.
			return this.Clone(EntityCloneConfiguration.DefaultConfiguration);
		}
		
		public virtual ArchiveFileResourceMap Clone(bool markAsNew)
		{
			return this.Clone(new EntityCloneConfiguration() { MarkAsNew = markAsNew });
		}
		
		public virtual ArchiveFileResourceMap Clone(EntityCloneConfiguration configuration)
		{
			ArchiveFileResourceMap clone = new ArchiveFileResourceMap();
			// This changes the configuration object the caller passed in. Nothing else in this
			// method reads CleanParents.
			if (configuration.CleanParents) configuration.CleanParents = false;

			// The copies go through the property setters, so each value that differs from the new
			// instance's default is passed to AddPersistenceValue on the clone.
			clone.Alias = this.Alias;
			clone.CanBeDeleted = this.CanBeDeleted;
			clone.DateCreated = this.DateCreated;
			clone.FileId = this.FileId;
			clone.FolderPath = this.FolderPath;
			clone.Id = this.Id;
			clone.VersionNumber = this.VersionNumber;

			// When MarkAsNew is set, the copied Id is replaced by a random one. The clone then
			// fails Equals against the source whenever Id is compared.
			if (configuration.MarkAsNew)
			{
				clone.MarkNew();
				clone.Id = BaseEntity.GenerateRandomId();
			}

			return clone;
		}

		#endregion
		
		#region Xml & Binary Serialization

		/// <summary>
		/// Provides a numeric indetifier for this type which is guaranteed to be unique for all the types in an application.
		/// Used for optimizations in the binary serialization process and dynamic type resolution for fast deserialization
		/// </summary>
		public override int GetSerializationTypeCode()
		{
			// Must match the TypeCode in the class's BaseEntityMetaDataAttribute.
			return -1062250631;
		}
		
		public override string GetXmlSerializationElementName()
		{
			return CLASS_NAME;
		}

		/// <summary>
		/// Each field is written as a short tag followed by its value: 1 Alias, 3 CanBeDeleted, 11
		/// DateCreated, 12 FileId, 13 FolderPath. A null Alias, CanBeDeleted or FileId writes
		/// nothing at all. For example, Alias "a" with the other two null gives tag 1 and the
		/// string, tag 11 and an Int64, tag 13 and an Int32, then the base token.
		/// </summary>
		protected override void SerializeFields(System.IO.BinaryWriter bw)
		{
			if (this.Alias != null){
				bw.Write((short)1);
				bw.Write(Alias);
			}
			if (this.CanBeDeleted != null){
				bw.Write((short)3);
				bw.Write(CanBeDeleted.Value);
			}
			bw.Write((short)11);
			// Only Ticks are stored, so DateTimeKind is not kept. Reading back with new
			// DateTime(long) gives Kind Unspecified.
			bw.Write(DateCreated.Ticks);
			if (this.FileId != null){
				bw.Write((short)12);
				bw.Write(FileId);
			}
			bw.Write((short)13);
			// Written as a 32-bit int, which the reader casts back with ReadInt32, so the two
			// sides must stay matched.
			bw.Write(this.FolderPath.GetHashCode());		
			
			// After this token the base class writes its own fields to the same writer.
			bw.Write(GO_TO_BASE_SERIALIZATION_TOKEN);
  			base.SerializeFields(bw);
		}

		protected override void DeserializeFieldsFromBinary(System.IO.BinaryReader br)
		{
			// Reads tags until either end token, so fields can come in any order. Deserialized
			// values go through the property setters.
			for (short fieldSerializationCode = br.ReadInt16(); fieldSerializationCode != END_OF_OBJECT_SERIALIZATION_TOKEN && fieldSerializationCode != END_OF_SERIALIZATION_STREAM_TOKEN;fieldSerializationCode = br.ReadInt16())
			{
				if (fieldSerializationCode == GO_TO_BASE_SERIALIZATION_TOKEN)
				{
					// Base fields are read from the same reader, and the loop goes on with the
					// next tag once the base returns.
					base.DeserializeFieldsFromBinary(br);
				}else if (fieldSerializationCode == 1)
				{
					this.Alias = br.ReadString();
				}else if (fieldSerializationCode == 3)
				{
					this.CanBeDeleted = br.ReadBoolean();
				}else if (fieldSerializationCode == 11)
				{
					this.DateCreated = new DateTime(br.ReadInt64());
				}else if (fieldSerializationCode == 12)
				{
					this.FileId = br.ReadString();
				}else if (fieldSerializationCode == 13)
				{
					this.FolderPath = (FolderPathTypeEnum)br.ReadInt32();
				}
			}
		}

		/// <summary>
		/// Writes only the field named by fieldName. An unknown name, or a null Alias, CanBeDeleted
		/// or FileId, writes no attribute.
		/// </summary>
		protected override void SerializeFieldAsXmlAttribute(System.Xml.XmlWriter writer, AttributeXmlSerializationConfig config, string fieldName, string attributeName)
		{
			if (string.Equals(fieldName, "Alias") && (this.Alias != null))
			{
				writer.WriteAttributeString(attributeName, this.Alias.ToString());
				return;
			}
			else if (string.Equals(fieldName, "CanBeDeleted") && (this.CanBeDeleted != null))
			{
				// A bool prints as True or False, which Convert.ToBoolean reads back on the XML
				// and SetFieldValue paths.
				writer.WriteAttributeString(attributeName, this.CanBeDeleted.ToString());
				return;
			}
			else if (string.Equals(fieldName, "DateCreated"))
			{
				// Invariant culture with seven fractional digits keeps the full tick precision,
				// but the text has no kind or offset.
				writer.WriteAttributeString(attributeName, this.DateCreated.ToString("MM/dd/yyyy HH:mm:ss.fffffff",System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat));
				return;
			}
			else if (string.Equals(fieldName, "FileId") && (this.FileId != null))
			{
				writer.WriteAttributeString(attributeName, this.FileId.ToString());
				return;
			}
			else if (string.Equals(fieldName, "FolderPath"))
			{
				// Writes the enum member name, which Enum.Parse turns back into the value when
				// reading.
				writer.WriteAttributeString(attributeName, this.FolderPath.ToString());
				return;
			}
		}

		/// <summary>
		/// No aggregations exist, so aggregatedEntities and currentPath are unused and the output
		/// matches the plain attribute writer.
		/// </summary>
		protected override void SerializeFieldAsXmlAttributeExtended(Dictionary<string, Fenlalio.CommonLibrary.Entities.BaseEntityToSerialize> aggregatedEntities,  string currentPath, System.Xml.XmlWriter writer, AttributeXmlSerializationConfig config, string fieldName, string attributeName)
		{
			if (string.Equals(fieldName, "Alias") && (this.Alias != null))
			{
				writer.WriteAttributeString(attributeName, this.Alias.ToString());
				return;
			}
			else if (string.Equals(fieldName, "CanBeDeleted") && (this.CanBeDeleted != null))
			{
				writer.WriteAttributeString(attributeName, this.CanBeDeleted.ToString());
				return;
			}
			else if (string.Equals(fieldName, "DateCreated"))
			{
				writer.WriteAttributeString(attributeName, this.DateCreated.ToString("MM/dd/yyyy HH:mm:ss.fffffff",System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat));
				return;
			}
			else if (string.Equals(fieldName, "FileId") && (this.FileId != null))
			{
				writer.WriteAttributeString(attributeName, this.FileId.ToString());
				return;
			}
			else if (string.Equals(fieldName, "FolderPath"))
			{
				writer.WriteAttributeString(attributeName, this.FolderPath.ToString());
				return;
			}
		}

		/// <summary>
		/// Same per-field rules as the attribute writer, but each value becomes a child element.
		/// </summary>
		protected override void SerializeFieldAsXmlElement(System.Xml.XmlWriter writer, ElementXmlSerializationConfig elemConfig, string fieldName, string elementName)
		{
			if (string.Equals(fieldName, "Alias") && (this.Alias != null))
			{
				writer.WriteElementString(elementName, this.Alias.ToString());
				return;
			}
			else if (string.Equals(fieldName, "CanBeDeleted") && (this.CanBeDeleted != null))
			{
				writer.WriteElementString(elementName, this.CanBeDeleted.ToString());
				return;
			}
			else if (string.Equals(fieldName, "DateCreated"))
			{
				writer.WriteElementString(elementName, this.DateCreated.ToString("MM/dd/yyyy HH:mm:ss.fffffff",System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat));
				return;
			}
			else if (string.Equals(fieldName, "FileId") && (this.FileId != null))
			{
				writer.WriteElementString(elementName, this.FileId.ToString());
				return;
			}
			else if (string.Equals(fieldName, "FolderPath"))
			{
				writer.WriteElementString(elementName, this.FolderPath.ToString());
				return;
			}
		}

		/// <summary>
		/// Like the other extended writer, it ignores the aggregation arguments.
		/// </summary>
		protected override void SerializeFieldAsXmlElementExtended(Dictionary<string, Fenlalio.CommonLibrary.Entities.BaseEntityToSerialize> aggregatedEntities,  string currentPath, System.Xml.XmlWriter writer, ElementXmlSerializationConfig elemConfig, string fieldName, string elementName)
		{
			if (string.Equals(fieldName, "Alias") && (this.Alias != null))
			{
				writer.WriteElementString(elementName, this.Alias.ToString());
				return;
			}
			else if (string.Equals(fieldName, "CanBeDeleted") && (this.CanBeDeleted != null))
			{
				writer.WriteElementString(elementName, this.CanBeDeleted.ToString());
				return;
			}
			else if (string.Equals(fieldName, "DateCreated"))
			{
				writer.WriteElementString(elementName, this.DateCreated.ToString("MM/dd/yyyy HH:mm:ss.fffffff",System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat));
				return;
			}
			else if (string.Equals(fieldName, "FileId") && (this.FileId != null))
			{
				writer.WriteElementString(elementName, this.FileId.ToString());
				return;
			}
			else if (string.Equals(fieldName, "FolderPath"))
			{
				writer.WriteElementString(elementName, this.FolderPath.ToString());
				return;
			}
		}

		/// <summary>
		/// Each branch moves one node forward to take the text value, then one more node to step
		/// past it. An unknown field name consumes nothing.
		/// </summary>
		protected override void DeserializeFieldFromXmlElement(System.Xml.XmlReader reader, string fieldName, ElementXmlSerializationConfig elemConfig)
		{
			if (string.Equals(fieldName, "Alias"))
			{
				reader.Read();
				this.Alias = reader.Value;
				reader.Read();
				return;
			}
			if (string.Equals(fieldName, "CanBeDeleted"))
			{
				reader.Read();
				this.CanBeDeleted = Convert.ToBoolean(reader.Value);
				reader.Read();
				return;
			}
			if (string.Equals(fieldName, "DateCreated"))
			{
				reader.Read();
				// The text is parsed with the invariant format, and SpecifyKind labels it Utc
				// without converting it. The binary path instead yields Unspecified.
				this.DateCreated = DateTime.SpecifyKind(Convert.ToDateTime(reader.Value,System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat), DateTimeKind.Utc);
				reader.Read();
				return;
			}
			if (string.Equals(fieldName, "FileId"))
			{
				reader.Read();
				this.FileId = reader.Value;
				reader.Read();
				return;
			}
			if (string.Equals(fieldName, "FolderPath"))
			{
				reader.Read();
				// Enum.Parse throws if the text matches no FolderPathTypeEnum member.
				this.FolderPath = (FolderPathTypeEnum)Enum.Parse(typeof(FolderPathTypeEnum), reader.Value);
				reader.Read();
				return;
			}
		}

		#endregion

		#region 'Mapping' Pattern Serialization
		/// <summary>
		/// Writes the backing fields directly, skipping CompareProperty and AddPersistenceValue, so
		/// nothing is recorded as changed. Unknown field names are ignored.
		/// </summary>
		public override void SetFieldValue(string fieldName, string fieldValue)
		{
			if (string.Equals(fieldName, "Alias"))
			{
				_Alias = fieldValue; 
				return; 
			}
			if (string.Equals(fieldName, "CanBeDeleted"))
			{
				// Convert.ToBoolean returns false for a null string and throws on text other than
				// true or false.
				_CanBeDeleted = Convert.ToBoolean(fieldValue); 
				return; 
			}
			if (string.Equals(fieldName, "DateCreated"))
			{
				_DateCreated = DateTime.SpecifyKind(Convert.ToDateTime(fieldValue,System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat), DateTimeKind.Utc); 
				return; 
			}
			if (string.Equals(fieldName, "FileId"))
			{
				_FileId = fieldValue; 
				return; 
			}
			if (string.Equals(fieldName, "FolderPath"))
			{
				_FolderPath = (FolderPathTypeEnum)Enum.Parse(typeof(FolderPathTypeEnum), fieldValue); 
				return; 
			}
		}
		#endregion

		#region Handling 'Aggregation' Serialization Patterns

		public override void SetAggregationValue(string fieldName, BaseEntity value)
		{
			// This entity has no aggregation fields, so every name ends in NotSupportedException.
			throw new NotSupportedException(string.Format("Unknown Aggregation field: {0}!", fieldName));
		}
		
		public override List<AggregationPropertyInformation> GetAggregationsInfo()
		{
			// A new, empty list on each call, since there are no aggregations to describe.
			List<AggregationPropertyInformation> aggregationsInfo = new List<AggregationPropertyInformation>();

			return aggregationsInfo;
		}

		#endregion
		
		#region orm: Load & Fill methods

		
		public override void MarkCompositionsNew(bool deep)
		{
			// No composed child entities, so there is nothing to mark.
			return;
		}
		#endregion
		
		#region Default XML Serialization Config

		/// <summary>
		/// Guards the one-time build of _defaultXmlConfig.
		/// </summary>
		private static object _xmlConfigLockObj = new object();
		private static XmlSerializationConfig _defaultXmlConfig = null;

		/// <summary>
		/// Retrieves a default xml configuration instance, that will be used as the serialization pattern for this class whenever
		/// an xml serialization pattern was not specified in the serialization method.
		/// </summary>
		public override XmlSerializationConfig GetDefaultXmlSerializationConfiguration()
		{
			// Built once under the lock and then cached for all instances. Every listed field, Id
			// and VersionNumber included, shares the single attribute config, so default XML puts
			// all of them on attributes.
			if (_defaultXmlConfig == null) 
			{
				lock (_xmlConfigLockObj) 
				{
					if (_defaultXmlConfig == null) 
					{
						// --- Start of DefaultSerializationConfig constructor

						XmlSerializationConfig conf = new XmlSerializationConfig();

						// --- Start of AttributeSerializationConfig constructor

						AttributeXmlSerializationConfig aConfig = new AttributeXmlSerializationConfig();

						// --- End of AttributeSerializationConfig constructor


						// --- Start of ElementSerializationConfig constructor
						ElementXmlSerializationConfig eConfig = new ElementXmlSerializationConfig();
						// --- End of ElementSerializationConfig constructor

						conf.AddFieldSerialization("Id", aConfig);

						conf.AddFieldSerialization("VersionNumber", aConfig);

						conf.AddFieldSerialization("Alias", aConfig);

						conf.AddFieldSerialization("CanBeDeleted", aConfig);

						conf.AddFieldSerialization("DateCreated", aConfig);

						conf.AddFieldSerialization("FileId", aConfig);

						conf.AddFieldSerialization("FolderPath", aConfig);


						// --- End of DefaultSerializationConfig constructor

						_defaultXmlConfig = conf;
					}
				}
			}

			return _defaultXmlConfig;
		}
		
		#endregion
		
		#region Implementing 'System.Object' Method Overrides

		public override bool Equals(object other)
		{
			// Anything that is not an ArchiveFileResourceMap, null included, is unequal. Otherwise
			// it compares with no options, so Id is included.
			if (!(other is ArchiveFileResourceMap)) return false;
			return Equals((ArchiveFileResourceMap)other, null);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		} 

		#endregion
		#region Implementing 'IEquatable<ArchiveFileResourceMap>' Methods

		/// <summary>
		/// Compares all the property values of this instances, and all of its descending entities (recursively)
		/// </summary>
		/// <param name="other">The target entity that this instance will be compared to. Please note that the id is also compared here</param>
		/// <param name="compareOptionsList">A set of compare options that provide the rules and flags, when comparing properties and signs up for cascading.The object could be null</param>
		/// <returns>True if the entities are identical, false otherwise</returns>
		public bool Equals(ArchiveFileResourceMap other, BaseEntityComparisonOptionsCollection compareOptionsList)
		{
			return Equals(other, compareOptionsList, null);
		}
	
		/// <summary>
		/// Compares all the property values of this instances, and all of its descending entities (recursively)
		/// </summary>
		/// <param name="other">The target entity that this instance will be compared to. Please note that the id is also compared here</param>
		/// <param name="compareOptionsList">A set of compare options that provide the rules and flags, when comparing properties and signs up for cascading.The object could be null</param>
		/// <param name="compareHandler">A handler that could be used to more dynamically decide wheter this instance should be compared or not with its child objects. Can be left null is not needed</param>
		/// <returns>True if the entities are identical, false otherwise</returns>
		public bool Equals(ArchiveFileResourceMap other, BaseEntityComparisonOptionsCollection compareOptionsList, BaseEntityComparisonOptionsShouldCompareObjectsHandler compareHandler)
		{
			// Starts true, so if compareHandler returns false nothing is compared and the result
			// is true. Each later check runs only while the flag is still true. For example, Alias
			// "x" against "y" stops the comparison there. VersionNumber is never compared.
			bool theEqualityFlag = true;

			if (compareHandler == null || compareHandler(this, other)) 
			{
				if (other != null)
				{
					BaseEntityComparisonOptions compareOptions = compareOptionsList != null ? compareOptionsList.GetOptionsForType(this.GetType()) : null;
					bool comparePrimaryKey = compareOptions == null || compareOptions.CompareAllValues;

					// --- Start Comparing properties 'Base ArchiveFileResourceMap' fields ---

					// --- Start comparing internal field 'Alias'

					if (theEqualityFlag)
					{
						if (compareOptions == null || compareOptions.ShouldCompare("Alias"))
						{
							// Two nulls are equal, and null against a value is unequal.
							// CanBeDeleted and FileId follow the same rule.
							theEqualityFlag = (other.Alias == null && this.Alias == null) || ((this.Alias != null && other.Alias != null) && this.Alias.Equals(other.Alias));
						}
					}
					// --- End comparing internal field 'Alias'

					// --- Finished comparing internal field 'Alias'


					// --- Start comparing internal field 'CanBeDeleted'

					if (theEqualityFlag)
					{
						if (compareOptions == null || compareOptions.ShouldCompare("CanBeDeleted"))
						{
							theEqualityFlag = (other.CanBeDeleted == null && this.CanBeDeleted == null) || ((this.CanBeDeleted != null && other.CanBeDeleted != null) && this.CanBeDeleted.Equals(other.CanBeDeleted));
						}
					}
					// --- End comparing internal field 'CanBeDeleted'

					// --- Finished comparing internal field 'CanBeDeleted'


					// --- Start comparing internal field 'DateCreated'

					if (theEqualityFlag)
					{
						if (compareOptions == null || compareOptions.ShouldCompare("DateCreated"))
						{
							theEqualityFlag = this.DateCreated.Equals(other.DateCreated);
						}
					}
					// --- End comparing internal field 'DateCreated'

					// --- Finished comparing internal field 'DateCreated'


					// --- Start comparing internal field 'FileId'

					if (theEqualityFlag)
					{
						if (compareOptions == null || compareOptions.ShouldCompare("FileId"))
						{
							theEqualityFlag = (other.FileId == null && this.FileId == null) || ((this.FileId != null && other.FileId != null) && this.FileId.Equals(other.FileId));
						}
					}
					// --- End comparing internal field 'FileId'

					// --- Finished comparing internal field 'FileId'


					// --- Start comparing internal field 'FolderPath'

					if (theEqualityFlag)
					{
						if (compareOptions == null || compareOptions.ShouldCompare("FolderPath"))
						{
							theEqualityFlag = this.FolderPath.Equals(other.FolderPath);
						}
					}
					// --- End comparing internal field 'FolderPath'

					// --- Finished comparing internal field 'FolderPath'


					// --- Start comparing internal field 'Id'
					if (theEqualityFlag)
					{
						// Id is checked only when no options are given or CompareAllValues is set,
						// and the options must also allow "Id".
						if (comparePrimaryKey && (compareOptions == null || compareOptions.ShouldCompare("Id")))
						{
							theEqualityFlag = this.Id.Equals(other.Id);
						}
					}
					// --- End comparing internal field 'Id'

					// --- Finished comparing internal field 'Id'

					// --- Finished comparing properties for 'Base ArchiveFileResourceMap' ---
					
				}
				else
				{
					// A null other gives false, but only when the handler let the comparison run.
					theEqualityFlag = false;
				}
			}

			return theEqualityFlag;
		}
		#endregion
		#region Overrides of 'BaseEntity' Method implementations

		public override Fenlalio.CommonLibrary.Entities.Repository GetRepository()
		{
			return ArchiveFileResourceMap.Repository;
		}
		
		public override bool AutoMergeIsPossible(Fenlalio.CommonLibrary.Entities.BaseEntity entity)
		{
			// Throws InvalidCastException if entity is another type.
			ArchiveFileResourceMap castEntity = (ArchiveFileResourceMap)entity;

			// Merging is allowed only if, for every property this copy changed, the recorded old
			// value still equals the other entity's current value. For example, if this changed
			// Alias from "a" to "b", another copy holding "a" passes and one holding "c" fails.
			if (this.DirtyProperties != null && this.DirtyProperties.Keys.Count > 0)
			{
				foreach (string propName in this.DirtyProperties.Keys)
				{
					switch (propName)
					{

						case "Alias": 
							// GetPersistenceValue returns the value from before the first change,
							// which may be null.
							if(!object.Equals(GetPersistenceValue("Alias"), castEntity.Alias)) return false;
							break;

						case "CanBeDeleted": 
							if(!object.Equals(GetPersistenceValue("CanBeDeleted"), castEntity.CanBeDeleted)) return false;
							break;

						case "DateCreated": 
							// DateCreated and FolderPath are value types, so instance Equals is
							// called on the stored boxed value.
							if(!GetPersistenceValue("DateCreated").Equals(castEntity.DateCreated)) return false;
							break;

						case "FileId": 
							if(!object.Equals(GetPersistenceValue("FileId"), castEntity.FileId)) return false;
							break;

						case "FolderPath": 
							if(!GetPersistenceValue("FolderPath").Equals(castEntity.FolderPath)) return false;
							break;

					}
				}
			}

			return true;
		}

		public override void MergeVersions(Fenlalio.CommonLibrary.Entities.BaseEntity entity)
		{
			ArchiveFileResourceMap castEntity = (ArchiveFileResourceMap)entity;
			// Assigning through the setters records each value that differs as a change. Id is not
			// copied.
			this.Alias = castEntity.Alias;
			this.CanBeDeleted = castEntity.CanBeDeleted;
			this.DateCreated = castEntity.DateCreated;
			this.FileId = castEntity.FileId;
			this.FolderPath = castEntity.FolderPath;
			this.VersionNumber = castEntity.VersionNumber;
		}

        protected override void OnAfterPersist()
        {
            base.OnAfterPersist();

        }

		protected override void FillInternal(IDataReader dr)
		{
			// Base columns are filled first. Each column here is read by name, and a DBNull leaves
			// the field as it was. The backing fields are set directly, so nothing is recorded as
			// changed.
			base.FillInternal(dr);
			if (!dr.IsDBNull(dr.GetOrdinal("Alias")))		_Alias = GetString(dr, "Alias");
			if (!dr.IsDBNull(dr.GetOrdinal("CanBeDeleted")))		_CanBeDeleted = GetBoolean(dr, "CanBeDeleted");
			if (!dr.IsDBNull(dr.GetOrdinal("DateCreated")))		_DateCreated = GetDateTime(dr, "DateCreated");
			if (!dr.IsDBNull(dr.GetOrdinal("FileId")))		_FileId = GetString(dr, "FileId");
			// The column holds an integer that is cast straight to FolderPathTypeEnum.
			if (!dr.IsDBNull(dr.GetOrdinal("FolderPath")))		_FolderPath = (FolderPathTypeEnum)GetInt32(dr, "FolderPath");
		}
		#endregion
		#region Protected and Internal helper Methods & API

		/// <summary>
		/// Hides the base member with new static and always returns false.
		/// </summary>
		public new static bool IsIndexable
		{
			get { return false; }
		}

		#endregion

		#region Validation

		public virtual void Validate()
		{
			// Performs no checks, so calling it never throws.
			return;
		}

		#endregion
	}
}
