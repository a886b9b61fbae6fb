// Stand-in for the GeneXus runtime: the context a procedure runs in, its datastores and local date formats.
using System;
using System.Collections.Generic;
using System.Globalization;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;

namespace GeneXus.Application
{
	public interface IGxContext
	{
		short Gx_err { get; set; }
		LocalUtil localUtil { get; }
		IGxDataStore GetDataStore( string name );
		void SetDefaultTheme( string theme );
		void SetSubmitInitialConfig( IGxContext context );
		string GetMessage( string id, string language );
		void CommitDataStores( string callerName, IDataStoreProvider provider );
		void RollbackDataStores( string callerName, IDataStoreProvider provider );
		void CloseConnections( );
	}

	public class GxContext : IGxContext
	{
		private readonly Dictionary<string, GxDataStore> dataStores = new Dictionary<string, GxDataStore>( StringComparer.OrdinalIgnoreCase );
		private static readonly Dictionary<string, string> messages = new Dictionary<string, string>
		{
			{ "GXM_noupdate", "El registro no pudo ser grabado" }
		};

		public short Gx_err { get; set; }
		public LocalUtil localUtil { get; } = new LocalUtil( );

		public IGxDataStore GetDataStore( string name )
		{
			lock ( dataStores )
			{
				if ( ! dataStores.TryGetValue( name, out GxDataStore store ) )
				{
					store = new GxDataStore( name );
					dataStores[name] = store;
				}
				return store;
			}
		}

		// The stand-in has no themes: pages are not rendered here.
		public void SetDefaultTheme( string theme )
		{
		}

		// A submitted procedure runs on its own context, which reads the same settings as the caller's.
		public void SetSubmitInitialConfig( IGxContext context )
		{
		}

		public string GetMessage( string id, string language )
		{
			return messages.TryGetValue( id, out string text ) ? text : id;
		}

		public void CommitDataStores( string callerName, IDataStoreProvider provider )
		{
			foreach ( GxDataStore store in dataStores.Values )
				store.Commit( );
		}

		public void RollbackDataStores( string callerName, IDataStoreProvider provider )
		{
			foreach ( GxDataStore store in dataStores.Values )
				store.Rollback( );
		}

		public void CloseConnections( )
		{
			foreach ( GxDataStore store in dataStores.Values )
				store.Close( );
		}
	}

	public class LocalUtil
	{
		// Format 2 is day/month/year, with a year of 2 or 4 digits.
		public DateTime CToD( string text, int format )
		{
			string[] formats = { "d/M/yyyy", "d/M/yy" };
			if ( DateTime.TryParseExact( (text ?? "").Trim( ), formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date ) )
				return date;
			return DateTime.MinValue;
		}

		public DateTime YMDToD( int year, int month, int day )
		{
			try
			{
				return new DateTime( year, month, day );
			}
			catch ( ArgumentOutOfRangeException )
			{
				return DateTime.MinValue;
			}
		}

		public string DToC( DateTime date, int format, string separator )
		{
			if ( date == DateTime.MinValue )
				return "";
			return date.ToString( "dd" + separator + "MM" + separator + "yy", CultureInfo.InvariantCulture );
		}
	}
}
