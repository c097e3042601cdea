/*
 * Writes three file maps for one run, then reads them back through the repository: one by folder
 * and FileId, the deletable ones by a cutoff date, and two removed by FileId in one bulk call.
 * Each step prints the maps it handles through Describe, showing Id and version as they stand
 * after that call.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Fenlalio.Archive.Entities.Base;
using Fenlalio.CommonLibrary.Entities;

#endregion

namespace Fenlalio.Archive.Example
{
	/// <summary>
	/// Saves three maps, finds one, lists the deletable ones and deletes two in bulk.
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			// A suffix of the current second makes this run's FileIds differ from earlier runs',
			// so the lookup and the bulk delete match only this run's rows.
			string run = DateTime.Now.ToString("yyyyMMddHHmmss");
			ArchiveFileResourceMap[] maps = new ArchiveFileResourceMap[]
			{
				new ArchiveFileResourceMap() { FolderPath = FolderPathTypeEnum.Backup, FileId = "report-" + run, Alias = "report.pdf", DateCreated = new DateTime(2019, 5, 1), CanBeDeleted = true },
				new ArchiveFileResourceMap() { FolderPath = FolderPathTypeEnum.Backup, FileId = "scan-" + run, DateCreated = new DateTime(2021, 8, 9), CanBeDeleted = true },
				new ArchiveFileResourceMap() { FolderPath = FolderPathTypeEnum.Temp, FileId = "draft-" + run, Alias = "draft.docx", DateCreated = new DateTime(2018, 2, 3), CanBeDeleted = false }
			};
			foreach (ArchiveFileResourceMap map in maps)
			{
				map.Persist();
				Console.WriteLine("Saved:     " + Describe(map));
			}

			ArchiveFileResourceMap found = ArchiveFileResourceMap.Repository.GetFileResouceMapByTypeAndFileId(FolderPathTypeEnum.Backup, "scan-" + run);
			Console.WriteLine("Found:     " + Describe(found));

			foreach (ArchiveFileResourceMap map in ArchiveFileResourceMap.Repository.GetDeletableFileResouceMap(new DateTime(2020, 1, 1), null, null))
			{
				Console.WriteLine("Deletable: " + Describe(map));
			}

			// StringListDataRecord sends the two FileIds as a table with one column, Value.
			List<ArchiveFileResourceMap> deleted = ArchiveFileResourceMap.Repository.DeleteBulkResouceMapForFileIds(new StringListDataRecord(new string[] { "report-" + run, "draft-" + run }));
			foreach (ArchiveFileResourceMap map in deleted)
			{
				Console.WriteLine("Deleted:   " + Describe(map));
			}
		}

		private static string Describe(ArchiveFileResourceMap map)
		{
			// The scan map has no Alias, so its null prints as (none).
			return string.Format("#{0} v{1} {2} {3} alias={4} created={5:yyyy-MM-dd} deletable={6}", map.Id, map.VersionNumber, map.FolderPath, map.FileId, map.Alias ?? "(none)", map.DateCreated, map.CanBeDeleted);
		}
	}
}
