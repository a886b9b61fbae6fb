/*
 * Reads the value stored in FunAtrVa for one employee and one attribute id. It returns an empty
 * string when no such row exists. The keys arrive as ref parameters and go back unchanged, and the
 * third ref parameter is replaced by the value found. One keyed query is opened and only its first
 * row is used. pfunatrvalores__default supplies the SQL and the column mapping into the buffers
 * registered in initialize.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	public class pfunatrvalores : GXProcedure
	{
		public pfunatrvalores( )
		{
			context = new GeneXus.Application.GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_MASTER = context.GetDataStore( "TELLAVIO_MASTER");
			dsMaster = context.GetDataStore( "Master");
			dsDefault = context.GetDataStore( "Default");
			IsMain = true ;
			context.SetDefaultTheme("GenteagCarmine");
		}

		public pfunatrvalores( IGxContext context )
		{
			this.context = context;
			IsMain = false ;
			dsTELLAVIO_MASTER = context.GetDataStore( "TELLAVIO_MASTER");
			dsMaster = context.GetDataStore( "Master");
			dsDefault = context.GetDataStore( "Default");
		}

		/// <summary>
		/// The incoming value in aP2_FunAValor is never read, because executePrivate overwrites it
		/// before the query. Only the two keys act as input.
		/// </summary>
		public void execute( ref int aP0_FunId ,
		                     ref short aP1_FunAId ,
		                     ref string aP2_FunAValor )
		{
			this.A81FunId = aP0_FunId;
			this.A1420FunAId = aP1_FunAId;
			this.AV8FunAValor = aP2_FunAValor;
			initialize();
			executePrivate();
			aP0_FunId=this.A81FunId;
			aP1_FunAId=this.A1420FunAId;
			aP2_FunAValor=this.AV8FunAValor;
		}

		/// <summary>
		/// Synchronous form that returns the value. The third ref argument is a private field, so
		/// only the two keys need to be passed.
		/// </summary>
		public string executeUdp( ref int aP0_FunId ,
		                          ref short aP1_FunAId )
		{
			this.execute(ref aP0_FunId, ref aP1_FunAId, ref aP2_FunAValor);
			return AV8FunAValor ;
		}

		/// <summary>
		/// Queues the lookup on a new instance. The ref parameters receive this instance's fields
		/// at once, not the result of the queued instance.
		/// </summary>
		public void executeSubmit( ref int aP0_FunId ,
		                           ref short aP1_FunAId ,
		                           ref string aP2_FunAValor )
		{
			pfunatrvalores objpfunatrvalores;
			objpfunatrvalores = new pfunatrvalores();
			objpfunatrvalores.A81FunId = aP0_FunId;
			objpfunatrvalores.A1420FunAId = aP1_FunAId;
			objpfunatrvalores.AV8FunAValor = aP2_FunAValor;
			objpfunatrvalores.context.SetSubmitInitialConfig(context);
			objpfunatrvalores.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new
			            System.Threading.WaitCallback(executePrivateCatch)),objpfunatrvalores);
			aP0_FunId=this.A81FunId;
			aP1_FunAId=this.A1420FunAId;
			aP2_FunAValor=this.AV8FunAValor;
		}

		/// <summary>
		/// Thread-pool entry point for executeSubmit: writes any exception to the event log, then
		/// rethrows it.
		/// </summary>
		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pfunatrvalores)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("PlanCapacitacion", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// An empty string is the answer when no row matches.
			AV8FunAValor = "";
			/* Using cursor P00802 */
			pr_default.execute(0, new Object[] {A81FunId, A1420FunAId});
			while ( (pr_default.getStatus(0) != 101) )
			{
				A1423FunAValor = P00802_A1423FunAValor[0];
				// The null flag is stored, but the value is copied into the result whatever the
				// flag says.
				n1423FunAValor = P00802_n1423FunAValor[0];
				AV8FunAValor = A1423FunAValor;
				// FunId and FunAId together select the row, so the loop reads the first row and
				// stops.
				if (true) break;
			}
			pr_default.close(0);
			cleanup();
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections() ;
			}
			ExitApp();
		}

		protected void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// The buffer order must match the buf indexes 0 to 3 written by
		/// pfunatrvalores__default.getResults.
		/// </summary>
		public override void initialize( )
		{
			scmdbuf = "";
			P00802_A81FunId = new int[1] ;
			P00802_A1420FunAId = new short[1] ;
			P00802_A1423FunAValor = new string[] {""} ;
			P00802_n1423FunAValor = new bool[] {false} ;
			A1423FunAValor = "";
			pr_default = new DataStoreProvider(context, new pfunatrvalores__default(),
			                                   new Object[][] {
			                                   new Object[] {
			                                   P00802_A81FunId, P00802_A1420FunAId, P00802_A1423FunAValor, P00802_n1423FunAValor
			                                   }
			                                   }
			                                  );
			/* GeneXus formulas. */
			Gx_err = 0;
		}

		private short A1420FunAId ;
		private int A81FunId ;
		private string AV8FunAValor ;
		private string A1423FunAValor ;
		private string scmdbuf ;
		private bool n1423FunAValor ;
		private IDataStoreProvider pr_default ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private int[] P00802_A81FunId ;
		private short[] P00802_A1420FunAId ;
		private string[] P00802_A1423FunAValor ;
		private bool[] P00802_n1423FunAValor ;
		private int aP0_FunId ;
		private short aP1_FunAId ;
		private string aP2_FunAValor ;
	}

	public class pfunatrvalores__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
			new ForEachCursor(def[0])
			}
			;
		}

		/// <summary>
		/// Built once on the first getCursors call and shared by every instance.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] prmP00802;
				prmP00802 = new Object[] {
				new ParDef("@FunId",GXType.Int32,9,0) ,
				new ParDef("@FunAId",GXType.Int16,4,0)
				} ;
				def= new CursorDef[] {
					new CursorDef("P00802", "SELECT [FunId], [FunAId], [FunAValor] FROM [FunAtrVa] WITH (NOLOCK) WHERE [FunId] = @FunId and [FunAId] = @FunAId ORDER BY [FunId], [FunAId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00802,1,GxCacheFrequency.OFF,false,true )
				};
			}
		}

		public void getResults( int cursor ,
		                        IFieldGetter rslt ,
		                        Object[] buf )
		{
			switch ( cursor )
			{
			// The value is read with a maximum length of 100 characters, together with its null
			// flag.
			case 0 :
				((int[]) buf[0])[0] = rslt.getInt(1);
				((short[]) buf[1])[0] = rslt.getShort(2);
				((string[]) buf[2])[0] = rslt.getString(3, 100);
				((bool[]) buf[3])[0] = rslt.wasNull(3);
				return;
			}
		}

	}

}
