/*
 * Prorates an annual count of working days over a date range, counting whole calendar months at
 * one twelfth each and loose days at one thirtieth of a month. executePrivate splits the range
 * into whole months and loose days, computes the decimal share, and passes it to predond, whose
 * fourth argument becomes the result. A start later than the end leaves the result at 0, and
 * cleanup still runs.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class pdiastanual : GXProcedure {
		public pdiastanual( ) {
			context = new GeneXus.Application.GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true ;
			context.SetDefaultTheme("GenteagCarmine");
		}
		public pdiastanual( IGxContext context ) {
			this.context = context;
			IsMain = false ;
		}


		public void execute( DateTime aP0_FechaInicio ,
			DateTime aP1_FechaFin ,
			short aP2_FunDiasTrabajoAnual ,
			out decimal aP3_Resultado )
		{
			this.AV8FechaInicio = aP0_FechaInicio;
			this.AV9FechaFin = aP1_FechaFin;
			this.AV10FunDiasTrabajoAnual = aP2_FunDiasTrabajoAnual;
			this.AV13Resultado = 0 ;
			initialize();
			executePrivate();
			aP3_Resultado=this.AV13Resultado;
		}

		public decimal executeUdp( DateTime aP0_FechaInicio ,
		                           DateTime aP1_FechaFin ,
		                           short aP2_FunDiasTrabajoAnual )
		{
			this.execute(aP0_FechaInicio, aP1_FechaFin, aP2_FunDiasTrabajoAnual, out aP3_Resultado);
			return AV13Resultado ;
		}

		public void executeSubmit( DateTime aP0_FechaInicio ,
			DateTime aP1_FechaFin ,
			short aP2_FunDiasTrabajoAnual ,
			out decimal aP3_Resultado )
		{
			pdiastanual objpdiastanual;
			objpdiastanual = new pdiastanual();
			objpdiastanual.AV8FechaInicio = aP0_FechaInicio;
			objpdiastanual.AV9FechaFin = aP1_FechaFin;
			objpdiastanual.AV10FunDiasTrabajoAnual = aP2_FunDiasTrabajoAnual;
			objpdiastanual.AV13Resultado = 0 ;
			objpdiastanual.context.SetSubmitInitialConfig(context);
			objpdiastanual.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objpdiastanual);
			aP3_Resultado=this.AV13Resultado;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pdiastanual)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("PlanCapacitacion", e);
				throw;
			}
		}

		void executePrivate( )
		{
			AV13Resultado = 0 ;
			// Times are dropped so both ends compare as calendar days, and a same-day range with a
			// later start time is not rejected.
			if ( DateTimeUtil.ResetTime(AV8FechaInicio) <= DateTimeUtil.ResetTime(AV9FechaFin) )
			{
				if ( ( DateTimeUtil.Month( AV9FechaFin) != DateTimeUtil.Month( AV8FechaInicio) ) || ( DateTimeUtil.Year( AV9FechaFin) != DateTimeUtil.Year( AV8FechaInicio) ) )
				{
					// Counts only the full months strictly between the start and end months, and
					// the edge months are added below. For example, a start in month 1 and an end
					// in month 3 of the same year give 3-1-1 = 1.
					AV12Meses = (short)((DateTimeUtil.Year( AV9FechaFin)-DateTimeUtil.Year( AV8FechaInicio))*12+DateTimeUtil.Month( AV9FechaFin)-DateTimeUtil.Month( AV8FechaInicio)-1);
					if ( DateTimeUtil.Day( AV8FechaInicio) == 1 )
					{
						AV12Meses = (short)(AV12Meses+1);
						AV11Dias = 0;
					}
					else
					{
						// A start after the 1st contributes its remaining days inclusively: a
						// start on day 15 of a 31-day month gives 31-15+1 = 17.
						AV11Dias = (short)(DateTimeUtil.Day( DateTimeUtil.DateEndOfMonth( AV8FechaInicio))-DateTimeUtil.Day( AV8FechaInicio)+1);
					}
					// An end on the last day of its month completes that month; otherwise days 1
					// through the end day are added as loose days.
					if ( DateTimeUtil.Day( AV9FechaFin) == DateTimeUtil.Day( DateTimeUtil.DateEndOfMonth( AV9FechaFin)) )
					{
						AV12Meses = (short)(AV12Meses+1);
					}
					else
					{
						AV11Dias = (short)(AV11Dias+DateTimeUtil.Day( AV9FechaFin));
					}
				}
				else
				{
					AV12Meses = 0;
					// Within one month, only a range covering the whole month counts as a month. A
					// start on day 10 and an end on day 20 give 20-10+1 = 11 days.
					if ( ( DateTimeUtil.Day( AV8FechaInicio) == 1 ) && ( DateTimeUtil.Day( AV9FechaFin) == DateTimeUtil.Day( DateTimeUtil.DateEndOfMonth( AV9FechaFin) )) )
					{
						AV12Meses = (short)(AV12Meses+1);
						AV11Dias = 0;
					}
					else
					{
						AV11Dias = (short)(DateTimeUtil.Day( AV9FechaFin)-DateTimeUtil.Day( AV8FechaInicio)+1);
					}
				}
				// With 20 annual days, 2 months and 17 days, this gives 40/12 + 340/30/12 = 3.3333
				// + 0.9444, about 4.2778 before predond.
				AV13Resultado = (decimal)(AV10FunDiasTrabajoAnual*AV12Meses)/ 12+(decimal)(AV10FunDiasTrabajoAnual*AV11Dias)/ 30/ 12;
				GXt_decimal1 = AV13Resultado;
				GXt_decimal2 = 0.01m;
				GXt_int3 = 9;
				// predond receives the raw value together with 0.01 and 9. The result is read back
				// from GXt_decimal1, the fourth argument, and not from AV13Resultado.
				new predond(context ).execute( ref  AV13Resultado, ref  GXt_decimal2, ref  GXt_int3, ref  GXt_decimal1) ;
				AV13Resultado = GXt_decimal1;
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
			/* GeneXus formulas. */
			Gx_err = 0 ;
		}

		private short AV10FunDiasTrabajoAnual ;
		private short AV12Meses ;
		private short AV11Dias ;
		private short GXt_int3 ;
		private decimal AV13Resultado ;
		private decimal GXt_decimal1 ;
		private decimal GXt_decimal2 ;
		private DateTime AV8FechaInicio ;
		private DateTime AV9FechaFin ;
		private decimal aP3_Resultado ;
	}

}
