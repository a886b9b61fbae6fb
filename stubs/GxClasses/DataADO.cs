// Stand-in for the GeneXus runtime: the Default datastore on SQLite, and the command that runs a cursor's SQL on it.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using GeneXus.Configuration;
using GeneXus.Data.NTier;
using Microsoft.Data.Sqlite;

namespace GeneXus.Data.ADO
{
	// One connection per context and datastore, opened on first use inside a transaction.
	public class GxDataStore : IGxDataStore
	{
		private SqliteConnection connection;
		private SqliteTransaction transaction;

		public GxDataStore( string name )
		{
			Name = name;
		}

		public string Name { get; }
		public SmartCacheProvider SmartCacheProvider { get; } = new SmartCacheProvider( );

		public SqliteCommand CreateCommand( )
		{
			// This stub gives a database only to the datastore named Default and throws for any
			// other, while the GeneXus runtime connects each configured datastore to its own
			// database.
			if ( ! string.Equals( Name, "Default", StringComparison.OrdinalIgnoreCase ) )
				throw new InvalidOperationException( "El datastore " + Name + " no tiene base de datos" );
			if ( connection == null )
			{
				SqliteConnectionStringBuilder settings = new SqliteConnectionStringBuilder { DataSource = Preferences.DatabaseFile, Mode = SqliteOpenMode.ReadWrite, Pooling = false };
				connection = new SqliteConnection( settings.ToString( ) );
				connection.Open( );
				connection.CreateFunction( "YEAR", ( string date ) => date == null ? (int?)null : GxCommand.ToDate( date ).Year );
			}
			transaction ??= connection.BeginTransaction( deferred: true );
			SqliteCommand command = connection.CreateCommand( );
			command.Transaction = transaction;
			return command;
		}

		public void Commit( )
		{
			transaction?.Commit( );
			EndTransaction( );
		}

		public void Rollback( )
		{
			transaction?.Rollback( );
			EndTransaction( );
		}

		public void Close( )
		{
			EndTransaction( );
			connection?.Dispose( );
			connection = null;
		}

		private void EndTransaction( )
		{
			transaction?.Dispose( );
			transaction = null;
		}
	}

	// Runs a cursor's SQL, written in SQL Server's dialect, changing only what SQLite lacks.
	public class GxCommand : IFieldSetter, IFieldGetter, IDisposable
	{
		private static readonly Regex noLock = new Regex( @"\s*WITH\s*\(\s*NOLOCK\s*\)", RegexOptions.IgnoreCase );
		private static readonly Regex top = new Regex( @"^\s*SELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase );
		private readonly SqliteCommand command;
		private readonly Object[] parDefs;
		private SqliteDataReader reader;
		private bool lastWasNull;

		public GxCommand( GxDataStore store, string stmt, Object[] parDefs )
		{
			command = store.CreateCommand( );
			command.CommandText = Translate( stmt );
			this.parDefs = parDefs;
		}

		/// <summary>
		/// The GeneXus runtime sends a cursor's SQL to its database as generated, but this stub
		/// rewrites it for SQLite, so "SELECT TOP 1 a FROM t WITH (NOLOCK)" runs as "SELECT a FROM
		/// t LIMIT 1"; TOP is matched only at the start of the statement.
		/// </summary>
		private static string Translate( string stmt )
		{
			string sql = noLock.Replace( stmt, "" );
			Match topRows = top.Match( sql );
			if ( topRows.Success )
				sql = "SELECT " + sql.Substring( topRows.Length ).TrimEnd( ) + " LIMIT " + topRows.Groups[1].Value;
			return sql.Replace( "SCOPE_IDENTITY()", "last_insert_rowid()" );
		}

		internal static DateTime ToDate( string text )
		{
			return DateTime.Parse( text, CultureInfo.InvariantCulture ).Date;
		}

		public void SetParameters( Object[] parms )
		{
			int next = 0;
			foreach ( ParDef par in parDefs )
			{
				bool isNull = par.Nullable && (bool)parms[next++];
				object value = parms[next++];
				command.Parameters.AddWithValue( par.Name, isNull ? DBNull.Value : ToDb( value ) );
			}
		}

		private static object ToDb( object value )
		{
			switch ( value )
			{
				case string text:
					return text.TrimEnd( );
				case DateTime date:
					return date == DateTime.MinValue ? DBNull.Value : date.ToString( "yyyy-MM-dd", CultureInfo.InvariantCulture );
				case decimal number:
					return (double)number;
				case bool flag:
					return flag ? 1 : 0;
				default:
					return value;
			}
		}

		public bool Read( )
		{
			reader ??= command.ExecuteReader( );
			return reader.Read( );
		}

		private object Value( int col )
		{
			lastWasNull = reader.IsDBNull( col - 1 );
			return lastWasNull ? null : reader.GetValue( col - 1 );
		}

		public string getString( int col, int length )
		{
			return Convert.ToString( Value( col ), CultureInfo.InvariantCulture ) ?? "";
		}

		public short getShort( int col )
		{
			return Convert.ToInt16( Value( col ) ?? 0, CultureInfo.InvariantCulture );
		}

		public int getInt( int col )
		{
			return Convert.ToInt32( Value( col ) ?? 0, CultureInfo.InvariantCulture );
		}

		public long getLong( int col )
		{
			return Convert.ToInt64( Value( col ) ?? 0, CultureInfo.InvariantCulture );
		}

		public decimal getDecimal( int col )
		{
			return Convert.ToDecimal( Value( col ) ?? 0, CultureInfo.InvariantCulture );
		}

		public bool getBool( int col )
		{
			return Convert.ToInt64( Value( col ) ?? 0, CultureInfo.InvariantCulture ) != 0;
		}

		public DateTime getGXDate( int col )
		{
			object value = Value( col );
			return value == null ? DateTime.MinValue : ToDate( Convert.ToString( value, CultureInfo.InvariantCulture ) );
		}

		public bool wasNull( int col )
		{
			return reader.IsDBNull( col - 1 );
		}

		public bool wasNull( )
		{
			return lastWasNull;
		}

		public void Dispose( )
		{
			reader?.Dispose( );
			command.Dispose( );
		}
	}
}
