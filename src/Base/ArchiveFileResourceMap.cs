/*
 * Concrete, instantiable entity that adds nothing of its own: all fields, persistence, cloning and
 * serialization come from the abstract ArchiveFileResourceMapGenerated base.
 */
#region Using Directives

using Microsoft.Practices.EnterpriseLibrary.Data;
using Fenlalio.CommonLibrary.BaseObjects;
using Fenlalio.CommonLibrary.Entities;
using Fenlalio.CommonLibrary.Logging;
using Fenlalio.CommonLibrary.Serialization;
using Fenlalio.CommonLibrary.Utilities;
using Fenlalio.Archive.Entities;

#endregion

namespace Fenlalio.Archive.Entities.Base
{
	[global::System.SerializableAttribute()]
	public class ArchiveFileResourceMap : ArchiveFileResourceMapGenerated 
	{
		#region Constructors

		/// <summary>
		/// The constructor adds no setup, so a new instance starts with the base field defaults.
		/// </summary>
		public ArchiveFileResourceMap()
		{
		}
		
		#endregion
	}
}
