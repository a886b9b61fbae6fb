/*
 * Computes how many leave days apply to one employee position (FunId, FunAL) for a leave type and
 * year, returning 0 when the type id is blank. It loads the type through cursor P00752. For type
 * "LA" it reads the position through P00753, derives working days and daily hours with fallbacks,
 * and calls pcalclicencia for the year starting January 1. It then rounds the LiqAntGen output
 * with predond to a whole number. For any other type it returns the type's TLicCantMa. pparln40
 * supplies the default working days and the rounding mode, and planlicdiasgenerados__default
 * defines both cursors.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Utils;
using GeneXus.Procedure;

namespace GeneXus.Programs {
   public class planlicdiasgenerados : GXProcedure
   {
      /// <summary>
      /// Standalone entry: creates and loads its own context, and IsMain makes cleanup close the
      /// connections.
      /// </summary>
      public planlicdiasgenerados( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         /* Execute the moved out code*/
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");

         IsMain = true;
         context.SetDefaultTheme("FennovanCarmine");
      }

      /// <summary>
      /// Nested entry: shares the caller's context and leaves its connections open at cleanup.
      /// </summary>
      public planlicdiasgenerados( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         /* Execute the moved out code*/
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");

      }

      /// <summary>
      /// The total is zeroed before initialize and executePrivate and copied to the out parameter
      /// afterward.
      /// </summary>
      public void execute( int aP0_FunID ,
                           short aP1_FunAL ,
                           string aP2_TLicId ,
                           short aP3_anio ,
                           short aP4_ModoLiq ,
                           DateTime aP5_fechaCierre ,
                           out short aP6_totalDias )
      {
         this.AV9FunID = aP0_FunID;
         this.AV10FunAL = aP1_FunAL;
         this.AV12TLicId = aP2_TLicId;
         this.AV20anio = aP3_anio;
         this.AV25ModoLiq = aP4_ModoLiq;
         this.AV38fechaCierre = aP5_fechaCierre;
         this.AV13totalDias = 0 ;
         initialize();
         executePrivate();
         aP6_totalDias=this.AV13totalDias;
      }

      /// <summary>
      /// The out value lands in the private aP6_totalDias field; the caller gets the result through
      /// the return value instead.
      /// </summary>
      public short executeUdp( int aP0_FunID ,
                               short aP1_FunAL ,
                               string aP2_TLicId ,
                               short aP3_anio ,
                               short aP4_ModoLiq ,
                               DateTime aP5_fechaCierre )
      {
         execute(aP0_FunID, aP1_FunAL, aP2_TLicId, aP3_anio, aP4_ModoLiq, aP5_fechaCierre, out aP6_totalDias);
         return AV13totalDias ;
      }

      /// <summary>
      /// Runs on a fresh instance through Submit. The out value is taken from this instance's
      /// AV13totalDias, not from the submitted instance.
      /// </summary>
      public void executeSubmit( int aP0_FunID ,
                                 short aP1_FunAL ,
                                 string aP2_TLicId ,
                                 short aP3_anio ,
                                 short aP4_ModoLiq ,
                                 DateTime aP5_fechaCierre ,
                                 out short aP6_totalDias )
      {
         planlicdiasgenerados objplanlicdiasgenerados;
         objplanlicdiasgenerados = new planlicdiasgenerados();
         objplanlicdiasgenerados.AV9FunID = aP0_FunID;
         objplanlicdiasgenerados.AV10FunAL = aP1_FunAL;
         objplanlicdiasgenerados.AV12TLicId = aP2_TLicId;
         objplanlicdiasgenerados.AV20anio = aP3_anio;
         objplanlicdiasgenerados.AV25ModoLiq = aP4_ModoLiq;
         objplanlicdiasgenerados.AV38fechaCierre = aP5_fechaCierre;
         objplanlicdiasgenerados.AV13totalDias = 0 ;
         objplanlicdiasgenerados.context.SetSubmitInitialConfig(context);
         objplanlicdiasgenerados.initialize();
         Submit( executePrivateCatch,objplanlicdiasgenerados);
         aP6_totalDias=this.AV13totalDias;
      }

      /// <summary>
      /// Submit callback: records the exception in the event log under "PlanCapacitacion" and
      /// rethrows.
      /// </summary>
      void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((planlicdiasgenerados)(stateInfo)).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("PlanCapacitacion", e);
            throw ;
         }
      }

      private void executePrivate( )
      {
         // RTrim means an id of only spaces counts as blank too, and then the method returns the 0
         // set here.
         AV13totalDias = 0 ;
         if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV12TLicId)) )
         {
            GXt_char1 = "DTrabajo";
            GXt_char2 = "Mensuales";
            GXt_int3 = 0;
            // Each pparln40 call reads a configured value by two keys into its fourth argument.
            // DTrabajo/Mensuales fills AV22diasM and DTrabajo/Jornaleros fills AV21diasJ.
            new pparln40(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV22diasM) ;
            GXt_char4 = "DTrabajo";
            GXt_char5 = "Jornaleros";
            GXt_int6 = 0;
            new pparln40(context ).execute( ref  GXt_char4, ref  GXt_char5, ref  GXt_int6, ref  AV21diasJ) ;
            // The rounding mode is preset to 9 before the PLANLICEN/REDONDEOM lookup that receives
            // it by ref. The GXt_ temporaries are reused with their roles swapped.
            AV36RedondeoModo = 9;
            GXt_char5 = "PLANLICEN";
            GXt_char4 = "REDONDEOM";
            GXt_int6 = 0;
            new pparln40(context ).execute( ref  GXt_char5, ref  GXt_char4, ref  GXt_int6, ref  AV36RedondeoModo) ;
            /* Using cursor P00752 */
            pr_default.execute(0, new Object[] {AV12TLicId});
            // Reads at most one row for the id. If no row exists, AV14TLicTipo stays "" and
            // AV15TLicCantMaxima stays 0.
            while ( (pr_default.getStatus(0) != 101) )
            {
               A1300TLicId = P00752_A1300TLicId[0];
               A1310TLicTipo = P00752_A1310TLicTipo[0];
               n1310TLicTipo = P00752_n1310TLicTipo[0];
               A1312TLicCantMa = P00752_A1312TLicCantMa[0];
               n1312TLicCantMa = P00752_n1312TLicCantMa[0];
               AV14TLicTipo = A1310TLicTipo;
               AV15TLicCantMaxima = A1312TLicCantMa;
               break;
            }
            pr_default.close(0);
            // Only "LA" goes through the full calculation. Any other type, including the empty
            // type left when no row was found, takes the else branch and returns TLicCantMa, 0 for
            // a missing type.
            if ( StringUtil.StrCmp(AV14TLicTipo, "LA") == 0 )
            {
               /* Using cursor P00753 */
               pr_default.execute(1, new Object[] {AV9FunID, AV10FunAL});
               // Reads at most one row for the position. With no row, AV8DiLId, AV23FunDiasTra and
               // AV24FunHrsDiar keep their defaults (0 on a fresh instance), and the dates stay at
               // their initialized minimum values.
               while ( (pr_default.getStatus(1) != 101) )
               {
                  A82FunAL = P00753_A82FunAL[0];
                  A81FunId = P00753_A81FunId[0];
                  A149DiLId = P00753_A149DiLId[0];
                  n149DiLId = P00753_n149DiLId[0];
                  A147FunFecReco = P00753_A147FunFecReco[0];
                  n147FunFecReco = P00753_n147FunFecReco[0];
                  A151FunFecBaja = P00753_A151FunFecBaja[0];
                  n151FunFecBaja = P00753_n151FunFecBaja[0];
                  A122FunMenJor = P00753_A122FunMenJor[0];
                  n122FunMenJor = P00753_n122FunMenJor[0];
                  A148FunDiasTra = P00753_A148FunDiasTra[0];
                  n148FunDiasTra = P00753_n148FunDiasTra[0];
                  A155FunHrsDiar = P00753_A155FunHrsDiar[0];
                  n155FunHrsDiar = P00753_n155FunHrsDiar[0];
                  AV8DiLId = A149DiLId;
                  AV19FunFecRecono = A147FunFecReco;
                  AV11FunFecBaja = A151FunFecBaja;
                  AV41FunMenJor = A122FunMenJor;
                  // A stored value of 0 means "use the default by pay type": "M" takes AV22diasM
                  // and "J" takes AV21diasJ. Any other FunMenJor leaves AV23FunDiasTra unchanged.
                  // A nonzero stored value is used as is.
                  if ( A148FunDiasTra == 0 )
                  {
                     if ( StringUtil.StrCmp(A122FunMenJor, "M") == 0 )
                     {
                        AV23FunDiasTra = AV22diasM;
                     }
                     else if ( StringUtil.StrCmp(A122FunMenJor, "J") == 0 )
                     {
                        AV23FunDiasTra = AV21diasJ;
                     }
                  }
                  else
                  {
                     AV23FunDiasTra = A148FunDiasTra;
                  }
                  // Zero daily hours fall back to 8, so pcalclicencia receives a positive value
                  // for any position row with no hours set.
                  if ( Convert.ToDecimal(0) == A155FunHrsDiar )
                  {
                     AV24FunHrsDiar = 8;
                  }
                  else
                  {
                     AV24FunHrsDiar = A155FunHrsDiar;
                  }
                  break;
               }
               pr_default.close(1);
               // The calculation date is January 1 of the requested year, e.g. anio 2024 gives
               // 2024-01-01.
               AV18FecCalculo = context.localUtil.YMDToD( AV20anio, 1, 1);
               GXt_int6 = 0;
               // Many outputs are produced, but only AV30LiqAntGen feeds the result. The fixed
               // 0.0m argument and the final out temporary are not used afterward.
               new pcalclicencia(context ).execute(  AV9FunID,  AV8DiLId,  AV23FunDiasTra,  AV24FunHrsDiar,  AV19FunFecRecono,  AV11FunFecBaja,  AV41FunMenJor,  AV18FecCalculo,  0.0m,  AV25ModoLiq,  AV38fechaCierre, out  AV26GozAntGen, out  AV27GozAntGoz, out  AV28GozAntNog, out  AV30LiqAntGen, out  AV31LiqAntLiq, out  AV32LiqAntNol, out  AV29GozCorGen, out  AV33LiqCorGen, out  AV39DiasTraAnt, out  AV40DiasTraCor, out  GXt_int6) ;
               // predond takes the value, a step of 1.00 and the mode, and writes into its fourth
               // ref argument, which enters holding the current total (0). The short cast drops
               // any fraction left, so 14.00 becomes 14.
               GXt_decimal7 = AV13totalDias;
               GXt_decimal8 = 1.00m;
               new predond(context ).execute( ref  AV30LiqAntGen, ref  GXt_decimal8, ref  AV36RedondeoModo, ref  GXt_decimal7) ;
               AV13totalDias = (short)(GXt_decimal7);
            }
            else
            {
               // Types other than "LA" use the fixed maximum stored on the type instead of a
               // calculation.
               AV13totalDias = AV15TLicCantMaxima;
            }
         }
         cleanup();
      }

      /// <summary>
      /// Only reads are done here, so unlike a writing procedure there is no commit before closing.
      /// </summary>
      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         ExitApp();
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         GXt_char1 = "";
         GXt_char2 = "";
         GXt_char5 = "";
         GXt_char4 = "";
         scmdbuf = "";
         // Single-slot buffers that the cursors fill, with value and null-flag pairs. Their order
         // in the provider arrays must match the buf indices in getResults.
         P00752_A1300TLicId = new string[] {""} ;
         P00752_A1310TLicTipo = new string[] {""} ;
         P00752_n1310TLicTipo = new bool[] {false} ;
         P00752_A1312TLicCantMa = new short[1] ;
         P00752_n1312TLicCantMa = new bool[] {false} ;
         A1300TLicId = "";
         A1310TLicTipo = "";
         AV14TLicTipo = "";
         P00753_A82FunAL = new short[1] ;
         P00753_A81FunId = new int[1] ;
         P00753_A149DiLId = new short[1] ;
         P00753_n149DiLId = new bool[] {false} ;
         P00753_A147FunFecReco = new DateTime[] {DateTime.MinValue} ;
         P00753_n147FunFecReco = new bool[] {false} ;
         P00753_A151FunFecBaja = new DateTime[] {DateTime.MinValue} ;
         P00753_n151FunFecBaja = new bool[] {false} ;
         P00753_A122FunMenJor = new string[] {""} ;
         P00753_n122FunMenJor = new bool[] {false} ;
         P00753_A148FunDiasTra = new short[1] ;
         P00753_n148FunDiasTra = new bool[] {false} ;
         P00753_A155FunHrsDiar = new decimal[1] ;
         P00753_n155FunHrsDiar = new bool[] {false} ;
         A147FunFecReco = DateTime.MinValue;
         A151FunFecBaja = DateTime.MinValue;
         A122FunMenJor = "";
         AV19FunFecRecono = DateTime.MinValue;
         AV11FunFecBaja = DateTime.MinValue;
         AV41FunMenJor = "";
         AV18FecCalculo = DateTime.MinValue;
         pr_default = new DataStoreProvider(context, new planlicdiasgenerados__default(),
            new Object[][] {
                new Object[] {
               P00752_A1300TLicId, P00752_A1310TLicTipo, P00752_n1310TLicTipo, P00752_A1312TLicCantMa, P00752_n1312TLicCantMa
               }
               , new Object[] {
               P00753_A82FunAL, P00753_A81FunId, P00753_A149DiLId, P00753_n149DiLId, P00753_A147FunFecReco, P00753_n147FunFecReco, P00753_A151FunFecBaja, P00753_n151FunFecBaja, P00753_A122FunMenJor, P00753_n122FunMenJor,
               P00753_A148FunDiasTra, P00753_n148FunDiasTra, P00753_A155FunHrsDiar, P00753_n155FunHrsDiar
               }
            }
         );
         /* Execute Start event if defined. */
         context.Gx_err = 0;
      }

      private string AV12TLicId ;
      private string GXt_char1 ;
      private string GXt_char2 ;
      private string GXt_char5 ;
      private string GXt_char4 ;
      private string scmdbuf ;
      private string A1300TLicId ;
      private string A1310TLicTipo ;
      private string AV14TLicTipo ;
      private string A122FunMenJor ;
      private string AV41FunMenJor ;
      private DateTime AV38fechaCierre ;
      private DateTime A147FunFecReco ;
      private DateTime A151FunFecBaja ;
      private DateTime AV19FunFecRecono ;
      private DateTime AV11FunFecBaja ;
      private DateTime AV18FecCalculo ;
      private bool n1310TLicTipo ;
      private bool n1312TLicCantMa ;
      private bool n149DiLId ;
      private bool n147FunFecReco ;
      private bool n151FunFecBaja ;
      private bool n122FunMenJor ;
      private bool n148FunDiasTra ;
      private bool n155FunHrsDiar ;
      private short AV10FunAL ;
      private short AV20anio ;
      private short AV25ModoLiq ;
      /// <summary>
      /// Result returned to the caller; reset to 0 on each run and truncated to short after
      /// rounding.
      /// </summary>
      private short AV13totalDias ;
      private short GXt_int3 ;
      private short AV22diasM ;
      private short AV21diasJ ;
      private short AV36RedondeoModo ;
      private short A1312TLicCantMa ;
      private short AV15TLicCantMaxima ;
      private short A82FunAL ;
      private short A149DiLId ;
      private short A148FunDiasTra ;
      private short AV8DiLId ;
      private short AV23FunDiasTra ;
      private short GXt_int6 ;
      private int AV9FunID ;
      private int A81FunId ;
      private decimal A155FunHrsDiar ;
      private decimal AV24FunHrsDiar ;
      private decimal AV26GozAntGen ;
      private decimal AV27GozAntGoz ;
      private decimal AV28GozAntNog ;
      private decimal AV30LiqAntGen ;
      private decimal AV31LiqAntLiq ;
      private decimal AV32LiqAntNol ;
      private decimal AV29GozCorGen ;
      private decimal AV33LiqCorGen ;
      private decimal AV39DiasTraAnt ;
      private decimal AV40DiasTraCor ;
      private decimal GXt_decimal7 ;
      private decimal GXt_decimal8 ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private string[] P00752_A1300TLicId ;
      private string[] P00752_A1310TLicTipo ;
      private bool[] P00752_n1310TLicTipo ;
      private short[] P00752_A1312TLicCantMa ;
      private bool[] P00752_n1312TLicCantMa ;
      private short[] P00753_A82FunAL ;
      private int[] P00753_A81FunId ;
      private short[] P00753_A149DiLId ;
      private bool[] P00753_n149DiLId ;
      private DateTime[] P00753_A147FunFecReco ;
      private bool[] P00753_n147FunFecReco ;
      private DateTime[] P00753_A151FunFecBaja ;
      private bool[] P00753_n151FunFecBaja ;
      private string[] P00753_A122FunMenJor ;
      private bool[] P00753_n122FunMenJor ;
      private short[] P00753_A148FunDiasTra ;
      private bool[] P00753_n148FunDiasTra ;
      private decimal[] P00753_A155FunHrsDiar ;
      private bool[] P00753_n155FunHrsDiar ;
      private short aP6_totalDias ;
   }

   /// <summary>
   /// Cursor definitions: index 0 reads the leave type and index 1 the employee position. Both are
   /// read-only.
   /// </summary>
   public class planlicdiasgenerados__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new ForEachCursor(def[1])
       };
    }

    /// <summary>
    /// Static and built once on first use, so all instances share the same definitions.
    /// </summary>
    private static CursorDef[] def;
    private void cursorDefinitions( )
    {
       if ( def == null )
       {
          Object[] prmP00752;
          prmP00752 = new Object[] {
          new ParDef("@AV12TLicId",GXType.NChar,8,0)
          };
          Object[] prmP00753;
          prmP00753 = new Object[] {
          new ParDef("@AV9FunID",GXType.Int32,9,0) ,
          new ParDef("@AV10FunAL",GXType.Int16,4,0)
          };
          // P00752 filters on TLicId sent as an 8-character NChar. P00753 filters on FunId and
          // FunAL, in the same order as the Object array passed to execute.
          def= new CursorDef[] {
              new CursorDef("P00752", "SELECT [TLicId], [TLicTipo], [TLicCantMa] FROM [TipoLice] WITH (NOLOCK) WHERE [TLicId] = @AV12TLicId ORDER BY [TLicId] ",false, GxErrorMask.GX_NOMASK + GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00752,1, GxCacheFrequency.OFF ,false,true )
             ,new CursorDef("P00753", "SELECT [FunAL], [FunId], [DiLId], [FunFecReco], [FunFecBaja], [FunMenJor], [FunDiasTra], [FunHrsDiar] FROM [CargosFu] WITH (NOLOCK) WHERE [FunId] = @AV9FunID and [FunAL] = @AV10FunAL ORDER BY [FunId], [FunAL] ",false, GxErrorMask.GX_NOMASK + GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00753,1, GxCacheFrequency.OFF ,false,true )
          };
       }
    }

    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
       switch ( cursor )
       {
             // Strings are read at fixed lengths 8 and 2. Each wasNull flag follows the column
             // just read, so nullable fields carry both value and null state.
             case 0 :
                ((string[]) buf[0])[0] = rslt.getString(1, 8);
                ((string[]) buf[1])[0] = rslt.getString(2, 2);
                ((bool[]) buf[2])[0] = rslt.wasNull(2);
                ((short[]) buf[3])[0] = rslt.getShort(3);
                ((bool[]) buf[4])[0] = rslt.wasNull(3);
                break;
             // The fourteen buffers alternate value and null flag for the nullable columns. FunAL
             // and FunId are read without flags.
             case 1 :
                ((short[]) buf[0])[0] = rslt.getShort(1);
                ((int[]) buf[1])[0] = rslt.getInt(2);
                ((short[]) buf[2])[0] = rslt.getShort(3);
                ((bool[]) buf[3])[0] = rslt.wasNull(3);
                ((DateTime[]) buf[4])[0] = rslt.getGXDate(4);
                ((bool[]) buf[5])[0] = rslt.wasNull(4);
                ((DateTime[]) buf[6])[0] = rslt.getGXDate(5);
                ((bool[]) buf[7])[0] = rslt.wasNull(5);
                ((string[]) buf[8])[0] = rslt.getString(6, 1);
                ((bool[]) buf[9])[0] = rslt.wasNull(6);
                ((short[]) buf[10])[0] = rslt.getShort(7);
                ((bool[]) buf[11])[0] = rslt.wasNull(7);
                ((decimal[]) buf[12])[0] = rslt.getDecimal(8);
                ((bool[]) buf[13])[0] = rslt.wasNull(8);
                break;
       }
    }

    /// <summary>
    /// No custom parameter handling: binding relies on the ParDef lists and the base class.
    /// </summary>
    void IDataStoreHelper.setParameters( int cursor ,
                                         IFieldSetter stmt ,
                                         Object[] parms )
    {
       base.setParameters(cursor, stmt, parms);
    }

 }

}
