/*
 * Folder kinds for archive file maps, which the repository code sends to the database as integer
 * values.
 */
namespace Fenlalio.Archive.Entities.Base
{
    /// <summary>
    /// Folder archive types
    /// </summary>
    public enum FolderPathTypeEnum
    {
        /// <summary>
        /// Values are implicit and start at 0 in declaration order, so inserting or reordering
        /// members changes the numbers stored.
        /// </summary>
        Any,
        AssemblyStorage,
        Backup,
        File,
        Public,
        Temp,
        SQL,
        SQLFileStream,
        UnusedStorage,
        AsyncStorage
    }
}
