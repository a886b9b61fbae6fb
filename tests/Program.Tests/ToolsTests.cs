/*
 * Checks small shared procedures: the audit writer, the parameter reader, the day/month/year date
 * check and the Base64 encryption round trip.
 */
using System;
using System.Linq;
using GeneXus.Programs;
using Xunit;

namespace Program.Tests
{
	// Auditing, parameters, dates and encryption.
	public class ToolsTests
	{
		[Fact]
		public void AnAuditEntryTakesTheNextNumberAndALineEach200Characters( )
		{
			using Db db = new Db( "INSERT INTO Auditori (AudCorrela, AudLinea, AudDescrip) VALUES (7, 1, 'anterior');" );
			short tarea = 3;
			int funId = 12;
			string linea = string.Join( " ", Enumerable.Repeat( "licencia", 28 ) );
			new paudit2( ).execute( ref tarea, ref funId, ref linea );

			// The 251-character text becomes two lines of correlative 8, one past the existing 7:
			// characters 0 to 196, then 198 onward, dropping the space at index 197.
			Assert.Equal( new[] { "8|1|3|12|" + linea.Substring( 0, 197 ), "8|2|3|12|" + linea.Substring( 198 ) },
				db.Rows( "SELECT AudCorrela, AudLinea, TarCodigo, AudFunId, AudDescrip FROM Auditori WHERE AudCorrela = 8 ORDER BY AudLinea" ) );
		}

		[Fact]
		public void AParameterIsReadAndAMissingOneLeavesTheValue( )
		{
			using Db db = new Db( );
			string tabla = "DTrabajo", parametro = "Jornaleros";
			short indice = 0, valor = 9;
			new pparln40( ).execute( ref tabla, ref parametro, ref indice, ref valor );
			Assert.Equal( 24, valor );
			parametro = "Otros";
			// A missing parameter keeps 24 from the first call, not the 9 set at the start.
			new pparln40( ).execute( ref tabla, ref parametro, ref indice, ref valor );
			Assert.Equal( 24, valor );
		}

		[Fact]
		public void ADateIsRecognisedInDayMonthYear( )
		{
			Assert.Equal( "S", new pisdate( ).executeUdp( "29/02/2024" ) );
			// 2025 is not a leap year, so 29 February is rejected with an empty result.
			Assert.Equal( "", new pisdate( ).executeUdp( "29/02/2025" ) );
		}

		[Fact]
		public void DecryptingGivesBackTheEncryptedText( )
		{
			string encrypted = new pencryp64( ).executeUdp( "clave secreta" );
			Assert.NotEqual( "clave secreta", encrypted );
			Assert.Equal( "clave secreta", new pdecryp64( ).executeUdp( encrypted ) );
		}
	}
}
