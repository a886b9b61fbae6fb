/*
 * Imports a year's leave plan from an XLSX workbook into the PlanLice table and reports problems
 * as a collection of messages. Row 1 is read as a header that maps column titles to column
 * numbers. Data rows start at row 2 and end at the first row whose employee number parses to 0. A
 * validation pass checks every row against the employee (S111), the leave type (S131) and rules on
 * days and dates, collecting messages through S124, and any message ends the run before a write. A
 * second pass runs statement 0 for each row; a third computes missing values with planlicencia1,
 * runs planlicencia2 and planlicencia3, and inserts rows, rolling back everything if any row
 * fails, otherwise writing an audit entry.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Office;
using GeneXus.Utils;

namespace GeneXus.Programs {
	/// <summary>
	/// All working state lives in fields, so one instance serves one import; the S-named methods
	/// act as subroutines that read and write those fields, and returnInSub is their return signal.
	/// </summary>
	public class planlicenciafromxlsx : GXProcedure {
		/// <summary>
		/// Standalone use: builds its own context and loads the data stores, and IsMain = true
		/// makes cleanup close the connections at the end.
		/// </summary>
		public planlicenciafromxlsx( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("FennovanCarmine");
		}

		/// <summary>
		/// Called from other code: shares the caller's context, so connections and transaction
		/// belong to the caller, and IsMain = false keeps cleanup from closing them.
		/// </summary>
		public planlicenciafromxlsx( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		/// <summary>
		/// Synchronous entry point: stores the year, workbook path and closing date, runs the
		/// import and hands back the messages gathered during the run.
		/// </summary>
		public void execute( short aP0_anio ,
		                     string aP1_archivoXLSX ,
		                     DateTime aP2_fechaCierre ,
		                     out GXBaseCollection<SdtMessages_Message> aP3_messages )
		{
			this.AV31anio = aP0_anio;
			this.AV32archivoXLSX = aP1_archivoXLSX;
			this.AV57fechaCierre = aP2_fechaCierre;
			this.AV16messages = new GXBaseCollection<SdtMessages_Message>( context, "Message", "Genexus") ;
			initialize();
			executePrivate();
			// initialize replaced the collection created above, so this hands out the one
			// initialize built and executePrivate filled.
			aP3_messages=this.AV16messages;
		}

		/// <summary>
		/// Function-style wrapper over execute for callers that want the messages as a return
		/// value.
		/// </summary>
		public GXBaseCollection<SdtMessages_Message> executeUdp( short aP0_anio ,
		                                                         string aP1_archivoXLSX ,
		                                                         DateTime aP2_fechaCierre )
		{
			execute(aP0_anio, aP1_archivoXLSX, aP2_fechaCierre, out aP3_messages);
			return AV16messages ;
		}

		/// <summary>
		/// Runs the import asynchronously: a new standalone instance receives the arguments and the
		/// caller's submit configuration, then executePrivate is queued on the thread pool with the
		/// current culture, and the method returns without waiting for it.
		/// </summary>
		public void executeSubmit( short aP0_anio ,
		                           string aP1_archivoXLSX ,
		                           DateTime aP2_fechaCierre ,
		                           out GXBaseCollection<SdtMessages_Message> aP3_messages )
		{
			planlicenciafromxlsx objplanlicenciafromxlsx;
			objplanlicenciafromxlsx = new planlicenciafromxlsx();
			objplanlicenciafromxlsx.AV31anio = aP0_anio;
			objplanlicenciafromxlsx.AV32archivoXLSX = aP1_archivoXLSX;
			objplanlicenciafromxlsx.AV57fechaCierre = aP2_fechaCierre;
			objplanlicenciafromxlsx.AV16messages = new GXBaseCollection<SdtMessages_Message>( context, "Message", "Genexus") ;
			objplanlicenciafromxlsx.context.SetSubmitInitialConfig(context);
			objplanlicenciafromxlsx.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objplanlicenciafromxlsx);
			aP3_messages=this.AV16messages;
		}

		/// <summary>
		/// Thread-pool callback: writes any exception from the queued run to the event log, then
		/// rethrows it.
		/// </summary>
		void executePrivateCatch( object stateInfo )
		{
			try
			{
				((planlicenciafromxlsx)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog( "PlanCapacitacion", e);
				throw ;
			}
		}

		/// <summary>
		/// Drives the whole import in a fixed order: open the workbook, map headers, validate every
		/// row, run statement 0 per row, then import row by row. Every exit goes through cleanup,
		/// which commits, so the rollback at the end has to happen before it.
		/// </summary>
		void executePrivate( )
		{
			AV15mal = "N";
			AV44malImportacion = "N";
			// If the workbook cannot be opened, its error text becomes the only message, with no
			// line suffix, and the run stops.
			AV10Exceldocument.Open(AV32archivoXLSX);
			if ( AV10Exceldocument.ErrCode != 0 )
			{
				AV45message.gxTpr_Description = AV10Exceldocument.ErrDescription;
				AV16messages.Add(AV45message, 0);
				cleanup();
				if (true) return;
			}
			// Zero means the title was not found; columns found in the sheet are numbered from 1.
			AV34colFunId = 0;
			AV41colTLicDes = 0;
			AV54ColTotalDias = 0;
			AV36colPLiDias = 0;
			AV39colPLiFecInicio = 0;
			AV38colPLiFecFin = 0;
			AV40colPLiFecReintegro = 0;
			AV37colPLiEstado = 0;
			AV35colPLiAceptada = 0;
			AV50colPLiObsSuper = 0;
			// Scans row 1 from column 1 rightwards until the first empty cell. Each title is
			// trimmed and lowercased, so 'Fecha Inicio ' matches 'fecha inicio'. Unknown titles
			// are skipped and a repeated title keeps its rightmost column. Example: titles 'Nº
			// funcionario', 'Notas', 'Tipo' in columns 1 to 3 give colFunId = 1 and colTLicDes =
			// 3.
			AV24row = 1;
			AV8col = 1;
			AV33auxCar = AV10Exceldocument.get_Cells(AV24row, AV8col, 1, 1).Text;
			AV33auxCar = StringUtil.Lower( StringUtil.Trim( AV33auxCar));
			while ( StringUtil.StrCmp(AV33auxCar, "") != 0 )
			{
				if ( StringUtil.StrCmp(AV33auxCar, "nº funcionario") == 0 )
				{
					AV34colFunId = AV8col;
				}
				else if ( StringUtil.StrCmp(AV33auxCar, "tipo") == 0 )
				{
					AV41colTLicDes = AV8col;
				}
				else if ( StringUtil.StrCmp(AV33auxCar, "total") == 0 )
				{
					AV54ColTotalDias = AV8col;
				}
				else if ( ( StringUtil.StrCmp(AV33auxCar, "días") == 0 ) || ( StringUtil.StrCmp(AV33auxCar, "dias") == 0 ) )
				{
					AV36colPLiDias = AV8col;
				}
				else if ( StringUtil.StrCmp(AV33auxCar, "fecha inicio") == 0 )
				{
					AV39colPLiFecInicio = AV8col;
				}
				else if ( StringUtil.StrCmp(AV33auxCar, "fecha fin") == 0 )
				{
					AV38colPLiFecFin = AV8col;
				}
				else if ( StringUtil.StrCmp(AV33auxCar, "fecha reintegro") == 0 )
				{
					AV40colPLiFecReintegro = AV8col;
				}
				else if ( StringUtil.StrCmp(AV33auxCar, "estado") == 0 )
				{
					AV37colPLiEstado = AV8col;
				}
				else if ( StringUtil.StrCmp(AV33auxCar, "aceptada") == 0 )
				{
					AV35colPLiAceptada = AV8col;
				}
				else if ( ( StringUtil.StrCmp(AV33auxCar, "observación supervisor") == 0 ) || ( StringUtil.StrCmp(AV33auxCar, "observacion supervisor") == 0 ) )
				{
					AV50colPLiObsSuper = AV8col;
				}
				AV8col = AV8col+1;
				AV33auxCar = AV10Exceldocument.get_Cells(AV24row, AV8col, 1, 1).Text;
				AV33auxCar = StringUtil.Lower( StringUtil.Trim( AV33auxCar));
			}
			// Each required column that was not found adds a message; AV24row is still 1 here, so
			// these messages end with '(línea 1)'. Total and Observación supervisor have no such
			// check.
			if ( 0 == AV34colFunId )
			{
				AV9Description = "Falta la columna 'Nº funcionario' en el archivo";
				/* Execute user subroutine: S124 */
				S124 ();
				// S124 always leaves returnInSub false, so this branch does not stop the run;
				// every missing column is reported before the check below ends it.
				if ( returnInSub )
				{
					cleanup();
					if (true) return;
				}
			}
			if ( 0 == AV41colTLicDes )
			{
				AV9Description = "Falta la columna 'Tipo' en el archivo";
				/* Execute user subroutine: S124 */
				S124 ();
				if ( returnInSub )
				{
					cleanup();
					if (true) return;
				}
			}
			if ( 0 == AV36colPLiDias )
			{
				AV9Description = "Falta la columna 'Días' en el archivo";
				/* Execute user subroutine: S124 */
				S124 ();
				if ( returnInSub )
				{
					cleanup();
					if (true) return;
				}
			}
			if ( 0 == AV39colPLiFecInicio )
			{
				AV9Description = "Falta la columna 'Fecha inicio' en el archivo";
				/* Execute user subroutine: S124 */
				S124 ();
				if ( returnInSub )
				{
					cleanup();
					if (true) return;
				}
			}
			if ( 0 == AV38colPLiFecFin )
			{
				AV9Description = "Falta la columna 'Fecha fin' en el archivo";
				/* Execute user subroutine: S124 */
				S124 ();
				if ( returnInSub )
				{
					cleanup();
					if (true) return;
				}
			}
			if ( 0 == AV40colPLiFecReintegro )
			{
				AV9Description = "Falta la columna 'Fecha reintegro' en el archivo";
				/* Execute user subroutine: S124 */
				S124 ();
				if ( returnInSub )
				{
					cleanup();
					if (true) return;
				}
			}
			if ( 0 == AV37colPLiEstado )
			{
				AV9Description = "Falta la columna 'Estado' en el archivo";
				/* Execute user subroutine: S124 */
				S124 ();
				if ( returnInSub )
				{
					cleanup();
					if (true) return;
				}
			}
			if ( 0 == AV35colPLiAceptada )
			{
				AV9Description = "Falta la columna 'Aceptada' en el archivo";
				/* Execute user subroutine: S124 */
				S124 ();
				if ( returnInSub )
				{
					cleanup();
					if (true) return;
				}
			}
			// Stops before reading any data when at least one header was missing.
			if ( StringUtil.StrCmp(AV15mal, "S") == 0 )
			{
				cleanup();
				if (true) return;
			}
			// Validation pass; nothing is written here. The employee cell is parsed with '.' as
			// decimal separator, and the first row where it gives 0 ends the sheet, so rows after
			// it are never read.
			AV24row = 2;
			AV33auxCar = AV10Exceldocument.get_Cells(AV24row, AV34colFunId, 1, 1).Text;
			AV14FunId = (int)(NumberUtil.Val( AV33auxCar, "."));
			while ( ! (0==AV14FunId) )
			{
				/* Execute user subroutine: S111 */
				S111 ();
				if ( returnInSub )
				{
					cleanup();
					if (true) return;
				}
				AV26TLicDes = AV10Exceldocument.get_Cells(AV24row, AV41colTLicDes, 1, 1).Text;
				AV26TLicDes = StringUtil.Trim( AV26TLicDes);
				// An empty type gets its own message; otherwise S131 looks it up and loads its
				// limits into the AV fields. When the type is empty or unknown those fields keep
				// the previous row's values for the checks below.
				if ( String.IsNullOrEmpty(StringUtil.RTrim( AV26TLicDes)) )
				{
					AV9Description = "Falta indicar el tipo de licencia";
					/* Execute user subroutine: S124 */
					S124 ();
					if ( returnInSub )
					{
						cleanup();
						if (true) return;
					}
				}
				else
				{
					/* Execute user subroutine: S131 */
					S131 ();
					if ( returnInSub )
					{
						cleanup();
						if (true) return;
					}
				}
				// Días is optional and an empty cell leaves 0. A non-empty cell must pass
				// pisnumeric; the cell's number is then cast to int, so 10.7 becomes 10.
				AV19PLiDias = 0;
				AV33auxCar = AV10Exceldocument.get_Cells(AV24row, AV36colPLiDias, 1, 1).Text;
				if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV33auxCar)) )
				{
					if ( StringUtil.StrCmp(new pisnumeric(context).executeUdp( AV33auxCar), "S") == 0 )
					{
						AV19PLiDias = (int)(AV10Exceldocument.get_Cells(AV24row, AV36colPLiDias, 1, 1).Number);
					}
					else
					{
						AV9Description = "Días tiene un valor inválido: " + StringUtil.Trim( AV33auxCar);
						/* Execute user subroutine: S124 */
						S124 ();
						if ( returnInSub )
						{
							cleanup();
							if (true) return;
						}
					}
				}
				// Each date is first read as a cell date with the time dropped. A missing or
				// pre-1980 value falls back to the cell text: empty text means no date, text that
				// pisdate rejects adds a message and clears the date, and text it accepts leaves
				// the value read from the cell as it is.
				AV48errorFecInicio = false;
				AV22PLiFecInicio = DateTimeUtil.ResetTime( AV10Exceldocument.get_Cells(AV24row, AV39colPLiFecInicio, 1, 1).Date ) ;
				if ( (DateTime.MinValue==AV22PLiFecInicio) || ( DateTimeUtil.ResetTime(AV22PLiFecInicio) < DateTimeUtil.ResetTime( context.localUtil.CToD( "01/01/1980", 2)) ) )
				{
					AV33auxCar = AV10Exceldocument.get_Cells(AV24row, AV39colPLiFecInicio, 1, 1).Text;
					if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV33auxCar)) )
					{
						if ( StringUtil.StrCmp(new pisdate(context).executeUdp( AV33auxCar), "S") != 0 )
						{
							AV9Description = "Fecha inicio tiene un valor inválido: " + StringUtil.Trim( AV33auxCar);
							/* Execute user subroutine: S124 */
							S124 ();
							if ( returnInSub )
							{
								cleanup();
								if (true) return;
							}
							AV22PLiFecInicio = DateTime.MinValue;
							// Remembers the invalid start date so the 'Falta indicar Fecha inicio'
							// check below does not report the same row again.
							AV48errorFecInicio = true;
						}
					}
				}
				AV21PLiFecFin = DateTimeUtil.ResetTime( AV10Exceldocument.get_Cells(AV24row, AV38colPLiFecFin, 1, 1).Date ) ;
				if ( (DateTime.MinValue==AV21PLiFecFin) || ( DateTimeUtil.ResetTime(AV21PLiFecFin) < DateTimeUtil.ResetTime( context.localUtil.CToD( "01/01/1980", 2)) ) )
				{
					AV33auxCar = AV10Exceldocument.get_Cells(AV24row, AV38colPLiFecFin, 1, 1).Text;
					if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV33auxCar)) )
					{
						if ( StringUtil.StrCmp(new pisdate(context).executeUdp( AV33auxCar), "S") != 0 )
						{
							AV9Description = "Fecha fin tiene un valor inválido: " + StringUtil.Trim( AV33auxCar);
							/* Execute user subroutine: S124 */
							S124 ();
							if ( returnInSub )
							{
								cleanup();
								if (true) return;
							}
							AV21PLiFecFin = DateTime.MinValue;
						}
					}
				}
				AV23PLiFecReintegro = DateTimeUtil.ResetTime( AV10Exceldocument.get_Cells(AV24row, AV40colPLiFecReintegro, 1, 1).Date ) ;
				if ( (DateTime.MinValue==AV23PLiFecReintegro) || ( DateTimeUtil.ResetTime(AV23PLiFecReintegro) < DateTimeUtil.ResetTime( context.localUtil.CToD( "01/01/1980", 2)) ) )
				{
					AV33auxCar = AV10Exceldocument.get_Cells(AV24row, AV40colPLiFecReintegro, 1, 1).Text;
					if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV33auxCar)) )
					{
						if ( StringUtil.StrCmp(new pisdate(context).executeUdp( AV33auxCar), "S") != 0 )
						{
							AV9Description = "Fecha reintegro tiene un valor inválido: " + StringUtil.Trim( AV33auxCar);
							/* Execute user subroutine: S124 */
							S124 ();
							if ( returnInSub )
							{
								cleanup();
								if (true) return;
							}
							AV23PLiFecReintegro = DateTime.MinValue;
						}
					}
				}
				// Estado may be empty or one of four words, compared after trimming and
				// lowercasing.
				AV33auxCar = AV10Exceldocument.get_Cells(AV24row, AV37colPLiEstado, 1, 1).Text;
				AV33auxCar = StringUtil.Lower( StringUtil.Trim( AV33auxCar));
				if ( ( StringUtil.StrCmp(AV33auxCar, "") != 0 ) && ( StringUtil.StrCmp(AV33auxCar, "solicitud") != 0 ) && ( StringUtil.StrCmp(AV33auxCar, "confirmada") != 0 ) && ( StringUtil.StrCmp(AV33auxCar, "liquidada") != 0 ) && ( StringUtil.StrCmp(AV33auxCar, "suspendida") != 0 ) )
				{
					AV9Description = "Estado tiene un valor incorrecto. Valores aceptados: vacío, Solicitud, Confirmada, Liquidada, Suspendida";
					/* Execute user subroutine: S124 */
					S124 ();
					if ( returnInSub )
					{
						cleanup();
						if (true) return;
					}
				}
				// Aceptada may be empty or 'aceptada'; the value stays in AV33auxCar for the next
				// check, which rejects any non-empty value when the leave type has TLicReqAcep =
				// 'N'.
				AV33auxCar = AV10Exceldocument.get_Cells(AV24row, AV35colPLiAceptada, 1, 1).Text;
				AV33auxCar = StringUtil.Lower( StringUtil.Trim( AV33auxCar));
				if ( ( StringUtil.StrCmp(AV33auxCar, "") != 0 ) && ( StringUtil.StrCmp(AV33auxCar, "aceptada") != 0 ) )
				{
					AV9Description = "Estado tiene un valor inválido. Valores aceptados: vacío, Aceptada";
					/* Execute user subroutine: S124 */
					S124 ();
					if ( returnInSub )
					{
						cleanup();
						if (true) return;
					}
				}
				if ( ( StringUtil.StrCmp(AV29TLicReqAcep, "N") == 0 ) && ( StringUtil.StrCmp(AV33auxCar, "") != 0 ) )
				{
					AV9Description = "Estado tiene un valor inválido. El tipo de licencia no requiere aceptación";
					/* Execute user subroutine: S124 */
					S124 ();
					if ( returnInSub )
					{
						cleanup();
						if (true) return;
					}
				}
				// For type 'LA', a row giving days or an end or return date must also give a start
				// date; a row with none of the four passes this check.
				if ( ( StringUtil.StrCmp(AV30TLicTipo, "LA") == 0 ) && ( DateTime.MinValue == AV22PLiFecInicio ) && ( AV19PLiDias != 0 || ! (DateTime.MinValue == AV21PLiFecFin) || ! (DateTime.MinValue == AV23PLiFecReintegro) ) && !(AV48errorFecInicio) )
				{
					AV9Description = "Falta indicar Fecha inicio";
					/* Execute user subroutine: S124 */
					S124 ();
					if ( returnInSub )
					{
						cleanup();
						if (true) return;
					}
				}
				// For type 'LA', days alone are not enough and at least one date is needed.
				if ( ( StringUtil.StrCmp(AV30TLicTipo, "LA") == 0 ) && ( AV19PLiDias != 0 ) && ( DateTime.MinValue == AV22PLiFecInicio ) && ( DateTime.MinValue == AV21PLiFecFin ) && ( DateTime.MinValue == AV23PLiFecReintegro ) )
				{
					AV9Description = "Falta indicar alguna de las fechas";
					/* Execute user subroutine: S124 */
					S124 ();
					if ( returnInSub )
					{
						cleanup();
						if (true) return;
					}
				}
				// These three checks reject a row where days is 0 and exactly one of start, end or
				// return date is filled; for example an end date alone gives 'Falta Fecha inicio o
				// Días o Fecha reintegro'. A row with all four empty passes them.
				if ( ! (DateTime.MinValue==AV22PLiFecInicio) && ( AV19PLiDias == 0 ) && ( DateTime.MinValue == AV21PLiFecFin ) && ( DateTime.MinValue == AV23PLiFecReintegro ) )
				{
					AV9Description = "Falta Días o Fecha fin o Fecha reintegro";
					/* Execute user subroutine: S124 */
					S124 ();
					if ( returnInSub )
					{
						cleanup();
						if (true) return;
					}
				}
				if ( ! (DateTime.MinValue==AV21PLiFecFin) && ( DateTime.MinValue == AV22PLiFecInicio ) && ( AV19PLiDias == 0 ) && ( DateTime.MinValue == AV23PLiFecReintegro ) )
				{
					AV9Description = "Falta Fecha inicio o Días o Fecha reintegro";
					/* Execute user subroutine: S124 */
					S124 ();
					if ( returnInSub )
					{
						cleanup();
						if (true) return;
					}
				}
				if ( ! (DateTime.MinValue==AV23PLiFecReintegro) && ( DateTime.MinValue == AV22PLiFecInicio ) && ( AV19PLiDias == 0 ) && ( DateTime.MinValue == AV21PLiFecFin ) )
				{
					AV9Description = "Falta Fecha inicio o Días o Fecha fin";
					/* Execute user subroutine: S124 */
					S124 ();
					if ( returnInSub )
					{
						cleanup();
						if (true) return;
					}
				}
				// Ordering rules, applied only when both dates are present: end may equal start,
				// but the return date must be strictly later than the end, so end and return on
				// the same day is rejected.
				if ( ( DateTimeUtil.ResetTime( AV21PLiFecFin ) < DateTimeUtil.ResetTime( AV22PLiFecInicio ) ) && ! (DateTime.MinValue==AV22PLiFecInicio) && ! (DateTime.MinValue==AV21PLiFecFin) )
				{
					AV9Description = "Fecha fin debe ser posterior o igual a Fecha inicio";
					/* Execute user subroutine: S124 */
					S124 ();
					if ( returnInSub )
					{
						cleanup();
						if (true) return;
					}
				}
				if ( ( DateTimeUtil.ResetTime( AV23PLiFecReintegro ) <= DateTimeUtil.ResetTime( AV21PLiFecFin ) ) && ! (DateTime.MinValue==AV23PLiFecReintegro) && ! (DateTime.MinValue==AV21PLiFecFin) )
				{
					AV9Description = "Fecha reintegro debe ser posterior a Fecha fin";
					/* Execute user subroutine: S124 */
					S124 ();
					if ( returnInSub )
					{
						cleanup();
						if (true) return;
					}
				}
				// Dates must lie inside the employment period loaded by S111: start not before the
				// hire date and end not after the leave date, each skipped when either side is
				// empty.
				if ( ( DateTimeUtil.ResetTime( AV22PLiFecInicio ) < DateTimeUtil.ResetTime( AV53SDTCargoFuncionario.gxTpr_Funfecingreso ) ) && ! (DateTime.MinValue==AV22PLiFecInicio) && ! (DateTime.MinValue==AV53SDTCargoFuncionario.gxTpr_Funfecingreso) )
				{
					AV9Description = "La fecha inicio es anterior a la fecha de ingreso del funcionari";
					/* Execute user subroutine: S124 */
					S124 ();
					if ( returnInSub )
					{
						cleanup();
						if (true) return;
					}
				}
				if ( ( DateTimeUtil.ResetTime( AV21PLiFecFin ) > DateTimeUtil.ResetTime( AV53SDTCargoFuncionario.gxTpr_Funfecbaja ) ) && ! (DateTime.MinValue==AV21PLiFecFin) && ! (DateTime.MinValue==AV53SDTCargoFuncionario.gxTpr_Funfecbaja) )
				{
					AV9Description = "La fecha fin es posterior a la fecha de egreso del funcionario";
					/* Execute user subroutine: S124 */
					S124 ();
					if ( returnInSub )
					{
						cleanup();
						if (true) return;
					}
				}
				// Start must fall in the imported year, while end and return may run into the next
				// one: with anio = Y, an end in Y+1 passes and one in Y+2 fails. These year tests
				// do not reject years before Y for end or return.
				if ( ! (DateTime.MinValue==AV22PLiFecInicio) && ( DateTimeUtil.Year( AV22PLiFecInicio) != AV31anio ) )
				{
					AV9Description = "Año incorrecto para Fecha inicio";
					/* Execute user subroutine: S124 */
					S124 ();
					if ( returnInSub )
					{
						cleanup();
						if (true) return;
					}
				}
				if ( ! (DateTime.MinValue==AV21PLiFecFin) && ( DateTimeUtil.Year( AV21PLiFecFin) > AV31anio + 1 ) )
				{
					AV9Description = "Año incorrecto para Fecha fin";
					/* Execute user subroutine: S124 */
					S124 ();
					if ( returnInSub )
					{
						cleanup();
						if (true) return;
					}
				}
				if ( ! (DateTime.MinValue==AV23PLiFecReintegro) && ( DateTimeUtil.Year( AV23PLiFecReintegro) > AV31anio + 1 ) )
				{
					AV9Description = "Año incorrecto para Fecha reintegro";
					/* Execute user subroutine: S124 */
					S124 ();
					if ( returnInSub )
					{
						cleanup();
						if (true) return;
					}
				}
				// A TLicCantMaxima of 0 means no limit; with a maximum of 20, 25 days is rejected
				// and 20 passes.
				if ( ( AV19PLiDias > AV25TLicCantMaxima ) && ( 0 != AV25TLicCantMaxima ) )
				{
					AV9Description = "Se ha excedido la cantidad máxima de días";
					/* Execute user subroutine: S124 */
					S124 ();
					if ( returnInSub )
					{
						cleanup();
						if (true) return;
					}
				}
				// Moves to the next row; AV24row also supplies the line number S124 appends.
				AV24row = AV24row+1;
				AV33auxCar = AV10Exceldocument.get_Cells(AV24row, AV34colFunId, 1, 1).Text;
				AV14FunId = (int)(NumberUtil.Val( AV33auxCar, "."));
			}
			// Any validation message stops the run here, before any statement touches the
			// database.
			if ( StringUtil.StrCmp(AV15mal, "S") == 0 )
			{
				cleanup();
				if (true) return;
			}
			// Second pass over the same rows: for each one the type is looked up again and
			// statement 0 runs with type id, employee and year, then PlanLice is marked updated in
			// the smart cache. Every row goes through this pass before the first insert.
			AV24row = 2;
			AV33auxCar = AV10Exceldocument.get_Cells(AV24row, AV34colFunId, 1, 1).Text;
			AV14FunId = (int)(NumberUtil.Val( AV33auxCar, "."));
			while ( ! (0==AV14FunId) )
			{
				AV26TLicDes = StringUtil.Trim( AV10Exceldocument.get_Cells(AV24row, AV41colTLicDes, 1, 1).Text);
				/* Execute user subroutine: S131 */
				S131 ();
				if ( returnInSub )
				{
					cleanup();
					if (true) return;
				}
				pr_default.execute(0, new Object[] {AV28TLicId, AV14FunId, AV31anio});
				pr_default.close(0);
				dsDefault.SmartCacheProvider.SetUpdated("PlanLice");
				AV24row = AV24row+1;
				AV33auxCar = AV10Exceldocument.get_Cells(AV24row, AV34colFunId, 1, 1).Text;
				AV14FunId = (int)(NumberUtil.Val( AV33auxCar, "."));
			}
			// Import pass. Each row is read again from the sheet instead of reusing validation
			// values.
			AV24row = 2;
			AV33auxCar = AV10Exceldocument.get_Cells(AV24row, AV34colFunId, 1, 1).Text;
			AV14FunId = (int)(NumberUtil.Val( AV33auxCar, "."));
			while ( ! (0==AV14FunId) )
			{
				// Reset per row so only this row's problems decide whether it is inserted; a
				// flagged row also sets AV44malImportacion, which rolls back the whole import at
				// the end.
				AV15mal = "N";
				/* Execute user subroutine: S111 */
				S111 ();
				if ( returnInSub )
				{
					cleanup();
					if (true) return;
				}
				AV26TLicDes = StringUtil.Trim( AV10Exceldocument.get_Cells(AV24row, AV41colTLicDes, 1, 1).Text);
				/* Execute user subroutine: S131 */
				S131 ();
				if ( returnInSub )
				{
					cleanup();
					if (true) return;
				}
				// Total is optional; without that column totalDias stays 0, which disables the
				// changed-total insert condition below. The cell number is cast to short.
				if ( AV54ColTotalDias > 0 )
				{
					AV56totalDias = (short)(AV10Exceldocument.get_Cells(AV24row, AV54ColTotalDias, 1, 1).Number);
				}
				else
				{
					AV56totalDias = 0;
				}
				AV19PLiDias = (int)(AV10Exceldocument.get_Cells(AV24row, AV36colPLiDias, 1, 1).Number);
				AV22PLiFecInicio = DateTimeUtil.ResetTime( AV10Exceldocument.get_Cells(AV24row, AV39colPLiFecInicio, 1, 1).Date ) ;
				AV21PLiFecFin = DateTimeUtil.ResetTime( AV10Exceldocument.get_Cells(AV24row, AV38colPLiFecFin, 1, 1).Date ) ;
				AV23PLiFecReintegro = DateTimeUtil.ResetTime( AV10Exceldocument.get_Cells(AV24row, AV40colPLiFecReintegro, 1, 1).Date ) ;
				AV33auxCar = AV10Exceldocument.get_Cells(AV24row, AV37colPLiEstado, 1, 1).Text;
				AV33auxCar = StringUtil.Lower( StringUtil.Trim( AV33auxCar));
				// Maps the validated Estado text to its stored code: empty 'N', solicitud 'SO',
				// confirmada 'CO', liquidada 'LI', suspendida 'SU'.
				if ( StringUtil.StrCmp(AV33auxCar, "") == 0 )
				{
					AV20PLiEstado = "N";
				}
				else if ( StringUtil.StrCmp(AV33auxCar, "solicitud") == 0 )
				{
					AV20PLiEstado = "SO";
				}
				else if ( StringUtil.StrCmp(AV33auxCar, "confirmada") == 0 )
				{
					AV20PLiEstado = "CO";
				}
				else if ( StringUtil.StrCmp(AV33auxCar, "liquidada") == 0 )
				{
					AV20PLiEstado = "LI";
				}
				else if ( StringUtil.StrCmp(AV33auxCar, "suspendida") == 0 )
				{
					AV20PLiEstado = "SU";
				}
				AV33auxCar = AV10Exceldocument.get_Cells(AV24row, AV35colPLiAceptada, 1, 1).Text;
				AV33auxCar = StringUtil.Lower( StringUtil.Trim( AV33auxCar));
				// Empty stores 'N' and 'aceptada' stores 'S'.
				if ( StringUtil.StrCmp(AV33auxCar, "") == 0 )
				{
					AV17PLiAceptada = "N";
				}
				else if ( StringUtil.StrCmp(AV33auxCar, "aceptada") == 0 )
				{
					AV17PLiAceptada = "S";
				}
				// Optional column; its text is inserted as is.
				AV52PLiObsSuper = AV10Exceldocument.get_Cells(AV24row, AV50colPLiObsSuper, 1, 1).Text;
				// Chooses how planlicencia1 fills the gaps: start with days uses 'DIAS', otherwise
				// an end date uses 'FEC-FIN', otherwise a return date uses 'FEC-REINT', and a row
				// with none falls back to 'DIAS'. Days and the three dates go by ref, so the
				// values after the call are the ones checked and inserted; the three AV42DiaAux
				// outputs share one variable.
				if ( ! (DateTime.MinValue==AV22PLiFecInicio) && ( AV19PLiDias != 0 ) )
				{
					new planlicencia1(context ).execute(  "DIAS",  AV14FunId,  AV53SDTCargoFuncionario.gxTpr_Funal,  0,  AV28TLicId,  AV27TLicFecFin,  AV31anio,  0,  0,  AV20PLiEstado, ref  AV19PLiDias, ref  AV22PLiFecInicio, ref  AV21PLiFecFin, ref  AV23PLiFecReintegro, out  AV42DiaAux, out  AV42DiaAux, out  AV42DiaAux, out  AV43diasFaltantes) ;
				}
				else if ( ! (DateTime.MinValue==AV21PLiFecFin) )
				{
					new planlicencia1(context ).execute(  "FEC-FIN",  AV14FunId,  AV53SDTCargoFuncionario.gxTpr_Funal,  0,  AV28TLicId,  AV27TLicFecFin,  AV31anio,  0,  0,  AV20PLiEstado, ref  AV19PLiDias, ref  AV22PLiFecInicio, ref  AV21PLiFecFin, ref  AV23PLiFecReintegro, out  AV42DiaAux, out  AV42DiaAux, out  AV42DiaAux, out  AV43diasFaltantes) ;
				}
				else if ( ! (DateTime.MinValue==AV23PLiFecReintegro) )
				{
					new planlicencia1(context ).execute(  "FEC-REINT",  AV14FunId,  AV53SDTCargoFuncionario.gxTpr_Funal,  0,  AV28TLicId,  AV27TLicFecFin,  AV31anio,  0,  0,  AV20PLiEstado, ref  AV19PLiDias, ref  AV22PLiFecInicio, ref  AV21PLiFecFin, ref  AV23PLiFecReintegro, out  AV42DiaAux, out  AV42DiaAux, out  AV42DiaAux, out  AV43diasFaltantes) ;
				}
				else
				{
					new planlicencia1(context ).execute(  "DIAS",  AV14FunId,  AV53SDTCargoFuncionario.gxTpr_Funal,  0,  AV28TLicId,  AV27TLicFecFin,  AV31anio,  0,  0,  AV20PLiEstado, ref  AV19PLiDias, ref  AV22PLiFecInicio, ref  AV21PLiFecFin, ref  AV23PLiFecReintegro, out  AV42DiaAux, out  AV42DiaAux, out  AV42DiaAux, out  AV43diasFaltantes) ;
				}
				// planlicencia2 gets mode 'INS' with correlative 0, the computed days and dates
				// and the closing date; a non-empty AV46msgError flags the row through S124.
				AV18PLiCorrel = 0;
				new planlicencia2(context ).execute(  AV14FunId,  AV53SDTCargoFuncionario.gxTpr_Funal,  AV28TLicId,  "INS",  AV31anio,  AV18PLiCorrel,  0,  AV19PLiDias,  AV22PLiFecInicio,  AV21PLiFecFin,  AV57fechaCierre, out  AV46msgError) ;
				if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV46msgError)) )
				{
					AV9Description = AV46msgError;
					/* Execute user subroutine: S124 */
					S124 ();
					if ( returnInSub )
					{
						cleanup();
						if (true) return;
					}
				}
				// planlicencia3 gets the employee, FunAL, the type's TLicFecFin and the start
				// date; a returned message also flags the row.
				new planlicencia3(context ).execute(  AV14FunId,  AV53SDTCargoFuncionario.gxTpr_Funal,  AV27TLicFecFin,  AV22PLiFecInicio, out  AV46msgError) ;
				if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV46msgError)) )
				{
					AV9Description = AV46msgError;
					/* Execute user subroutine: S124 */
					S124 ();
					if ( returnInSub )
					{
						cleanup();
						if (true) return;
					}
				}
				// A flagged row is skipped. Otherwise a row is inserted when it has days and a
				// start date, when a non-'LA' type has days without a start date, or when the type
				// allows changing the day count and a non-zero Total differs from
				// planlicdiasgenerados. For example, Total 15 against 12 generated inserts the row
				// even with 0 days.
				if ( StringUtil.StrCmp(AV15mal, "N") == 0 )
				{
					if ( ( ( AV19PLiDias != 0 ) && ! (DateTime.MinValue==AV22PLiFecInicio) ) || ( ( StringUtil.StrCmp(AV30TLicTipo, "LA") != 0 ) && ( AV19PLiDias != 0 ) && (DateTime.MinValue==AV22PLiFecInicio) ) || ( AV55TLicCantDiasModificable && ( AV56totalDias != 0 ) && ( AV56totalDias != new planlicdiasgenerados(context).executeUdp( AV14FunId, AV53SDTCargoFuncionario.gxTpr_Funal, AV28TLicId, AV31anio, 1, AV57fechaCierre) ) ) )
					{
						/*
							INSERT RECORD ON TABLE PlanLice

						*/
						A81FunId = AV14FunId;
						// Each n-prefixed flag set to false marks its column as not null in the
						// insert.
						n81FunId = false;
						A82FunAL = AV53SDTCargoFuncionario.gxTpr_Funal;
						n82FunAL = false;
						A1300TLicId = AV28TLicId;
						n1300TLicId = false;
						// PLiCantDia stores the Total only when it differs from the generated
						// count, else 0; for such types planlicdiasgenerados runs a second time
						// here.
						if ( AV55TLicCantDiasModificable && ( AV56totalDias != new planlicdiasgenerados(context).executeUdp( AV14FunId, AV53SDTCargoFuncionario.gxTpr_Funal, AV28TLicId, AV31anio, 1, AV57fechaCierre) ) )
						{
							A1349PLiCantDia = AV56totalDias;
							n1349PLiCantDia = false;
						}
						else
						{
							A1349PLiCantDia = 0;
							n1349PLiCantDia = false;
						}
						A1301PLiDias = AV19PLiDias;
						n1301PLiDias = false;
						A1302PLiFecInic = AV22PLiFecInicio;
						n1302PLiFecInic = false;
						A1303PLiFecFin = AV21PLiFecFin;
						n1303PLiFecFin = false;
						A1304PLiFecRein = AV23PLiFecReintegro;
						n1304PLiFecRein = false;
						A1305PLiEstado = AV20PLiEstado;
						n1305PLiEstado = false;
						A1306PLiAceptad = AV17PLiAceptada;
						n1306PLiAceptad = false;
						A1308PLiObsSupe = AV52PLiObsSuper;
						n1308PLiObsSupe = false;
						A1348PLiAnioGoz = AV31anio;
						n1348PLiAnioGoz = false;
						/* Using cursor P007F3 */
						pr_default.execute(1, new Object[] {n81FunId, A81FunId, n82FunAL, A82FunAL, n1300TLicId, A1300TLicId, n1301PLiDias, A1301PLiDias, n1302PLiFecInic, A1302PLiFecInic, n1303PLiFecFin, A1303PLiFecFin, n1304PLiFecRein, A1304PLiFecRein, n1305PLiEstado, A1305PLiEstado, n1306PLiAceptad, A1306PLiAceptad, n1308PLiObsSupe, A1308PLiObsSupe, n1348PLiAnioGoz, A1348PLiAnioGoz, n1349PLiCantDia, A1349PLiCantDia});
						// The insert's output buffer supplies PLiCorrel for the new row.
						A1299PLiCorrel = P007F3_A1299PLiCorrel[0];
						pr_default.close(1);
						dsDefault.SmartCacheProvider.SetUpdated("PlanLice");
						// A status of 1 on the insert is reported through context.Gx_err and
						// Gx_emsg.
						if ( (pr_default.getStatus(1) == 1) )
						{
							context.Gx_err = 1;
							Gx_emsg = context.GetMessage( "GXM_noupdate", "");
						}
						else
						{
							context.Gx_err = 0;
							Gx_emsg = "";
						}
						/* End Insert */
					}
				}
				AV24row = AV24row+1;
				AV33auxCar = AV10Exceldocument.get_Cells(AV24row, AV34colFunId, 1, 1).Text;
				AV14FunId = (int)(NumberUtil.Val( AV33auxCar, "."));
				// Checked after the row is finished, so a row flagged by S111, S131, planlicencia2
				// or planlicencia3 marks the whole import as failed.
				if ( StringUtil.StrCmp(AV15mal, "S") == 0 )
				{
					AV44malImportacion = "S";
				}
			}
			// A failed row rolls back all work done through pr_default in this run, statement 0
			// included, before cleanup commits; a clean run writes an audit entry naming the year.
			if ( StringUtil.StrCmp(AV44malImportacion, "S") == 0 )
			{
				context.RollbackDataStores("planlicenciafromxlsx",pr_default);
			}
			else
			{
				AV47AudDescripcion = "Importación de Plan de licencias del año " + StringUtil.Str( AV31anio, 4, 0);
				GXt_int1 = 7;
				GXt_int2 = 0;
				new paudit2(context ).execute( ref  GXt_int1, ref  GXt_int2, ref  AV47AudDescripcion) ;
			}
			cleanup();
		}

		/// <summary>
		/// Validates the current employee and loads their position data. The status cursor is read
		/// for at most one row because of the break, and a FunActEgr other than A, E or G adds a
		/// message.
		/// </summary>
		protected void S111( )
		{
			returnInSub = false;
			/* Using cursor P007F4 */
			pr_default.execute(2, new Object[] {AV14FunId});
			while ( (pr_default.getStatus(2) != 101) )
			{
				A81FunId = P007F4_A81FunId[0];
				n81FunId = P007F4_n81FunId[0];
				A118FunActEgr = P007F4_A118FunActEgr[0];
				n118FunActEgr = P007F4_n118FunActEgr[0];
				if ( ( StringUtil.StrCmp(A118FunActEgr, "A") != 0 ) && ( StringUtil.StrCmp(A118FunActEgr, "E") != 0 ) && ( StringUtil.StrCmp(A118FunActEgr, "G") != 0 ) )
				{
					AV9Description = "Funcionario " + StringUtil.Trim( StringUtil.Str( AV14FunId, 9, 0)) + " no está activo, ni egresado, ni es eventual";
					/* Execute user subroutine: S124 */
					S124 ();
					if ( returnInSub )
					{
						pr_default.close(2);
						returnInSub = true;
						if (true) return;
					}
				}
				break;
			}
			pr_default.close(2);
			// Runs even when cursor 2 returned no row, loading data as of the last day of the
			// imported year; an unknown employee then shows up as FunAL = 0 below.
			new pcargacargofu(context ).execute(  AV14FunId,  0,  context.localUtil.YMDToD( AV31anio, 12, 31),  "S", out  AV53SDTCargoFuncionario) ;
			if ( AV53SDTCargoFuncionario.gxTpr_Funal == 0 )
			{
				AV9Description = "Funcionario " + StringUtil.Trim( StringUtil.Str( AV14FunId, 9, 0)) + " no existe o no tiene cargo en " + StringUtil.Str( AV31anio, 4, 0);
				/* Execute user subroutine: S124 */
				S124 ();
				if (returnInSub) return;
			}
			else
			{
				// A leave date in a year before the imported one is rejected; an empty leave date
				// passes.
				if ( ! (DateTime.MinValue==AV53SDTCargoFuncionario.gxTpr_Funfecbaja) && ( DateTimeUtil.Year( AV53SDTCargoFuncionario.gxTpr_Funfecbaja) < AV31anio ) )
				{
					AV9Description = "Funcionario '" + StringUtil.Trim( StringUtil.Str( AV14FunId, 9, 0)) + "' tiene fecha de baja anterior al año que se intenta importar";
					/* Execute user subroutine: S124 */
					S124 ();
					if (returnInSub) return;
				}
			}
		}

		/// <summary>
		/// Looks up the leave type by description with cursor 3 and copies the first match's id,
		/// maximum days, end field, acceptance flag, type code and modifiable-days flag into the AV
		/// fields used by the checks and the insert. AV62GXLvl492 records whether a row was found;
		/// with none a message is added and the previous values stay.
		/// </summary>
		protected void S131( )
		{
			returnInSub = false;
			AV62GXLvl492 = 0;
			/* Using cursor P007F5 */
			pr_default.execute(3, new Object[] {AV26TLicDes});
			while ( (pr_default.getStatus(3) != 101) )
			{
				A1309TLicDes = P007F5_A1309TLicDes[0];
				n1309TLicDes = P007F5_n1309TLicDes[0];
				A1300TLicId = P007F5_A1300TLicId[0];
				n1300TLicId = P007F5_n1300TLicId[0];
				A1312TLicCantMa = P007F5_A1312TLicCantMa[0];
				n1312TLicCantMa = P007F5_n1312TLicCantMa[0];
				A1311TLicFecFin = P007F5_A1311TLicFecFin[0];
				n1311TLicFecFin = P007F5_n1311TLicFecFin[0];
				A1313TLicReqAce = P007F5_A1313TLicReqAce[0];
				n1313TLicReqAce = P007F5_n1313TLicReqAce[0];
				A1310TLicTipo = P007F5_A1310TLicTipo[0];
				n1310TLicTipo = P007F5_n1310TLicTipo[0];
				A1347TLicCantDi = P007F5_A1347TLicCantDi[0];
				n1347TLicCantDi = P007F5_n1347TLicCantDi[0];
				OV55TLicCantDiasModificable = AV55TLicCantDiasModificable;
				AV62GXLvl492 = 1;
				AV28TLicId = A1300TLicId;
				AV25TLicCantMaxima = A1312TLicCantMa;
				AV27TLicFecFin = A1311TLicFecFin;
				AV29TLicReqAcep = A1313TLicReqAce;
				AV30TLicTipo = A1310TLicTipo;
				AV55TLicCantDiasModificable = A1347TLicCantDi;
				break;
			}
			pr_default.close(3);
			if ( AV62GXLvl492 == 0 )
			{
				AV9Description = "No existe el tipo de licencia '" + StringUtil.Trim( AV26TLicDes) + "'";
				/* Execute user subroutine: S124 */
				S124 ();
				if (returnInSub) return;
			}
		}

		/// <summary>
		/// Records one error: sets AV15mal to 'S' and appends a new message built from
		/// AV9Description, adding ' (línea N)' while AV24row is positive, e.g. 'Falta indicar el
		/// tipo de licencia (línea 7)'. A fresh message object is created each time, so later
		/// errors never change earlier entries.
		/// </summary>
		protected void S124( )
		{
			/* 'MENSAJE' Routine */
			returnInSub = false;
			AV15mal = "S";
			AV45message = new SdtMessages_Message(context);
			AV45message.gxTpr_Description = AV9Description;
			if ( AV24row > 0 )
			{
				AV45message.gxTpr_Description = AV45message.gxTpr_Description + " (línea " + StringUtil.Trim( StringUtil.Str( AV24row, 6, 0)) + ")";
			}
			AV16messages.Add(AV45message, 0);
		}

		/// <summary>
		/// Every exit path ends here: commits pending work on pr_default, closes the workbook,
		/// closes connections only for a standalone run, then exits. After a rollback the commit
		/// has nothing left to write.
		/// </summary>
		public override void cleanup( )
		{
			context.CommitDataStores( "planlicenciafromxlsx",pr_default);
			AV10Exceldocument.Close();
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			ExitApp();
		}

		/// <summary>
		/// Has no body; each cursor is closed right after its use in the code above.
		/// </summary>
		protected void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// Resets every working field and builds the data store providers. The buffer arrays are
		/// bound to pr_default by position: entry 0 has no outputs, entry 1 receives the insert's
		/// PLiCorrel, entry 2 the employee status and entry 3 the leave type columns, and the
		/// numbers passed to pr_default.execute must match these positions.
		/// </summary>
		public override void initialize( )
		{
			AV16messages = new GXBaseCollection<SdtMessages_Message>(context, "Message", "Genexus");
			AV15mal = "";
			AV44malImportacion = "";
			// Created here and opened in executePrivate, so initialize has to run before
			// executePrivate.
			AV10Exceldocument = new ExcelDocumentI();
			AV45message = new SdtMessages_Message(context);
			AV33auxCar = "";
			AV9Description = "";
			AV26TLicDes = "";
			AV22PLiFecInicio = DateTime.MinValue;
			AV21PLiFecFin = DateTime.MinValue;
			AV23PLiFecReintegro = DateTime.MinValue;
			AV29TLicReqAcep = "";
			AV30TLicTipo = "";
			AV53SDTCargoFuncionario = new SdtSDTCargoFuncionario(context);
			AV28TLicId = "";
			AV20PLiEstado = "";
			AV17PLiAceptada = "";
			AV52PLiObsSuper = "";
			AV27TLicFecFin = "";
			AV42DiaAux = "";
			AV46msgError = "";
			AV55TLicCantDiasModificable = false;
			A1300TLicId = "";
			A1302PLiFecInic = DateTime.MinValue;
			A1303PLiFecFin = DateTime.MinValue;
			A1304PLiFecRein = DateTime.MinValue;
			A1305PLiEstado = "";
			A1306PLiAceptad = "";
			A1308PLiObsSupe = "";
			P007F3_A1299PLiCorrel = new long[1] ;
			Gx_emsg = "";
			AV47AudDescripcion = "";
			scmdbuf = "";
			P007F4_A81FunId = new int[1] ;
			P007F4_n81FunId = new bool[] {false} ;
			P007F4_A118FunActEgr = new string[] {""} ;
			P007F4_n118FunActEgr = new bool[] {false} ;
			A118FunActEgr = "";
			P007F5_A1309TLicDes = new string[] {""} ;
			P007F5_n1309TLicDes = new bool[] {false} ;
			P007F5_A1300TLicId = new string[] {""} ;
			P007F5_n1300TLicId = new bool[] {false} ;
			P007F5_A1312TLicCantMa = new short[1] ;
			P007F5_n1312TLicCantMa = new bool[] {false} ;
			P007F5_A1311TLicFecFin = new string[] {""} ;
			P007F5_n1311TLicFecFin = new bool[] {false} ;
			P007F5_A1313TLicReqAce = new string[] {""} ;
			P007F5_n1313TLicReqAce = new bool[] {false} ;
			P007F5_A1310TLicTipo = new string[] {""} ;
			P007F5_n1310TLicTipo = new bool[] {false} ;
			P007F5_A1347TLicCantDi = new bool[] {false} ;
			P007F5_n1347TLicCantDi = new bool[] {false} ;
			A1309TLicDes = "";
			A1311TLicFecFin = "";
			A1313TLicReqAce = "";
			A1310TLicTipo = "";
			pr_tellavio_master = new DataStoreProvider(context, new planlicenciafromxlsx__tellavio_master(),
				new Object[][] {
				}
			);
			pr_master = new DataStoreProvider(context, new planlicenciafromxlsx__master(),
				new Object[][] {
				}
			);
			pr_default = new DataStoreProvider(context, new planlicenciafromxlsx__default(),
				new Object[][] {
					new Object[] {
					}
					, new Object[] {
					P007F3_A1299PLiCorrel
					}
					, new Object[] {
					P007F4_A81FunId, P007F4_A118FunActEgr, P007F4_n118FunActEgr
					}
					, new Object[] {
					P007F5_A1309TLicDes, P007F5_n1309TLicDes, P007F5_A1300TLicId, P007F5_A1312TLicCantMa, P007F5_n1312TLicCantMa, P007F5_A1311TLicFecFin, P007F5_n1311TLicFecFin, P007F5_A1313TLicReqAce, P007F5_n1313TLicReqAce, P007F5_A1310TLicTipo,
					P007F5_n1310TLicTipo, P007F5_A1347TLicCantDi, P007F5_n1347TLicCantDi
					}
				}
			);
			context.Gx_err = 0;
		}

		/// <summary>
		/// Imported year; year checks, statement 0, the insert and the audit text all use it.
		/// </summary>
		private short AV31anio ;
		private short AV25TLicCantMaxima ;
		private short AV56totalDias ;
		private short AV43diasFaltantes ;
		private short A82FunAL ;
		private short A1349PLiCantDia ;
		private short A1348PLiAnioGoz ;
		private short GXt_int1 ;
		private short AV62GXLvl492 ;
		private short A1312TLicCantMa ;
		/// <summary>
		/// Column numbers from the header row; 0 means the title was not found.
		/// </summary>
		private int AV34colFunId ;
		private int AV41colTLicDes ;
		private int AV54ColTotalDias ;
		private int AV36colPLiDias ;
		private int AV39colPLiFecInicio ;
		private int AV38colPLiFecFin ;
		private int AV40colPLiFecReintegro ;
		private int AV37colPLiEstado ;
		private int AV35colPLiAceptada ;
		private int AV50colPLiObsSuper ;
		/// <summary>
		/// Current sheet row and header column; AV24row also feeds the line number in messages.
		/// </summary>
		private int AV24row ;
		private int AV8col ;
		private int AV14FunId ;
		private int AV19PLiDias ;
		private int GX_INS128 ;
		private int A81FunId ;
		private int A1301PLiDias ;
		private int GXt_int2 ;
		private long AV18PLiCorrel ;
		private long A1299PLiCorrel ;
		private string AV32archivoXLSX ;
		/// <summary>
		/// 'S' once S124 has recorded a message; reset per row in the import pass.
		/// </summary>
		private string AV15mal ;
		/// <summary>
		/// 'S' when any row failed in the import pass, which triggers the rollback.
		/// </summary>
		private string AV44malImportacion ;
		private string AV33auxCar ;
		private string AV26TLicDes ;
		private string AV29TLicReqAcep ;
		private string AV30TLicTipo ;
		private string AV28TLicId ;
		private string AV20PLiEstado ;
		private string AV17PLiAceptada ;
		private string AV52PLiObsSuper ;
		private string AV27TLicFecFin ;
		private string AV42DiaAux ;
		private string AV46msgError ;
		private string A1300TLicId ;
		private string A1305PLiEstado ;
		private string A1306PLiAceptad ;
		private string A1308PLiObsSupe ;
		private string Gx_emsg ;
		private string AV47AudDescripcion ;
		private string scmdbuf ;
        private string A118FunActEgr;
        private string A1309TLicDes;
        private string A1311TLicFecFin;
        private string A1313TLicReqAce;
        private string A1310TLicTipo;
        /// <summary>
        /// Closing date passed to planlicencia2 and planlicdiasgenerados.
        /// </summary>
        private DateTime AV57fechaCierre ;
		private DateTime AV22PLiFecInicio ;
		private DateTime AV21PLiFecFin ;
		private DateTime AV23PLiFecReintegro ;
		private DateTime A1302PLiFecInic ;
		private DateTime A1303PLiFecFin ;
		private DateTime A1304PLiFecRein ;
		/// <summary>
		/// Return signal for the S-named subroutines; S111, S131 and S124 clear it on entry.
		/// </summary>
		private bool returnInSub ;
		/// <summary>
		/// Set only when the start date text was rejected in the current validation row.
		/// </summary>
		private bool AV48errorFecInicio ;
		private bool AV55TLicCantDiasModificable ;
		private bool n81FunId ;
		private bool n82FunAL ;
		private bool n1300TLicId ;
		private bool n1349PLiCantDia ;
		private bool n1301PLiDias ;
		private bool n1302PLiFecInic ;
		private bool n1303PLiFecFin ;
		private bool n1304PLiFecRein ;
		private bool n1305PLiEstado ;
		private bool n1306PLiAceptad ;
		private bool n1308PLiObsSupe ;
		private bool n1348PLiAnioGoz ;
		private bool n118FunActEgr ;
		private bool n1309TLicDes ;
		private bool n1312TLicCantMa ;
		private bool n1311TLicFecFin ;
		private bool n1313TLicReqAce ;
		private bool n1310TLicTipo ;
		private bool A1347TLicCantDi ;
		private bool n1347TLicCantDi ;
		private bool OV55TLicCantDiasModificable ;
		private string AV9Description ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private IDataStoreProvider pr_default ;
		/// <summary>
		/// Output buffers filled by pr_default for cursors 1 to 3; index 0 holds the current row.
		/// </summary>
		private long[] P007F3_A1299PLiCorrel ;
		private int[] P007F4_A81FunId ;
		private bool[] P007F4_n81FunId ;
		private string[] P007F4_A118FunActEgr ;
		private bool[] P007F4_n118FunActEgr ;
		private string[] P007F5_A1309TLicDes ;
		private bool[] P007F5_n1309TLicDes ;
		private string[] P007F5_A1300TLicId ;
		private bool[] P007F5_n1300TLicId ;
		private short[] P007F5_A1312TLicCantMa ;
		private bool[] P007F5_n1312TLicCantMa ;
		private string[] P007F5_A1311TLicFecFin ;
		private bool[] P007F5_n1311TLicFecFin ;
		private string[] P007F5_A1313TLicReqAce ;
		private bool[] P007F5_n1313TLicReqAce ;
		private string[] P007F5_A1310TLicTipo ;
		private bool[] P007F5_n1310TLicTipo ;
		private bool[] P007F5_A1347TLicCantDi ;
		private bool[] P007F5_n1347TLicCantDi ;
		private GXBaseCollection<SdtMessages_Message> aP3_messages ;
		private IDataStoreProvider pr_tellavio_master ;
		private IDataStoreProvider pr_master ;
		/// <summary>
		/// Opened in executePrivate and closed in cleanup.
		/// </summary>
		private ExcelDocumentI AV10Exceldocument ;
		private GXBaseCollection<SdtMessages_Message> AV16messages ;
		private SdtMessages_Message AV45message ;
		/// <summary>
		/// Position data from pcargacargofu for the current row; supplies FunAL, hire date and
		/// leave date.
		/// </summary>
		private SdtSDTCargoFuncionario AV53SDTCargoFuncionario ;
	}

}
