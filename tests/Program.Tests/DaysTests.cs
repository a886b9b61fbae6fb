/*
 * Checks the leave-day procedures, each test on a new database from Db: the days owed by leave
 * type, the days already planned, and the proportional count between two dates.
 */
using System;
using GeneXus.Programs;
using Xunit;

namespace Program.Tests
{
	// Days of leave generated and taken.
	public class DaysTests
	{
		private static short Generated( string tipo )
		{
			return new planlicdiasgenerados( ).executeUdp( 1, 1, tipo, 2025, 1, DateTime.MinValue );
		}

		[Fact]
		public void AnnualLeaveIsProportionalToThePreviousYearWorked( )
		{
			using Db db = new Db( Db.Base + "UPDATE CargosFu SET FunDiasTra = 20, FunFecReco = '2024-07-01';" );
			// From 1 July 2024 the employee worked six months of the year before, so 20 × 6 / 12 =
			// 10.
			Assert.Equal( 10, Generated( "LA" ) );
		}

		// 20 days a year from 20 June: 10.61 days, rounded by PLANLICEN/REDONDEOM (9, to the nearest, when unset).
		[Theory]
		[InlineData( "", 11 )]
		[InlineData( "INSERT INTO Parametr VALUES ('PLANLICEN', 'REDONDEOM', 0, 1);", 10 )]
		[InlineData( "INSERT INTO Parametr VALUES ('PLANLICEN', 'REDONDEOM', 0, 2);", 11 )]
		public void GeneratedDaysAreRoundedByTheParameterMode( string mode, short expected )
		{
			using Db db = new Db( Db.Base + "UPDATE CargosFu SET FunFecReco = '2024-06-20';" + mode );
			Assert.Equal( expected, Generated( "LA" ) );
		}

		[Fact]
		public void AnotherTypeGivesItsMaximum( )
		{
			using Db db = new Db( );
			Assert.Equal( 10, Generated( "EST" ) );
		}

		[Fact]
		public void TakenDaysLeaveOutSuspendedLeavesAndTheGivenOne( )
		{
			using Db db = new Db( Db.Base + @"INSERT INTO PlanLice (PLiCorrel, FunId, FunAL, TLicId, PLiDias, PLiFecInic, PLiEstado) VALUES
				(1, 1, 1, 'LA', 5, '2025-03-03', 'CO'), (2, 1, 1, 'LA', 3, '2025-04-07', 'SU'), (3, 1, 1, 'LA', 4, '2025-05-05', 'N'), (4, 1, 1, 'EST', 2, '2025-06-02', 'N');" );
			short anio = 2025;
			// Only row 1 counts: row 2 is suspended, row 3 is the one passed as the third
			// argument, and row 4 is of another type.
			Assert.Equal( 5, new planlicdiastomados( ).executeUdp( 1, 1, 3, "LA", ref anio ) );
		}

		[Fact]
		public void ProportionalDaysCountWholeMonthsAndPartDays( )
		{
			// Mid-March to 10 May is one whole month plus 16 and 10 days, so (1 + 26/30) × 24 / 12
			// ≈ 3.73.
			Assert.Equal( 3.73m, new pdiastanual( ).executeUdp( new DateTime( 2025, 3, 16 ), new DateTime( 2025, 5, 10 ), 24 ) );
			Assert.Equal( 0m, new pdiastanual( ).executeUdp( new DateTime( 2025, 5, 10 ), new DateTime( 2025, 3, 16 ), 24 ) );
			Assert.Equal( 8m, new pdiastanual( ).executeUdp( new DateTime( 2024, 11, 1 ), new DateTime( 2025, 2, 28 ), 24 ) );
			// Eleven whole months plus 17 and 10 days gives (11 + 27/30) × 2 = 23.8.
			Assert.Equal( 23.8m, new pdiastanual( ).executeUdp( new DateTime( 2024, 1, 15 ), new DateTime( 2025, 1, 10 ), 24 ) );
		}
	}
}
