/*
 * Exercises the map repository end to end against a database table. Each test writes maps through
 * Persist, Delete or BulkCUD, reads them back through GetById, GetAll and the filtered queries,
 * and compares either whole maps or their Id sequences. The constructor empties the table first,
 * so the counts and orders asserted below only see rows made by that test. Stored combines a
 * sample with an insert, and Ids reduces results to their Ids in order. Inserts start the version
 * at 1, each save raises it by one, and conflicting stale saves are expected to throw
 * DBConcurrencyException.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fenlalio.Archive.Entities.Base;
using Fenlalio.CommonLibrary.Entities;
using Microsoft.SqlServer.Server;
using Xunit;

#endregion

namespace Fenlalio.Archive.Entities.Tests
{
	/// <summary>
	/// Persistence and queries of maps against the PostgreSQL stand-in; each test starts from an
	/// empty table.
	/// </summary>
	public class ArchiveFileResourceMapRepositoryTests
	{
		#region Constructors

		/// <summary>
		/// xUnit builds a new instance for every fact, so this cleanup runs before each test.
		/// </summary>
		public ArchiveFileResourceMapRepositoryTests()
		{
			// Deletes each existing row through the entity itself rather than through a bulk call.
			foreach (ArchiveFileResourceMap map in Repository.GetAll())
			{
				map.Delete();
			}
		}

		#endregion

		#region Helper Methods

		private static ArchiveFileResourceMapRepository Repository
		{
			get { return ArchiveFileResourceMap.Repository; }
		}

		/// <summary>
		/// Inserts a Backup-folder sample and returns the same instance, whose Id and version
		/// Persist has filled in.
		/// </summary>
		private static ArchiveFileResourceMap Stored(string fileId, string alias)
		{
			ArchiveFileResourceMap map = ArchiveFileResourceMapTests.Sample(fileId, alias);
			map.Persist();
			return map;
		}

		/// <summary>
		/// Keeps enumeration order, so comparing arrays of Ids checks order as well as membership.
		/// </summary>
		private static long[] Ids(IEnumerable<ArchiveFileResourceMap> maps)
		{
			return maps.Select(map => map.Id).ToArray();
		}

		#endregion

		#region Save & Delete

		[Fact]
		public void PersistInsertsANewMapAndThenUpdatesIt()
		{
			ArchiveFileResourceMap map = ArchiveFileResourceMapTests.Sample("file-1", null);
			// The first save inserts the row, giving a positive Id and version 1 and clearing the
			// dirty-property list.
			map.Persist();
			Assert.True(map.Id > 0);
			Assert.Equal(1, map.VersionNumber);
			Assert.Empty(map.DirtyProperties);

			// A second save on the same instance updates the row, so the version becomes 2 and the
			// stored row equals the in-memory map.
			map.Alias = "second";
			map.Persist();
			Assert.Equal(2, map.VersionNumber);
			Assert.Equal(map, Repository.GetById(map.Id));

			// Clone(true) marks the copy as new, with a fresh Id and version 0, so Persist inserts
			// a second row instead of updating the first.
			ArchiveFileResourceMap copy = map.Clone(true);
			copy.Persist();
			Assert.Equal(2, Repository.GetAll().Count);
		}

		[Fact]
		public void LoadedMapIsUpdatedWithARisingVersion()
		{
			// The map being updated is a freshly loaded copy, not the inserted instance; setting
			// CanBeDeleted to null checks that the nullable column can be cleared.
			ArchiveFileResourceMap loaded = Repository.GetById(Stored("file-1", "first").Id);
			loaded.CanBeDeleted = null;
			loaded.Persist();

			ArchiveFileResourceMap reloaded = Repository.GetById(loaded.Id);
			Assert.Equal(2, reloaded.VersionNumber);
			Assert.Null(reloaded.CanBeDeleted);
		}

		[Fact]
		public void StaleSaveMergesOtherFieldsAndRefusesTheSameField()
		{
			long id = Stored("file-1", null).Id;
			// All three copies are loaded at version 1; first then saves a change to CanBeDeleted
			// and raises the row to version 2.
			ArchiveFileResourceMap first = Repository.GetById(id);
			ArchiveFileResourceMap second = Repository.GetById(id);
			ArchiveFileResourceMap third = Repository.GetById(id);

			first.CanBeDeleted = false;
			first.Persist();
			// Alias was null before the change and is still null in the stored row.
			second.Alias = "second";
			// Although second is stale, it changed only Alias, which nobody else touched, so its
			// change is merged: the stored row carries both changes at version 3.
			second.Persist();
			ArchiveFileResourceMap stored = Repository.GetById(id);
			Assert.Equal("second", stored.Alias);
			Assert.False(stored.CanBeDeleted);
			Assert.Equal(3, stored.VersionNumber);

			// third is also stale and changes Alias, which second already changed, so the save is
			// refused and the row stays exactly as stored at version 3.
			third.Alias = "third";
			Assert.Throws<DBConcurrencyException>(() => third.Persist());
			Assert.Equal(stored, Repository.GetById(id));
			Assert.Equal(3, Repository.GetById(id).VersionNumber);
		}

		[Fact]
		public void DeleteRemovesTheRow()
		{
			ArchiveFileResourceMap map = Stored("file-1", "alias");
			map.Delete();
			// GetById on a removed Id yields null rather than throwing.
			Assert.Null(Repository.GetById(map.Id));
		}

		#endregion

		#region Queries

		[Fact]
		public void GetByIdWithOrWithoutAuditFieldsAndGetAll()
		{
			ArchiveFileResourceMap map = Stored("file-1", "alias");
			// A second row with the same alias makes the GetAll count distinguish rows by Id, not
			// alias.
			Stored("file-2", "alias");

			ArchiveFileResourceMap plain = Repository.GetById(map.Id);
			Assert.Equal(map, plain);
			// A plain read leaves CreatedOn null, while passing true also loads CreatedOn and
			// UpdatedOn; both reads equal the inserted map.
			Assert.Null(plain.CreatedOn);
			ArchiveFileResourceMap audited = Repository.GetById(map.Id, true);
			Assert.Equal(map, audited);
			Assert.NotNull(audited.CreatedOn);
			Assert.NotNull(audited.UpdatedOn);
			Assert.Equal(2, Repository.GetAll().Count);
			Assert.NotNull(Repository.GetAll(true)[0].CreatedOn);
		}

		[Fact]
		public void BulkLoadReturnsTheRowsOfTheIdsFromStartToEnd()
		{
			long[] ids = Ids(new[] { Stored("file-1", "a"), Stored("file-2", "b"), Stored("file-3", "c"), Stored("file-4", "d") });
			// The wanted list names the fourth, first and second rows, out of order.
			EntityIdListDataRecord wanted = new EntityIdListDataRecord(new[] { ids[3], ids[0], ids[1] });

			// The matches sorted by Id are ids[0], ids[1], ids[3]; start 2 and end 3 pick the
			// second and third of these, ids[1] and ids[3]. Positions are therefore 1-based and
			// inclusive, and results follow Id order rather than list order.
			Assert.Equal(new[] { ids[1], ids[3] }, Ids(Repository.BulkLoad(wanted, 2, 3)));
			// Null start and end return every match.
			Assert.Equal(new[] { ids[0], ids[1], ids[3] }, Ids(Repository.BulkLoad(wanted, null, null, true)));
		}

		[Fact]
		public void GetFileResouceMapByTypeAndFileIdFindsThatMapOrNull()
		{
			// Two maps share file-1 and differ only in folder type, so the lookup must match on
			// both type and file id.
			ArchiveFileResourceMap backup = Stored("file-1", "backup");
			ArchiveFileResourceMap temp = ArchiveFileResourceMapTests.Sample("file-1", "temp");
			temp.FolderPath = FolderPathTypeEnum.Temp;
			temp.Persist();

			Assert.Equal(temp, Repository.GetFileResouceMapByTypeAndFileId(FolderPathTypeEnum.Temp, "file-1"));
			Assert.Equal(backup, Repository.GetFileResouceMapByTypeAndFileId(FolderPathTypeEnum.Backup, "file-1", true));
			// No match yields null.
			Assert.Null(Repository.GetFileResouceMapByTypeAndFileId(FolderPathTypeEnum.Temp, "file-2"));
		}

		[Fact]
		public void GetFileResouceMapForFileIdsKeepsTheFolderType()
		{
			ArchiveFileResourceMap first = Stored("file-1", "a");
			Stored("file-2", "b");
			ArchiveFileResourceMap temp = ArchiveFileResourceMapTests.Sample("file-3", "c");
			temp.FolderPath = FolderPathTypeEnum.Temp;
			temp.Persist();
			// file-3 is stored only in Temp and file-2 is not requested, so each folder type
			// returns a single map.
			StringListDataRecord fileIds = new StringListDataRecord(new[] { "file-1", "file-3" });

			Assert.Equal(new[] { first.Id }, Ids(Repository.GetFileResouceMapForFileIds(FolderPathTypeEnum.Backup, fileIds)));
			Assert.Equal(new[] { temp.Id }, Ids(Repository.GetFileResouceMapForFileIds(FolderPathTypeEnum.Temp, fileIds, true)));
			// A null id list gives an empty result rather than an exception.
			Assert.Empty(Repository.GetFileResouceMapForFileIds(FolderPathTypeEnum.Backup, null));
		}

		[Fact]
		public void GetDeletableFileResouceMapFiltersByDateAndPages()
		{
			List<ArchiveFileResourceMap> deletable = new List<ArchiveFileResourceMap>();
			// Three deletable maps are created a year apart, and an older map that is not
			// deletable is added after them.
			for (int year = 2001; year <= 2003; year++)
			{
				ArchiveFileResourceMap map = ArchiveFileResourceMapTests.Sample("file-" + year, null);
				map.DateCreated = new DateTime(year, 1, 1);
				map.Persist();
				deletable.Add(map);
			}
			ArchiveFileResourceMap kept = ArchiveFileResourceMapTests.Sample("file-kept", null);
			kept.CanBeDeleted = false;
			kept.DateCreated = new DateTime(2000, 1, 1);
			kept.Persist();

			// The cutoff falls between the second and third creation dates, so only the first two
			// come back; kept is older still but is excluded because CanBeDeleted is false.
			Assert.Equal(Ids(deletable.Take(2)), Ids(Repository.GetDeletableFileResouceMap(new DateTime(2002, 6, 1), null, null)));
			// With no cutoff, positions 2 through 3 of the three deletable maps are the last two.
			Assert.Equal(Ids(deletable.Skip(1)), Ids(Repository.GetDeletableFileResouceMap(null, 2, 3, true)));
		}

		[Fact]
		public void DeleteBulkResouceMapForFileIdsDeletesAndReturnsThem()
		{
			ArchiveFileResourceMap first = Stored("file-1", "a");
			ArchiveFileResourceMap second = Stored("file-2", "b");
			ArchiveFileResourceMap kept = Stored("file-3", "c");

			List<ArchiveFileResourceMap> deleted = Repository.DeleteBulkResouceMapForFileIds(new StringListDataRecord(new[] { "file-1", "file-2" }));
			// The returned maps are sorted by Id before comparing; only file-3 remains in the
			// table afterwards.
			Assert.Equal(new[] { first, second }, deleted.OrderBy(map => map.Id));
			Assert.Equal(new[] { kept.Id }, Ids(Repository.GetAll()));
		}

		#endregion

		#region Bulk

		[Fact]
		public void BulkCUDInsertsUpdatesAndDeletesInOneCall()
		{
			ArchiveFileResourceMap updated = Stored("file-1", "old");
			ArchiveFileResourceMap deleted = Stored("file-2", "b");
			// withoutAlias has null FileId and Alias, so nulls pass through the bulk insert path.
			ArchiveFileResourceMap withoutAlias = ArchiveFileResourceMapTests.Sample(null, null);
			ArchiveFileResourceMap inserted = ArchiveFileResourceMapTests.Sample("file-4", "d");
			updated.Alias = "new";

			Repository.BulkCUD(new[] { withoutAlias, inserted }, new[] { updated }, new[] { deleted.Id });

			// BulkCUD writes versions and Ids back into the passed instances: the update reaches
			// version 2 and the inserts version 1.
			Assert.Equal(2, updated.VersionNumber);
			Assert.Equal(1, inserted.VersionNumber);
			// GetAll returns rows in Id order: the updated row first, then the two inserts in the
			// order given, with the deleted row gone.
			Assert.Equal(new[] { updated.Id, withoutAlias.Id, inserted.Id }, Ids(Repository.GetAll()));
			Assert.Equal(new[] { updated, withoutAlias, inserted }, Repository.GetAll());
		}

		[Fact]
		public void BulkCUDWithAStaleVersionWritesNothing()
		{
			// stale and fresh both start at version 1, and fresh is saved to version 2 before
			// stale is changed.
			ArchiveFileResourceMap stale = Repository.GetById(Stored("file-1", "a").Id);
			ArchiveFileResourceMap fresh = Repository.GetById(stale.Id);
			fresh.Alias = "fresh";
			fresh.Persist();
			stale.CanBeDeleted = false;

			Assert.Throws<DBConcurrencyException>(() => Repository.BulkCUD(new[] { ArchiveFileResourceMapTests.Sample("file-2", "b") }, new[] { stale }, new long[0]));
			// Only fresh remains, so the insert in the failed call was not kept either: the whole
			// call writes nothing.
			Assert.Equal(new[] { fresh }, Repository.GetAll());
		}

		[Fact]
		public void UpdateTableNumbersItsRowsFromZeroOnEveryPass()
		{
			IEnumerable<SqlDataRecord> table = new ArchiveFileResourceMapUpdateTable(new[] { ArchiveFileResourceMapTests.Sample("file-1", "a"), ArchiveFileResourceMapTests.Sample("file-2", "b") });

			// Ordinal 7 of each record is a row index that restarts at 0 on each enumeration, so
			// the table gives the same numbers when read twice.
			Assert.Equal(new[] { 0, 1 }, table.Select(record => record.GetInt32(7)));
			Assert.Equal(new[] { 0, 1 }, table.Select(record => record.GetInt32(7)));
		}

		#endregion
	}
}
