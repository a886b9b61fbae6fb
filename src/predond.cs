/*
 * Rounds a decimal value to a multiple of a step, called precision, in the direction that modo
 * picks. A modo of 1 rounds down and 2 rounds up; any other value rounds to the nearest multiple,
 * with halves going away from zero. The value is divided by the step, the quotient is rounded to a
 * whole number, and the result is multiplied back by the step. All four parameters are ref, and
 * execute copies every field back to the caller, although only the result is changed.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class predond : GXProcedure {
		public predond( ) {
			context = new GeneXus.Application.GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true ;
			context.SetDefaultTheme("GenteagCarmine");
		}
		public predond( IGxContext context ) {
			this.context = context;
			IsMain = false ;
		}


		public void execute( ref decimal aP0_valor ,
			ref decimal aP1_precision ,
			ref short aP2_modo ,
			ref decimal aP3_resultado )
		{
			this.AV8valor = aP0_valor;
			this.AV9precision = aP1_precision;
			this.AV10modo = aP2_modo;
			this.AV11resultado = aP3_resultado;
			initialize();
			executePrivate();
			aP0_valor=this.AV8valor;
			aP1_precision=this.AV9precision;
			aP2_modo=this.AV10modo;
			aP3_resultado=this.AV11resultado;
		}

		public decimal executeUdp( ref decimal aP0_valor ,
		                           ref decimal aP1_precision ,
		                           ref short aP2_modo )
		{
			// aP3_resultado only fills the fourth ref argument; the rounded value is returned from
			// AV11resultado.
			this.execute(ref aP0_valor, ref aP1_precision, ref aP2_modo, ref aP3_resultado);
			return AV11resultado ;
		}

		public void executeSubmit( ref decimal aP0_valor ,
			ref decimal aP1_precision ,
			ref short aP2_modo ,
			ref decimal aP3_resultado )
		{
			predond objpredond;
			objpredond = new predond();
			objpredond.AV8valor = aP0_valor;
			objpredond.AV9precision = aP1_precision;
			objpredond.AV10modo = aP2_modo;
			objpredond.AV11resultado = aP3_resultado;
			objpredond.context.SetSubmitInitialConfig(context);
			objpredond.initialize();
			// The queued instance has copies of the arguments and its own context, and it runs
			// executePrivate on a pool thread.
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objpredond);
			aP0_valor=this.AV8valor;
			aP1_precision=this.AV9precision;
			aP2_modo=this.AV10modo;
			aP3_resultado=this.AV11resultado;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((predond)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("PlanCapacitacion", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// A precision of 0 makes this decimal division throw DivideByZeroException.
			AV12cociente = AV8valor/ AV9precision;
			if ( AV10modo == 1 )
			{
				/* Modo 1: hacia abajo */
				AV12cociente = Math.Floor(AV12cociente);
			}
			else if ( AV10modo == 2 )
			{
				/* Modo 2: hacia arriba */
				AV12cociente = Math.Ceiling(AV12cociente);
			}
			else
			{
				/* Otro modo (9): al más cercano, la mitad lejos del cero */
				AV12cociente = Math.Round(AV12cociente, MidpointRounding.AwayFromZero);
			}
			// Multiplying back gives a multiple of the step, carrying the step's decimals; for
			// example, 7.26 with step 0.05 in modo 1 gives 145 × 0.05 = 7.25.
			AV11resultado = AV12cociente*AV9precision;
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
			AV12cociente = 0 ;
			/* GeneXus formulas. */
			Gx_err = 0 ;
		}

		private short AV10modo ;
		private decimal AV8valor ;
		private decimal AV9precision ;
		private decimal AV11resultado ;
		private decimal AV12cociente ;
		private decimal aP3_resultado ;
	}

}
