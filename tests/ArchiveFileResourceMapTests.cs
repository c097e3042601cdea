/*
 * Checks the in-memory behaviour of a map without any database: cloning, binary and XML round
 * trips, filling fields from text, and equality under comparison options. Sample builds an unsaved
 * Backup-folder map with fixed field values and CanBeDeleted set to true, and the repository tests
 * reuse it. Stored adds an Id and a version so the identity fields take part in each round trip.
 * Several tests compare with Equals and then check VersionNumber separately.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Fenlalio.Archive.Entities.Base;
using Fenlalio.CommonLibrary.Entities;
using Fenlalio.CommonLibrary.Serialization;
using Xunit;

#endregion

namespace Fenlalio.Archive.Entities.Tests
{
	/// <summary>
	/// Clone, binary and XML exchange, fields by name and comparison of a map.
	/// </summary>
	public class ArchiveFileResourceMapTests
	{
		#region Helper Methods

		internal static ArchiveFileResourceMap Sample(string fileId, string alias)
		{
			return new ArchiveFileResourceMap() { FolderPath = FolderPathTypeEnum.Backup, FileId = fileId, Alias = alias, DateCreated = new DateTime(2020, 3, 14, 9, 5, 1), CanBeDeleted = true };
		}

		private static ArchiveFileResourceMap Stored()
		{
			ArchiveFileResourceMap map = Sample("file-1", "alias-1");
			// Id 42 and version 3 mimic a loaded row without touching a database.
			map.Id = 42;
			map.VersionNumber = 3;
			return map;
		}

		#endregion

		[Fact]
		public void CloneKeepsIdAndVersionUnlessMarkedNew()
		{
			ArchiveFileResourceMap map = Stored();
			// The parameterless Clone returns a value that needs a cast, while Clone(false) is
			// typed; both keep Id and version.
			foreach (ArchiveFileResourceMap copy in new[] { (ArchiveFileResourceMap)map.Clone(), map.Clone(false) })
			{
				Assert.Equal(map, copy);
				Assert.Equal(3, copy.VersionNumber);
			}

			// A copy marked new gets a different Id and version 0, and comparing only the five
			// data fields shows they were all copied.
			ArchiveFileResourceMap fresh = map.Clone(true);
			BaseEntityComparisonOptions fieldsOnly = new BaseEntityComparisonOptions() { PropertiesToCompare = { "Alias", "CanBeDeleted", "DateCreated", "FileId", "FolderPath" } };
			Assert.NotEqual(map.Id, fresh.Id);
			Assert.Equal(0, fresh.VersionNumber);
			Assert.True(map.Equals(fresh, new BaseEntityComparisonOptionsCollection() { { typeof(ArchiveFileResourceMap), fieldsOnly } }));
		}

		[Fact]
		public void BinaryExchangeCreatesTheTypeAndKeepsEveryField()
		{
			ArchiveFileResourceMap map = Stored();
			// DeserializeFromBinary creates the concrete type from the bytes alone, so the cast
			// succeeds.
			ArchiveFileResourceMap read = (ArchiveFileResourceMap)BaseEntity.DeserializeFromBinary(map.SerializeToBinary());
			Assert.Equal(map, read);
			Assert.Equal(3, read.VersionNumber);

			// With only FolderPath set, the nullable fields come back null rather than as
			// defaults.
			ArchiveFileResourceMap empty = new ArchiveFileResourceMap() { FolderPath = FolderPathTypeEnum.Temp };
			read = (ArchiveFileResourceMap)BaseEntity.DeserializeFromBinary(empty.SerializeToBinary());
			Assert.Equal(empty, read);
			Assert.Null(read.Alias);
			Assert.Null(read.FileId);
			Assert.Null(read.CanBeDeleted);
			// Bytes not written by SerializeToBinary are rejected with a SerializationException.
			Assert.Throws<SerializationException>(() => BaseEntity.DeserializeFromBinary(BitConverter.GetBytes(12345)));
		}

		[Fact]
		public void XmlExchangeWithAttributesOrElements()
		{
			ArchiveFileResourceMap map = Stored();
			string xml = map.SerializeToXml();
			// The default XML uses the class name as the root element, with Id as its first
			// attribute.
			Assert.StartsWith("<" + ArchiveFileResourceMap.CLASS_NAME + " Id=\"42\"", xml);
			ArchiveFileResourceMap read = (ArchiveFileResourceMap)BaseEntity.DeserializeFromXml(xml);
			Assert.Equal(map, read);
			Assert.Equal(3, read.VersionNumber);
			// An unknown root element name is rejected rather than skipped.
			Assert.Throws<SerializationException>(() => BaseEntity.DeserializeFromXml("<Unknown Id=\"1\" />"));

			XmlSerializationConfig elements = new XmlSerializationConfig();
			// This configuration writes all seven fields as child elements instead of attributes.
			foreach (string fieldName in new[] { "Id", "VersionNumber", "Alias", "CanBeDeleted", "DateCreated", "FileId", "FolderPath" })
			{
				elements.AddFieldSerialization(fieldName, new ElementXmlSerializationConfig());
			}
			// An empty Alias survives the element form as an empty string, not null.
			map.Alias = string.Empty;
			xml = map.SerializeToXml(elements);
			read = (ArchiveFileResourceMap)BaseEntity.DeserializeFromXml(xml);
			Assert.Equal(string.Empty, read.Alias);
			Assert.Equal(map, read);

			// The writers used when aggregated entities are collected write the same fields.
			Assert.Equal(xml, map.SerializeToXml(elements, new Dictionary<string, BaseEntityToSerialize>()));
			Assert.Equal(map.SerializeToXml(), map.SerializeToXml(map.GetDefaultXmlSerializationConfiguration(), new Dictionary<string, BaseEntityToSerialize>()));
		}

		[Fact]
		public void SetFieldValueFillsEachFieldFromItsText()
		{
			ArchiveFileResourceMap map = new ArchiveFileResourceMap();
			// Each value is parsed from text by the field's type, and FolderPath is parsed by its
			// enum name.
			map.SetFieldValue("Alias", "alias");
			map.SetFieldValue("CanBeDeleted", "True");
			map.SetFieldValue("DateCreated", "03/14/2020 09:05:01.1234567");
			map.SetFieldValue("FileId", "file");
			map.SetFieldValue("FolderPath", "SQLFileStream");

			Assert.Equal("alias", map.Alias);
			Assert.True(map.CanBeDeleted);
			// The seven fractional digits in the text, 1234567, become 1234567 ticks, which is
			// 0.1234567 seconds.
			Assert.Equal(new DateTime(2020, 3, 14, 9, 5, 1).AddTicks(1234567), map.DateCreated);
			Assert.Equal("file", map.FileId);
			Assert.Equal(FolderPathTypeEnum.SQLFileStream, map.FolderPath);
		}

		[Fact]
		public void EqualsFollowsComparisonOptionsAndEqualMapsHashAlike()
		{
			ArchiveFileResourceMap map = Stored();
			// other differs from map in Id (43 against 42) and in Alias, so the default Equals
			// fails.
			ArchiveFileResourceMap other = map.Clone(false);
			other.Id = 43;
			other.Alias = "other";
			BaseEntityComparisonOptions fileOnly = new BaseEntityComparisonOptions() { PropertiesToCompare = { "FileId", "Id" } };
			BaseEntityComparisonOptions all = new BaseEntityComparisonOptions() { CompareAllValues = true };

			Assert.False(map.Equals(other));
			Assert.True(map.Equals(other, new BaseEntityComparisonOptionsCollection() { { typeof(ArchiveFileResourceMap), fileOnly } }));
			Assert.False(map.Equals(other, new BaseEntityComparisonOptionsCollection() { { typeof(ArchiveFileResourceMap), all } }));
			// Even with Alias matched, comparing all values still fails because the Ids differ.
			other.Alias = map.Alias;
			Assert.False(map.Equals(other, new BaseEntityComparisonOptionsCollection() { { typeof(ArchiveFileResourceMap), all } }));
			Assert.True(map.Equals(other, null, (source, target) => false));

			HashSet<ArchiveFileResourceMap> set = new HashSet<ArchiveFileResourceMap>() { map };
			// A clone hashes like the original, so the set finds it.
			Assert.Contains(map.Clone(false), set);
		}
	}
}
