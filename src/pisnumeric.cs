/*
 * Decides whether a text is a plain decimal number and answers "S" when it is and an empty string
 * when it is not. Callers use execute for an out answer or executeUdp for a return value;
 * executeSubmit instead runs a separate instance on the thread pool. Each path sets the input
 * fields, calls initialize and then executePrivate. executePrivate scans the trimmed text one
 * character at a time, writes AV9resultado, and ends with cleanup.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class pisnumeric : GXProcedure {
		/// <summary>
		/// With no caller context, the procedure builds its own and sets IsMain, so cleanup closes
		/// that context's connections.
		/// </summary>
		public pisnumeric( ) {
			context = new GeneXus.Application.GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true ;
			context.SetDefaultTheme("GenteagCarmine");
		}
		/// <summary>
		/// With a caller's context, IsMain stays false, so cleanup leaves the caller's connections
		/// open.
		/// </summary>
		public pisnumeric( IGxContext context ) {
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
			pisnumeric objpisnumeric;
			objpisnumeric = new pisnumeric();
			objpisnumeric.AV8expresion = aP0_expresion;
			objpisnumeric.AV9resultado = "" ;
			objpisnumeric.context.SetSubmitInitialConfig(context);
			objpisnumeric.initialize();
			// The queued instance has its own context and fields, and executePrivateCatch runs it
			// on a pool thread.
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objpisnumeric);
			aP1_resultado=this.AV9resultado;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pisnumeric)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				// The exception is logged and then rethrown on the pool thread, where nothing
				// above catches it.
				GXUtil.SaveToEventLog("PlanCapacitacion", e);
				throw;
			}
		}

		void executePrivate( )
		{
			AV9resultado = "";
			// Because the text is trimmed first, " 12 " is accepted; an empty or all-blank text
			// gives length 0, so the loop never runs and the digit count stays 0.
			AV10texto = StringUtil.Trim( AV8expresion);
			AV11largo = AV10texto.Length;
			// Positions count from 1, which is what the sign check relies on.
			AV12i = 1;
			AV13digitos = 0;
			AV14puntos = 0;
			AV15valido = true;
			// The scan stops at the first invalid character, because AV15valido turns false.
			while ( ( AV12i <= AV11largo ) && AV15valido )
			{
				AV16caracter = StringUtil.Substring( AV10texto, AV12i, 1);
				// For a one-character string, the ordinal comparisons accept only the characters
				// '0' to '9'.
				if ( ( String.CompareOrdinal(AV16caracter, "0") >= 0 ) && ( String.CompareOrdinal(AV16caracter, "9") <= 0 ) )
				{
					AV13digitos = AV13digitos+1;
				}
				else if ( StringUtil.StrCmp(AV16caracter, ".") == 0 )
				{
					/* Un solo punto decimal */
					AV14puntos = AV14puntos+1;
					// A second point fails the text; for example, "1.2.3" stops at position 4.
					if ( AV14puntos > 1 )
					{
						AV15valido = false;
					}
				}
				else if ( ( StringUtil.StrCmp(AV16caracter, "+") == 0 ) || ( StringUtil.StrCmp(AV16caracter, "-") == 0 ) )
				{
					/* El signo sólo al principio */
					if ( AV12i != 1 )
					{
						// A sign is accepted only at position 1, so "+5" passes and "5-" fails.
						AV15valido = false;
					}
				}
				else
				{
					AV15valido = false;
				}
				AV12i = AV12i+1;
			}
			// At least one digit is required, so "-3.5" gives "S", while "." or "+" alone pass the
			// scan with 0 digits and give an empty answer.
			if ( AV15valido && ( AV13digitos > 0 ) )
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
			AV10texto = "" ;
			AV16caracter = "" ;
			/* GeneXus formulas. */
			Gx_err = 0 ;
		}

		private int AV11largo ;
		private int AV12i ;
		private int AV13digitos ;
		private int AV14puntos ;
		private string AV8expresion ;
		private string AV9resultado ;
		private string AV10texto ;
		private string AV16caracter ;
		private bool AV15valido ;
		private string aP1_resultado ;
	}

}
