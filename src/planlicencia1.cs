/*
 * Works out the dates of one leave plan from whichever field was edited last (start date, day
 * count, end date or return date), then gives the three-letter weekday names and the leave days
 * still pending. execute copies its arguments into fields, and initialize builds the cursor
 * provider; initialize has to run before executePrivate. executePrivate picks a branch from
 * AV21AtributoActual and calls S111, often in a loop. S111 works out the end and return dates,
 * S121 counts the non-working days in a range, and S131 loads the employee's work calendar. All
 * these routines share their state through instance fields, so an instance holds one calculation
 * at a time.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	/// <summary>
	/// Inputs, intermediate dates, calendar settings and cursor row buffers are all fields, so
	/// S111, S121 and S131 talk to each other only through this shared state.
	/// </summary>
	public class planlicencia1 : GXProcedure
	{
		/// <summary>
		/// Used when the procedure runs on its own: it creates and loads its own context and sets
		/// IsMain, so cleanup closes the connections at the end.
		/// </summary>
		public planlicencia1( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER") ;
			dsMaster = context.GetDataStore("Master") ;
			dsDefault = context.GetDataStore("Default") ;
			IsMain = true;
			context.SetDefaultTheme("FennovanCarmine");
		}

		/// <summary>
		/// Used when another procedure calls this one: it shares the caller's context, and IsMain
		/// is false, so cleanup leaves the caller's connections open.
		/// </summary>
		public planlicencia1( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER") ;
			dsMaster = context.GetDataStore("Master") ;
			dsDefault = context.GetDataStore("Default") ;
		}

		/// <summary>
		/// The four ref parameters are read as input and written back as results. The three out
		/// strings start empty and the pending days start at zero; executePrivate fills them in.
		/// </summary>
		public void execute( string aP0_AtributoActual ,
							 int aP1_FunId ,
							 short aP2_FunAL ,
							 long aP3_PLiCorrel ,
							 string aP4_TLicId ,
							 string aP5_TLicFecFin ,
							 short aP6_anio ,
							 short aP7_PLiCantDiasModificado ,
							 short aP8_diasGenerados ,
							 string aP9_PLiEstado ,
							 ref int aP10_PLiDias ,
							 ref DateTime aP11_PLiFecInicio ,
							 ref DateTime aP12_PLiFecFin ,
							 ref DateTime aP13_PLiFecReintegro ,
							 out string aP14_DiaFecInicio ,
							 out string aP15_DiaFecFin ,
							 out string aP16_DiaFecReintegro ,
							 out short aP17_diasPendientes )
		{
			this.AV21AtributoActual = aP0_AtributoActual;
			this.AV12FunId = aP1_FunId;
			this.AV11FunAL = aP2_FunAL;
			this.AV13PLiCorrel = aP3_PLiCorrel;
			this.AV19TLicId = aP4_TLicId;
			this.AV18TLicFecFin = aP5_TLicFecFin;
			this.AV20anio = aP6_anio;
			this.AV38PLiCantDiasModificado = aP7_PLiCantDiasModificado;
			this.AV36diasGenerados = aP8_diasGenerados;
			this.AV39PLiEstado = aP9_PLiEstado;
			this.AV14PLiDias = aP10_PLiDias;
			this.AV16PLiFecInicio = aP11_PLiFecInicio;
			this.AV15PLiFecFin = aP12_PLiFecFin;
			this.AV17PLiFecReintegro = aP13_PLiFecReintegro;
			this.AV24DiaFecInicio = "" ;
			this.AV23DiaFecFin = "" ;
			this.AV25DiaFecReintegro = "" ;
			this.AV37diasPendientes = 0 ;
			initialize();
			executePrivate();
			aP10_PLiDias=this.AV14PLiDias;
			aP11_PLiFecInicio=this.AV16PLiFecInicio;
			aP12_PLiFecFin=this.AV15PLiFecFin;
			aP13_PLiFecReintegro=this.AV17PLiFecReintegro;
			aP14_DiaFecInicio=this.AV24DiaFecInicio;
			aP15_DiaFecFin=this.AV23DiaFecFin;
			aP16_DiaFecReintegro=this.AV25DiaFecReintegro;
			aP17_diasPendientes=this.AV37diasPendientes;
		}

		/// <summary>
		/// Runs the same calculation as execute but also returns the pending-days count as the
		/// function result.
		/// </summary>
		public short executeUdp( string aP0_AtributoActual ,
								 int aP1_FunId ,
								 short aP2_FunAL ,
								 long aP3_PLiCorrel ,
								 string aP4_TLicId ,
								 string aP5_TLicFecFin ,
								 short aP6_anio ,
								 short aP7_PLiCantDiasModificado ,
								 short aP8_diasGenerados ,
								 string aP9_PLiEstado ,
								 ref int aP10_PLiDias ,
								 ref DateTime aP11_PLiFecInicio ,
								 ref DateTime aP12_PLiFecFin ,
								 ref DateTime aP13_PLiFecReintegro ,
								 out string aP14_DiaFecInicio ,
								 out string aP15_DiaFecFin ,
								 out string aP16_DiaFecReintegro )
		{
			execute(aP0_AtributoActual, aP1_FunId, aP2_FunAL, aP3_PLiCorrel, aP4_TLicId, aP5_TLicFecFin, aP6_anio, aP7_PLiCantDiasModificado, aP8_diasGenerados, aP9_PLiEstado, ref aP10_PLiDias, ref aP11_PLiFecInicio, ref aP12_PLiFecFin, ref aP13_PLiFecReintegro, out aP14_DiaFecInicio, out aP15_DiaFecFin, out aP16_DiaFecReintegro, out aP17_diasPendientes);
			return AV37diasPendientes ;
		}

		/// <summary>
		/// Copies the arguments into a fresh instance, initializes it and queues its executePrivate
		/// on the thread pool through executePrivateCatch. The ref and out parameters are then
		/// assigned from this instance's own fields.
		/// </summary>
		public void executeSubmit( string aP0_AtributoActual ,
								   int aP1_FunId ,
								   short aP2_FunAL ,
								   long aP3_PLiCorrel ,
								   string aP4_TLicId ,
								   string aP5_TLicFecFin ,
								   short aP6_anio ,
								   short aP7_PLiCantDiasModificado ,
								   short aP8_diasGenerados ,
								   string aP9_PLiEstado ,
								   ref int aP10_PLiDias ,
								   ref DateTime aP11_PLiFecInicio ,
								   ref DateTime aP12_PLiFecFin ,
								   ref DateTime aP13_PLiFecReintegro ,
								   out string aP14_DiaFecInicio ,
								   out string aP15_DiaFecFin ,
								   out string aP16_DiaFecReintegro ,
								   out short aP17_diasPendientes )
		{
			planlicencia1 objplanlicencia1;
			objplanlicencia1 = new planlicencia1();
			objplanlicencia1.AV21AtributoActual = aP0_AtributoActual;
			objplanlicencia1.AV12FunId = aP1_FunId;
			objplanlicencia1.AV11FunAL = aP2_FunAL;
			objplanlicencia1.AV13PLiCorrel = aP3_PLiCorrel;
			objplanlicencia1.AV19TLicId = aP4_TLicId;
			objplanlicencia1.AV18TLicFecFin = aP5_TLicFecFin;
			objplanlicencia1.AV20anio = aP6_anio;
			objplanlicencia1.AV38PLiCantDiasModificado = aP7_PLiCantDiasModificado;
			objplanlicencia1.AV36diasGenerados = aP8_diasGenerados;
			objplanlicencia1.AV39PLiEstado = aP9_PLiEstado;
			objplanlicencia1.AV14PLiDias = aP10_PLiDias;
			objplanlicencia1.AV16PLiFecInicio = aP11_PLiFecInicio;
			objplanlicencia1.AV15PLiFecFin = aP12_PLiFecFin;
			objplanlicencia1.AV17PLiFecReintegro = aP13_PLiFecReintegro;
			objplanlicencia1.AV24DiaFecInicio = "" ;
			objplanlicencia1.AV23DiaFecFin = "" ;
			objplanlicencia1.AV25DiaFecReintegro = "" ;
			objplanlicencia1.AV37diasPendientes = 0 ;
			// The new instance's context takes its settings from the caller's context before
			// initialize builds the cursor provider on it.
			objplanlicencia1.context.SetSubmitInitialConfig(context);
			objplanlicencia1.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objplanlicencia1);
			aP10_PLiDias=this.AV14PLiDias;
			aP11_PLiFecInicio=this.AV16PLiFecInicio;
			aP12_PLiFecFin=this.AV15PLiFecFin;
			aP13_PLiFecReintegro=this.AV17PLiFecReintegro;
			aP14_DiaFecInicio=this.AV24DiaFecInicio;
			aP15_DiaFecFin=this.AV23DiaFecFin;
			aP16_DiaFecReintegro=this.AV25DiaFecReintegro;
			aP17_diasPendientes=this.AV37diasPendientes;
		}

		/// <summary>
		/// Runs on a thread-pool thread. Any exception is written to the event log under the
		/// "PlanCapacitacion" source and then rethrown.
		/// </summary>
		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((planlicencia1)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("PlanCapacitacion", e);
				throw ;
			}
		}

		private void executePrivate( )
		{
			// The start date or the day count was edited. When both are set, one call to S111 is
			// enough to work out the end and return dates. If either is unset, the dates are left
			// as they came in.
			if ( ( StringUtil.StrCmp(AV21AtributoActual, "FEC-INI") == 0 ) || ( StringUtil.StrCmp(AV21AtributoActual, "DIAS") == 0 ) )
			{
				if ( ( DateTime.MinValue != AV16PLiFecInicio ) && ( AV14PLiDias != 0 ) )
				{
					S111 ();
					if (returnInSub) {
						cleanup();
						if (true) return;
					}
				}
			}
			else if ( StringUtil.StrCmp(AV21AtributoActual, "FEC-FIN") == 0 )
			{
				// End date edited while the start is known: the day count is rebuilt by raising it
				// from 1 and recomputing the end until the computed end is no longer before the
				// entered one. Example in "DC" mode: start 1, entered end 4, gives days 1→end 1,
				// 2→2, 3→3, 4→4; the loop stops with 4 days.
				if ( ( DateTime.MinValue != AV16PLiFecInicio ) && ( DateTime.MinValue != AV15PLiFecFin ) && ( GeneXus.Utils.DateTimeUtil.ResetTime( AV16PLiFecInicio ) <= GeneXus.Utils.DateTimeUtil.ResetTime( AV15PLiFecFin ) ) )
				{
					AV33PLiFecFinAux = AV15PLiFecFin;
					// Setting the end to MinValue makes the loop condition true on entry, so the
					// body runs at least once.
					AV15PLiFecFin = DateTime.MinValue;
					AV14PLiDias = 0;
					while ( GeneXus.Utils.DateTimeUtil.ResetTime( AV15PLiFecFin ) < GeneXus.Utils.DateTimeUtil.ResetTime( AV33PLiFecFinAux ) )
					{
						AV14PLiDias = AV14PLiDias+1;
						S111 ();
						if (returnInSub) {
							cleanup();
							if (true) return;
						}
					}
				}
				else if ( ( DateTime.MinValue == AV16PLiFecInicio ) && ( DateTime.MinValue != AV15PLiFecFin ) && ( AV14PLiDias != 0 ) )
				{
					AV33PLiFecFinAux = AV15PLiFecFin;
					AV15PLiFecFin = DateTime.MinValue;
					AV16PLiFecInicio = GeneXus.Utils.DateTimeUtil.DAdd( GeneXus.Utils.DateTimeUtil.DAdd( AV33PLiFecFinAux, -(AV14PLiDias)), 1);
					// The MinValue test forces the first pass. After that the loop ends as soon as
					// the computed end is on or before the entered end.
					while ( ( GeneXus.Utils.DateTimeUtil.ResetTime( AV15PLiFecFin ) > GeneXus.Utils.DateTimeUtil.ResetTime( AV33PLiFecFinAux ) ) || ( DateTime.MinValue == AV15PLiFecFin ) )
					{
						S111 ();
						if (returnInSub) {
							cleanup();
							if (true) return;
						}
						if ( GeneXus.Utils.DateTimeUtil.ResetTime( AV15PLiFecFin ) > GeneXus.Utils.DateTimeUtil.ResetTime( AV33PLiFecFinAux ) )
						{
							AV16PLiFecInicio = GeneXus.Utils.DateTimeUtil.DAdd( AV16PLiFecInicio, -1);
						}
					}
				}
			}
			else if ( StringUtil.StrCmp(AV21AtributoActual, "FEC-REINT") == 0 )
			{
				// Return date edited with a known start. With the current day count, S111 is tried
				// first. If the return date it gives differs from the entered one, the days are
				// counted up from 1 until the computed return date reaches the entered date.
				if ( DateTime.MinValue != AV16PLiFecInicio )
				{
					if ( DateTime.MinValue != AV17PLiFecReintegro )
					{
						// The entered return date is saved here because S111 overwrites
						// AV17PLiFecReintegro.
						AV34PLiFecReintegroAux = AV17PLiFecReintegro;
						S111 ();
						if (returnInSub) {
							cleanup();
							if (true) return;
						}
						if ( GeneXus.Utils.DateTimeUtil.ResetTime( AV17PLiFecReintegro ) != GeneXus.Utils.DateTimeUtil.ResetTime( AV34PLiFecReintegroAux ) )
						{
							AV17PLiFecReintegro = DateTime.MinValue;
							AV14PLiDias = 0;
							while ( GeneXus.Utils.DateTimeUtil.ResetTime( AV17PLiFecReintegro ) < GeneXus.Utils.DateTimeUtil.ResetTime( AV34PLiFecReintegroAux ) )
							{
								AV14PLiDias = AV14PLiDias+1;
								S111 ();
								if (returnInSub) {
									cleanup();
									if (true) return;
								}
							}
						}
					}
					else
					{
						// No return date was given. A known day count is simply recomputed;
						// otherwise an entered end date is used to rebuild the day count, in the
						// same way as the "FEC-FIN" branch.
						if ( AV14PLiDias != 0 )
						{
							S111 ();
							if (returnInSub) {
								cleanup();
								if (true) return;
							}
						}
						else
						{
							if ( DateTime.MinValue != AV15PLiFecFin )
							{
								// The entered end is saved because S111 overwrites AV15PLiFecFin.
								// With 0 days, S111 in "DC" mode gives start − 1 as the end, so
								// the counting loop below usually runs.
								AV33PLiFecFinAux = AV15PLiFecFin;
								S111 ();
								if (returnInSub) {
									cleanup();
									if (true) return;
								}
								if ( GeneXus.Utils.DateTimeUtil.ResetTime( AV15PLiFecFin ) != GeneXus.Utils.DateTimeUtil.ResetTime( AV33PLiFecFinAux ) )
								{
									AV15PLiFecFin = DateTime.MinValue;
									AV14PLiDias = 0;
									while ( GeneXus.Utils.DateTimeUtil.ResetTime( AV15PLiFecFin ) < GeneXus.Utils.DateTimeUtil.ResetTime( AV33PLiFecFinAux ) )
									{
										AV14PLiDias = AV14PLiDias+1;
										S111 ();
										if (returnInSub) {
											cleanup();
											if (true) return;
										}
									}
								}
							}
						}
					}
				}
				else
				{
					// Return date and day count known but no start: the start is first guessed as
					// return − days + 1. It is then moved one day earlier each time the computed
					// return date is past the entered one.
					if ( ( DateTime.MinValue != AV17PLiFecReintegro ) && ( AV14PLiDias != 0 ) )
					{
						AV34PLiFecReintegroAux = AV17PLiFecReintegro;
						AV17PLiFecReintegro = DateTime.MinValue;
						AV16PLiFecInicio = GeneXus.Utils.DateTimeUtil.DAdd( GeneXus.Utils.DateTimeUtil.DAdd( AV34PLiFecReintegroAux, -(AV14PLiDias)), 1);
						while ( ( GeneXus.Utils.DateTimeUtil.ResetTime( AV17PLiFecReintegro ) > GeneXus.Utils.DateTimeUtil.ResetTime( AV34PLiFecReintegroAux ) ) || ( DateTime.MinValue == AV17PLiFecReintegro ) )
						{
							S111 ();
							if (returnInSub) {
								cleanup();
								if (true) return;
							}
							if ( GeneXus.Utils.DateTimeUtil.ResetTime( AV17PLiFecReintegro ) > GeneXus.Utils.DateTimeUtil.ResetTime( AV34PLiFecReintegroAux ) )
							{
								AV16PLiFecInicio = GeneXus.Utils.DateTimeUtil.DAdd( AV16PLiFecInicio, -1);
							}
						}
					}
				}
			}
			// Each weekday label is the first three characters of the date's Spanish day name. A
			// date still at MinValue counts as unset and gets an empty label.
			if ( DateTime.MinValue == AV16PLiFecInicio )
			{
				AV24DiaFecInicio = "";
			}
			else
			{
				AV24DiaFecInicio = StringUtil.Substring( GeneXus.Utils.DateTimeUtil.CDow( AV16PLiFecInicio, "spa"), 1, 3);
			}
			if ( DateTime.MinValue == AV15PLiFecFin )
			{
				AV23DiaFecFin = "";
			}
			else
			{
				AV23DiaFecFin = StringUtil.Substring( GeneXus.Utils.DateTimeUtil.CDow( AV15PLiFecFin, "spa"), 1, 3);
			}
			if ( DateTime.MinValue == AV17PLiFecReintegro )
			{
				AV25DiaFecReintegro = "";
			}
			else
			{
				AV25DiaFecReintegro = StringUtil.Substring( GeneXus.Utils.DateTimeUtil.CDow( AV17PLiFecReintegro, "spa"), 1, 3);
			}
			// In state "SU" the days of this plan are not subtracted from the balance below.
			if ( StringUtil.StrCmp(AV39PLiEstado, "SU") == 0 )
			{
				AV40diasLicencia = 0;
			}
			else
			{
				AV40diasLicencia = AV14PLiDias;
			}
			/* 'CALCULAR LIC. PENDIENTES' */
			AV37diasPendientes = 0;
			// Pending = base − days already taken (returned by planlicdiastomados) − this plan's
			// days. The base is the modified count when it is nonzero, otherwise the generated
			// days. Example: generated 20, taken 8, this plan 5 gives 7. The result is cast to
			// short, and negatives are clamped to 0 below.
			if ( AV38PLiCantDiasModificado != 0 )
			{
				GXt_int1 = AV37diasPendientes;
				// AV20anio is passed by ref, so the called procedure can change the year value
				// this instance holds.
				new planlicdiastomados(context ).execute(  AV12FunId,  AV11FunAL,  AV13PLiCorrel,  AV19TLicId, ref  AV20anio, out  GXt_int1) ;
				AV37diasPendientes = (short)(AV38PLiCantDiasModificado-GXt_int1-AV40diasLicencia);
			}
			else
			{
				GXt_int1 = AV37diasPendientes;
				new planlicdiastomados(context ).execute(  AV12FunId,  AV11FunAL,  AV13PLiCorrel,  AV19TLicId, ref  AV20anio, out  GXt_int1) ;
				AV37diasPendientes = (short)(AV36diasGenerados-GXt_int1-AV40diasLicencia);
			}
			if ( AV37diasPendientes < 0 )
			{
				AV37diasPendientes = 0;
			}
			cleanup();
		}

		/// <summary>
		/// Sets the end date from start and days. With "LA" the end is start + days − 1, plus the
		/// non-working days S121 finds in that range. With "DC" it is counted in calendar days. Any
		/// other value leaves the end as it is. The return date is then derived from the end.
		/// Callers treat a true returnInSub as the signal to stop.
		/// </summary>
		protected void S111( )
		{
			/* 'CALCULA FECHA FIN O FECHA INICIO' Routine */
			returnInSub = false;
			if ( StringUtil.StrCmp(AV18TLicFecFin, "LA") == 0 )
			{
				AV29FechaDesde = AV16PLiFecInicio;
				AV30FechaHasta = GeneXus.Utils.DateTimeUtil.DAdd( GeneXus.Utils.DateTimeUtil.DAdd( AV29FechaDesde, AV14PLiDias), -1);
				AV32flagReintegro = false;
				S121 ();
				if (returnInSub) return;
				AV15PLiFecFin = GeneXus.Utils.DateTimeUtil.DAdd( AV30FechaHasta, AV22CantFeriados);
			}
			else if ( StringUtil.StrCmp(AV18TLicFecFin, "DC") == 0 )
			{
				AV15PLiFecFin = GeneXus.Utils.DateTimeUtil.DAdd( GeneXus.Utils.DateTimeUtil.DAdd( AV16PLiFecInicio, AV14PLiDias), -1);
			}
			// AV8CalFerDsc is filled by S131, which runs inside S121. On a first call in "DC" mode
			// it is still empty here, so the non-"4+1" branch is taken.
			if ( StringUtil.StrCmp(StringUtil.Lower( AV8CalFerDsc), "variable 4+1") == 0 )
			{
				// AV26dias4mas1 is the 4+1 counter left by the last S121 run. When it stopped at
				// 4, the day after the end is the rest day, so the return date search starts two
				// days after the end.
				if ( AV26dias4mas1 == 4 )
				{
					AV29FechaDesde = GeneXus.Utils.DateTimeUtil.DAdd( AV15PLiFecFin, 2);
				}
				else
				{
					AV29FechaDesde = GeneXus.Utils.DateTimeUtil.DAdd( AV15PLiFecFin, 1);
				}
				AV30FechaHasta = AV29FechaDesde;
				AV32flagReintegro = false;
				S121 ();
				if (returnInSub) return;
				AV17PLiFecReintegro = GeneXus.Utils.DateTimeUtil.DAdd( AV30FechaHasta, AV22CantFeriados);
			}
			else
			{
				// Other calendars start the return date on the day after the end.
				// AV32flagReintegro is set to true so that S121 applies the return-date rules:
				// Saturdays count when AV10CalFerSemIng is "S", and Sundays are not skipped by the
				// no-leave-on-Sunday setting.
				AV29FechaDesde = GeneXus.Utils.DateTimeUtil.DAdd( AV15PLiFecFin, 1);
				AV30FechaHasta = AV29FechaDesde;
				AV32flagReintegro = true;
				S121 ();
				if (returnInSub) return;
				AV17PLiFecReintegro = GeneXus.Utils.DateTimeUtil.DAdd( AV30FechaHasta, AV22CantFeriados);
				AV41EsFeriadoDescanso = true;
				AV42FechaReintegroAux = AV17PLiFecReintegro;
				// Moves the return date forward one day at a time while cursor P00782 finds a row
				// for that calendar and date. The loop stops at the first date with no row.
				// Example: candidate 12 with rows for 12 and 13 gives 14.
				while ( AV41EsFeriadoDescanso )
				{
					AV46GXLvl203 = 0;
					/* Using cursor P00782 */
					pr_default.execute(0, new Object[] {AV9CalFerId, AV42FechaReintegroAux});
					while ( (pr_default.getStatus(0) != 101) )
					{
						A100CalFerId = P00782_A100CalFerId[0];
						n100CalFerId = P00782_n100CalFerId[0];
						A103CalFerFch = P00782_A103CalFerFch[0];
						AV46GXLvl203 = 1;
						AV42FechaReintegroAux = GeneXus.Utils.DateTimeUtil.DAdd( AV42FechaReintegroAux, 1);
						break;
					}
					pr_default.close(0);
					if ( AV46GXLvl203 == 0 )
					{
						AV41EsFeriadoDescanso = false;
					}
				}
				AV17PLiFecReintegro = AV42FechaReintegroAux;
			}
		}

		/// <summary>
		/// Counts the non-working days in the range from AV29FechaDesde to AV30FechaHasta and
		/// returns the count in AV22CantFeriados. Each day counted pushes the upper bound out by
		/// one day, so the range still holds the same number of working days. Example: range 5–7
		/// with a holiday on 6 becomes 5–8, with a count of 1.
		/// </summary>
		protected void S121( )
		{
			/* 'CONTAR DIAS NO HABILES' Routine */
			returnInSub = false;
			/* Execute user subroutine: 'OBTENER CALENDARIO LABORAL' */
			S131 ();
			if (returnInSub) return;
			AV22CantFeriados = 0;
			AV28fechaAux = AV29FechaDesde;
			AV31FechaHastaAux = AV30FechaHasta;
			AV26dias4mas1 = 0;
			while ( GeneXus.Utils.DateTimeUtil.ResetTime( AV28fechaAux ) <= GeneXus.Utils.DateTimeUtil.ResetTime( AV31FechaHastaAux ) )
			{
				// For "variable 4+1" calendars every fifth day scanned is a rest day whatever the
				// calendar says, and the counter goes back to 0. On the other days, a calendar row
				// from cursor P00783 marks the day as non-working. The counter starts again at 0
				// on each S121 call.
				if ( StringUtil.StrCmp(StringUtil.Lower( AV8CalFerDsc), "variable 4+1") == 0 )
				{
					AV26dias4mas1 = (short)(AV26dias4mas1+1);
					if ( AV26dias4mas1 > 4 )
					{
						AV26dias4mas1 = 0;
						AV22CantFeriados = (short)(AV22CantFeriados+1);
						AV31FechaHastaAux = GeneXus.Utils.DateTimeUtil.DAdd( AV31FechaHastaAux, 1);
					}
					else
					{
						AV35hayFeriado = false;
						/* Using cursor P00783 */
						pr_default.execute(1, new Object[] {AV9CalFerId, AV28fechaAux});
						while ( (pr_default.getStatus(1) != 101) )
						{
							A1405CalFerDiaL = P00783_A1405CalFerDiaL[0];
							A100CalFerId = P00783_A100CalFerId[0];
							n100CalFerId = P00783_n100CalFerId[0];
							A103CalFerFch = P00783_A103CalFerFch[0];
							AV35hayFeriado = true;
							break;
						}
						pr_default.close(1);
						if ( AV35hayFeriado )
						{
							AV22CantFeriados = (short)(AV22CantFeriados+1);
							AV31FechaHastaAux = GeneXus.Utils.DateTimeUtil.DAdd( AV31FechaHastaAux, 1);
						}
					}
				}
				else
				{
					// Dow 1 is Sunday and Dow 7 is Saturday. A Sunday is counted straight away
					// when the calendar's no-leave-on-Sunday flag is set and the return date is
					// not being computed. Otherwise only a Saturday during the return-date search
					// with AV10CalFerSemIng "S", or a calendar row from cursor P00784, makes the
					// day non-working.
					if ( AV32flagReintegro || ! (AV43CalFerDomNoLicencia) || ( GeneXus.Utils.DateTimeUtil.Dow( AV28fechaAux) != 1 ) )
					{
						if ( AV32flagReintegro && ( StringUtil.StrCmp(AV10CalFerSemIng, "S") == 0 ) && ( GeneXus.Utils.DateTimeUtil.Dow( AV28fechaAux) == 7 ) )
						{
							AV31FechaHastaAux = GeneXus.Utils.DateTimeUtil.DAdd( AV31FechaHastaAux, 1);
							AV22CantFeriados = (short)(AV22CantFeriados+1);
						}
						else
						{
							/* Using cursor P00784 */
							pr_default.execute(2, new Object[] {AV9CalFerId, AV28fechaAux});
							while ( (pr_default.getStatus(2) != 101) )
							{
								A1405CalFerDiaL = P00784_A1405CalFerDiaL[0];
								A100CalFerId = P00784_A100CalFerId[0];
								n100CalFerId = P00784_n100CalFerId[0];
								A103CalFerFch = P00784_A103CalFerFch[0];
								AV31FechaHastaAux = GeneXus.Utils.DateTimeUtil.DAdd( AV31FechaHastaAux, 1);
								AV22CantFeriados = (short)(AV22CantFeriados+1);
								break;
							}
							pr_default.close(2);
						}
					}
					else
					{
						AV31FechaHastaAux = GeneXus.Utils.DateTimeUtil.DAdd( AV31FechaHastaAux, 1);
						AV22CantFeriados = (short)(AV22CantFeriados+1);
					}
				}
				// The day step comes after the checks, so the loop also covers the days that the
				// extended upper bound adds.
				AV28fechaAux = GeneXus.Utils.DateTimeUtil.DAdd( AV28fechaAux, 1);
			}
		}

		/// <summary>
		/// Loads the employee's calendar id, description, Saturday flag and Sunday flag from the
		/// first row of cursor P00785. It does this only while AV9CalFerId is empty, so once a
		/// calendar is found, later calls reuse the cached values. If no row is found, the fields
		/// stay empty and the query runs again on the next call.
		/// </summary>
		protected void S131( )
		{
			/* 'OBTENER CALENDARIO LABORAL' Routine */
			returnInSub = false;
			if ( String.IsNullOrEmpty(StringUtil.RTrim( AV9CalFerId)) )
			{
				/* Using cursor P00785 */
				pr_default.execute(3, new Object[] {AV12FunId, AV11FunAL});
				while ( (pr_default.getStatus(3) != 101) )
				{
					A82FunAL = P00785_A82FunAL[0];
					A81FunId = P00785_A81FunId[0];
					A100CalFerId = P00785_A100CalFerId[0];
					n100CalFerId = P00785_n100CalFerId[0];
					A101CalFerDsc = P00785_A101CalFerDsc[0];
					A1318CalFerSemI = P00785_A1318CalFerSemI[0];
					n1318CalFerSemI = P00785_n1318CalFerSemI[0];
					A1419CalFerDomN = P00785_A1419CalFerDomN[0];
					A101CalFerDsc = P00785_A101CalFerDsc[0];
					A1318CalFerSemI = P00785_A1318CalFerSemI[0];
					n1318CalFerSemI = P00785_n1318CalFerSemI[0];
					A1419CalFerDomN = P00785_A1419CalFerDomN[0];
					OV43CalFerDomNoLicencia = AV43CalFerDomNoLicencia;
					AV9CalFerId = A100CalFerId;
					AV8CalFerDsc = A101CalFerDsc;
					AV10CalFerSemIng = A1318CalFerSemI;
					AV43CalFerDomNoLicencia = A1419CalFerDomN;
					break;
				}
				pr_default.close(3);
			}
		}

		/// <summary>
		/// Connections are closed only when this instance owns its context (IsMain). ExitApp is
		/// called in both cases.
		/// </summary>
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
		/// Resets the working fields and builds pr_default. Its four buffer groups are, in order,
		/// cursor 0 (P00782), 1 (P00783), 2 (P00784) and 3 (P00785). The indexes in the
		/// pr_default.execute calls depend on that order, so reordering the groups would mix up the
		/// result buffers.
		/// </summary>
		public override void initialize( )
		{
			AV24DiaFecInicio = "";
			AV23DiaFecFin = "";
			AV25DiaFecReintegro = "";
			AV33PLiFecFinAux = DateTime.MinValue;
			AV34PLiFecReintegroAux = DateTime.MinValue;
			AV29FechaDesde = DateTime.MinValue;
			AV30FechaHasta = DateTime.MinValue;
			AV8CalFerDsc = "";
			AV42FechaReintegroAux = DateTime.MinValue;
			scmdbuf = "";
			AV9CalFerId = "";
			P00782_A100CalFerId = new string[] {""} ;
			P00782_n100CalFerId = new bool[] {false} ;
			P00782_A103CalFerFch = new DateTime[] {DateTime.MinValue} ;
			A100CalFerId = "";
			A103CalFerFch = DateTime.MinValue;
			AV28fechaAux = DateTime.MinValue;
			AV31FechaHastaAux = DateTime.MinValue;
			P00783_A1405CalFerDiaL = new bool[] {false} ;
			P00783_A100CalFerId = new string[] {""} ;
			P00783_n100CalFerId = new bool[] {false} ;
			P00783_A103CalFerFch = new DateTime[] {DateTime.MinValue} ;
			AV43CalFerDomNoLicencia = false;
			AV10CalFerSemIng = "";
			P00784_A1405CalFerDiaL = new bool[] {false} ;
			P00784_A100CalFerId = new string[] {""} ;
			P00784_n100CalFerId = new bool[] {false} ;
			P00784_A103CalFerFch = new DateTime[] {DateTime.MinValue} ;
			P00785_A82FunAL = new short[1] ;
			P00785_A81FunId = new int[1] ;
			P00785_A100CalFerId = new string[] {""} ;
			P00785_n100CalFerId = new bool[] {false} ;
			P00785_A101CalFerDsc = new string[] {""} ;
			P00785_A1318CalFerSemI = new string[] {""} ;
			P00785_n1318CalFerSemI = new bool[] {false} ;
			P00785_A1419CalFerDomN = new bool[] {false} ;
			A101CalFerDsc = "";
			A1318CalFerSemI = "";
			pr_default = new DataStoreProvider(context, new planlicencia1__default(),
				new Object[][] {
					new Object[] {
					P00782_A100CalFerId, P00782_A103CalFerFch
					}
					, new Object[] {
					P00783_A1405CalFerDiaL, P00783_A100CalFerId, P00783_A103CalFerFch
					}
					, new Object[] {
					P00784_A1405CalFerDiaL, P00784_A100CalFerId, P00784_A103CalFerFch
					}
					, new Object[] {
					P00785_A82FunAL, P00785_A81FunId, P00785_A100CalFerId, P00785_n100CalFerId, P00785_A101CalFerDsc, P00785_A1318CalFerSemI, P00785_n1318CalFerSemI, P00785_A1419CalFerDomN
					}
				}
			);
			context.Gx_err = 0;
		}

		private short AV11FunAL ;
		private short AV20anio ;
		private short AV38PLiCantDiasModificado ;
		private short AV36diasGenerados ;
		private short AV37diasPendientes ;
		/// <summary>
		/// Holds the days-taken value coming back through the out parameter of planlicdiastomados.
		/// </summary>
		private short GXt_int1 ;
		/// <summary>
		/// Count of non-working days that S121 found in its last range; S111 adds it to the end or
		/// return date.
		/// </summary>
		private short AV22CantFeriados ;
		/// <summary>
		/// Position within the 4+1 cycle. It is reset at each S121 start and read by S111 after
		/// S121 returns.
		/// </summary>
		private short AV26dias4mas1 ;
		private short AV46GXLvl203 ;
		private short A82FunAL ;
		private int AV12FunId ;
		private int AV14PLiDias ;
		private int AV40diasLicencia ;
		private int A81FunId ;
		private long AV13PLiCorrel ;
		private string AV21AtributoActual ;
		private string AV19TLicId ;
		private string AV18TLicFecFin ;
		private string AV39PLiEstado ;
		private string AV24DiaFecInicio ;
		private string AV23DiaFecFin ;
		private string AV25DiaFecReintegro ;
		private string AV8CalFerDsc ;
		private string scmdbuf ;
		private string AV9CalFerId ;
		private string A100CalFerId ;
		private string AV10CalFerSemIng ;
		private string A101CalFerDsc ;
		private string A1318CalFerSemI ;
		private DateTime AV16PLiFecInicio ;
		private DateTime AV15PLiFecFin ;
		private DateTime AV17PLiFecReintegro ;
		private DateTime AV33PLiFecFinAux ;
		private DateTime AV34PLiFecReintegroAux ;
		private DateTime AV29FechaDesde ;
		private DateTime AV30FechaHasta ;
		private DateTime AV42FechaReintegroAux ;
		private DateTime A103CalFerFch ;
		private DateTime AV28fechaAux ;
		private DateTime AV31FechaHastaAux ;
		/// <summary>
		/// Stop flag shared by the S1xx routines. Each routine clears it on entry, and every caller
		/// stops and returns when it is true.
		/// </summary>
		private bool returnInSub ;
		private bool AV32flagReintegro ;
		private bool AV41EsFeriadoDescanso ;
		private bool n100CalFerId ;
		private bool AV35hayFeriado ;
		private bool A1405CalFerDiaL ;
		private bool AV43CalFerDomNoLicencia ;
		private bool n1318CalFerSemI ;
		private bool A1419CalFerDomN ;
		/// <summary>
		/// Keeps the Sunday flag value that was held before S131 overwrote it.
		/// </summary>
		private bool OV43CalFerDomNoLicencia ;
		private GeneXus.Data.IGxDataStore dsTELLAVIO_MASTER ;
		private GeneXus.Data.IGxDataStore dsMaster ;
		private GeneXus.Data.IGxDataStore dsDefault ;
		private int aP10_PLiDias ;
		private DateTime aP11_PLiFecInicio ;
		private DateTime aP12_PLiFecFin ;
		private DateTime aP13_PLiFecReintegro ;
		private IDataStoreProvider pr_default ;
		private string[] P00782_A100CalFerId ;
		private bool[] P00782_n100CalFerId ;
		private DateTime[] P00782_A103CalFerFch ;
		private bool[] P00783_A1405CalFerDiaL ;
		private string[] P00783_A100CalFerId ;
		private bool[] P00783_n100CalFerId ;
		private DateTime[] P00783_A103CalFerFch ;
		private bool[] P00784_A1405CalFerDiaL ;
		private string[] P00784_A100CalFerId ;
		private bool[] P00784_n100CalFerId ;
		private DateTime[] P00784_A103CalFerFch ;
		private short[] P00785_A82FunAL ;
		private int[] P00785_A81FunId ;
		private string[] P00785_A100CalFerId ;
		private bool[] P00785_n100CalFerId ;
		private string[] P00785_A101CalFerDsc ;
		private string[] P00785_A1318CalFerSemI ;
		private bool[] P00785_n1318CalFerSemI ;
		private bool[] P00785_A1419CalFerDomN ;
		private string aP14_DiaFecInicio ;
		private string aP15_DiaFecFin ;
		private string aP16_DiaFecReintegro ;
		private short aP17_diasPendientes ;
	}

}
