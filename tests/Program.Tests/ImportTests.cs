using System;
using System.Linq;
using GeneXus.Programs;
using GeneXus.Utils;
using Xunit;

namespace Program.Tests
{
	public class ImportTests
	{
		private static readonly object[] Header = { "Nº funcionario", "Tipo", "Días", "Fecha inicio", "Fecha fin", "Fecha reintegro", "Estado", "Aceptada" };

		private static object[] Row( int funId, string tipo, object inicio )
		{
			// Five days and state Confirmada, with empty end, return and accepted cells, which the
			// import has to fill itself.
			return new object[] { funId, tipo, 5, inicio, "", "", "Confirmada", "" };
		}

		private static string[] Import( string file )
		{
			new planlicenciafromxlsx( ).execute( 2025, file, DateTime.MinValue, out GXBaseCollection<SdtMessages_Message> messages );
			// Only the descriptions are kept, so the assertions compare exact Spanish texts.
			return messages.Select( m => m.gxTpr_Description ).ToArray( );
		}

		[Fact]
		public void ImportsTheSheetWithItsDatesAndAudits( )
		{
			using Db db = new Db( );
			string[] messages = Import( Db.Sheet( Header, Row( 1, "Licencia anual", new DateTime( 2025, 3, 3 ) ) ) );

			Assert.Empty( messages );
			// Five days from Monday 3 March skip the holiday on Wednesday 5, so the leave ends on
			// Saturday 8 with return on Sunday 9, and Confirmada is stored as CO.
			Assert.Equal( new[] { "1|1|LA|5|2025-03-03|2025-03-08|2025-03-09|CO|N|2025|0" },
				db.Rows( "SELECT FunId, FunAL, TLicId, PLiDias, PLiFecInic, PLiFecFin, PLiFecRein, PLiEstado, PLiAceptad, PLiAnioGoz, PLiCantDia FROM PlanLice" ) );
			// There is one audit entry, correlative 1, for task 7, with the year in its text.
			Assert.Equal( new[] { "1|1|7|Importación de Plan de licencias del año 2025" }, db.Rows( "SELECT AudCorrela, AudLinea, TarCodigo, AudDescrip FROM Auditori" ) );
		}

		[Fact]
		public void ATypeWithSurroundingSpacesIsImported( )
		{
			using Db db = new Db( );
			Assert.Empty( Import( Db.Sheet( Header, Row( 1, " Licencia anual ", new DateTime( 2025, 3, 3 ) ) ) ) );
			Assert.Equal( new[] { "LA" }, db.Rows( "SELECT TLicId FROM PlanLice" ) );
		}

		[Fact]
		public void AMissingColumnStopsTheImport( )
		{
			using Db db = new Db( );
			string[] messages = Import( Db.Sheet( Header.Take( 7 ).ToArray( ), new object[] { 1, "Licencia anual", 5, new DateTime( 2025, 3, 3 ), "", "", "" } ) );

			Assert.Equal( new[] { "Falta la columna 'Aceptada' en el archivo (línea 1)" }, messages );
			Assert.Empty( db.Rows( "SELECT * FROM PlanLice" ) );
		}

		[Fact]
		public void BadRowsAreReportedByLineAndNothingIsWritten( )
		{
			using Db db = new Db( );
			string[] messages = Import( Db.Sheet( Header,
				Row( 1, "Licencia anual", new DateTime( 2025, 3, 3 ) ),
				Row( 1, "Vacaciones", new DateTime( 2025, 4, 7 ) ),
				Row( 1, "Licencia anual", "31/02/2025" ),
				Row( 9, "Licencia anual", new DateTime( 2025, 4, 7 ) ) ) );

			Assert.Contains( "No existe el tipo de licencia 'Vacaciones' (línea 3)", messages );
			Assert.Contains( "Fecha inicio tiene un valor inválido: 31/02/2025 (línea 4)", messages );
			Assert.Contains( "Funcionario 9 no existe o no tiene cargo en 2025 (línea 5)", messages );
			Assert.Empty( db.Rows( "SELECT PLiCorrel FROM PlanLice UNION ALL SELECT AudCorrela FROM Auditori" ) );
		}

		[Fact]
		public void AStartOnACalendarDateIsRefusedAndRolledBack( )
		{
			using Db db = new Db( );
			string[] messages = Import( Db.Sheet( Header,
				Row( 1, "Licencia anual", new DateTime( 2025, 2, 3 ) ),
				Row( 1, "Estudio", new DateTime( 2025, 3, 5 ) ),
				Row( 2, "Licencia anual", new DateTime( 2025, 3, 5 ) ) ) );

			Assert.Equal( new[] { "La fecha inicio 05/03/25 no es un día laborable (línea 4)" }, messages );
			Assert.Empty( db.Rows( "SELECT * FROM PlanLice" ) );
		}

		[Fact]
		public void ImportingTheSameSheetTwiceLeavesOneSetOfRows( )
		{
			using Db db = new Db( );
			string file = Db.Sheet( Header, Row( 1, "Licencia anual", new DateTime( 2025, 3, 3 ) ), Row( 1, "Estudio", new DateTime( 2025, 4, 7 ) ) );
			Assert.Empty( Import( file ) );
			Assert.Empty( Import( file ) );

			// The second import replaces the first one's rows, so two rows remain rather than
			// four.
			Assert.Equal( new[] { "EST|2025-04-07", "LA|2025-03-03" }, db.Rows( "SELECT TLicId, PLiFecInic FROM PlanLice ORDER BY TLicId" ) );
		}
	}
}
