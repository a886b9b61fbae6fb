// Stand-in for the GeneXus runtime: the settings the datastores read.
using System;

namespace GeneXus.Configuration
{
	public static class Preferences
	{
		// The Default datastore is the SQLite file that GX_DB names, gx.db in the working folder when unset.
		public static string DatabaseFile
		{
			get
			{
				string file = Environment.GetEnvironmentVariable( "GX_DB" );
				return string.IsNullOrEmpty( file ) ? "gx.db" : file;
			}
		}
	}
}
