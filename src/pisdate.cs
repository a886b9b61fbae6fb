/*
 * Tests whether a string converts to a date. It returns "S" when the context's CToD conversion
 * yields any value other than DateTime.MinValue, and an empty string otherwise. execute,
 * executeUdp and executeSubmit all lead to the same executePrivate.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class pisdate : GXProcedure {
		public pisdate( ) {
			context = new GeneXus.Application.GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true ;
			context.SetDefaultTheme("GenteagCarmine");
		}
		public pisdate( IGxContext context ) {
			this.context = context;
			IsMain = false ;
		}


		public void execute( string aP0_expresion ,
			out string aP1_resultado )
		{
			this.AV8expresion = aP0_expresion;
			this.AV9resultado = "" ;
			initialize();
			executePrivate();
			aP1_resultado=this.AV9resultado;
		}

		public string executeUdp( string aP0_expresion )
		{
			this.execute(aP0_expresion, out aP1_resultado);
			return AV9resultado ;
		}

		public void executeSubmit( string aP0_expresion ,
			out string aP1_resultado )
		{
			pisdate objpisdate;
			objpisdate = new pisdate();
			objpisdate.AV8expresion = aP0_expresion;
			objpisdate.AV9resultado = "" ;
			objpisdate.context.SetSubmitInitialConfig(context);
			objpisdate.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objpisdate);
			aP1_resultado=this.AV9resultado;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pisdate)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("PlanCapacitacion", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// The result is reset right before the test, so the answer depends only on this
			// conversion.
			AV9resultado = "";
			// CToD is called with the format argument 2. Only a result different from
			// DateTime.MinValue counts as a date, so any input that CToD maps to that value yields
			// the empty answer, whatever the reason.
			AV10fechaAux = context.localUtil.CToD( AV8expresion, 2);
			if ( ! (DateTime.MinValue==AV10fechaAux) )
			{
				AV9resultado = "S";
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
			AV9resultado = "" ;
			// fechaAux starts at DateTime.MinValue, the same value executePrivate compares
			// against.
			AV10fechaAux = DateTime.MinValue;
			/* GeneXus formulas. */
			Gx_err = 0 ;
		}

		private string AV8expresion ;
		private string AV9resultado ;
		private DateTime AV10fechaAux ;
		private string aP1_resultado ;
	}

}
