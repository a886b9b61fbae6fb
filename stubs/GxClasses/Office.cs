// Stand-in for the GeneXus runtime: an .xlsx file read through ClosedXML, its first sheet only.
using System;
using System.Globalization;
using ClosedXML.Excel;
using GeneXus.Application;

namespace GeneXus.Office
{
	public class ExcelDocumentI
	{
		private IXLWorksheet sheet;

		public short ErrCode { get; private set; }
		public string ErrDescription { get; private set; } = "";

		public short Open( string fileName )
		{
			try
			{
				sheet = new XLWorkbook( fileName ).Worksheet( 1 );
				ErrCode = 0;
				ErrDescription = "";
			}
			catch ( Exception e )
			{
				sheet = null;
				ErrCode = 1;
				ErrDescription = "No se pudo abrir el archivo " + fileName + ": " + e.Message;
			}
			return ErrCode;
		}

		public void Close( )
		{
			sheet?.Workbook.Dispose( );
			sheet = null;
		}

		// Rows and columns from 1; row or column 0, or outside the sheet, is an empty cell.
		public ExcelCells get_Cells( int row, int col, int height, int width )
		{
			bool inside = sheet != null && row >= 1 && col >= 1 && row <= XLHelper.MaxRowNumber && col <= XLHelper.MaxColumnNumber;
			return new ExcelCells( inside ? sheet.Cell( row, col ) : null );
		}
	}

	public class ExcelCells
	{
		private readonly IXLCell cell;

		public ExcelCells( IXLCell cell )
		{
			this.cell = cell;
		}

		private XLDataType Type => cell == null ? XLDataType.Blank : cell.DataType;

		// A whole number without decimals, a date as dd/mm/yyyy.
		public string Text
		{
			get
			{
				switch ( Type )
				{
					case XLDataType.Blank:
						return "";
					case XLDataType.Number:
						return cell.GetDouble( ).ToString( CultureInfo.InvariantCulture );
					case XLDataType.DateTime:
						return cell.GetDateTime( ).ToString( "dd/MM/yyyy", CultureInfo.InvariantCulture );
					default:
						return cell.GetFormattedString( );
				}
			}
		}

		// A number, or a text holding one, else 0.
		public double Number
		{
			get
			{
				if ( Type == XLDataType.Number )
					return cell.GetDouble( );
				return Type == XLDataType.Text && double.TryParse( cell.GetString( ).Trim( ), NumberStyles.Float, CultureInfo.InvariantCulture, out double number ) ? number : 0;
			}
		}

		// A date, or a text in day/month/year, else DateTime.MinValue.
		public DateTime Date
		{
			get
			{
				if ( Type == XLDataType.DateTime )
					return cell.GetDateTime( );
				return Type == XLDataType.Text ? new LocalUtil( ).CToD( cell.GetString( ), 2 ) : DateTime.MinValue;
			}
		}
	}
}
