/*
 * Holds four read-only SQL Server queries and copies their rows into a caller's buffers.
 * getCursors builds the shared definitions on its first call, then wraps each one in a
 * ForEachCursor in array order. Because of that order, cursor number N in getResults runs def[N].
 * Cursors 0 to 2 look up a CalFerDi row by calendar id and date. Cursor 3 reads a CargosFu row by
 * FunId and FunAL, joined to its CalFeria row.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
namespace GeneXus.Programs
{
	public class planlicencia1__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
			new ForEachCursor(def[0])
			,new ForEachCursor(def[1])
			,new ForEachCursor(def[2])
			,new ForEachCursor(def[3])
			}
			;
		}

		/// <summary>
		/// The field is static, so every instance shares one set of definitions once any instance
		/// has built it.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			// The definitions are built only while def is still null; later calls reuse them.
			if ( def == null )
			{
				Object[] prmP00782;
				// Each ParDef gives a parameter's name, type, length and decimals. Cursor 0 takes
				// a 10-character calendar id and a date.
				prmP00782 = new Object[] {
				new ParDef("@AV9CalFerId",GXType.NChar,10,0) ,
				new ParDef("@AV42FechaReintegroAux",GXType.Date,8,0)
				} ;
				Object[] prmP00783;
				prmP00783 = new Object[] {
				new ParDef("@AV9CalFerId",GXType.NChar,10,0) ,
				new ParDef("@AV28fechaAux",GXType.Date,8,0)
				} ;
				Object[] prmP00784;
				prmP00784 = new Object[] {
				new ParDef("@AV9CalFerId",GXType.NChar,10,0) ,
				new ParDef("@AV28fechaAux",GXType.Date,8,0)
				} ;
				Object[] prmP00785;
				prmP00785 = new Object[] {
				new ParDef("@AV12FunId",GXType.Int32,9,0) ,
				new ParDef("@AV11FunAL",GXType.Int16,4,0)
				} ;
				// The array position is the cursor number used by getCursors and getResults. WITH
				// (NOLOCK) makes SQL Server read without shared locks, so rows from uncommitted
				// transactions can be returned.
				def= new CursorDef[] {
					new CursorDef("P00782", "SELECT [CalFerId], [CalFerFch] FROM [CalFerDi] WITH (NOLOCK) WHERE [CalFerId] = @AV9CalFerId and [CalFerFch] = @AV42FechaReintegroAux ORDER BY [CalFerId], [CalFerFch] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00782,1,GxCacheFrequency.OFF,false,true )
					,new CursorDef("P00783", "SELECT [CalFerDiaL], [CalFerId], [CalFerFch] FROM [CalFerDi] WITH (NOLOCK) WHERE [CalFerId] = @AV9CalFerId and [CalFerFch] = @AV28fechaAux ORDER BY [CalFerId], [CalFerFch] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00783,1,GxCacheFrequency.OFF,false,true )
					,new CursorDef("P00784", "SELECT [CalFerDiaL], [CalFerId], [CalFerFch] FROM [CalFerDi] WITH (NOLOCK) WHERE [CalFerId] = @AV9CalFerId and [CalFerFch] = @AV28fechaAux ORDER BY [CalFerId], [CalFerFch] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00784,1,GxCacheFrequency.OFF,false,true )
					,new CursorDef("P00785", "SELECT T1.[FunAL], T1.[FunId], T1.[CalFerId], T2.[CalFerDsc], T2.[CalFerSemI], T2.[CalFerDomN] FROM ([CargosFu] T1 WITH (NOLOCK) LEFT JOIN [CalFeria] T2 WITH (NOLOCK) ON T2.[CalFerId] = T1.[CalFerId]) WHERE T1.[FunId] = @AV12FunId and T1.[FunAL] = @AV11FunAL ORDER BY T1.[FunId], T1.[FunAL] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00785,1,GxCacheFrequency.OFF,false,true )
				};
			}
		}

		public void getResults( int cursor ,
		                        IFieldGetter rslt ,
		                        Object[] buf )
		{
			// Each buf slot must be a one-element array of the type cast here; a caller passing
			// another type gets an InvalidCastException.
			switch ( cursor )
			{
			case 0 :
				((string[]) buf[0])[0] = rslt.getString(1, 10);
				((DateTime[]) buf[1])[0] = rslt.getGXDate(2);
				return;
			// Cursors 1 and 2 run the same query and fill their buffers the same way: CalFerDiaL,
			// then the id, then the date.
			case 1 :
				((bool[]) buf[0])[0] = rslt.getBool(1);
				((string[]) buf[1])[0] = rslt.getString(2, 10);
				((DateTime[]) buf[2])[0] = rslt.getGXDate(3);
				return;
			case 2 :
				((bool[]) buf[0])[0] = rslt.getBool(1);
				((string[]) buf[1])[0] = rslt.getString(2, 10);
				((DateTime[]) buf[2])[0] = rslt.getGXDate(3);
				return;
			// Six columns fill eight buffers, because slots 3 and 6 hold null flags read right
			// after their columns. The LEFT JOIN leaves T2's columns null when a CargosFu row has
			// no matching CalFeria row.
			case 3 :
				((short[]) buf[0])[0] = rslt.getShort(1);
				((int[]) buf[1])[0] = rslt.getInt(2);
				((string[]) buf[2])[0] = rslt.getString(3, 10);
				((bool[]) buf[3])[0] = rslt.wasNull(3);
				((string[]) buf[4])[0] = rslt.getString(4, 40);
				((string[]) buf[5])[0] = rslt.getString(5, 1);
				((bool[]) buf[6])[0] = rslt.wasNull(5);
				((bool[]) buf[7])[0] = rslt.getBool(6);
				return;
			}
		}

	}

}
