/*
 * Checks that a licence start date is not a non-working day in the calendar linked to a
 * FunId/FunAL pair, and returns a message or an empty string. The check runs only when TLicFecFin
 * is "LA" and a start date is given. S111 first reads the calendar id and its CalFerDomN flag
 * through cursor 0. The date is then rejected if the flag is set and the date is day-of-week 1;
 * otherwise it is rejected if cursor 1 finds the date in CalFerDi. planlicencia3__default defines
 * both queries and fills the P0081x buffers that initialize gives to the DataStoreProvider.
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
	public class planlicencia3 : GXProcedure
	{
		public planlicencia3( )
		{
			// A standalone run gets its own context and looks up its three datastores by name
			// before any cursor is used.
			context = new GeneXus.Application.GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_MASTER = context.GetDataStore( "TELLAVIO_MASTER");
			dsMaster = context.GetDataStore( "Master");
			dsDefault = context.GetDataStore( "Default");
			IsMain = true ;
			context.SetDefaultTheme("GenteagCarmine");
		}

		/// <summary>
		/// When the caller's context is shared, IsMain stays false, so cleanup does not close the
		/// caller's connections.
		/// </summary>
		public planlicencia3( IGxContext context )
		{
			this.context = context;
			IsMain = false ;
			dsTELLAVIO_MASTER = context.GetDataStore( "TELLAVIO_MASTER");
			dsMaster = context.GetDataStore( "Master");
			dsDefault = context.GetDataStore( "Default");
		}

		/// <summary>
		/// initialize must run before executePrivate, because it creates pr_default and the row
		/// buffers that the queries fill.
		/// </summary>
		public void execute( int aP0_FunId ,
		                     short aP1_FunAL ,
		                     string aP2_TLicFecFin ,
		                     DateTime aP3_PLiFecInicio ,
		                     out string aP4_msgError )
		{
			this.AV11FunId = aP0_FunId;
			this.AV10FunAL = aP1_FunAL;
			this.AV14TLicFecFin = aP2_TLicFecFin;
			this.AV13PLiFecInicio = aP3_PLiFecInicio;
			this.AV12msgError = "" ;
			initialize();
			executePrivate();
			aP4_msgError=this.AV12msgError;
		}

		/// <summary>
		/// The message reaches the caller through AV12msgError; aP4_msgError only receives the out
		/// value.
		/// </summary>
		public string executeUdp( int aP0_FunId ,
		                          short aP1_FunAL ,
		                          string aP2_TLicFecFin ,
		                          DateTime aP3_PLiFecInicio )
		{
			this.execute(aP0_FunId, aP1_FunAL, aP2_TLicFecFin, aP3_PLiFecInicio, out aP4_msgError);
			return AV12msgError ;
		}

		/// <summary>
		/// The queued instance gets copies of the inputs and a context of its own, and it runs
		/// executePrivate on a pool thread.
		/// </summary>
		public void executeSubmit( int aP0_FunId ,
		                           short aP1_FunAL ,
		                           string aP2_TLicFecFin ,
		                           DateTime aP3_PLiFecInicio ,
		                           out string aP4_msgError )
		{
			planlicencia3 objplanlicencia3;
			objplanlicencia3 = new planlicencia3();
			objplanlicencia3.AV11FunId = aP0_FunId;
			objplanlicencia3.AV10FunAL = aP1_FunAL;
			objplanlicencia3.AV14TLicFecFin = aP2_TLicFecFin;
			objplanlicencia3.AV13PLiFecInicio = aP3_PLiFecInicio;
			objplanlicencia3.AV12msgError = "" ;
			objplanlicencia3.context.SetSubmitInitialConfig(context);
			objplanlicencia3.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new
			            System.Threading.WaitCallback(executePrivateCatch)),objplanlicencia3);
			aP4_msgError=this.AV12msgError;
		}

		/// <summary>
		/// The exception is logged under "PlanCapacitacion" and rethrown on the pool thread, where
		/// nothing above catches it.
		/// </summary>
		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((planlicencia3)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("PlanCapacitacion", e);
				throw;
			}
		}

		void executePrivate( )
		{
			AV12msgError = "";
			// DateTime.MinValue stands for an empty date. When the type is not "LA" or no date is
			// given, nothing is queried and the message stays empty.
			if ( ( StringUtil.StrCmp(AV14TLicFecFin, "LA") == 0 ) && ! (DateTime.MinValue==AV13PLiFecInicio) )
			{
				/* Execute user subroutine: 'OBTENER CALENDARIO LABORAL' */
				S111 ();
				if ( returnInSub )
				{
					cleanup();
					if (true) return;
				}
				// The flag is reset, so only a match found below marks the date.
				AV15EsFeriado = false;
				// Example: when CalFerDomN is true and the start date's day of week is 1, the date
				// is rejected without querying CalFerDi.
				if ( AV8CalFerDomNoLicencia && ( DateTimeUtil.Dow( AV13PLiFecInicio) == 1 ) )
				{
					AV15EsFeriado = true;
				}
				else
				{
					/* Using cursor P00813 */
					pr_default.execute(1, new Object[] {AV9CalFerId, AV13PLiFecInicio});
					// Status 101 means no more rows, so with no match the loop body never runs and
					// the flag stays false.
					while ( (pr_default.getStatus(1) != 101) )
					{
						A100CalFerId = P00813_A100CalFerId[0];
						A103CalFerFch = P00813_A103CalFerFch[0];
						AV15EsFeriado = true;
						if (true) break;
					}
					// The cursor is closed on both outcomes, which lets a later execute of it
					// start fresh.
					pr_default.close(1);
				}
				if ( AV15EsFeriado )
				{
					// DToC formats the date with format 2 and "/" as the separator for the
					// message.
					AV12msgError = "La fecha inicio " + context.localUtil.DToC( AV13PLiFecInicio, 2, "/") + " no es un día laborable";
				}
			}
			// cleanup runs whether or not the check was made.
			cleanup();
		}

		/// <summary>
		/// The outputs are reset first, so when no CargosFu row matches, the calendar id stays
		/// empty and the Sunday flag stays false, and cursor 1 then searches for that empty id.
		/// </summary>
		protected void S111( )
		{
			/* 'OBTENER CALENDARIO LABORAL' Routine */
			returnInSub = false;
			AV9CalFerId = "";
			AV8CalFerDomNoLicencia = false;
			/* Using cursor P00812 */
			pr_default.execute(0, new Object[] {AV11FunId, AV10FunAL});
			while ( (pr_default.getStatus(0) != 101) )
			{
				A82FunAL = P00812_A82FunAL[0];
				A81FunId = P00812_A81FunId[0];
				A100CalFerId = P00812_A100CalFerId[0];
				n100CalFerId = P00812_n100CalFerId[0];
				A1419CalFerDomN = P00812_A1419CalFerDomN[0];
				AV9CalFerId = A100CalFerId;
				AV8CalFerDomNoLicencia = A1419CalFerDomN;
				// Only the first matching row is used.
				if (true) break;
			}
			pr_default.close(0);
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
		/// Every buffer is a one-element array that getResults overwrites. For each cursor, the
		/// order of the arrays passed to DataStoreProvider must match the slot numbers in
		/// planlicencia3__default.getResults.
		/// </summary>
		public override void initialize( )
		{
			AV9CalFerId = "";
			scmdbuf = "";
			P00812_A82FunAL = new short[1] ;
			P00812_A81FunId = new int[1] ;
			P00812_A100CalFerId = new string[] {""} ;
			P00812_n100CalFerId = new bool[] {false} ;
			P00812_A1419CalFerDomN = new bool[] {false} ;
			A100CalFerId = "";
			P00813_A100CalFerId = new string[] {""} ;
			P00813_A103CalFerFch = new DateTime[] {DateTime.MinValue} ;
			A103CalFerFch = DateTime.MinValue;
			// The outer array index is the cursor number: index 0 holds the buffers for P00812 and
			// index 1 holds those for P00813.
			pr_default = new DataStoreProvider(context, new planlicencia3__default(),
			                                   new Object[][] {
			                                   new Object[] {
			                                   P00812_A82FunAL, P00812_A81FunId, P00812_A100CalFerId, P00812_n100CalFerId, P00812_A1419CalFerDomN
			                                   }
			                                   , new Object[] {
			                                   P00813_A100CalFerId, P00813_A103CalFerFch
			                                   }
			                                   }
			                                  );
			/* GeneXus formulas. */
			Gx_err = 0;
		}

		private short AV10FunAL ;
		private short A82FunAL ;
		private int AV11FunId ;
		private int A81FunId ;
		private string AV14TLicFecFin ;
		private string AV12msgError ;
		private string AV9CalFerId ;
		private string A100CalFerId ;
		private string scmdbuf ;
		private DateTime AV13PLiFecInicio ;
		private DateTime A103CalFerFch ;
		private bool returnInSub ;
		private bool AV8CalFerDomNoLicencia ;
		private bool AV15EsFeriado ;
		private bool n100CalFerId ;
		private bool A1419CalFerDomN ;
		private IDataStoreProvider pr_default ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private short[] P00812_A82FunAL ;
		private int[] P00812_A81FunId ;
		private string[] P00812_A100CalFerId ;
		private bool[] P00812_n100CalFerId ;
		private bool[] P00812_A1419CalFerDomN ;
		private string[] P00813_A100CalFerId ;
		private DateTime[] P00813_A103CalFerFch ;
		private string aP4_msgError ;
	}

	public class planlicencia3__default : DataStoreHelperBase, IDataStoreHelper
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
		/// The field is static, so the two definitions are built once and then shared by every
		/// instance.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] prmP00812;
				prmP00812 = new Object[] {
				new ParDef("@AV11FunId",GXType.Int32,9,0) ,
				new ParDef("@AV10FunAL",GXType.Int16,4,0)
				} ;
				Object[] prmP00813;
				prmP00813 = new Object[] {
				new ParDef("@AV9CalFerId",GXType.NChar,10,0) ,
				new ParDef("@AV13PLiFecInicio",GXType.Date,8,0)
				} ;
				// The array order fixes the cursor numbers, so P00812 is 0 and P00813 is 1, as
				// executePrivate and S111 expect.
				def= new CursorDef[] {
					new CursorDef("P00812", "SELECT T1.[FunAL], T1.[FunId], T1.[CalFerId], T2.[CalFerDomN] FROM ([CargosFu] T1 WITH (NOLOCK) LEFT JOIN [CalFeria] T2 WITH (NOLOCK) ON T2.[CalFerId] = T1.[CalFerId]) WHERE T1.[FunId] = @AV11FunId and T1.[FunAL] = @AV10FunAL ORDER BY T1.[FunId], T1.[FunAL] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00812,1,GxCacheFrequency.OFF,false,true )
					,new CursorDef("P00813", "SELECT [CalFerId], [CalFerFch] FROM [CalFerDi] WITH (NOLOCK) WHERE [CalFerId] = @AV9CalFerId and [CalFerFch] = @AV13PLiFecInicio ORDER BY [CalFerId], [CalFerFch] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00813,1,GxCacheFrequency.OFF,false,true )
				};
			}
		}

		public void getResults( int cursor ,
		                        IFieldGetter rslt ,
		                        Object[] buf )
		{
			switch ( cursor )
			{
			// Slot 3 holds the null flag for CalFerId, which is read right after it.
			case 0 :
				((short[]) buf[0])[0] = rslt.getShort(1);
				((int[]) buf[1])[0] = rslt.getInt(2);
				((string[]) buf[2])[0] = rslt.getString(3, 10);
				((bool[]) buf[3])[0] = rslt.wasNull(3);
				((bool[]) buf[4])[0] = rslt.getBool(4);
				return;
			// Only the id and date are read, because the caller only needs to know whether a row
			// exists.
			case 1 :
				((string[]) buf[0])[0] = rslt.getString(1, 10);
				((DateTime[]) buf[1])[0] = rslt.getGXDate(2);
				return;
			}
		}

	}

}
