/*
 * Looks up which position record (FunAL) of an employee was in force on a given date. It returns
 * that record's number, entry date and leave date in an SdtSDTCargoFuncionario. The CargosFu rows
 * for the employee are read from the highest FunAL down. The first row that passes the position
 * filter and the date tests wins. When no row passes, the result keeps FunAL 0 and both dates at
 * DateTime.MinValue. pcargacargofu__default holds the query and the column-to-buffer mapping used
 * by initialize.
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
	public class pcargacargofu : GXProcedure
	{
		public pcargacargofu( )
		{
			context = new GeneXus.Application.GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_MASTER = context.GetDataStore( "TELLAVIO_MASTER");
			dsMaster = context.GetDataStore( "Master");
			dsDefault = context.GetDataStore( "Default");
			IsMain = true ;
			context.SetDefaultTheme("GenteagCarmine");
		}

		public pcargacargofu( IGxContext context )
		{
			this.context = context;
			IsMain = false ;
			dsTELLAVIO_MASTER = context.GetDataStore( "TELLAVIO_MASTER");
			dsMaster = context.GetDataStore( "Master");
			dsDefault = context.GetDataStore( "Default");
		}

		/// <summary>
		/// Creates the result object before executePrivate runs, because executePrivate writes into
		/// that object rather than creating its own.
		/// </summary>
		public void execute( int aP0_FunId ,
		                     short aP1_FunAL ,
		                     DateTime aP2_fecha ,
		                     string aP3_incluirBajas ,
		                     out SdtSDTCargoFuncionario aP4_SDTCargoFuncionario )
		{
			this.AV9FunId = aP0_FunId;
			this.AV8FunAL = aP1_FunAL;
			this.AV10fecha = aP2_fecha;
			this.AV11incluirBajas = aP3_incluirBajas;
			this.AV12SDTCargoFuncionario = new SdtSDTCargoFuncionario(context) ;
			initialize();
			executePrivate();
			aP4_SDTCargoFuncionario=this.AV12SDTCargoFuncionario;
		}

		/// <summary>
		/// Synchronous form that returns the filled result object instead of using an out
		/// parameter.
		/// </summary>
		public SdtSDTCargoFuncionario executeUdp( int aP0_FunId ,
		                                          short aP1_FunAL ,
		                                          DateTime aP2_fecha ,
		                                          string aP3_incluirBajas )
		{
			this.execute(aP0_FunId, aP1_FunAL, aP2_fecha, aP3_incluirBajas, out aP4_SDTCargoFuncionario);
			return AV12SDTCargoFuncionario ;
		}

		/// <summary>
		/// Queues the lookup on a new instance. The out value is this instance's own result object,
		/// not the one the queued instance fills.
		/// </summary>
		public void executeSubmit( int aP0_FunId ,
		                           short aP1_FunAL ,
		                           DateTime aP2_fecha ,
		                           string aP3_incluirBajas ,
		                           out SdtSDTCargoFuncionario aP4_SDTCargoFuncionario )
		{
			pcargacargofu objpcargacargofu;
			objpcargacargofu = new pcargacargofu();
			objpcargacargofu.AV9FunId = aP0_FunId;
			objpcargacargofu.AV8FunAL = aP1_FunAL;
			objpcargacargofu.AV10fecha = aP2_fecha;
			objpcargacargofu.AV11incluirBajas = aP3_incluirBajas;
			objpcargacargofu.AV12SDTCargoFuncionario = new SdtSDTCargoFuncionario(context) ;
			objpcargacargofu.context.SetSubmitInitialConfig(context);
			objpcargacargofu.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new
			            System.Threading.WaitCallback(executePrivateCatch)),objpcargacargofu);
			aP4_SDTCargoFuncionario=this.AV12SDTCargoFuncionario;
		}

		/// <summary>
		/// Thread-pool entry point for executeSubmit: writes any exception to the event log, then
		/// rethrows it.
		/// </summary>
		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pcargacargofu)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("PlanCapacitacion", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// These defaults are the "not found" answer, left unchanged if the loop ends without a
			// match.
			AV12SDTCargoFuncionario.gxTpr_Funal = 0;
			AV12SDTCargoFuncionario.gxTpr_Funfecingreso = DateTime.MinValue;
			AV12SDTCargoFuncionario.gxTpr_Funfecbaja = DateTime.MinValue;
			/* Using cursor P00822 */
			pr_default.execute(0, new Object[] {AV9FunId});
			while ( (pr_default.getStatus(0) != 101) )
			{
				A81FunId = P00822_A81FunId[0];
				A82FunAL = P00822_A82FunAL[0];
				A146FunFecIngr = P00822_A146FunFecIngr[0];
				n146FunFecIngr = P00822_n146FunFecIngr[0];
				A151FunFecBaja = P00822_A151FunFecBaja[0];
				n151FunFecBaja = P00822_n151FunFecBaja[0];
				// A requested FunAL of 0 accepts any position. Any other value accepts only that
				// exact position.
				if ( ( AV8FunAL == 0 ) || ( A82FunAL == AV8FunAL ) )
				{
					// The position must have started on or before the date, comparing dates
					// without their time part.
					if ( DateTimeUtil.ResetTime( A146FunFecIngr ) <= DateTimeUtil.ResetTime( AV10fecha ) )
					{
						// A row qualifies if former positions are requested with "S", or the row
						// has no leave date (MinValue), or its leave date is on or after the date.
						// Example: date 01/03/2024 with "N". Row FunAL 3 started 01/05/2024 and
						// fails the entry test. Row FunAL 2 started 01/01/2022 and left
						// 30/04/2024, so it passes and is returned.
						if ( ( StringUtil.StrCmp(AV11incluirBajas, "S") == 0 ) || (DateTime.MinValue==A151FunFecBaja) || ( DateTimeUtil.ResetTime( A151FunFecBaja ) >= DateTimeUtil.ResetTime( AV10fecha ) ) )
						{
							AV12SDTCargoFuncionario.gxTpr_Funal = A82FunAL;
							AV12SDTCargoFuncionario.gxTpr_Funfecingreso = A146FunFecIngr;
							AV12SDTCargoFuncionario.gxTpr_Funfecbaja = A151FunFecBaja;
							// Stops at the first qualifying row, so later rows with lower FunAL
							// are never examined.
							if (true) break;
						}
					}
				}
				pr_default.readNext(0);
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
		/// The buffer order here must match the buf indexes 0 to 5 written by
		/// pcargacargofu__default.getResults.
		/// </summary>
		public override void initialize( )
		{
			scmdbuf = "";
			P00822_A81FunId = new int[1] ;
			P00822_A82FunAL = new short[1] ;
			P00822_A146FunFecIngr = new DateTime[] {DateTime.MinValue} ;
			P00822_n146FunFecIngr = new bool[] {false} ;
			P00822_A151FunFecBaja = new DateTime[] {DateTime.MinValue} ;
			P00822_n151FunFecBaja = new bool[] {false} ;
			A146FunFecIngr = DateTime.MinValue;
			A151FunFecBaja = DateTime.MinValue;
			pr_default = new DataStoreProvider(context, new pcargacargofu__default(),
			                                   new Object[][] {
			                                   new Object[] {
			                                   P00822_A81FunId, P00822_A82FunAL, P00822_A146FunFecIngr, P00822_n146FunFecIngr, P00822_A151FunFecBaja, P00822_n151FunFecBaja
			                                   }
			                                   }
			                                  );
			/* GeneXus formulas. */
			Gx_err = 0;
		}

		private short AV8FunAL ;
		private short A82FunAL ;
		private int AV9FunId ;
		private int A81FunId ;
		private string AV11incluirBajas ;
		private string scmdbuf ;
		private DateTime AV10fecha ;
		private DateTime A146FunFecIngr ;
		private DateTime A151FunFecBaja ;
		private bool n146FunFecIngr ;
		private bool n151FunFecBaja ;
		private IDataStoreProvider pr_default ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private int[] P00822_A81FunId ;
		private short[] P00822_A82FunAL ;
		private DateTime[] P00822_A146FunFecIngr ;
		private bool[] P00822_n146FunFecIngr ;
		private DateTime[] P00822_A151FunFecBaja ;
		private bool[] P00822_n151FunFecBaja ;
		private SdtSDTCargoFuncionario AV12SDTCargoFuncionario ;
		private SdtSDTCargoFuncionario aP4_SDTCargoFuncionario ;
	}

	public class pcargacargofu__default : DataStoreHelperBase, IDataStoreHelper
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
				Object[] prmP00822;
				prmP00822 = new Object[] {
				new ParDef("@AV9FunId",GXType.Int32,9,0)
				} ;
				// The query returns every position row for the employee with no date filter. All
				// the date rules are applied in executePrivate.
				def= new CursorDef[] {
					new CursorDef("P00822", "SELECT [FunId], [FunAL], [FunFecIngr], [FunFecBaja] FROM [CargosFu] WITH (NOLOCK) WHERE [FunId] = @AV9FunId ORDER BY [FunId], [FunAL] DESC ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00822,100,GxCacheFrequency.OFF,false,false )
				};
			}
		}

		/// <summary>
		/// Dates are read with their null flags. The flags are copied into fields, but the date
		/// tests use the date values alone.
		/// </summary>
		public void getResults( int cursor ,
		                        IFieldGetter rslt ,
		                        Object[] buf )
		{
			switch ( cursor )
			{
			case 0 :
				((int[]) buf[0])[0] = rslt.getInt(1);
				((short[]) buf[1])[0] = rslt.getShort(2);
				((DateTime[]) buf[2])[0] = rslt.getGXDate(3);
				((bool[]) buf[3])[0] = rslt.wasNull(3);
				((DateTime[]) buf[4])[0] = rslt.getGXDate(4);
				((bool[]) buf[5])[0] = rslt.wasNull(4);
				return;
			}
		}

	}

}
