/*
 * Works out one employee's leave balances as of a calculation date. It covers two periods: the
 * whole year before the calculation year, and the calculation year up to the closing or
 * calculation date. Both periods are trimmed by the recognition date and the leave (baja) date.
 * pdiastanual gives a day count for each period. Two aggregate queries on PlanLice then sum the
 * annual-leave days taken and paid for the employee in the calculation year. The pending balances
 * are the generated days minus those sums. pcalclicencia__default holds the SQL text and copies
 * each single-value result into the one-element buffers that initialize registers.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class pcalclicencia : GXProcedure {
		public pcalclicencia( ) {
			context = new GeneXus.Application.GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_MASTER = context.GetDataStore( "TELLAVIO_MASTER");
			dsMaster = context.GetDataStore( "Master");
			dsDefault = context.GetDataStore( "Default");
			IsMain = true ;
			context.SetDefaultTheme("GenteagCarmine");
		}

		public pcalclicencia( IGxContext context ) {
			this.context = context;
			IsMain = false ;
			dsTELLAVIO_MASTER = context.GetDataStore( "TELLAVIO_MASTER");
			dsMaster = context.GetDataStore( "Master");
			dsDefault = context.GetDataStore( "Default");
		}


		/// <summary>
		/// Copies the inputs into fields and zeroes every output before initialize and
		/// executePrivate run. It then copies the computed fields back to the out parameters.
		/// Several inputs are stored in fields but play no part in the calculation below.
		/// </summary>
		public void execute( int aP0_FunId ,
			short aP1_DiLId ,
			short aP2_FunDiasTra ,
			decimal aP3_FunHrsDiar ,
			DateTime aP4_FunFecRecono ,
			DateTime aP5_FunFecBaja ,
			string aP6_FunMenJor ,
			DateTime aP7_FecCalculo ,
			decimal aP8_DiasAdicionales ,
			short aP9_ModoLiq ,
			DateTime aP10_fechaCierre ,
			out decimal aP11_GozAntGen ,
			out decimal aP12_GozAntGoz ,
			out decimal aP13_GozAntNog ,
			out decimal aP14_LiqAntGen ,
			out decimal aP15_LiqAntLiq ,
			out decimal aP16_LiqAntNol ,
			out decimal aP17_GozCorGen ,
			out decimal aP18_LiqCorGen ,
			out decimal aP19_DiasTraAnt ,
			out decimal aP20_DiasTraCor ,
			out short aP21_error )
		{
			this.AV8FunId = aP0_FunId;
			this.AV9DiLId = aP1_DiLId;
			this.AV10FunDiasTra = aP2_FunDiasTra;
			this.AV11FunHrsDiar = aP3_FunHrsDiar;
			this.AV12FunFecRecono = aP4_FunFecRecono;
			this.AV13FunFecBaja = aP5_FunFecBaja;
			this.AV14FunMenJor = aP6_FunMenJor;
			this.AV15FecCalculo = aP7_FecCalculo;
			this.AV16DiasAdicionales = aP8_DiasAdicionales;
			this.AV17ModoLiq = aP9_ModoLiq;
			this.AV18fechaCierre = aP10_fechaCierre;
			this.AV19GozAntGen = 0 ;
			this.AV20GozAntGoz = 0 ;
			this.AV21GozAntNog = 0 ;
			this.AV22LiqAntGen = 0 ;
			this.AV23LiqAntLiq = 0 ;
			this.AV24LiqAntNol = 0 ;
			this.AV25GozCorGen = 0 ;
			this.AV26LiqCorGen = 0 ;
			this.AV27DiasTraAnt = 0 ;
			this.AV28DiasTraCor = 0 ;
			this.AV29error = 0 ;
			initialize();
			executePrivate();
			aP11_GozAntGen=this.AV19GozAntGen;
			aP12_GozAntGoz=this.AV20GozAntGoz;
			aP13_GozAntNog=this.AV21GozAntNog;
			aP14_LiqAntGen=this.AV22LiqAntGen;
			aP15_LiqAntLiq=this.AV23LiqAntLiq;
			aP16_LiqAntNol=this.AV24LiqAntNol;
			aP17_GozCorGen=this.AV25GozCorGen;
			aP18_LiqCorGen=this.AV26LiqCorGen;
			aP19_DiasTraAnt=this.AV27DiasTraAnt;
			aP20_DiasTraCor=this.AV28DiasTraCor;
			aP21_error=this.AV29error;
		}

		/// <summary>
		/// Runs execute synchronously and returns the error flag, so a caller can test the result
		/// directly while still receiving every balance through the out parameters.
		/// </summary>
		public short executeUdp( int aP0_FunId ,
		                         short aP1_DiLId ,
		                         short aP2_FunDiasTra ,
		                         decimal aP3_FunHrsDiar ,
		                         DateTime aP4_FunFecRecono ,
		                         DateTime aP5_FunFecBaja ,
		                         string aP6_FunMenJor ,
		                         DateTime aP7_FecCalculo ,
		                         decimal aP8_DiasAdicionales ,
		                         short aP9_ModoLiq ,
		                         DateTime aP10_fechaCierre ,
		                         out decimal aP11_GozAntGen ,
		                         out decimal aP12_GozAntGoz ,
		                         out decimal aP13_GozAntNog ,
		                         out decimal aP14_LiqAntGen ,
		                         out decimal aP15_LiqAntLiq ,
		                         out decimal aP16_LiqAntNol ,
		                         out decimal aP17_GozCorGen ,
		                         out decimal aP18_LiqCorGen ,
		                         out decimal aP19_DiasTraAnt ,
		                         out decimal aP20_DiasTraCor )
		{
			this.execute(aP0_FunId, aP1_DiLId, aP2_FunDiasTra, aP3_FunHrsDiar, aP4_FunFecRecono, aP5_FunFecBaja, aP6_FunMenJor, aP7_FecCalculo, aP8_DiasAdicionales, aP9_ModoLiq, aP10_fechaCierre, out aP11_GozAntGen, out aP12_GozAntGoz, out aP13_GozAntNog, out aP14_LiqAntGen, out aP15_LiqAntLiq, out aP16_LiqAntNol, out aP17_GozCorGen, out aP18_LiqCorGen, out aP19_DiasTraAnt, out aP20_DiasTraCor, out aP21_error);
			return AV29error ;
		}

		/// <summary>
		/// Loads a new instance with the inputs and queues its executePrivate on the thread pool.
		/// The out values are copied from this instance at once, before the queued work has run, so
		/// they do not carry the queued calculation's results.
		/// </summary>
		public void executeSubmit( int aP0_FunId ,
		                           short aP1_DiLId ,
		                           short aP2_FunDiasTra ,
		                           decimal aP3_FunHrsDiar ,
		                           DateTime aP4_FunFecRecono ,
		                           DateTime aP5_FunFecBaja ,
		                           string aP6_FunMenJor ,
		                           DateTime aP7_FecCalculo ,
		                           decimal aP8_DiasAdicionales ,
		                           short aP9_ModoLiq ,
		                           DateTime aP10_fechaCierre ,
		                           out decimal aP11_GozAntGen ,
		                           out decimal aP12_GozAntGoz ,
		                           out decimal aP13_GozAntNog ,
		                           out decimal aP14_LiqAntGen ,
		                           out decimal aP15_LiqAntLiq ,
		                           out decimal aP16_LiqAntNol ,
		                           out decimal aP17_GozCorGen ,
		                           out decimal aP18_LiqCorGen ,
		                           out decimal aP19_DiasTraAnt ,
		                           out decimal aP20_DiasTraCor ,
		                           out short aP21_error )
		{
			pcalclicencia objpcalclicencia;
			objpcalclicencia = new pcalclicencia();
			objpcalclicencia.AV8FunId = aP0_FunId;
			objpcalclicencia.AV9DiLId = aP1_DiLId;
			objpcalclicencia.AV10FunDiasTra = aP2_FunDiasTra;
			objpcalclicencia.AV11FunHrsDiar = aP3_FunHrsDiar;
			objpcalclicencia.AV12FunFecRecono = aP4_FunFecRecono;
			objpcalclicencia.AV13FunFecBaja = aP5_FunFecBaja;
			objpcalclicencia.AV14FunMenJor = aP6_FunMenJor;
			objpcalclicencia.AV15FecCalculo = aP7_FecCalculo;
			objpcalclicencia.AV16DiasAdicionales = aP8_DiasAdicionales;
			objpcalclicencia.AV17ModoLiq = aP9_ModoLiq;
			objpcalclicencia.AV18fechaCierre = aP10_fechaCierre;
			objpcalclicencia.AV19GozAntGen = 0 ;
			objpcalclicencia.AV20GozAntGoz = 0 ;
			objpcalclicencia.AV21GozAntNog = 0 ;
			objpcalclicencia.AV22LiqAntGen = 0 ;
			objpcalclicencia.AV23LiqAntLiq = 0 ;
			objpcalclicencia.AV24LiqAntNol = 0 ;
			objpcalclicencia.AV25GozCorGen = 0 ;
			objpcalclicencia.AV26LiqCorGen = 0 ;
			objpcalclicencia.AV27DiasTraAnt = 0 ;
			objpcalclicencia.AV28DiasTraCor = 0 ;
			objpcalclicencia.AV29error = 0 ;
			objpcalclicencia.context.SetSubmitInitialConfig(context);
			objpcalclicencia.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objpcalclicencia);
			aP11_GozAntGen=this.AV19GozAntGen;
			aP12_GozAntGoz=this.AV20GozAntGoz;
			aP13_GozAntNog=this.AV21GozAntNog;
			aP14_LiqAntGen=this.AV22LiqAntGen;
			aP15_LiqAntLiq=this.AV23LiqAntLiq;
			aP16_LiqAntNol=this.AV24LiqAntNol;
			aP17_GozCorGen=this.AV25GozCorGen;
			aP18_LiqCorGen=this.AV26LiqCorGen;
			aP19_DiasTraAnt=this.AV27DiasTraAnt;
			aP20_DiasTraCor=this.AV28DiasTraCor;
			aP21_error=this.AV29error;
		}

		/// <summary>
		/// Thread-pool entry point for executeSubmit: writes any exception to the event log under
		/// the given source name, then rethrows it.
		/// </summary>
		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pcalclicencia)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("PlanCapacitacion", e);
				throw;
			}
		}

		/// <summary>
		/// The order matters. The period bounds must be set before both pdiastanual calls, and the
		/// generated totals must be set before the subtractions at the end that use them.
		/// </summary>
		void executePrivate( )
		{
			AV29error = 0;
			// Example: a calculation date of 15/08/2024 gives year 2024, so the previous period
			// defaults to 01/01/2023–31/12/2023 and the current one starts on 01/01/2024.
			AV30anio = (short)(DateTimeUtil.Year( AV15FecCalculo));
			/* Período anterior: año anterior al del cálculo, desde el reconocimiento y hasta la baja */
			AV31DesdeAnt = context.localUtil.YMDToD( AV30anio-1, 1, 1);
			// Comparisons drop the time part, but the assigned value is the recognition date as
			// given. Example: recognition on 10/03/2023 moves the previous-period start from
			// 01/01/2023 to 10/03/2023.
			if ( DateTimeUtil.ResetTime(AV12FunFecRecono) > DateTimeUtil.ResetTime(AV31DesdeAnt) )
			{
				AV31DesdeAnt = AV12FunFecRecono;
			}
			AV32HastaAnt = context.localUtil.YMDToD( AV30anio-1, 12, 31);
			// DateTime.MinValue stands for "no leave date". Only a real leave date earlier than
			// 31/12 of the previous year shortens the period.
			if ( ! (DateTime.MinValue==AV13FunFecBaja) && ( DateTimeUtil.ResetTime(AV13FunFecBaja) < DateTimeUtil.ResetTime(AV32HastaAnt) ) )
			{
				AV32HastaAnt = AV13FunFecBaja;
			}
			/* Período corriente: año del cálculo, hasta la fecha de cierre o la de cálculo */
			AV33DesdeCor = context.localUtil.YMDToD( AV30anio, 1, 1);
			if ( DateTimeUtil.ResetTime(AV12FunFecRecono) > DateTimeUtil.ResetTime(AV33DesdeCor) )
			{
				AV33DesdeCor = AV12FunFecRecono;
			}
			// An empty closing date (MinValue) falls back to the calculation date. A closing date
			// that is given is used as is, even when it is later than the calculation date.
			if ( (DateTime.MinValue==AV18fechaCierre) )
			{
				AV34HastaCor = AV15FecCalculo;
			}
			else
			{
				AV34HastaCor = AV18fechaCierre;
			}
			// The same leave-date clipping as for the previous period. Example: leave on
			// 30/04/2024 with closing date 30/06/2024 ends the current period on 30/04/2024.
			if ( ! (DateTime.MinValue==AV13FunFecBaja) && ( DateTimeUtil.ResetTime(AV13FunFecBaja) < DateTimeUtil.ResetTime(AV34HastaCor) ) )
			{
				AV34HastaCor = AV13FunFecBaja;
			}
			// Example: recognition on 05/02/2024 with calculation year 2024 gives a previous
			// period of 05/02/2024–31/12/2023, which is inverted, so the error flag becomes 1. The
			// flag does not stop the method: both day counts, the sums and the balances are still
			// computed and returned.
			if ( DateTimeUtil.ResetTime(AV31DesdeAnt) > DateTimeUtil.ResetTime(AV32HastaAnt) )
			{
				/* El período anterior está vacío */
				AV29error = 1;
			}
			AV27DiasTraAnt = 0;
			// The day count for each range comes entirely from pdiastanual, which receives the
			// range and the FunDiasTra input. The outputs are zeroed first so that each call
			// starts from a known value.
			new pdiastanual(context ).execute(  AV31DesdeAnt,  AV32HastaAnt,  AV10FunDiasTra, out  AV27DiasTraAnt) ;
			AV28DiasTraCor = 0;
			new pdiastanual(context ).execute(  AV33DesdeCor,  AV34HastaCor,  AV10FunDiasTra, out  AV28DiasTraCor) ;
			// The generated totals for leave enjoyed and leave paid are the same number. Example:
			// 20 days for the previous period plus 2 additional days gives 22 for both GozAntGen
			// and LiqAntGen.
			AV19GozAntGen = AV27DiasTraAnt+AV16DiasAdicionales;
			AV22LiqAntGen = AV27DiasTraAnt+AV16DiasAdicionales;
			AV25GozCorGen = AV28DiasTraCor;
			AV26LiqCorGen = AV28DiasTraCor;
			/* Días gozados de licencia anual en el año, salvo las suspendidas */
			AV20GozAntGoz = 0;
			/* Using cursor P007Y2 */
			pr_default.execute(0, new Object[] {AV8FunId, AV30anio});
			c1301PLiDias = P007Y2_A1301PLiDias[0];
			// The query always yields one row. When no row matches, SUM returns NULL. The null
			// flag is stored here, but the sum below adds c1301PLiDias without consulting it.
			n1301PLiDias = P007Y2_n1301PLiDias[0];
			pr_default.close(0);
			AV20GozAntGoz = AV20GozAntGoz+c1301PLiDias;
			/* Días liquidados de licencia anual en el año */
			AV23LiqAntLiq = 0;
			/* Using cursor P007Y3 */
			pr_default.execute(1, new Object[] {AV8FunId, AV30anio});
			c1301PLiDias = P007Y3_A1301PLiDias[0];
			n1301PLiDias = P007Y3_n1301PLiDias[0];
			pr_default.close(1);
			AV23LiqAntLiq = AV23LiqAntLiq+c1301PLiDias;
			// The pending balances are generated minus used. Example: 22 generated and 15 enjoyed
			// gives GozAntNog 7. The result goes negative if more days were recorded than
			// generated.
			AV21GozAntNog = AV19GozAntGen-AV20GozAntGoz;
			AV24LiqAntNol = AV22LiqAntGen-AV23LiqAntLiq;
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

		/// <summary>
		/// The one-element arrays are the buffers the data-store provider fills. Their order in
		/// each inner array must match the buf indexes that pcalclicencia__default.getResults
		/// writes, and their position in the outer array must match the cursor numbers 0 and 1.
		/// </summary>
		public override void initialize( )
		{
			AV31DesdeAnt = DateTime.MinValue;
			AV32HastaAnt = DateTime.MinValue;
			AV33DesdeCor = DateTime.MinValue;
			AV34HastaCor = DateTime.MinValue;
			scmdbuf = "";
			P007Y2_A1301PLiDias = new int[1] ;
			P007Y2_n1301PLiDias = new bool[] {false} ;
			P007Y3_A1301PLiDias = new int[1] ;
			P007Y3_n1301PLiDias = new bool[] {false} ;
			pr_default = new DataStoreProvider(context, new pcalclicencia__default(),
			                                   new Object[][] {
			                                   new Object[] {
			                                   P007Y2_A1301PLiDias, P007Y2_n1301PLiDias
			                                   }
			                                   , new Object[] {
			                                   P007Y3_A1301PLiDias, P007Y3_n1301PLiDias
			                                   }
			                                   }
			                                  );
			/* GeneXus formulas. */
			Gx_err = 0 ;
		}

		private short AV9DiLId ;
		private short AV10FunDiasTra ;
		private short AV17ModoLiq ;
		private short AV29error ;
		private short AV30anio ;
		private int AV8FunId ;
		private int c1301PLiDias ;
		private decimal AV11FunHrsDiar ;
		private decimal AV16DiasAdicionales ;
		private decimal AV19GozAntGen ;
		private decimal AV20GozAntGoz ;
		private decimal AV21GozAntNog ;
		private decimal AV22LiqAntGen ;
		private decimal AV23LiqAntLiq ;
		private decimal AV24LiqAntNol ;
		private decimal AV25GozCorGen ;
		private decimal AV26LiqCorGen ;
		private decimal AV27DiasTraAnt ;
		private decimal AV28DiasTraCor ;
		private string AV14FunMenJor ;
		private string scmdbuf ;
		private DateTime AV12FunFecRecono ;
		private DateTime AV13FunFecBaja ;
		private DateTime AV15FecCalculo ;
		private DateTime AV18fechaCierre ;
		private DateTime AV31DesdeAnt ;
		private DateTime AV32HastaAnt ;
		private DateTime AV33DesdeCor ;
		private DateTime AV34HastaCor ;
		private bool n1301PLiDias ;
		private IDataStoreProvider pr_default ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private int[] P007Y2_A1301PLiDias ;
		private bool[] P007Y2_n1301PLiDias ;
		private int[] P007Y3_A1301PLiDias ;
		private bool[] P007Y3_n1301PLiDias ;
		private short aP21_error ;
	}

	/// <summary>
	/// Holds the SQL for the two cursors and maps each result column into the buffers that
	/// pcalclicencia registers. The WITH (NOLOCK) hints make SQL Server read without shared locks,
	/// so the sums may include uncommitted rows.
	/// </summary>
	public class pcalclicencia__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
			new ForEachCursor(def[0])
			,new ForEachCursor(def[1])
			}
			;
		}

		/// <summary>
		/// The definitions are static: they are built on the first getCursors call and then shared
		/// by every instance. The def == null check prevents them from being rebuilt.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] prmP007Y2;
				prmP007Y2 = new Object[] {
				new ParDef("@AV8FunId",GXType.Int32,9,0) ,
				new ParDef("@AV30anio",GXType.Int16,4,0)
				} ;
				Object[] prmP007Y3;
				prmP007Y3 = new Object[] {
				new ParDef("@AV8FunId",GXType.Int32,9,0) ,
				new ParDef("@AV30anio",GXType.Int16,4,0)
				} ;
				def= new CursorDef[] {
					new CursorDef("P007Y2", "SELECT SUM(T1.[PLiDias]) FROM ([PlanLice] T1 WITH (NOLOCK) INNER JOIN [TipoLice] T2 WITH (NOLOCK) ON T2.[TLicId] = T1.[TLicId]) WHERE (T1.[FunId] = @AV8FunId) AND (T1.[PLiAnioGoz] = @AV30anio) AND (T2.[TLicTipo] = 'LA') AND (T1.[PLiEstado] <> 'SU') ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP007Y2,1,GxCacheFrequency.OFF,true,false )
					,new CursorDef("P007Y3", "SELECT SUM(T1.[PLiDias]) FROM ([PlanLice] T1 WITH (NOLOCK) INNER JOIN [TipoLice] T2 WITH (NOLOCK) ON T2.[TLicId] = T1.[TLicId]) WHERE (T1.[FunId] = @AV8FunId) AND (T1.[PLiAnioGoz] = @AV30anio) AND (T2.[TLicTipo] = 'LA') AND (T1.[PLiEstado] = 'LI') ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP007Y3,1,GxCacheFrequency.OFF,true,false )
				};
			}
		}

		/// <summary>
		/// Both cursors return a single SUM column, so each case stores column 1 and its null flag
		/// into slots 0 and 1 of that cursor's buffer.
		/// </summary>
		public void getResults( int cursor ,
		                        IFieldGetter rslt ,
		                        Object[] buf )
		{
			switch ( cursor )
			{
			case 0 :
				((int[]) buf[0])[0] = rslt.getInt(1);
				((bool[]) buf[1])[0] = rslt.wasNull(1);
				return;
			case 1 :
				((int[]) buf[0])[0] = rslt.getInt(1);
				((bool[]) buf[1])[0] = rslt.wasNull(1);
				return;
			}
		}

	}

}
