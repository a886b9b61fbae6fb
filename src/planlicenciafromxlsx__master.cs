/*
 * Two data-store helpers, one per named data store, each define no cursors. getCursors fills an
 * empty static definition array on its first call and returns an empty cursor array, and
 * getResults reads nothing for any cursor number. The two classes differ only in the store name
 * each reports.
 */
using System;
using GeneXus;
using GeneXus.Configuration;
using GeneXus.Data.NTier;
using GeneXus.Utils;
using ADO = GeneXus.Data.NTier.ADO;
namespace GeneXus.Programs {
public class planlicenciafromxlsx__tellavio_master : GeneXus.Data.NTier.DataStoreHelperBase, IDataStoreHelper
{
   /// <summary>
   /// Shared by all instances of this class and set on the first getCursors call; it always stays
   /// empty.
   /// </summary>
   static ADO.CursorDef[] def;
   public GeneXus.Data.NTier.ICursor[] getCursors( )
   {
      cursorDefinitions();
      return new ADO.Cursor[ 0 ] ;
   }

   private void cursorDefinitions( )
   {
      if ( def == null )
      {
         def = new ADO.CursorDef[0] ;
      }
   }

   public void getResults( int cursor ,
                           IFieldGetter rslt ,
                           Object[] buf )
   {
      // Since no cursors are defined, every cursor number falls to default, so rslt is not read
      // and buf is left unchanged.
      switch ( cursor )
      {
            default :
               break;
      }
   }

   public override String getDataStoreName( )
   {
      // This name is the only thing that tells this helper apart from the MASTER one below.
      return "TELLAVIO_MASTER";
   }

   public planlicenciafromxlsx__tellavio_master( )
   {
   }
}

public class planlicenciafromxlsx__master : GeneXus.Data.NTier.DataStoreHelperBase, IDataStoreHelper
{
   static ADO.CursorDef[] def;
   public GeneXus.Data.NTier.ICursor[] getCursors( )
   {
      cursorDefinitions();
      return new ADO.Cursor[ 0 ] ;
   }

   private void cursorDefinitions( )
   {
      if ( def == null )
      {
         def = new ADO.CursorDef[0] ;
      }
   }

   public void getResults( int cursor ,
                           IFieldGetter rslt ,
                           Object[] buf )
   {
      switch ( cursor )
      {
            default :
               break;
      }
   }

   public override String getDataStoreName( )
   {
      return "MASTER";
   }

   public planlicenciafromxlsx__master( )
   {
   }
}

}
