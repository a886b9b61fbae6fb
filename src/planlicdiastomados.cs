/*
 * Sums PLiDias over the PlanLice rows that match a FunId and FunAL pair, a start year and a
 * TLicId, leaving out the row with the given PLiCorrel and any row whose PLiEstado is 'SU'.
 * executePrivate binds the inputs to cursor P007W2, which planlicdiastomados__default defines. It
 * reads the sum from buffer arrays that initialize registers with the data store provider and
 * returns it as a short. A blank TLicId skips the query and returns 0.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class planlicdiastomados : GXProcedure {
		public planlicdiastomados( ) {
			context = new GeneXus.Application.GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			// Both constructors look up all three named data stores; the query itself goes through
			// pr_default, which initialize builds.
			dsTELLAVIO_MASTER = context.GetDataStore( "TELLAVIO_MASTER");
			dsMaster = context.GetDataStore( "Master");
			dsDefault = context.GetDataStore( "Default");
			IsMain = true ;
			context.SetDefaultTheme("GenteagCarmine");
		}

		public planlicdiastomados( IGxContext context ) {
			this.context = context;
			IsMain = false ;
			dsTELLAVIO_MASTER = context.GetDataStore( "TELLAVIO_MASTER");
			dsMaster = context.GetDataStore( "Master");
			dsDefault = context.GetDataStore( "Default");
		}


		public void execute( int aP0_FunId ,
			short aP1_FunAL ,
			long aP2_PLiCorrel ,
			string aP3_TLicId ,
			ref short aP4_anio ,
			out short aP5_diasTomados )
		{
			this.AV9FunId = aP0_FunId;
			this.AV8FunAL = aP1_FunAL;
			this.AV10PLiCorrel = aP2_PLiCorrel;
			this.AV11TLicId = aP3_TLicId;
			this.AV12anio = aP4_anio;
			this.AV13diasTomados = 0 ;
			initialize();
			executePrivate();
			// anio is passed by reference, but executePrivate never changes it, so the caller gets
			// its own value back.
			aP4_anio=this.AV12anio;
			aP5_diasTomados=this.AV13diasTomados;
		}

		public short executeUdp( int aP0_FunId ,
		                         short aP1_FunAL ,
		                         long aP2_PLiCorrel ,
		                         string aP3_TLicId ,
		                         ref short aP4_anio )
		{
			this.execute(aP0_FunId, aP1_FunAL, aP2_PLiCorrel, aP3_TLicId, ref aP4_anio, out aP5_diasTomados);
			return AV13diasTomados ;
		}

		public void executeSubmit( int aP0_FunId ,
		                           short aP1_FunAL ,
		                           long aP2_PLiCorrel ,
		                           string aP3_TLicId ,
		                           ref short aP4_anio ,
		                           out short aP5_diasTomados )
		{
			planlicdiastomados objplanlicdiastomados;
			objplanlicdiastomados = new planlicdiastomados();
			objplanlicdiastomados.AV9FunId = aP0_FunId;
			objplanlicdiastomados.AV8FunAL = aP1_FunAL;
			objplanlicdiastomados.AV10PLiCorrel = aP2_PLiCorrel;
			objplanlicdiastomados.AV11TLicId = aP3_TLicId;
			objplanlicdiastomados.AV12anio = aP4_anio;
			objplanlicdiastomados.AV13diasTomados = 0 ;
			objplanlicdiastomados.context.SetSubmitInitialConfig(context);
			objplanlicdiastomados.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objplanlicdiastomados);
			aP4_anio=this.AV12anio;
			aP5_diasTomados=this.AV13diasTomados;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((planlicdiastomados)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("PlanCapacitacion", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// RTrim makes an all-blank TLicId count as empty. In that case no query runs and
			// diasTomados keeps the 0 that execute set.
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV11TLicId)) )
			{
				// The execute arguments that follow match the ParDef list in cursorDefinitions one
				// for one: FunId, FunAL, anio, PLiCorrel and TLicId.
				AV13diasTomados = 0;
				/* Using cursor P007W2 */
				pr_default.execute(0, new Object[] {AV9FunId, AV8FunAL, AV12anio, AV10PLiCorrel, AV11TLicId});
				// An aggregate without GROUP BY returns exactly one row, so the first buffer slot
				// is read without checking the cursor status. When no row matches, SUM is NULL and
				// the null flag is taken from wasNull.
				c1301PLiDias = (short)(P007W2_A1301PLiDias[0]);
				n1301PLiDias = P007W2_n1301PLiDias[0];
				pr_default.close(0);
				// For example, two matching rows of 5 and 3 days, apart from the excluded
				// PLiCorrel, give 8.
				AV13diasTomados = (short)(AV13diasTomados+c1301PLiDias);
			}
			cleanup();
		}

		public override void cleanup( )
		{
			CloseOpenCursors() ;
			if ( IsMain )
			{
				context.CloseConnections() ;
			}
			ExitApp();
		}

		protected void CloseOpenCursors( )
		{
		}

		public override void initialize( )
		{
			scmdbuf = "";
			P007W2_A1301PLiDias = new int[1] ;
			P007W2_n1301PLiDias = new bool[] {false} ;
			// The buffer order here is the order getResults writes into: buf[0] receives the sum
			// and buf[1] its null flag.
			pr_default = new DataStoreProvider(context, new planlicdiastomados__default(),
			                                   new Object[][] {
			                                   new Object[] {
			                                   P007W2_A1301PLiDias, P007W2_n1301PLiDias
			                                   }
			                                   }
			                                  );
			/* GeneXus formulas. */
			Gx_err = 0 ;
		}

		private short AV8FunAL ;
		private short AV12anio ;
		private short AV13diasTomados ;
		private short c1301PLiDias ;
		private int AV9FunId ;
		private long AV10PLiCorrel ;
		private string AV11TLicId ;
		private string scmdbuf ;
		private bool n1301PLiDias ;
		private IDataStoreProvider pr_default ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private int[] P007W2_A1301PLiDias ;
		private bool[] P007W2_n1301PLiDias ;
		private short aP4_anio ;
		private short aP5_diasTomados ;
	}

	/// <summary>
	/// Holds the SQL for the only cursor of planlicdiastomados and copies its result column into
	/// the caller's buffers.
	/// </summary>
	public class planlicdiastomados__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
			new ForEachCursor(def[0])
			}
			;
		}

		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			// def is static and built on first use, so all instances share one set of cursor
			// definitions.
			if ( def == null )
			{
				Object[] prmP007W2;
				prmP007W2 = new Object[] {
				new ParDef("@AV9FunId",GXType.Int32,9,0) ,
				new ParDef("@AV8FunAL",GXType.Int16,4,0) ,
				new ParDef("@AV12anio",GXType.Int16,4,0) ,
				new ParDef("@AV10PLiCorrel",GXType.Decimal,10,0) ,
				new ParDef("@AV11TLicId",GXType.NVarChar,8,0)
				} ;
				// YEAR([PLiFecInic]) is compared with anio, so a record counts in the year it
				// starts, however long it runs.
				def= new CursorDef[] {
					new CursorDef("P007W2", "SELECT SUM([PLiDias]) FROM [PlanLice] WITH (NOLOCK) WHERE ([FunId] = @AV9FunId and [FunAL] = @AV8FunAL) AND (YEAR([PLiFecInic]) = @AV12anio) AND ([PLiCorrel] <> @AV10PLiCorrel) AND ([PLiEstado] <> 'SU') AND ([TLicId] = @AV11TLicId) ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP007W2,1,GxCacheFrequency.OFF,true,false )
				};
			}
		}

		public void getResults( int cursor ,
		                        IFieldGetter rslt ,
		                        Object[] buf )
		{
			switch ( cursor )
			{
			// Column 1 is the SUM; wasNull tells an empty match apart from a real zero.
			case 0 :
				((int[]) buf[0])[0] = rslt.getInt(1);
				((bool[]) buf[1])[0] = rslt.wasNull(1);
				return;
			}
		}

	}

}
