/*
 * Runs planlicencia1 to work out a leave's days, end date and return date on the employee's
 * holiday calendar. The dates are rendered as day/month plus weekday name so each case compares as
 * one line.
 */
using System;
using GeneXus.Programs;
using Xunit;

namespace Program.Tests
{
	// planlicencia1: a leave's dates around the employee's holiday calendar.
	public class LeaveDatesTests
	{
		private static string Dates( string atributo, int funId, string tipo, string fecFin, int dias, DateTime inicio, DateTime fin, out short pendientes )
		{
			DateTime reintegro = DateTime.MinValue;
			new planlicencia1( ).execute( atributo, funId, 1, 0, tipo, fecFin, 2025, 0, 20, "CO", ref dias, ref inicio, ref fin, ref reintegro, out string diaInicio, out string diaFin, out string diaReintegro, out pendientes );
			return $"{dias} {inicio:dd/MM} {diaInicio} {fin:dd/MM} {diaFin} {reintegro:dd/MM} {diaReintegro}";
		}

		[Fact]
		public void DaysStepOverACalendarDateAndASunday( )
		{
			using Db db = new Db( );
			// From Monday 3 March the count skips Wednesday 5 (the holiday) and Sunday 9, giving
			// 3, 4, 6, 7, 8, 10, 11 and 12 as eight days, and 20 − 8 = 12 pending.
			Assert.Equal( "8 03/03 Lun 12/03 Mié 13/03 Jue", Dates( "DIAS", 1, "LA", "LA", 8, new DateTime( 2025, 3, 3 ), DateTime.MinValue, out short pendientes ) );
			Assert.Equal( 12, pendientes );
		}

		[Fact]
		public void AnEndDateGivesTheDays( )
		{
			using Db db = new Db( );
			Assert.Equal( "8 03/03 Lun 12/03 Mié 13/03 Jue", Dates( "FEC-FIN", 1, "LA", "LA", 0, new DateTime( 2025, 3, 3 ), new DateTime( 2025, 3, 12 ), out _ ) );
			// An end date equal to the start overrides the 8 passed in and gives one day.
			Assert.Equal( "1 03/03 Lun 03/03 Lun 04/03 Mar", Dates( "FEC-FIN", 1, "LA", "LA", 8, new DateTime( 2025, 3, 3 ), new DateTime( 2025, 3, 3 ), out _ ) );
		}

		[Fact]
		public void AVariable4Plus1CalendarRestsEveryFifthDay( )
		{
			using Db db = new Db( );
			Assert.Equal( "5 03/03 Lun 09/03 Dom 10/03 Lun", Dates( "DIAS", 2, "LA", "LA", 5, new DateTime( 2025, 3, 3 ), DateTime.MinValue, out _ ) );
		}

		[Fact]
		public void CalendarDaysIgnoreTheCalendar( )
		{
			using Db db = new Db( );
			// EST counts calendar days, so the holiday on 5 March is one of the five.
			Assert.Equal( "5 03/03 Lun 07/03 Vie 08/03 Sáb", Dates( "DIAS", 1, "EST", "DC", 5, new DateTime( 2025, 3, 3 ), DateTime.MinValue, out _ ) );
		}
	}
}
