// Stand-in for the GeneXus runtime: cursor definitions and the cursors that run them.
using System;
using GeneXus.Data.ADO;
using Microsoft.Data.Sqlite;

namespace GeneXus.Data.NTier.ADO
{
	public class CursorDef
	{
		// A query, as GeneXus generates it for a For Each.
		public CursorDef( string name, string stmt, bool currentOf, int errMask, bool hasNested, IDataStoreHelper parent, Object[] parms, int blockSize, int cacheFrequency, bool hold, bool forFirst )
		{
			Stmt = stmt;
			Parms = parms;
		}

		// A statement: insert, update or delete.
		public CursorDef( string name, string stmt, int errMask, Object[] parms )
		{
			Stmt = stmt;
			Parms = parms;
		}

		public string Stmt { get; }
		public Object[] Parms { get; }
	}

	public abstract class Cursor : ICursor
	{
		public const int Row = 0;
		public const int EndOfRows = 101;
		public const int DuplicateKey = 1;

		protected readonly CursorDef def;
		protected GxCommand command;
		private IDataStoreHelper helper;
		private int index;
		private Object[] buffers;

		protected Cursor( CursorDef def )
		{
			this.def = def;
		}

		public int Status { get; protected set; }

		public abstract void execute( GxDataStore store, IDataStoreHelper helper, int index, Object[] parms, Object[] buffers );

		protected void Open( GxDataStore store, IDataStoreHelper helper, int index, Object[] parms, Object[] buffers )
		{
			close( );
			this.helper = helper;
			this.index = index;
			this.buffers = buffers;
			command = new GxCommand( store, def.Stmt, def.Parms );
			helper.setParameters( index, command, parms );
		}

		// Reads the next row into the buffers.
		public void readNext( )
		{
			if ( command.Read( ) )
			{
				helper.getResults( index, command, buffers );
				Status = Row;
			}
			else
			{
				Status = EndOfRows;
			}
		}

		public void close( )
		{
			command?.Dispose( );
			command = null;
		}
	}

	public class ForEachCursor : Cursor
	{
		public ForEachCursor( CursorDef def ) : base( def )
		{
		}

		public override void execute( GxDataStore store, IDataStoreHelper helper, int index, Object[] parms, Object[] buffers )
		{
			Open( store, helper, index, parms, buffers );
			readNext( );
		}
	}

	public class UpdateCursor : Cursor
	{
		public UpdateCursor( CursorDef def ) : base( def )
		{
		}

		// Runs the statement; a statement that gives back a value (a new identity) fills the buffers with it.
		public override void execute( GxDataStore store, IDataStoreHelper helper, int index, Object[] parms, Object[] buffers )
		{
			Open( store, helper, index, parms, buffers );
			try
			{
				readNext( );
				Status = Row;
			}
			catch ( SqliteException e ) when ( e.SqliteExtendedErrorCode == 1555 || e.SqliteExtendedErrorCode == 2067 )
			{
				Status = DuplicateKey;
			}
		}
	}
}
