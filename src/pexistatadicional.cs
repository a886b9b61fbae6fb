/*
 * Looks up the id of a FunAtrib attribute from its exact description and its one-character type.
 * It returns 0 when no row matches. A single query ordered by FunAId is opened. Only its first row
 * is read, so when several rows share the description and type, the lowest id is returned.
 * pexistatadicional__default supplies the SQL and copies each column into the one-element buffers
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
	public class pexistatadicional : GXProcedure
	{
		public pexistatadicional( )
		{
			context = new GeneXus.Application.GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_MASTER = context.GetDataStore( "TELLAVIO_MASTER");
			dsMaster = context.GetDataStore( "Master");
			dsDefault = context.GetDataStore( "Default");
			IsMain = true ;
			context.SetDefaultTheme("GenteagCarmine");
		}

		public pexistatadicional( IGxContext context )
		{
			this.context = context;
			IsMain = false ;
			dsTELLAVIO_MASTER = context.GetDataStore( "TELLAVIO_MASTER");
			dsMaster = context.GetDataStore( "Master");
			dsDefault = context.GetDataStore( "Default");
		}

		/// <summary>
		/// The id is set to 0 before the query so that "not found" comes back as 0.
		/// </summary>
		public void execute( string aP0_FunADsc ,
		                     string aP1_FunATipo ,
		                     out short aP2_FunAId )
		{
			this.AV8FunADsc = aP0_FunADsc;
			this.AV9FunATipo = aP1_FunATipo;
			this.AV10FunAId = 0 ;
			initialize();
			executePrivate();
			aP2_FunAId=this.AV10FunAId;
		}

		/// <summary>
		/// Synchronous form that returns the id directly.
		/// </summary>
		public short executeUdp( string aP0_FunADsc ,
		                         string aP1_FunATipo )
		{
			this.execute(aP0_FunADsc, aP1_FunATipo, out aP2_FunAId);
			return AV10FunAId ;
		}

		/// <summary>
		/// Queues the lookup on a new instance. The out value is copied from this instance at once,
		/// before the queued instance has searched.
		/// </summary>
		public void executeSubmit( string aP0_FunADsc ,
		                           string aP1_FunATipo ,
		                           out short aP2_FunAId )
		{
			pexistatadicional objpexistatadicional;
			objpexistatadicional = new pexistatadicional();
			objpexistatadicional.AV8FunADsc = aP0_FunADsc;
			objpexistatadicional.AV9FunATipo = aP1_FunATipo;
			objpexistatadicional.AV10FunAId = 0 ;
			objpexistatadicional.context.SetSubmitInitialConfig(context);
			objpexistatadicional.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new
			            System.Threading.WaitCallback(executePrivateCatch)),objpexistatadicional);
			aP2_FunAId=this.AV10FunAId;
		}

		/// <summary>
		/// Thread-pool entry point for executeSubmit: writes any exception to the event log, then
		/// rethrows it.
		/// </summary>
		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pexistatadicional)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("PlanCapacitacion", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// 0 is the answer when the cursor returns no row.
			AV10FunAId = 0;
			/* Using cursor P007Z2 */
			pr_default.execute(0, new Object[] {AV8FunADsc, AV9FunATipo});
			while ( (pr_default.getStatus(0) != 101) )
			{
				A1420FunAId = P007Z2_A1420FunAId[0];
				A1421FunADsc = P007Z2_A1421FunADsc[0];
				A1422FunATipo = P007Z2_A1422FunATipo[0];
				AV10FunAId = A1420FunAId;
				// Leaves the loop after the first row, which holds the lowest FunAId because of
				// the ORDER BY.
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
		/// The buffer order must match the buf indexes written by
		/// pexistatadicional__default.getResults.
		/// </summary>
		public override void initialize( )
		{
			scmdbuf = "";
			P007Z2_A1420FunAId = new short[1] ;
			P007Z2_A1421FunADsc = new string[] {""} ;
			P007Z2_A1422FunATipo = new string[] {""} ;
			A1421FunADsc = "";
			A1422FunATipo = "";
			pr_default = new DataStoreProvider(context, new pexistatadicional__default(),
			                                   new Object[][] {
			                                   new Object[] {
			                                   P007Z2_A1420FunAId, P007Z2_A1421FunADsc, P007Z2_A1422FunATipo
			                                   }
			                                   }
			                                  );
			/* GeneXus formulas. */
			Gx_err = 0;
		}

		private short AV10FunAId ;
		private short A1420FunAId ;
		private string AV8FunADsc ;
		private string AV9FunATipo ;
		private string A1421FunADsc ;
		private string A1422FunATipo ;
		private string scmdbuf ;
		private IDataStoreProvider pr_default ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private short[] P007Z2_A1420FunAId ;
		private string[] P007Z2_A1421FunADsc ;
		private string[] P007Z2_A1422FunATipo ;
		private short aP2_FunAId ;
	}

	public class pexistatadicional__default : DataStoreHelperBase, IDataStoreHelper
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
				Object[] prmP007Z2;
				prmP007Z2 = new Object[] {
				new ParDef("@AV8FunADsc",GXType.NVarChar,100,0) ,
				new ParDef("@AV9FunATipo",GXType.NChar,1,0)
				} ;
				// The parameters are sized as a 100-character NVarChar for the description and a
				// one-character NChar for the type.
				def= new CursorDef[] {
					new CursorDef("P007Z2", "SELECT [FunAId], [FunADsc], [FunATipo] FROM [FunAtrib] WITH (NOLOCK) WHERE [FunADsc] = @AV8FunADsc and [FunATipo] = @AV9FunATipo ORDER BY [FunAId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP007Z2,1,GxCacheFrequency.OFF,false,true )
				};
			}
		}

		public void getResults( int cursor ,
		                        IFieldGetter rslt ,
		                        Object[] buf )
		{
			switch ( cursor )
			{
			// The description is read with a length of 100 and the type with a length of 1,
			// matching the parameter sizes.
			case 0 :
				((short[]) buf[0])[0] = rslt.getShort(1);
				((string[]) buf[1])[0] = rslt.getString(2, 100);
				((string[]) buf[2])[0] = rslt.getString(3, 1);
				return;
			}
		}

	}

}
