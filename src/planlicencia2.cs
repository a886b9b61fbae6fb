/*
 * Checks whether a proposed PlanLice entry (employee FunId/FunAL, type TLicId, year anio,
 * correlative PLiCorrel, day count, date range) may be saved, and reports the first rule it breaks
 * as a Spanish message in msgError; an empty message means every check passed. execute copies the
 * arguments into fields, initialize binds one-element result buffers to the eight SQL cursors
 * defined in planlicencia2__default, and executePrivate then runs the checks in a fixed order. The
 * checks cover day totals against an entitlement or type maximum, a single entry per year for some
 * types, date overlap with the employee's other entries, and, on insert, a cap on the number of
 * parts. Each cursor row lands in the buffers, and executePrivate copies it into A-prefixed
 * fields.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;

namespace GeneXus.Programs {
	/// <summary>
	/// Each call works on the fields of one instance, so an instance must not run two validations
	/// at once.
	/// </summary>
	public class planlicencia2 : GXProcedure {
		/// <summary>
		/// Standalone constructor: it builds its own context and loads the data stores. IsMain is
		/// true, so cleanup closes the connections when the run ends.
		/// </summary>
		public planlicencia2( )
		{
			context = new GeneXus.Application.GxContext( );
			GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("FennovanCarmine");
		}

		/// <summary>
		/// Constructor for calls from other procedures: it reuses the caller's context, and IsMain
		/// is false so cleanup leaves the caller's connections open.
		/// </summary>
		public planlicencia2( IGxContext context )
		{
			this.context = context;	
			IsMain = false;
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		/// <summary>
		/// Synchronous entry point. The message comes back through aP11_msgError after
		/// executePrivate has run every check or stopped at the first failure.
		/// </summary>
		public void execute( int aP0_FunId ,
		                     short aP1_FunAL ,
		                     string aP2_TLicId ,
		                     string aP3_Gx_mode ,
		                     short aP4_anio ,
		                     long aP5_PLiCorrel ,
		                     short aP6_PLiCantDiasModificado ,
		                     int aP7_PLiDias ,
		                     DateTime aP8_PLiFecInicio ,
		                     DateTime aP9_PLiFecFin ,
		                     DateTime aP10_fechaCierre ,
		                     out string aP11_msgError )
		{
			this.AV9FunId = aP0_FunId;
			this.AV8FunAL = aP1_FunAL;
			this.AV24TLicId = aP2_TLicId;
			this.Gx_mode = aP3_Gx_mode;
			this.AV15anio = aP4_anio;
			this.AV10PLiCorrel = aP5_PLiCorrel;
			this.AV43PLiCantDiasModificado = aP6_PLiCantDiasModificado;
			this.AV11PLiDias = aP7_PLiDias;
			this.AV22PLiFecInicio = aP8_PLiFecInicio;
			this.AV23PLiFecFin = aP9_PLiFecFin;
			this.AV51fechaCierre = aP10_fechaCierre;
			this.AV19msgError = "" ;
			// initialize must run before executePrivate, because it creates pr_default and the
			// buffers every cursor writes into.
			initialize();
			executePrivate();
			aP11_msgError=this.AV19msgError;
		}

		/// <summary>
		/// Function-style wrapper around execute that returns the message instead of using an out
		/// parameter. The out value is written into the aP11_msgError field.
		/// </summary>
		public String executeUdp( int aP0_FunId ,
		                          short aP1_FunAL ,
		                          string aP2_TLicId ,
		                          string aP3_Gx_mode ,
		                          short aP4_anio ,
		                          long aP5_PLiCorrel ,
		                          short aP6_PLiCantDiasModificado ,
		                          int aP7_PLiDias ,
		                          DateTime aP8_PLiFecInicio ,
		                          DateTime aP9_PLiFecFin ,
		                          DateTime aP10_fechaCierre )
		{
			this.execute(aP0_FunId, aP1_FunAL, aP2_TLicId, aP3_Gx_mode, aP4_anio, aP5_PLiCorrel, aP6_PLiCantDiasModificado, aP7_PLiDias, aP8_PLiFecInicio, aP9_PLiFecFin, aP10_fechaCierre, out aP11_msgError);
			return AV19msgError ;
		}

		/// <summary>
		/// Fire-and-forget variant: it copies the arguments into a fresh instance with its own
		/// context and queues that instance's executePrivate on the thread pool. The method returns
		/// without waiting for the checks to run.
		/// </summary>
		public void executeSubmit( int aP0_FunId ,
		                           short aP1_FunAL ,
		                           string aP2_TLicId ,
		                           string aP3_Gx_mode ,
		                           short aP4_anio ,
		                           long aP5_PLiCorrel ,
		                           short aP6_PLiCantDiasModificado ,
		                           int aP7_PLiDias ,
		                           DateTime aP8_PLiFecInicio ,
		                           DateTime aP9_PLiFecFin ,
		                           DateTime aP10_fechaCierre ,
		                           out string aP11_msgError )
		{
			planlicencia2 objplanlicencia2;
			objplanlicencia2 = new planlicencia2();
			objplanlicencia2.AV9FunId = aP0_FunId;
			objplanlicencia2.AV8FunAL = aP1_FunAL;
			objplanlicencia2.AV24TLicId = aP2_TLicId;
			objplanlicencia2.Gx_mode = aP3_Gx_mode;
			objplanlicencia2.AV15anio = aP4_anio;
			objplanlicencia2.AV10PLiCorrel = aP5_PLiCorrel;
			objplanlicencia2.AV43PLiCantDiasModificado = aP6_PLiCantDiasModificado;
			objplanlicencia2.AV11PLiDias = aP7_PLiDias;
			objplanlicencia2.AV22PLiFecInicio = aP8_PLiFecInicio;
			objplanlicencia2.AV23PLiFecFin = aP9_PLiFecFin;
			objplanlicencia2.AV51fechaCierre = aP10_fechaCierre;
			objplanlicencia2.AV19msgError = "" ;
			objplanlicencia2.context.SetSubmitInitialConfig(context);
			objplanlicencia2.initialize();
			// PropagateCulture wraps the callback so the worker thread formats numbers and dates
			// in the caller's culture.
			System.Threading.ThreadPool.QueueUserWorkItem(GXProcedure.PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )),objplanlicencia2);
			aP11_msgError=this.AV19msgError;
		}

		/// <summary>
		/// Thread-pool callback: it logs any exception from executePrivate under the
		/// "PlanCapacitacion" source and rethrows it unchanged.
		/// </summary>
		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((planlicencia2)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("PlanCapacitacion", e);
				throw;
			}
		}

		/// <summary>
		/// Each failing check sets AV19msgError, calls cleanup and returns, so later checks are
		/// skipped and only the first error is reported. When all checks pass, the method falls
		/// through to the final cleanup with an empty message.
		/// </summary>
		private void executePrivate( )
		{
			AV19msgError = "" ;
			// Two pparln40 lookups, keyed "DTrabajo"/"Mensuales" and "DTrabajo"/"Jornaleros", fill
			// AV29diasM and AV28diasJ. These are the fallback working days used when the CargosFu
			// row has FunDiasTra 0. The GXt_ temporaries exist because every argument is passed by
			// ref.
			GXt_char1 = "DTrabajo" ;
			GXt_char2 = "Mensuales" ;
			GXt_int3 = 0 ;
			new pparln40(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV29diasM) ;
			GXt_char4 = "DTrabajo" ;
			GXt_char5 = "Jornaleros" ;
			GXt_int6 = 0 ;
			new pparln40(context ).execute( ref  GXt_char4, ref  GXt_char5, ref  GXt_int6, ref  AV28diasJ) ;
			// The rounding mode is set to 9 before it goes by ref into pparln40. Whatever value it
			// holds afterwards is handed to predond.
			AV44RedondeoModo = 9 ;
			GXt_char5 = "PLANLICEN" ;
			GXt_char4 = "REDONDEOM" ;
			GXt_int6 = 0 ;
			new pparln40(context ).execute( ref  GXt_char5, ref  GXt_char4, ref  GXt_int6, ref  AV44RedondeoModo) ;
			/* Using cursor P00792 */
			pr_default.execute(0, new Object[] {AV24TLicId});
			while ( (pr_default.getStatus(0) != 101) )
			{
				A1300TLicId = P00792_A1300TLicId[0] ;
				n1300TLicId = P00792_n1300TLicId[0] ;
				A1310TLicTipo = P00792_A1310TLicTipo[0] ;
				n1310TLicTipo = P00792_n1310TLicTipo[0] ;
				A1309TLicDes = P00792_A1309TLicDes[0] ;
				n1309TLicDes = P00792_n1309TLicDes[0] ;
				A1312TLicCantMa = P00792_A1312TLicCantMa[0] ;
				n1312TLicCantMa = P00792_n1312TLicCantMa[0] ;
				A1316TLicFracci = P00792_A1316TLicFracci[0] ;
				n1316TLicFracci = P00792_n1316TLicFracci[0] ;
				A1347TLicCantDi = P00792_A1347TLicCantDi[0] ;
				n1347TLicCantDi = P00792_n1347TLicCantDi[0] ;
				OV47TLicCantDiasModificable = AV47TLicCantDiasModificable;
				AV13TLicTipo = A1310TLicTipo;
				AV27TLicDes = A1309TLicDes;
				AV12TLicCantMaxima = A1312TLicCantMa;
				AV25TLicFracciona = A1316TLicFracci;
				AV47TLicCantDiasModificable = A1347TLicCantDi;
				break;
			}
			pr_default.close(0);
			// Type "LA" is checked against a per-employee entitlement. Every other type is checked
			// against the type maximum or the caller's modified count.
			if ( StringUtil.StrCmp(AV13TLicTipo, "LA") == 0 )
			{
				// A modified count of 0 means the entitlement is derived from the employee's
				// CargosFu row. A non-zero value is taken directly as the entitlement.
				if ( AV43PLiCantDiasModificado == 0 )
				{
					/* Using cursor P00793 */
					pr_default.execute(1, new Object[] {AV9FunId, AV8FunAL});
					// Only the first CargosFu row for FunId/FunAL is used, because the loop breaks
					// after one pass.
					while ( (pr_default.getStatus(1) != 101) )
					{
						A82FunAL = P00793_A82FunAL[0] ;
						n82FunAL = P00793_n82FunAL[0] ;
						A81FunId = P00793_A81FunId[0] ;
						n81FunId = P00793_n81FunId[0] ;
						A148FunDiasTra = P00793_A148FunDiasTra[0] ;
						n148FunDiasTra = P00793_n148FunDiasTra[0] ;
						A122FunMenJor = P00793_A122FunMenJor[0] ;
						n122FunMenJor = P00793_n122FunMenJor[0] ;
						A155FunHrsDiar = P00793_A155FunHrsDiar[0] ;
						n155FunHrsDiar = P00793_n155FunHrsDiar[0] ;
						A149DiLId = P00793_A149DiLId[0] ;
						n149DiLId = P00793_n149DiLId[0] ;
						A147FunFecReco = P00793_A147FunFecReco[0] ;
						n147FunFecReco = P00793_n147FunFecReco[0] ;
						A151FunFecBaja = P00793_A151FunFecBaja[0] ;
						n151FunFecBaja = P00793_n151FunFecBaja[0] ;
						// A non-zero FunDiasTra wins. Otherwise "M" takes AV29diasM and "J" takes
						// AV28diasJ, and any other code leaves AV30FunDiasTra at its previous
						// value (0 on a new instance). Example: FunDiasTra 0 with FunMenJor "J"
						// yields AV28diasJ.
						if ( A148FunDiasTra == 0 )
						{
							if ( StringUtil.StrCmp(A122FunMenJor, "M") == 0 )
							{
								AV30FunDiasTra = AV29diasM;
							}
							else if ( StringUtil.StrCmp(A122FunMenJor, "J") == 0 )
							{
								AV30FunDiasTra = AV28diasJ;
							}
						}
						else
						{
							AV30FunDiasTra = A148FunDiasTra;
						}
						// Zero daily hours are replaced by 8 before the calculation.
						if ( Convert.ToDecimal(0) == A155FunHrsDiar )
						{
							AV31FunHrsDiar = 8;
						}
						else
						{
							AV31FunHrsDiar = A155FunHrsDiar;
						}
						// The calculation date is January 1 of the requested year.
						AV18FecCalculo = context.localUtil.YMDToD( AV15anio, 1, 1);
						GXt_int6 = 0;
						// pcalclicencia receives the employee's ids, working days, hours, start
						// and end dates, pay type, the calculation date, the constants 0.00m and
						// 1, and the closing date. Of its many outputs, only AV36LiqAntGen is used
						// afterwards.
						new pcalclicencia(context ).execute(  A81FunId,  A149DiLId,  AV30FunDiasTra,  AV31FunHrsDiar,  A147FunFecReco,  A151FunFecBaja,  A122FunMenJor,  AV18FecCalculo,  0.00m,  1,  AV51fechaCierre, out  AV32GozAntGen, out  AV33GozAntGoz, out  AV34GozAntNog, out  AV36LiqAntGen, out  AV37LiqAntLiq, out  AV38LiqAntNol, out  AV35GozCorGen, out  AV39LiqCorGen, out  AV45DiasTraAnt, out  AV46DiasTraCor, out  GXt_int6) ;
						// predond takes AV36LiqAntGen, the factor 1.00m and the rounding mode. Its
						// result comes back by ref through GXt_decimal7 and becomes the
						// entitlement AV16DiasAnt.
						GXt_decimal7 = AV16DiasAnt;
						GXt_decimal8 = 1.00m;
						new predond(context ).execute( ref  AV36LiqAntGen, ref  GXt_decimal8, ref  AV44RedondeoModo, ref  GXt_decimal7) ;
						AV16DiasAnt = GXt_decimal7;
						break;
					}
					// If no CargosFu row exists, AV16DiasAnt keeps its earlier value, 0 on a new
					// instance, so any positive total fails the check below.
					pr_default.close(1);
				}
				else
				{
					AV16DiasAnt = AV43PLiCantDiasModificado;
				}
				AV14TotPLiDias = 0;
				/* Using cursor P00794 */
				pr_default.execute(2, new Object[] {AV9FunId, AV8FunAL, AV15anio, AV10PLiCorrel, AV24TLicId});
				c1301PLiDias = P00794_A1301PLiDias[0] ;
				n1301PLiDias = P00794_n1301PLiDias[0] ;
				pr_default.close(2);
				// The total is the other entries plus the proposed days. Example: others 10,
				// proposed 8, entitlement 15 gives 18 > 15, so the message reads "...corresponden
				// 15 y se intenta asignar     18 días.". The entitlement is trimmed, but the total
				// keeps its six-character padding.
				AV14TotPLiDias = AV14TotPLiDias+c1301PLiDias;
				AV14TotPLiDias = AV14TotPLiDias+AV11PLiDias;
				if ( Convert.ToDecimal(AV14TotPLiDias) > AV16DiasAnt )
				{
					AV19msgError = "Al funcionario le corresponden " + StringUtil.Trim( StringUtil.Str( AV16DiasAnt, 10, 0)) + " y se intenta asignar " + StringUtil.Str( AV14TotPLiDias, 6, 0) + " días.";
					cleanup();
					return  ;
				}
			}
			else
			{
				// When the type maximum and the modified count are both 0, the day total is not
				// limited at all.
				if ( ( AV12TLicCantMaxima != 0 ) || ( AV43PLiCantDiasModificado != 0 ) )
				{
					AV14TotPLiDias = AV11PLiDias;
					/* Using cursor P00795 */
					pr_default.execute(3, new Object[] {AV9FunId, AV8FunAL, AV15anio, AV10PLiCorrel, AV24TLicId});
					c1301PLiDias = P00795_A1301PLiDias[0] ;
					n1301PLiDias = P00795_n1301PLiDias[0] ;
					pr_default.close(3);
					AV14TotPLiDias = AV14TotPLiDias+c1301PLiDias;
					// Without a modified count the limit is the type maximum; a non-zero modified
					// count replaces it. Example: maximum 10, modified 12, others 5, proposed 6
					// gives 11, which passes even though it exceeds 10.
					if ( ( AV43PLiCantDiasModificado == 0 ) && ( AV14TotPLiDias > AV12TLicCantMaxima ) )
					{
						AV19msgError = "El total de días es " + StringUtil.Str( AV12TLicCantMaxima, 3, 0) + " y se intenta asignar " + StringUtil.Str( AV14TotPLiDias, 6, 0) + " días.";
						cleanup();
						return  ;
					}
					if ( ( AV43PLiCantDiasModificado != 0 ) && ( AV14TotPLiDias > AV43PLiCantDiasModificado ) )
					{
						AV19msgError = "El total de días modificado es " + StringUtil.Str( AV43PLiCantDiasModificado, 4, 0) + " y se intenta asignar " + StringUtil.Str( AV14TotPLiDias, 6, 0) + " días.";
						cleanup();
						return  ;
					}
				}
			}
			// Types flagged TLicCantDi allow one entry per employee, type and year. Cursor 4
			// counts the other entries (same filter as cursor 2, excluding this PLiCorrel), and
			// any hit tells the user to modify the existing entry instead.
			if ( AV47TLicCantDiasModificable )
			{
				AV26cont = 0;
				/* Using cursor P00796 */
				pr_default.execute(4, new Object[] {AV9FunId, AV8FunAL, AV10PLiCorrel, AV24TLicId, AV15anio});
				cV26cont = P00796_AV26cont[0] ;
				pr_default.close(4);
				AV26cont = (short)(AV26cont+cV26cont);
				if ( AV26cont > 0 )
				{
					AV19msgError = "Debe modificar la licencia '" + AV27TLicDes + "' existente";
					cleanup();
					return  ;
				}
				if ( AV11PLiDias == 0 )
				{
					AV26cont = 0;
					/* Using cursor P00797 */
					pr_default.execute(5, new Object[] {AV9FunId, AV8FunAL, AV15anio, AV10PLiCorrel, AV24TLicId});
					cV26cont = P00797_AV26cont[0] ;
					pr_default.close(5);
					AV26cont = (short)(AV26cont+cV26cont);
					if ( AV26cont > 0 )
					{
						AV19msgError = "Falta ingresar -Dias-";
						cleanup();
						return  ;
					}
				}
			}
			// DateTime.MinValue marks an unset date, so the overlap check runs only when both the
			// start and the end are given.
			if ( ! ( DateTime.MinValue == AV22PLiFecInicio ) && ! ( DateTime.MinValue == AV23PLiFecFin ) )
			{
				/* Using cursor P00798 */
				pr_default.execute(6, new Object[] {AV15anio, AV10PLiCorrel, AV9FunId, AV8FunAL});
				while ( (pr_default.getStatus(6) != 101) )
				{
					A81FunId = P00798_A81FunId[0] ;
					n81FunId = P00798_n81FunId[0] ;
					A82FunAL = P00798_A82FunAL[0] ;
					n82FunAL = P00798_n82FunAL[0] ;
					A1303PLiFecFin = P00798_A1303PLiFecFin[0] ;
					n1303PLiFecFin = P00798_n1303PLiFecFin[0] ;
					A1305PLiEstado = P00798_A1305PLiEstado[0] ;
					n1305PLiEstado = P00798_n1305PLiEstado[0] ;
					A1299PLiCorrel = P00798_A1299PLiCorrel[0] ;
					A1302PLiFecInic = P00798_A1302PLiFecInic[0] ;
					n1302PLiFecInic = P00798_n1302PLiFecInic[0] ;
					// Three overlap cases are tested with times stripped: the new start falls
					// inside an existing range, the new end falls inside it, or the new range
					// covers it. The bounds are inclusive. Example: existing day 10 to day 20
					// against new day 20 to day 25 matches the second case.
					if ( ( DateTimeUtil.ResetTime ( AV22PLiFecInicio ) >= DateTimeUtil.ResetTime ( A1302PLiFecInic ) ) && ( DateTimeUtil.ResetTime ( AV22PLiFecInicio ) <= DateTimeUtil.ResetTime ( A1303PLiFecFin ) ) || ( DateTimeUtil.ResetTime ( AV23PLiFecFin ) >= DateTimeUtil.ResetTime ( A1302PLiFecInic ) ) && ( DateTimeUtil.ResetTime ( AV23PLiFecFin ) <= DateTimeUtil.ResetTime ( A1303PLiFecFin ) ) || ( DateTimeUtil.ResetTime ( AV22PLiFecInicio ) < DateTimeUtil.ResetTime ( A1302PLiFecInic ) ) && ( DateTimeUtil.ResetTime ( AV23PLiFecFin ) >= DateTimeUtil.ResetTime ( A1303PLiFecFin ) ) )
					{
						AV19msgError = "La licencia se superpone con la que comienza el " + context.localUtil.DToC( A1302PLiFecInic, 2, "/") + " y finaliza el " + context.localUtil.DToC( A1303PLiFecFin, 2, "/") + ".";
						// The cursor is closed here before the early return, because
						// CloseOpenCursors in cleanup does nothing.
						pr_default.close(6);
						cleanup();
						return  ;
					}
					pr_default.readNext(6);
				}
				pr_default.close(6);
			}
			// The part limit applies only in "INS" mode. Cursor 7 counts all existing entries for
			// employee, type and year with no PLiCorrel exclusion, because the new entry is not
			// stored yet.
			if ( StringUtil.StrCmp(Gx_mode, "INS") == 0 )
			{
				AV26cont = 0;
				/* Using cursor P00799 */
				pr_default.execute(7, new Object[] {AV15anio, AV9FunId, AV8FunAL, AV24TLicId});
				cV26cont = P00799_AV26cont[0] ;
				pr_default.close(7);
				AV26cont = (short)(AV26cont+cV26cont);
				AV48FunAId = 0;
				// The id of the attribute named "LICENCIA ANUAL FRACCIONAMIENTO" (with "C") comes
				// back in AV48FunAId. The code treats 0 as meaning the attribute is absent.
				new pexistatadicional(context ).execute(  "LICENCIA ANUAL FRACCIONAMIENTO",  "C", out  AV48FunAId) ;
				if ( ! ( 0 == AV48FunAId ) )
				{
					// The employee's value for that attribute comes back as text. NumberUtil.Val
					// with "." as decimal separator turns it into a number, which is then cast to
					// short.
					new pfunatrvalores(context ).execute( ref  AV9FunId, ref  AV48FunAId, ref  AV49FunAValor) ;
					AV50CantFraccionamiento = (short)(NumberUtil.Val( AV49FunAValor, "."));
					// A non-zero employee cap allows an insert only while the existing count stays
					// below it. Example: cap 3 with 3 existing entries gives "...fraccionar en más
					// de 3 partes". With cap 1 the message uses the singular "parte".
					if ( AV50CantFraccionamiento != 0 )
					{
						if ( ! ( AV26cont < AV50CantFraccionamiento ) )
						{
							AV19msgError = "La licencia no se puede fraccionar en más de " + StringUtil.Trim( StringUtil.Str( AV50CantFraccionamiento, 4, 0));
							if ( AV50CantFraccionamiento == 1 )
							{
								AV19msgError = AV19msgError + " parte";
							}
							else
							{
								AV19msgError = AV19msgError + " partes";
							}
							cleanup();
							return  ;
						}
					}
					else
					{
						// When the employee value is 0, the type's TLicFracci decides. "2" caps
						// the entry at two parts, and any other value sets no cap.
						if ( StringUtil.StrCmp(AV25TLicFracciona, "2") == 0 )
						{
							AV50CantFraccionamiento = 2;
							if ( ! ( AV26cont < AV50CantFraccionamiento ) )
							{
								AV19msgError = "La licencia no se puede fraccionar en más de 2 partes";
								cleanup();
								return  ;
							}
						}
					}
				}
				else
				{
					// The same TLicFracci fallback applies when the attribute does not exist.
					if ( StringUtil.StrCmp(AV25TLicFracciona, "2") == 0 )
					{
						AV50CantFraccionamiento = 2;
						if ( ! ( AV26cont < AV50CantFraccionamiento ) )
						{
							AV19msgError = "La licencia no se puede fraccionar en más de 2 partes";
							cleanup();
							return  ;
						}
					}
				}
			}
			cleanup();
		}

		/// <summary>
		/// Called on every exit path of executePrivate. Connections are closed only when this
		/// instance owns its context (IsMain), and ExitApp then ends the procedure run.
		/// </summary>
		public override void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			ExitApp();
		}

		/// <summary>
		/// This method is empty, which is why executePrivate closes each cursor explicitly right
		/// after using it.
		/// </summary>
		protected void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// Each cursor gets one-element arrays, and the order of arrays in each inner list of
		/// pr_default must match the buf indexes in getResults. For cursor 0 the list starts
		/// P00792_A1300TLicId, P00792_A1310TLicTipo, so buf[1] receives the type;
		/// P00792_n1300TLicId is not in that list.
		/// </summary>
		public override void initialize( )
		{
			AV19msgError = "";
			GXt_char1 = "";
			GXt_char2 = "";
			GXt_char5 = "";
			GXt_char4 = "";
			scmdbuf = "";
			P00792_A1300TLicId = new string[] {""} ;
			P00792_n1300TLicId = new bool[] {false} ;
			P00792_A1310TLicTipo = new string[] {""} ;
			P00792_n1310TLicTipo = new bool[] {false} ;
			P00792_A1309TLicDes = new string[] {""} ;
			P00792_n1309TLicDes = new bool[] {false} ;
			P00792_A1312TLicCantMa = new short[1] ;
			P00792_n1312TLicCantMa = new bool[] {false} ;
			P00792_A1316TLicFracci = new string[] {""} ;
			P00792_n1316TLicFracci = new bool[] {false} ;
			P00792_A1347TLicCantDi = new bool[] {false} ;
			P00792_n1347TLicCantDi = new bool[] {false} ;
			A1300TLicId = "";
			A1310TLicTipo = "";
			A1309TLicDes = "";
			A1316TLicFracci = "";
			AV47TLicCantDiasModificable = false;
			AV13TLicTipo = "";
			AV27TLicDes = "";
			AV25TLicFracciona = "";
			P00793_A82FunAL = new short[1] ;
			P00793_n82FunAL = new bool[] {false} ;
			P00793_A81FunId = new int[1] ;
			P00793_n81FunId = new bool[] {false} ;
			P00793_A148FunDiasTra = new short[1] ;
			P00793_n148FunDiasTra = new bool[] {false} ;
			P00793_A122FunMenJor = new string[] {""} ;
			P00793_n122FunMenJor = new bool[] {false} ;
			P00793_A155FunHrsDiar = new decimal[1] ;
			P00793_n155FunHrsDiar = new bool[] {false} ;
			P00793_A149DiLId = new short[1] ;
			P00793_n149DiLId = new bool[] {false} ;
			P00793_A147FunFecReco = new DateTime[] {DateTime.MinValue} ;
			P00793_n147FunFecReco = new bool[] {false} ;
			P00793_A151FunFecBaja = new DateTime[] {DateTime.MinValue} ;
			P00793_n151FunFecBaja = new bool[] {false} ;
			A122FunMenJor = "";
			A147FunFecReco = DateTime.MinValue;
			A151FunFecBaja = DateTime.MinValue;
			AV18FecCalculo = DateTime.MinValue;
			P00794_A1301PLiDias = new int[1] ;
			P00794_n1301PLiDias = new bool[] {false} ;
			P00795_A1301PLiDias = new int[1] ;
			P00795_n1301PLiDias = new bool[] {false} ;
			P00796_AV26cont = new short[1] ;
			P00797_AV26cont = new short[1] ;
			P00798_A81FunId = new int[1] ;
			P00798_n81FunId = new bool[] {false} ;
			P00798_A82FunAL = new short[1] ;
			P00798_n82FunAL = new bool[] {false} ;
			P00798_A1303PLiFecFin = new DateTime[] {DateTime.MinValue} ;
			P00798_n1303PLiFecFin = new bool[] {false} ;
			P00798_A1305PLiEstado = new string[] {""} ;
			P00798_n1305PLiEstado = new bool[] {false} ;
			P00798_A1299PLiCorrel = new long[1] ;
			P00798_A1302PLiFecInic = new DateTime[] {DateTime.MinValue} ;
			P00798_n1302PLiFecInic = new bool[] {false} ;
			A1303PLiFecFin = DateTime.MinValue;
			A1305PLiEstado = "";
			A1302PLiFecInic = DateTime.MinValue;
			P00799_AV26cont = new short[1] ;
			AV49FunAValor = "";
			pr_default = new DataStoreProvider(context, new planlicencia2__default(),
				new Object[][] {
					new Object[] {
					P00792_A1300TLicId, P00792_A1310TLicTipo, P00792_n1310TLicTipo, P00792_A1309TLicDes, P00792_n1309TLicDes, P00792_A1312TLicCantMa, P00792_n1312TLicCantMa, P00792_A1316TLicFracci, P00792_n1316TLicFracci, P00792_A1347TLicCantDi,
					P00792_n1347TLicCantDi
					}
					, new Object[] {
					P00793_A82FunAL, P00793_A81FunId, P00793_A148FunDiasTra, P00793_n148FunDiasTra, P00793_A122FunMenJor, P00793_n122FunMenJor, P00793_A155FunHrsDiar, P00793_n155FunHrsDiar, P00793_A149DiLId, P00793_n149DiLId,
					P00793_A147FunFecReco, P00793_n147FunFecReco, P00793_A151FunFecBaja, P00793_n151FunFecBaja
					}
					, new Object[] {
					P00794_A1301PLiDias, P00794_n1301PLiDias
					}
					, new Object[] {
					P00795_A1301PLiDias, P00795_n1301PLiDias
					}
					, new Object[] {
					P00796_AV26cont
					}
					, new Object[] {
					P00797_AV26cont
					}
					, new Object[] {
					P00798_A81FunId, P00798_n81FunId, P00798_A82FunAL, P00798_n82FunAL, P00798_A1303PLiFecFin, P00798_n1303PLiFecFin, P00798_A1305PLiEstado, P00798_n1305PLiEstado, P00798_A1299PLiCorrel, P00798_A1302PLiFecInic,
					P00798_n1302PLiFecInic
					}
					, new Object[] {
					P00799_AV26cont
					}
				}
			);
			// Clears the context's error code before any cursor runs.
			context.Gx_err = 0;
		}

		/// <summary>
		/// AV-prefixed fields hold the arguments and working values, A-prefixed fields hold copies
		/// of the current row, n-prefixed flags record nulls, and GXt_ fields are by-ref
		/// temporaries for the called procedures.
		/// </summary>
		private short AV8FunAL ;
		private short AV15anio ;
		private short AV43PLiCantDiasModificado ;
		private short GXt_int3 ;
		private short AV29diasM ;
		private short AV28diasJ ;
		private short AV44RedondeoModo ;
		private short A1312TLicCantMa ;
		private short AV12TLicCantMaxima ;
		private short A82FunAL ;
		private short A148FunDiasTra ;
		private short A149DiLId ;
		private short AV30FunDiasTra ;
		private short GXt_int6 ;
		private short AV26cont ;
		private short cV26cont ;
		private short AV48FunAId ;
		private short AV50CantFraccionamiento ;
		private int AV9FunId ;
		private int AV11PLiDias ;
		private int A81FunId ;
		private int AV14TotPLiDias ;
		private int c1301PLiDias ;
		private long AV10PLiCorrel ;
		private long A1299PLiCorrel ;
		private decimal A155FunHrsDiar ;
		private decimal AV31FunHrsDiar ;
		private decimal AV32GozAntGen ;
		private decimal AV33GozAntGoz ;
		private decimal AV34GozAntNog ;
		private decimal AV36LiqAntGen ;
		private decimal AV37LiqAntLiq ;
		private decimal AV38LiqAntNol ;
		private decimal AV35GozCorGen ;
		private decimal AV39LiqCorGen ;
		private decimal AV45DiasTraAnt ;
		private decimal AV46DiasTraCor ;
		private decimal AV16DiasAnt ;
		private decimal GXt_decimal7 ;
		private decimal GXt_decimal8 ;
		/// <summary>
		/// The type id is bound to the cursors as Char(3).
		/// </summary>
		private string AV24TLicId ;
		/// <summary>
		/// Only "INS" triggers the part-count check.
		/// </summary>
		private string Gx_mode ;
		/// <summary>
		/// The result of the run: empty means the entry passed every check that ran.
		/// </summary>
		private string AV19msgError ;
		private string GXt_char1 ;
		private string GXt_char2 ;
		private string GXt_char5 ;
		private string GXt_char4 ;
		private string scmdbuf ;
		private string A1300TLicId ;
		private string A1310TLicTipo ;
		private string A1309TLicDes ;
		private string A1316TLicFracci ;
		private string AV13TLicTipo ;
		private string AV27TLicDes ;
		private string AV25TLicFracciona ;
		private string A122FunMenJor ;
		private string A1305PLiEstado ;
		private string AV49FunAValor ;
		private DateTime AV22PLiFecInicio ;
		private DateTime AV23PLiFecFin ;
		private DateTime AV51fechaCierre ;
		private DateTime A147FunFecReco ;
		private DateTime A151FunFecBaja ;
		private DateTime AV18FecCalculo ;
		private DateTime A1303PLiFecFin ;
		private DateTime A1302PLiFecInic ;
		private bool n1300TLicId ;
		private bool n1310TLicTipo ;
		private bool n1309TLicDes ;
		private bool n1312TLicCantMa ;
		private bool n1316TLicFracci ;
		private bool A1347TLicCantDi ;
		private bool n1347TLicCantDi ;
		private bool OV47TLicCantDiasModificable ;
		private bool AV47TLicCantDiasModificable ;
		private bool n82FunAL ;
		private bool n81FunId ;
		private bool n148FunDiasTra ;
		private bool n122FunMenJor ;
		private bool n155FunHrsDiar ;
		private bool n149DiLId ;
		private bool n147FunFecReco ;
		private bool n151FunFecBaja ;
		private bool n1301PLiDias ;
		private bool n1303PLiFecFin ;
		private bool n1305PLiEstado ;
		private bool n1302PLiFecInic ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		/// <summary>
		/// The cursor provider created in initialize. Cursor numbers 0 to 7 index the def array of
		/// planlicencia2__default.
		/// </summary>
		private IDataStoreProvider pr_default ;
		/// <summary>
		/// One-element row buffers filled by getResults and read right after each execute or
		/// readNext.
		/// </summary>
		private string[] P00792_A1300TLicId ;
		private bool[] P00792_n1300TLicId ;
		private string[] P00792_A1310TLicTipo ;
		private bool[] P00792_n1310TLicTipo ;
		private string[] P00792_A1309TLicDes ;
		private bool[] P00792_n1309TLicDes ;
		private short[] P00792_A1312TLicCantMa ;
		private bool[] P00792_n1312TLicCantMa ;
		private string[] P00792_A1316TLicFracci ;
		private bool[] P00792_n1316TLicFracci ;
		private bool[] P00792_A1347TLicCantDi ;
		private bool[] P00792_n1347TLicCantDi ;
		private short[] P00793_A82FunAL ;
		private bool[] P00793_n82FunAL ;
		private int[] P00793_A81FunId ;
		private bool[] P00793_n81FunId ;
		private short[] P00793_A148FunDiasTra ;
		private bool[] P00793_n148FunDiasTra ;
		private string[] P00793_A122FunMenJor ;
		private bool[] P00793_n122FunMenJor ;
		private decimal[] P00793_A155FunHrsDiar ;
		private bool[] P00793_n155FunHrsDiar ;
		private short[] P00793_A149DiLId ;
		private bool[] P00793_n149DiLId ;
		private DateTime[] P00793_A147FunFecReco ;
		private bool[] P00793_n147FunFecReco ;
		private DateTime[] P00793_A151FunFecBaja ;
		private bool[] P00793_n151FunFecBaja ;
		private int[] P00794_A1301PLiDias ;
		private bool[] P00794_n1301PLiDias ;
		private int[] P00795_A1301PLiDias ;
		private bool[] P00795_n1301PLiDias ;
		private short[] P00796_AV26cont ;
		private short[] P00797_AV26cont ;
		private int[] P00798_A81FunId ;
		private bool[] P00798_n81FunId ;
		private short[] P00798_A82FunAL ;
		private bool[] P00798_n82FunAL ;
		private DateTime[] P00798_A1303PLiFecFin ;
		private bool[] P00798_n1303PLiFecFin ;
		private string[] P00798_A1305PLiEstado ;
		private bool[] P00798_n1305PLiEstado ;
		private long[] P00798_A1299PLiCorrel ;
		private DateTime[] P00798_A1302PLiFecInic ;
		private bool[] P00798_n1302PLiFecInic ;
		private short[] P00799_AV26cont ;
		/// <summary>
		/// Receives the out value when executeUdp calls execute; the caller of executeUdp gets
		/// AV19msgError instead.
		/// </summary>
		private string aP11_msgError ;
	}

	/// <summary>
	/// Supplies the SQL text and parameter definitions for the eight cursors, and copies fetched
	/// columns into the buffers registered in initialize.
	/// </summary>
	public class planlicencia2__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
			 new ForEachCursor(def[0])
			,new ForEachCursor(def[1])
			,new ForEachCursor(def[2])
			,new ForEachCursor(def[3])
			,new ForEachCursor(def[4])
			,new ForEachCursor(def[5])
			,new ForEachCursor(def[6])
			,new ForEachCursor(def[7])
			};
		}

		/// <summary>
		/// Static, so the definitions are built once on the first getCursors call and then shared
		/// by every instance.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			 {
				 // The order of each parameter list must match the Object[] passed to
				 // pr_default.execute for that cursor. For example, P00796 expects FunId, FunAL,
				 // PLiCorrel, TLicId, anio, the same order as execute(4, ...). A parameter named
				 // twice in the SQL is bound from one value.
				 Object[] prmP00792;
				 prmP00792 = new Object[] {
				new ParDef("@AV24TLicId",GXType.Char,3,0)
				};
				Object[] prmP00793;
				prmP00793 = new Object[] {
				new ParDef("@AV9FunId",GXType.Int32,6,0) ,
				new ParDef("@AV8FunAL",GXType.Int16,3,0)
				};
				Object[] prmP00794;
				prmP00794 = new Object[] {
				new ParDef("@AV9FunId",GXType.Int32,6,0) ,
				new ParDef("@AV8FunAL",GXType.Int16,3,0) ,
				new ParDef("@AV15anio",GXType.Int16,4,0) ,
				new ParDef("@AV10PLiCorrel",GXType.Int64,10,0) ,
				new ParDef("@AV24TLicId",GXType.Char,3,0)
				};
				Object[] prmP00795;
				prmP00795 = new Object[] {
				new ParDef("@AV9FunId",GXType.Int32,6,0) ,
				new ParDef("@AV8FunAL",GXType.Int16,3,0) ,
				new ParDef("@AV15anio",GXType.Int16,4,0) ,
				new ParDef("@AV10PLiCorrel",GXType.Int64,10,0) ,
				new ParDef("@AV24TLicId",GXType.Char,3,0)
				};
				Object[] prmP00796;
				prmP00796 = new Object[] {
				new ParDef("@AV9FunId",GXType.Int32,6,0) ,
				new ParDef("@AV8FunAL",GXType.Int16,3,0) ,
				new ParDef("@AV10PLiCorrel",GXType.Int64,10,0) ,
				new ParDef("@AV24TLicId",GXType.Char,3,0) ,
				new ParDef("@AV15anio",GXType.Int16,4,0)
				};
				Object[] prmP00797;
				prmP00797 = new Object[] {
				new ParDef("@AV9FunId",GXType.Int32,6,0) ,
				new ParDef("@AV8FunAL",GXType.Int16,3,0) ,
				new ParDef("@AV15anio",GXType.Int16,4,0) ,
				new ParDef("@AV10PLiCorrel",GXType.Int64,10,0) ,
				new ParDef("@AV24TLicId",GXType.Char,3,0)
				};
				Object[] prmP00798;
				prmP00798 = new Object[] {
				new ParDef("@AV15anio",GXType.Int16,4,0) ,
				new ParDef("@AV10PLiCorrel",GXType.Int64,10,0) ,
				new ParDef("@AV9FunId",GXType.Int32,6,0) ,
				new ParDef("@AV8FunAL",GXType.Int16,3,0)
				};
				Object[] prmP00799;
				prmP00799 = new Object[] {
				new ParDef("@AV15anio",GXType.Int16,4,0) ,
				new ParDef("@AV9FunId",GXType.Int32,6,0) ,
				new ParDef("@AV8FunAL",GXType.Int16,3,0) ,
				new ParDef("@AV24TLicId",GXType.Char,3,0)
				};
				def = new CursorDef[] {
				 new CursorDef("P00792", "SELECT TLicId, TLicTipo, TLicDes, TLicCantMa, TLicFracci, TLicCantDi FROM TipoLice WHERE TLicId = @AV24TLicId ORDER BY TLicId ",true, GxErrorMask.GX_NOMASK, false, this,prmP00792,100,0,true,false )
				,new CursorDef("P00793", "SELECT FunAL, FunId, FunDiasTra, FunMenJor, FunHrsDiar, DiLId, FunFecReco, FunFecBaja FROM CargosFu WHERE FunId = @AV9FunId and FunAL = @AV8FunAL ORDER BY FunId, FunAL ",true, GxErrorMask.GX_NOMASK, false, this,prmP00793,100,0,false,true )
				,new CursorDef("P00794", "SELECT COALESCE( T1.PLiDias, 0) AS PLiDias FROM (SELECT SUM(PLiDias) AS PLiDias FROM PlanLice WHERE FunId = @AV9FunId AND FunAL = @AV8FunAL AND PLiAnioGoz = @AV15anio AND PLiCorrel <> @AV10PLiCorrel AND TLicId = @AV24TLicId ) T1 ",true, GxErrorMask.GX_NOMASK, false, this,prmP00794,100,0,true,false )
				,new CursorDef("P00795", "SELECT COALESCE( T1.PLiDias, 0) AS PLiDias FROM (SELECT SUM(PLiDias) AS PLiDias FROM PlanLice WHERE FunId = @AV9FunId AND FunAL = @AV8FunAL AND PLiAnioGoz = @AV15anio AND PLiCorrel <> @AV10PLiCorrel AND TLicId = @AV24TLicId ) T1 ",true, GxErrorMask.GX_NOMASK, false, this,prmP00795,100,0,true,false )
				,new CursorDef("P00796", "SELECT COUNT(*) FROM PlanLice WHERE ((FunId = @AV9FunId and FunAL = @AV8FunAL)) AND (Not ((FunId = @AV9FunId and FunAL = @AV8FunAL and PLiCorrel = @AV10PLiCorrel AND TLicId = @AV24TLicId))) AND (TLicId = @AV24TLicId) AND (PLiAnioGoz = @AV15anio) ",true, GxErrorMask.GX_NOMASK, false, this,prmP00796,1,0,true,false )
				,new CursorDef("P00797", "SELECT COUNT(*) FROM PlanLice WHERE ((FunId = @AV9FunId and FunAL = @AV8FunAL)) AND (Not ((FunId = @AV9FunId and FunAL = @AV8FunAL and PLiCorrel = @AV10PLiCorrel AND TLicId = @AV24TLicId))) AND (PLiAnioGoz = @AV15anio) AND (TLicId = @AV24TLicId) ",true, GxErrorMask.GX_NOMASK, false, this,prmP00797,1,0,true,false )
				,new CursorDef("P00798", "SELECT FunId, FunAL, PLiFecFin, PLiEstado, PLiCorrel, PLiFecInic FROM PlanLice WHERE (PLiAnioGoz = @AV15anio) AND (PLiCorrel <> @AV10PLiCorrel) AND (FunId = @AV9FunId) AND (FunAL = @AV8FunAL) ORDER BY FunId, FunAL, PLiAnioGoz, PLiCorrel ",true, GxErrorMask.GX_NOMASK, false, this,prmP00798,100,0,false,false )
				,new CursorDef("P00799", "SELECT COUNT(*) FROM PlanLice WHERE ((PLiAnioGoz = @AV15anio) and (FunId = @AV9FunId and FunAL = @AV8FunAL)) AND (TLicId = @AV24TLicId) ",true, GxErrorMask.GX_NOMASK, false, this,prmP00799,1,0,true,false )
				};
			}
		}

		/// <summary>
		/// Copies the current row's columns (1-based) into the buffer slots. After each nullable
		/// column, wasNull stores its null flag in the next slot. The string widths 3, 2, 150 and 1
		/// fix how many characters are read.
		/// </summary>
		public void getResults( int cursor ,
		                        IFieldGetter rslt ,
		                        Object[] buf )
		{
			switch ( cursor )
			{
				// Cursor 0 has no slot for TLicId's null flag, so n1300TLicId is never set from
				// the row.
				case 0 :
					((string[]) buf[0])[0] = rslt.getString(1, 3);
					((string[]) buf[1])[0] = rslt.getString(2, 2);
					((bool[]) buf[2])[0] = rslt.wasNull();
					((string[]) buf[3])[0] = rslt.getString(3, 150);
					((bool[]) buf[4])[0] = rslt.wasNull();
					((short[]) buf[5])[0] = rslt.getShort(4);
					((bool[]) buf[6])[0] = rslt.wasNull();
					((string[]) buf[7])[0] = rslt.getString(5, 1);
					((bool[]) buf[8])[0] = rslt.wasNull();
					((bool[]) buf[9])[0] = rslt.getBool(6);
					((bool[]) buf[10])[0] = rslt.wasNull();
					return;
				// FunAL and FunId are read without null flags, so their buffers always hold the
				// fetched value.
				case 1 :
					((short[]) buf[0])[0] = rslt.getShort(1);
					((int[]) buf[1])[0] = rslt.getInt(2);
					((short[]) buf[2])[0] = rslt.getShort(3);
					((bool[]) buf[3])[0] = rslt.wasNull();
					((string[]) buf[4])[0] = rslt.getString(4, 1);
					((bool[]) buf[5])[0] = rslt.wasNull();
					((decimal[]) buf[6])[0] = rslt.getDecimal(5);
					((bool[]) buf[7])[0] = rslt.wasNull();
					((short[]) buf[8])[0] = rslt.getShort(6);
					((bool[]) buf[9])[0] = rslt.wasNull();
					((DateTime[]) buf[10])[0] = rslt.getGXDate(7);
					((bool[]) buf[11])[0] = rslt.wasNull();
					((DateTime[]) buf[12])[0] = rslt.getGXDate(8);
					((bool[]) buf[13])[0] = rslt.wasNull();
					return;
				// The summed column comes out of COALESCE, so in practice its null flag stays
				// false.
				case 2 :
					((int[]) buf[0])[0] = rslt.getInt(1);
					((bool[]) buf[1])[0] = rslt.wasNull();
					return;
				case 3 :
					((int[]) buf[0])[0] = rslt.getInt(1);
					((bool[]) buf[1])[0] = rslt.wasNull();
					return;
				// COUNT(*) never returns null, so no null flag is read here or in the other count
				// cursors.
				case 4 :
					((short[]) buf[0])[0] = rslt.getShort(1);
					return;
				case 5 :
					((short[]) buf[0])[0] = rslt.getShort(1);
					return;
				// PLiCorrel is read without a null flag; PLiEstado is read but never checked by
				// executePrivate.
				case 6 :
					((int[]) buf[0])[0] = rslt.getInt(1);
					((bool[]) buf[1])[0] = rslt.wasNull();
					((short[]) buf[2])[0] = rslt.getShort(2);
					((bool[]) buf[3])[0] = rslt.wasNull();
					((DateTime[]) buf[4])[0] = rslt.getGXDate(3);
					((bool[]) buf[5])[0] = rslt.wasNull();
					((string[]) buf[6])[0] = rslt.getString(4, 1);
					((bool[]) buf[7])[0] = rslt.wasNull();
					((long[]) buf[8])[0] = rslt.getLong(5);
					((DateTime[]) buf[9])[0] = rslt.getGXDate(6);
					((bool[]) buf[10])[0] = rslt.wasNull();
					return;
				case 7 :
					((short[]) buf[0])[0] = rslt.getShort(1);
					return;
			}
		}

	}

}
