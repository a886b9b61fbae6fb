// Stand-in for the GeneXus runtime: text, date and number functions, messages and collections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using GeneXus.Application;
using GeneXus.Data.NTier;

namespace GeneXus.Utils
{
	public static class StringUtil
	{
		// Compares ignoring trailing blanks: 0 when equal.
		public static int StrCmp( string left, string right )
		{
			return Math.Sign( string.CompareOrdinal( RTrim( left ), RTrim( right ) ) );
		}

		public static string RTrim( string text )
		{
			return ( text ?? "" ).TrimEnd( );
		}

		public static string Trim( string text )
		{
			return ( text ?? "" ).Trim( );
		}

		public static string Lower( string text )
		{
			return ( text ?? "" ).ToLowerInvariant( );
		}

		// The number with that many decimals, right-aligned in a text of that length.
		public static string Str( decimal value, int length, int decimals )
		{
			return Math.Round( value, decimals, MidpointRounding.AwayFromZero ).ToString( "F" + decimals, CultureInfo.InvariantCulture ).PadLeft( length );
		}

		// From position 1 on.
		public static string Substring( string text, int from, int length )
		{
			text ??= "";
			int start = Math.Min( Math.Max( from - 1, 0 ), text.Length );
			return text.Substring( start, Math.Min( Math.Max( length, 0 ), text.Length - start ) );
		}
	}

	public static class DateTimeUtil
	{
		private static readonly string[] spanishDays = { "Domingo", "Lunes", "Martes", "Miércoles", "Jueves", "Viernes", "Sábado" };

		public static DateTime ResetTime( DateTime date )
		{
			return date.Date;
		}

		// An empty date stays empty.
		public static DateTime DAdd( DateTime date, int days )
		{
			return date == DateTime.MinValue ? date : date.AddDays( days );
		}

		public static int Year( DateTime date )
		{
			return date.Year;
		}

		public static int Month( DateTime date )
		{
			return date.Month;
		}

		public static int Day( DateTime date )
		{
			return date.Day;
		}

		public static DateTime DateEndOfMonth( DateTime date )
		{
			return new DateTime( date.Year, date.Month, DateTime.DaysInMonth( date.Year, date.Month ) );
		}

		// 1 is Sunday, 7 Saturday.
		public static int Dow( DateTime date )
		{
			return (int)date.DayOfWeek + 1;
		}

		public static string CDow( DateTime date, string language )
		{
			return language == "spa" ? spanishDays[(int)date.DayOfWeek] : date.DayOfWeek.ToString( );
		}

		/// <summary>
		/// This stub ignores the context and provider and returns the local machine's date, while
		/// the GeneXus runtime asks the database server for it.
		/// </summary>
		public static DateTime ServerDate( IGxContext context, IDataStoreProvider provider )
		{
			return DateTime.Today;
		}

		/// <summary>
		/// Likewise, this gives the local machine's time rather than the database server's.
		/// </summary>
		public static string ServerTime( IGxContext context, IDataStoreProvider provider )
		{
			return DateTime.Now.ToString( "HH:mm:ss", CultureInfo.InvariantCulture );
		}
	}

	public static class NumberUtil
	{
		// 0 when the text is not a number.
		public static decimal Val( string text, string decimalPoint )
		{
			string number = ( text ?? "" ).Trim( ).Replace( decimalPoint, "." );
			return decimal.TryParse( number, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal value ) ? value : 0;
		}
	}

	public static class LVCharUtil
	{
		public static int LinesWrap( string text, int width )
		{
			return Wrap( text, width ).Count;
		}

		// Line number `line`, from 1, of the text wrapped at whole words.
		public static string GetLineWrap( string text, int line, int width )
		{
			List<string> lines = Wrap( text, width );
			return line >= 1 && line <= lines.Count ? lines[line - 1] : "";
		}

		private static List<string> Wrap( string text, int width )
		{
			List<string> lines = new List<string>( );
			string current = "";
			foreach ( string word in ( text ?? "" ).Split( (char[])null, StringSplitOptions.RemoveEmptyEntries ) )
			{
				string rest = word;
				if ( current.Length > 0 && current.Length + 1 + rest.Length > width )
				{
					lines.Add( current );
					current = "";
				}
				while ( rest.Length > width )
				{
					lines.Add( rest.Substring( 0, width ) );
					rest = rest.Substring( width );
				}
				current = current.Length == 0 ? rest : current + " " + rest;
			}
			if ( current.Length > 0 )
				lines.Add( current );
			return lines;
		}
	}

	public static class GXUtil
	{
		/// <summary>
		/// This stub writes the source and the exception to standard error, while the GeneXus
		/// runtime writes them to its log.
		/// </summary>
		public static void SaveToEventLog( string source, Exception e )
		{
			Console.Error.WriteLine( source + ": " + e );
		}
	}

	public class GXBaseCollection<T> : IEnumerable<T>
	{
		private readonly List<T> items = new List<T>( );

		public GXBaseCollection( IGxContext context, string name, string nameSpace )
		{
		}

		public int Count => items.Count;

		// Index 0 appends.
		public void Add( T item, int index )
		{
			if ( index == 0 )
				items.Add( item );
			else
				items.Insert( index - 1, item );
		}

		public IEnumerator<T> GetEnumerator( )
		{
			return items.GetEnumerator( );
		}

		IEnumerator IEnumerable.GetEnumerator( )
		{
			return GetEnumerator( );
		}
	}

	public class SdtMessages_Message
	{
		public SdtMessages_Message( IGxContext context )
		{
		}

		public string gxTpr_Description { get; set; } = "";
	}
}
