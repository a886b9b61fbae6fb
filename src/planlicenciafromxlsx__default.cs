/*
 * Defines four SQL Server statements on PlanLice, Funciona and TipoLice, and copies the values
 * they return into a caller's buffers. Cursor 0 deletes the PlanLice rows for one TLicId, FunId
 * and year, and cursor 1 inserts one PlanLice row. Cursor 2 reads FunActEgr for a FunId, and
 * cursor 3 reads licence types by description. The first two are UpdateCursors and the other two
 * are ForEachCursors; cursor 0 is the only one that getResults does not handle.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
namespace GeneXus.Programs
{
	public class planlicenciafromxlsx__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			// The array order is the cursor numbering that getResults and the caller's buffers
			// follow.
			return new Cursor[] {
			new UpdateCursor(def[0])
			,new UpdateCursor(def[1])
			,new ForEachCursor(def[2])
			,new ForEachCursor(def[3])
			}
			;
		}

		/// <summary>
		/// The field is static, so the definitions are built once on the first getCursors call and
		/// then shared.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] prmP007F2;
				prmP007F2 = new Object[] {
				new ParDef("@AV28TLicId",GXType.NChar,8,0) ,
				new ParDef("@AV14FunId",GXType.Int32,9,0) ,
				new ParDef("@AV31anio",GXType.Int16,4,0)
				} ;
				// Every insert parameter is marked Nullable, so each column can receive a null
				// value.
				Object[] prmP007F3;
				prmP007F3 = new Object[] {
				new ParDef("@FunId",GXType.Int32,9,0){Nullable=true} ,
				new ParDef("@FunAL",GXType.Int16,4,0){Nullable=true} ,
				new ParDef("@TLicId",GXType.NChar,8,0){Nullable=true} ,
				new ParDef("@PLiDias",GXType.Int32,6,0){Nullable=true} ,
				new ParDef("@PLiFecInic",GXType.Date,8,0){Nullable=true} ,
				new ParDef("@PLiFecFin",GXType.Date,8,0){Nullable=true} ,
				new ParDef("@PLiFecRein",GXType.Date,8,0){Nullable=true} ,
				new ParDef("@PLiEstado",GXType.NChar,2,0){Nullable=true} ,
				new ParDef("@PLiAceptad",GXType.NChar,1,0){Nullable=true} ,
				new ParDef("@PLiObsSupe",GXType.NVarChar,200,0){Nullable=true} ,
				new ParDef("@PLiAnioGoz",GXType.Int16,4,0){Nullable=true} ,
				new ParDef("@PLiCantDia",GXType.Int16,4,0){Nullable=true}
				} ;
				Object[] prmP007F4;
				prmP007F4 = new Object[] {
				new ParDef("@AV14FunId",GXType.Int32,9,0)
				} ;
				Object[] prmP007F5;
				prmP007F5 = new Object[] {
				new ParDef("@AV26TLicDes",GXType.NVarChar,150,0)
				} ;
				// The delete removes all matching rows, one year of one licence type for one
				// FunId. The insert appends SELECT SCOPE_IDENTITY(), so it returns the identity
				// value it generated.
				def= new CursorDef[] {
					new CursorDef("P007F2", "DELETE FROM [PlanLice] WHERE [TLicId] = @AV28TLicId and [FunId] = @AV14FunId and [PLiAnioGoz] = @AV31anio", GxErrorMask.GX_NOMASK,prmP007F2)
					,new CursorDef("P007F3", "INSERT INTO [PlanLice]([FunId], [FunAL], [TLicId], [PLiDias], [PLiFecInic], [PLiFecFin], [PLiFecRein], [PLiEstado], [PLiAceptad], [PLiObsSupe], [PLiAnioGoz], [PLiCantDia]) VALUES(@FunId, @FunAL, @TLicId, @PLiDias, @PLiFecInic, @PLiFecFin, @PLiFecRein, @PLiEstado, @PLiAceptad, @PLiObsSupe, @PLiAnioGoz, @PLiCantDia); SELECT SCOPE_IDENTITY()", GxErrorMask.GX_NOMASK,prmP007F3)
					,new CursorDef("P007F4", "SELECT [FunId], [FunActEgr] FROM [Funciona] WITH (NOLOCK) WHERE [FunId] = @AV14FunId ORDER BY [FunId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP007F4,1,GxCacheFrequency.OFF,false,true )
					,new CursorDef("P007F5", "SELECT [TLicDes], [TLicId], [TLicCantMa], [TLicFecFin], [TLicReqAce], [TLicTipo], [TLicCantDi] FROM [TipoLice] WITH (NOLOCK) WHERE [TLicDes] = @AV26TLicDes ORDER BY [TLicId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP007F5,1,GxCacheFrequency.OFF,false,true )
				};
			}
		}

		public void getResults( int cursor ,
		                        IFieldGetter rslt ,
		                        Object[] buf )
		{
			switch ( cursor )
			{
			// Case 0 is missing because a DELETE returns no row. Case 1 reads the identity
			// returned after the insert as a long.
			case 1 :
				((long[]) buf[0])[0] = rslt.getLong(1);
				return;
			// Slot 2 records whether FunActEgr was NULL; without the flag, a null could not be
			// told apart from the string read.
			case 2 :
				((int[]) buf[0])[0] = rslt.getInt(1);
				((string[]) buf[1])[0] = rslt.getString(2, 1);
				((bool[]) buf[2])[0] = rslt.wasNull(2);
				return;
			// Seven columns fill thirteen buffers, because a null flag follows every column except
			// TLicId. The rows are ordered by TLicId, so when two types share a description, the
			// first row read has the smaller TLicId.
			case 3 :
				((string[]) buf[0])[0] = rslt.getString(1, 150);
				((bool[]) buf[1])[0] = rslt.wasNull(1);
				((string[]) buf[2])[0] = rslt.getString(2, 8);
				((short[]) buf[3])[0] = rslt.getShort(3);
				((bool[]) buf[4])[0] = rslt.wasNull(3);
				((string[]) buf[5])[0] = rslt.getString(4, 2);
				((bool[]) buf[6])[0] = rslt.wasNull(4);
				((string[]) buf[7])[0] = rslt.getString(5, 1);
				((bool[]) buf[8])[0] = rslt.wasNull(5);
				((string[]) buf[9])[0] = rslt.getString(6, 2);
				((bool[]) buf[10])[0] = rslt.wasNull(6);
				((bool[]) buf[11])[0] = rslt.getBool(7);
				((bool[]) buf[12])[0] = rslt.wasNull(7);
				return;
			}
		}

	}

}
