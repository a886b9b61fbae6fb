/*
 * Appends a text to the Auditori table as an audit entry, stored as one row per wrapped line of at
 * most 200 characters. executePrivate first reads the highest existing AudCorrela through cursor
 * P007A2. It then takes the server date and time once and inserts each wrapped line through cursor
 * P007A3 under the correlative max+1, with line numbers 1..n. The paudit2__default helper defines
 * both cursors and fills the one-element arrays that initialize hands to the DataStoreProvider, so
 * initialize must run before executePrivate. cleanup commits the inserts and closes connections
 * when the instance owns them.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;

namespace GeneXus.Programs {
   public class paudit2 : GXProcedure
   {
      /// <summary>
      /// Standalone entry: builds its own context and loads its data stores, so IsMain is set and
      /// cleanup will close the connections.
      /// </summary>
      public paudit2( )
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
      /// Nested entry: reuses the caller's context, and IsMain is false so cleanup leaves the
      /// caller's connections open.
      /// </summary>
      public paudit2( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         /* Execute the moved out code*/
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");

      }

      /// <summary>
      /// executePrivate does not reassign the three fields, so each ref argument comes back with
      /// the value the caller passed in.
      /// </summary>
      public void execute( ref short aP0_TarCodigo ,
                           ref int aP1_FunId ,
                           ref string aP2_Linea )
      {
         this.AV13TarCodigo = aP0_TarCodigo;
         this.AV18FunId = aP1_FunId;
         this.AV11Linea = aP2_Linea;
         initialize();
         executePrivate();
         aP0_TarCodigo=this.AV13TarCodigo;
         aP1_FunId=this.AV18FunId;
         aP2_Linea=this.AV11Linea;
      }

      /// <summary>
      /// Uses the private aP2_Linea field as the text argument and returns whatever AV11Linea holds
      /// after execute copies it in.
      /// </summary>
      public string executeUdp( ref short aP0_TarCodigo ,
                                ref int aP1_FunId )
      {
         execute(ref aP0_TarCodigo, ref aP1_FunId, ref aP2_Linea);
         return AV11Linea ;
      }

      /// <summary>
      /// The work runs through Submit on a fresh instance with its own context. The values written
      /// back to the ref arguments come from this instance's fields, not from the submitted one.
      /// </summary>
      public void executeSubmit( ref short aP0_TarCodigo ,
                                 ref int aP1_FunId ,
                                 ref string aP2_Linea )
      {
         paudit2 objpaudit2;
         objpaudit2 = new paudit2();
         objpaudit2.AV13TarCodigo = aP0_TarCodigo;
         objpaudit2.AV18FunId = aP1_FunId;
         objpaudit2.AV11Linea = aP2_Linea;
         objpaudit2.context.SetSubmitInitialConfig(context);
         objpaudit2.initialize();
         Submit( executePrivateCatch,objpaudit2);
         aP0_TarCodigo=this.AV13TarCodigo;
         aP1_FunId=this.AV18FunId;
         aP2_Linea=this.AV11Linea;
      }

      /// <summary>
      /// Submit callback: logs any exception to the event log under "PlanCapacitacion", then
      /// rethrows it so the failure is not swallowed.
      /// </summary>
      void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((paudit2)(stateInfo)).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("PlanCapacitacion", e);
            throw ;
         }
      }

      private void executePrivate( )
      {
         new get_sdtglobal(context ).execute( out  AV19sdtglobal) ;
         /* Optimized group. */
         /* Using cursor P007A2 */
         pr_default.execute(0);
         // The loop reads at most one row, the highest AudCorrela, and breaks. When the table is
         // empty the status is 101 at once, and AV12AudCorrelativo keeps its default 0, so the
         // first entry gets correlative 1.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A75AudCorrela = P007A2_A75AudCorrela[0];
            A76AudLinea = P007A2_A76AudLinea[0];
            AV12AudCorrelativo = A75AudCorrela;
            break;
         }
         pr_default.close(0);
         /* End optimized group. */
         AV15Fecha = DateTimeUtil.ServerDate( context, pr_default);
         AV16Hora = DateTimeUtil.ServerTime( context, pr_default);
         // Wrap width 200 matches the 200-character AudDescrip parameter. If the count is 0 the
         // loop body never runs and nothing is inserted.
         AV9nLin = (short)(LVCharUtil.LinesWrap( AV11Linea, 200));
         AV10i = 1;
         while ( AV10i <= AV9nLin )
         {
            AV8AudDescripcion = LVCharUtil.GetLineWrap( AV11Linea, AV10i, 200);
            // All rows of one call share the correlative max+1 and differ only in AudLinea.
            // Example: max 57 and a text wrapping into 3 lines gives rows (58,1), (58,2), (58,3).
            A75AudCorrela = AV12AudCorrelativo+1;
            A76AudLinea = AV10i;
            A77AudFecha = AV15Fecha;
            // Each false null-flag makes the matching nullable parameter go out as a value rather
            // than NULL.
            n77AudFecha = false;
            A78AudHora = AV16Hora;
            n78AudHora = false;
            A1228AudFunId = AV18FunId;
            n1228AudFunId = false;
            A80TarCodigo = AV13TarCodigo;
            n80TarCodigo = false;
            A16AudDescrip = AV8AudDescripcion;
            n16AudDescrip = false;
            /* Using cursor P007A3 */
            pr_default.execute(1, new Object[] {A75AudCorrela, A76AudLinea, n77AudFecha, A77AudFecha, n78AudHora, A78AudHora, n80TarCodigo, A80TarCodigo, n16AudDescrip, A16AudDescrip, n1228AudFunId, A1228AudFunId});
            pr_default.close(1);
            dsDefault.SmartCacheProvider.SetUpdated("Auditori") ;
            // Status 1 after the insert sets Gx_err to 1 with the GXM_noupdate message. The loop
            // still goes on to the remaining lines, so Gx_err reflects only the last insert.
            if ( (pr_default.getStatus(1) == 1) )
            {
               context.Gx_err = 1;
               Gx_emsg = context.GetMessage( "GXM_noupdate", "");
            }
            else
            {
               context.Gx_err = 0;
               Gx_emsg = "";
            }
            AV10i = (short)(AV10i+1);
         }
         cleanup();
      }

      public override void cleanup( )
      {
         // Commit comes before the cursors and connections are closed; the inserts become
         // permanent here.
         context.CommitDataStores( "paudit2",pr_default);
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
         AV19sdtglobal = new SdtsdtGlobal(context);
         scmdbuf = "";
         // One-element buffers that cursor 0 writes into. Their order must match the buf indices
         // used in paudit2__default.getResults.
         P007A2_A75AudCorrela = new long[1] ;
         P007A2_A76AudLinea = new short[1] ;
         AV15Fecha = DateTime.MinValue;
         AV16Hora = "";
         AV8AudDescripcion = "";
         A77AudFecha = DateTime.MinValue;
         A78AudHora = "";
         A16AudDescrip = "";
         Gx_emsg = "";
         pr_default = new DataStoreProvider(context, new paudit2__default(),
            new Object[][] {
                new Object[] {
               P007A2_A75AudCorrela, P007A2_A76AudLinea
               }
               , new Object[] {
               }
            }
         );
         /* Execute Start event if defined. */
         context.Gx_err = 0;
      }

      private short AV13TarCodigo ;
      private short A76AudLinea ;
      private short AV9nLin ;
      private short AV10i ;
      private short A80TarCodigo ;
      private int AV18FunId ;
      private int GX_INS10 ;
      private int A1228AudFunId ;
      private long A75AudCorrela ;
      /// <summary>
      /// Highest correlative found by cursor 0; stays 0 when the table has no rows.
      /// </summary>
      private long AV12AudCorrelativo ;
      private string AV11Linea ;
      private string scmdbuf ;
      private string AV16Hora ;
      private string AV8AudDescripcion ;
      private string A78AudHora ;
      private string A16AudDescrip ;
      private string Gx_emsg ;
      private DateTime AV15Fecha ;
      private DateTime A77AudFecha ;
      private bool n77AudFecha ;
      private bool n78AudHora ;
      private bool n1228AudFunId ;
      private bool n80TarCodigo ;
      private bool n16AudDescrip ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private short aP0_TarCodigo ;
      private int aP1_FunId ;
      private string aP2_Linea ;
      private IDataStoreProvider pr_default ;
      private long[] P007A2_A75AudCorrela ;
      private short[] P007A2_A76AudLinea ;
      private SdtsdtGlobal AV19sdtglobal ;
   }

   /// <summary>
   /// Cursor definitions for paudit2: index 0 is the max-correlative select, index 1 the insert.
   /// Those indices are what pr_default.execute and getStatus receive.
   /// </summary>
   public class paudit2__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new UpdateCursor(def[1])
       };
    }

    /// <summary>
    /// Static, so it is built once on first use and shared by every instance.
    /// </summary>
    private static CursorDef[] def;
    private void cursorDefinitions( )
    {
       if ( def == null )
       {
          Object[] prmP007A2;
          prmP007A2 = new Object[] {
          };
          Object[] prmP007A3;
          prmP007A3 = new Object[] {
          new ParDef("@AudCorrela",GXType.Int64,18,0) ,
          new ParDef("@AudLinea",GXType.Int16,4,0) ,
          new ParDef("@AudFecha",GXType.Date,8,0){Nullable=true} ,
          new ParDef("@AudHora",GXType.NChar,8,0){Nullable=true} ,
          new ParDef("@TarCodigo",GXType.Int16,3,0){Nullable=true} ,
          new ParDef("@AudDescrip",GXType.NChar,200,0){Nullable=true} ,
          new ParDef("@AudFunId",GXType.Int32,9,0){Nullable=true}
          };
          // P007A2 returns only the top row by AudCorrela descending. P007A3 always writes an
          // empty UsuNombre, and its parameter order must match the Object array passed in
          // executePrivate.
          def= new CursorDef[] {
              new CursorDef("P007A2", "SELECT TOP 1 [AudCorrela], [AudLinea] FROM [Auditori] WITH (NOLOCK) ORDER BY [AudCorrela] DESC ",false, GxErrorMask.GX_NOMASK + GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP007A2,1, GxCacheFrequency.OFF ,false,true )
             ,new CursorDef("P007A3", "INSERT INTO [Auditori]([AudCorrela], [AudLinea], [AudFecha], [AudHora], [TarCodigo], [AudDescrip], [AudFunId], [UsuNombre]) VALUES(@AudCorrela, @AudLinea, @AudFecha, @AudHora, @TarCodigo, @AudDescrip, @AudFunId, '')", GxErrorMask.GX_NOMASK,prmP007A3)
          };
       }
    }

    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
       switch ( cursor )
       {
             // Only the select cursor returns data; column 1 goes to buffer 0 and column 2 to
             // buffer 1.
             case 0 :
                ((long[]) buf[0])[0] = rslt.getLong(1);
                ((short[]) buf[1])[0] = rslt.getShort(2);
                break;
       }
    }

    void IDataStoreHelper.setParameters( int cursor ,
                                         IFieldSetter stmt ,
                                         Object[] parms )
    {
       base.setParameters(cursor, stmt, parms);
    }

 }

}
