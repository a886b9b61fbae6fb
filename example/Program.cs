// Imports a year's leave plan from an .xlsx file into the database that GX_DB names.
// dotnet run --project example -- <anio> <archivo.xlsx> <fechaCierre dd/mm/yyyy>
using System;
using System.Globalization;
using GeneXus.Programs;
using GeneXus.Utils;

if ( args.Length != 3 )
{
	Console.Error.WriteLine( "Uso: dotnet run --project example -- <anio> <archivo.xlsx> <fechaCierre dd/mm/yyyy>" );
	return 2;
}
short anio = short.Parse( args[0], CultureInfo.InvariantCulture );
DateTime fechaCierre = DateTime.ParseExact( args[2], "dd/MM/yyyy", CultureInfo.InvariantCulture );
new planlicenciafromxlsx( ).execute( anio, args[1], fechaCierre, out GXBaseCollection<SdtMessages_Message> messages );
foreach ( SdtMessages_Message message in messages )
	Console.WriteLine( message.gxTpr_Description );
if ( messages.Count == 0 )
	Console.WriteLine( "Plan de licencias del año " + anio + " importado." );
return messages.Count == 0 ? 0 : 1;
