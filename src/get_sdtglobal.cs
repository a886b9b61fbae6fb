/*
 * Supplies the session's global data object. Callers use execute or executeUdp to get a freshly
 * built SdtsdtGlobal, or executeSubmit to run the same work queued on the thread pool.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class get_sdtglobal : GXProcedure {
		public get_sdtglobal( ) {
			context = new GeneXus.Application.GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true ;
			context.SetDefaultTheme("GenteagCarmine");
		}
		public get_sdtglobal( IGxContext context ) {
			this.context = context;
			IsMain = false ;
		}


		public void execute( out SdtsdtGlobal aP0_sdtglobal )
		{
			this.AV8sdtglobal = new SdtsdtGlobal(context) ;
			initialize();
			executePrivate();
			aP0_sdtglobal=this.AV8sdtglobal;
		}

		public SdtsdtGlobal executeUdp( )
		{
			this.execute(out aP0_sdtglobal);
			return AV8sdtglobal ;
		}

		public void executeSubmit( out SdtsdtGlobal aP0_sdtglobal )
		{
			get_sdtglobal objget_sdtglobal;
			objget_sdtglobal = new get_sdtglobal();
			objget_sdtglobal.AV8sdtglobal = new SdtsdtGlobal(context) ;
			objget_sdtglobal.context.SetSubmitInitialConfig(context);
			objget_sdtglobal.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objget_sdtglobal);
			aP0_sdtglobal=this.AV8sdtglobal;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((get_sdtglobal)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("PlanCapacitacion", e);
				throw;
			}
		}

		/// <summary>
		/// Builds a new SdtsdtGlobal here, which replaces the one execute created before the call,
		/// so the caller receives the object built here. Cleanup then runs at once, because no
		/// cursor is opened.
		/// </summary>
		void executePrivate( )
		{
			/* Datos globales de la sesión */
			AV8sdtglobal = new SdtsdtGlobal(context);
			cleanup();
		}

		/// <summary>
		/// Database connections are closed only when this instance created its own context
		/// (IsMain); a context passed in by the caller is left open for the caller's further use.
		/// </summary>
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

		private SdtsdtGlobal AV8sdtglobal ;
		private SdtsdtGlobal aP0_sdtglobal ;
	}

}
