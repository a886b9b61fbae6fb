/*
 * Runs planlicencia2 on a new leave against the Base rows, mostly with a six-day annual leave
 * already planned. It compares the returned text, empty when the leave passes, with exact refusal
 * messages.
 */
using System;
using GeneXus.Programs;
using Xunit;

namespace Program.Tests
{
	// planlicencia2: a leave is checked before it is saved.
	public class LeaveCheckTests
	{
		private const string TakenLeave = "INSERT INTO PlanLice VALUES (1, 1, 1, 'LA', 6, '2025-03-03', '2025-03-08', '2025-03-09', 'CO', 'N', '', 2025, 0);";

		private static string Check( string tipo, int dias, DateTime inicio, DateTime fin )
		{
			return new planlicencia2( ).executeUdp( 1, 1, tipo, "INS", 2025, 0, 0, dias, inicio, fin, DateTime.MinValue );
		}

		[Fact]
		public void ALeaveThatFitsPasses( )
		{
			using Db db = new Db( Db.Base + TakenLeave );
			// 6 planned days plus 14 new ones is exactly the 20 days owed.
			Assert.Equal( "", Check( "LA", 14, new DateTime( 2025, 4, 7 ), new DateTime( 2025, 4, 22 ) ) );
		}

		[Fact]
		public void AnAnnualLeaveOverTheGeneratedDaysIsRefused( )
		{
			using Db db = new Db( Db.Base + TakenLeave );
			// 6 + 15 = 21 exceeds 20, and the number is padded with spaces inside the message.
			Assert.Equal( "Al funcionario le corresponden 20 y se intenta asignar     21 días.", Check( "LA", 15, new DateTime( 2025, 4, 7 ), new DateTime( 2025, 4, 23 ) ) );
		}

		[Fact]
		public void MoreDaysThanTheTypeAllowsAreRefused( )
		{
			using Db db = new Db( );
			Assert.Equal( "El total de días es  10 y se intenta asignar     12 días.", Check( "EST", 12, new DateTime( 2025, 4, 7 ), new DateTime( 2025, 4, 18 ) ) );
		}

		[Fact]
		public void AnOverlapIsRefused( )
		{
			using Db db = new Db( Db.Base + TakenLeave );
			// 7 to 9 March overlaps the planned 3 to 8 March, even though the new leave is of
			// another type.
			Assert.Equal( "La licencia se superpone con la que comienza el 03/03/25 y finaliza el 08/03/25.", Check( "EST", 3, new DateTime( 2025, 3, 7 ), new DateTime( 2025, 3, 9 ) ) );
		}

		[Fact]
		public void MorePartsThanTheEmployeesAttributeAllowsAreRefused( )
		{
			using Db db = new Db( Db.Base + TakenLeave + @"
				INSERT INTO FunAtrib VALUES (3, 'LICENCIA ANUAL FRACCIONAMIENTO', 'C');
				INSERT INTO FunAtrVa VALUES (1, 3, '1');" );
			// The attribute value 1 allows one part, and the planned leave already is that part.
			Assert.Equal( "La licencia no se puede fraccionar en más de 1 parte", Check( "LA", 2, new DateTime( 2025, 4, 7 ), new DateTime( 2025, 4, 8 ) ) );
		}
	}
}
