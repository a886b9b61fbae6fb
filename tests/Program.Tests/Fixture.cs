using System;
using System.Collections.Generic;
using System.IO;
using ClosedXML.Excel;
using Microsoft.Data.Sqlite;
using Xunit;

// GX_DB names the database for the whole process: the tests run one at a time.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace Program.Tests
{
	// A database made from db/schema.sql with the rows of a test, named by GX_DB while the test runs.
	public sealed class Db : IDisposable
	{
		// Employee 1 (cargo 1) on calendar CAL: holiday Wednesday 5 March 2025, Sundays are not leave days.
		public const string Base = @"
			INSERT INTO Parametr VALUES ('DTrabajo', 'Mensuales', 0, 20), ('DTrabajo', 'Jornaleros', 0, 24);
			INSERT INTO CalFeria VALUES ('CAL', 'General', 'N', 1), ('V41', 'Variable 4+1', 'N', 0);
			INSERT INTO CalFerDi VALUES ('CAL', '2025-03-05', 0), ('V41', '2025-03-05', 0);
			INSERT INTO Funciona VALUES (1, 'A'), (2, 'A');
			INSERT INTO CargosFu VALUES (1, 1, '2020-01-01', '2024-01-01', NULL, 1, 'M', 0, 8, 'CAL'), (2, 1, '2020-01-01', '2024-01-01', NULL, 1, 'M', 0, 8, 'V41');
			INSERT INTO TipoLice VALUES ('LA', 'Licencia anual', 'LA', 0, 'LA', 'N', '', 0), ('EST', 'Estudio', 'OT', 10, 'DC', 'N', '', 0);";

		/// <summary>
		/// Each Db gets its own file, so no rows carry over between tests.
		/// </summary>
		private readonly string file = Path.Combine( Path.GetTempPath( ), "gx-" + Guid.NewGuid( ) + ".db" );

		public Db( string rows = Base )
		{
			// Preferences.DatabaseFile reads GX_DB, so the code under test opens this file.
			Environment.SetEnvironmentVariable( "GX_DB", file );
			// The schema and the test's rows run as one batch.
			Execute( File.ReadAllText( Path.Combine( Root, "db", "schema.sql" ) ) + rows );
		}

		public static string Root
		{
			get
			{
				string dir = AppContext.BaseDirectory;
				// Walks up from the build output to the folder holding Program.sln. If none holds
				// it, dir becomes null and Path.Combine throws.
				while ( ! File.Exists( Path.Combine( dir, "Program.sln" ) ) )
					dir = Path.GetDirectoryName( dir );
				return dir;
			}
		}

		public void Execute( string sql )
		{
			using SqliteConnection connection = new SqliteConnection( "Data Source=" + file + ";Pooling=False" );
			connection.Open( );
			using SqliteCommand command = connection.CreateCommand( );
			command.CommandText = sql;
			command.ExecuteNonQuery( );
		}

		// The rows of a query, each as its columns' texts joined by "|".
		public List<string> Rows( string sql )
		{
			using SqliteConnection connection = new SqliteConnection( "Data Source=" + file + ";Pooling=False" );
			connection.Open( );
			using SqliteCommand command = connection.CreateCommand( );
			command.CommandText = sql;
			using SqliteDataReader reader = command.ExecuteReader( );
			List<string> rows = new List<string>( );
			while ( reader.Read( ) )
			{
				string[] values = new string[reader.FieldCount];
				for ( int i = 0; i < values.Length; i++ )
					values[i] = Convert.ToString( reader.GetValue( i ) );
				rows.Add( string.Join( "|", values ) );
			}
			return rows;
		}

		// An .xlsx file with these rows on its first sheet.
		public static string Sheet( params object[][] rows )
		{
			string path = Path.Combine( Path.GetTempPath( ), "plan-" + Guid.NewGuid( ) + ".xlsx" );
			using XLWorkbook book = new XLWorkbook( );
			IXLWorksheet sheet = book.AddWorksheet( "Plan" );
			for ( int r = 0; r < rows.Length; r++ )
				for ( int c = 0; c < rows[r].Length; c++ )
					sheet.Cell( r + 1, c + 1 ).Value = XLCellValue.FromObject( rows[r][c] );
			book.SaveAs( path );
			return path;
		}

		public void Dispose( )
		{
			File.Delete( file );
		}
	}
}
