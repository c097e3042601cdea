#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace Fenlalio.CommonLibrary.Entities
{
	/// <summary>
	/// Codes that find an entity type again when binary or XML data is read.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public class BaseEntityMetaDataAttribute : Attribute
	{
		public int TypeCode { get; set; }

		public string XmlElementName { get; set; }
	}

	/// <summary>
	/// How an entity is cloned.
	/// </summary>
	public class EntityCloneConfiguration
	{
		/// <summary>
		/// A copy that keeps Id and version.
		/// </summary>
		public static EntityCloneConfiguration DefaultConfiguration
		{
			get { return new EntityCloneConfiguration(); }
		}

		/// <summary>
		/// The clone is marked new and takes a random Id, so that it is stored as a new row.
		/// </summary>
		public bool MarkAsNew { get; set; }

		public bool CleanParents { get; set; }
	}

	/// <summary>
	/// An aggregated entity collected while an entity is written as XML.
	/// </summary>
	public class BaseEntityToSerialize
	{
	}

	/// <summary>
	/// Describes an aggregation property of an entity.
	/// </summary>
	public class AggregationPropertyInformation
	{
	}

	#region Comparison

	/// <summary>
	/// Says whether a pair of entities is compared at all.
	/// </summary>
	public delegate bool BaseEntityComparisonOptionsShouldCompareObjectsHandler(BaseEntity source, BaseEntity target);

	/// <summary>
	/// Which fields of one entity type are compared.
	/// </summary>
	public class BaseEntityComparisonOptions
	{
		#region Models

		private List<string> propertiesToCompare = new List<string>();

		#endregion

		/// <summary>
		/// Every field is compared, Id included.
		/// </summary>
		public bool CompareAllValues { get; set; }

		/// <summary>
		/// The fields compared when CompareAllValues is off.
		/// </summary>
		public List<string> PropertiesToCompare
		{
			get { return propertiesToCompare; }
		}

		public bool ShouldCompare(string propertyName)
		{
			return CompareAllValues || propertiesToCompare.Contains(propertyName);
		}
	}

	/// <summary>
	/// Comparison options by entity type.
	/// </summary>
	public class BaseEntityComparisonOptionsCollection : Dictionary<Type, BaseEntityComparisonOptions>
	{
		/// <summary>
		/// The options of the type, or null when it has none.
		/// </summary>
		public BaseEntityComparisonOptions GetOptionsForType(Type type)
		{
			BaseEntityComparisonOptions options;
			TryGetValue(type, out options);
			return options;
		}
	}

	#endregion
}

// Namespaces that the entities import and that hold nothing they use.
namespace Fenlalio.CommonLibrary.Entities.Comparison
{
}

namespace Fenlalio.CommonLibrary.BaseObjects
{
}

namespace Fenlalio.CommonLibrary.Logging
{
}

namespace Fenlalio.CommonLibrary.Utilities
{
}
