// Stand-in for the GeneXus runtime: the data provider that runs a procedure's cursors and fills its buffers.
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;

namespace GeneXus.Data.NTier
{
	public static class DataStoreUtil
	{
		// Datastores are made by the context on first use (GxContext.GetDataStore), so there is nothing to load ahead.
		public static void LoadDataStores( IGxContext context )
		{
		}
	}

	public interface IDataStoreHelper
	{
		ICursor[] getCursors( );
		void getResults( int cursor, IFieldGetter rslt, Object[] buf );
		void setParameters( int cursor, IFieldSetter stmt, Object[] parms );
		string getDataStoreName( );
	}

	public class DataStoreHelperBase
	{
		public virtual string getDataStoreName( )
		{
			return "Default";
		}

		public void setParameters( int cursor, IFieldSetter stmt, Object[] parms )
		{
			stmt.SetParameters( parms );
		}
	}

	public interface ICursor
	{
		int Status { get; }
		void execute( GxDataStore store, IDataStoreHelper helper, int index, Object[] parms, Object[] buffers );
		void readNext( );
		void close( );
	}

	public class ParDef
	{
		/// <summary>
		/// This stub keeps only the name and drops the type, length and decimals, which the GeneXus
		/// runtime uses to declare the parameter to the database.
		/// </summary>
		public ParDef( string name, GXType type, int length, int decimals )
		{
			Name = name;
		}

		public string Name { get; }
		// A nullable parameter takes two values: its is-null flag, then the value.
		public bool Nullable { get; set; }
	}

	public interface IFieldGetter
	{
		string getString( int col, int length );
		short getShort( int col );
		int getInt( int col );
		long getLong( int col );
		decimal getDecimal( int col );
		bool getBool( int col );
		DateTime getGXDate( int col );
		bool wasNull( int col );
		bool wasNull( );
	}

	public interface IFieldSetter
	{
		void SetParameters( Object[] parms );
	}

	public interface IDataStoreProvider
	{
		void execute( int cursor );
		void execute( int cursor, Object[] parms );
		void readNext( int cursor );
		int getStatus( int cursor );
		void close( int cursor );
	}

	public class DataStoreProvider : IDataStoreProvider
	{
		private readonly IDataStoreHelper helper;
		private readonly Object[][] buffers;
		private readonly ICursor[] cursors;
		private readonly GxDataStore store;

		public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
		{
			this.helper = helper;
			this.buffers = buffers;
			cursors = helper.getCursors( );
			store = (GxDataStore)context.GetDataStore( helper.getDataStoreName( ) );
		}

		public void execute( int cursor )
		{
			execute( cursor, new Object[0] );
		}

		public void execute( int cursor, Object[] parms )
		{
			cursors[cursor].execute( store, helper, cursor, parms, buffers[cursor] );
		}

		public void readNext( int cursor )
		{
			cursors[cursor].readNext( );
		}

		public int getStatus( int cursor )
		{
			return cursors[cursor].Status;
		}

		public void close( int cursor )
		{
			cursors[cursor].close( );
		}
	}
}
