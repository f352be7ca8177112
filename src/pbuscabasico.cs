/*
 * Looks up one basic item for a given BasId and CarId and hands back its description and amount. A
 * caller runs execute or executeUdp, which stores the inputs, lets initialize build the
 * one-element result buffers and the data store provider, and then runs executePrivate to read the
 * matching rows. The provider gets its SQL text and column mapping from pbuscabasico__default,
 * whose getResults copies each row into those buffers by position. When no row matches, the
 * description stays empty and the amount stays 0. After the read, cleanup closes connections only
 * when this object created its own context.
 */
using GeneXus.Utils;
using GeneXus.Resources;
using GeneXus.Application;
using GeneXus.Cryptography;
using System;
using System.Data.SqlTypes;
using System.Threading;
using System.ServiceModel;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
   public class pbuscabasico : GXProcedure
   {
      /// <summary>
      /// Standalone entry: creates its own context and loads the data stores, so IsMain is true and
      /// cleanup will close the connections this instance opened.
      /// </summary>
      public pbuscabasico( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         dsSAICO_MASTER = context.GetDataStore("SAICO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("GenteagCarmine");
      }

      /// <summary>
      /// Nested entry: reuses the caller's context and its connections, so IsMain is false and
      /// cleanup leaves those connections open for the caller.
      /// </summary>
      public pbuscabasico( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsSAICO_MASTER = context.GetDataStore("SAICO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// Synchronous call. The inputs must be stored and the outputs reset before initialize and
      /// executePrivate run, because the read binds AV8BasId and AV9CarId and only overwrites the
      /// outputs when a row is found.
      /// </summary>
      public void execute( short aP0_BasId ,
                           short aP1_CarId ,
                           out string aP2_BasDesc ,
                           out decimal aP3_BasImp )
      {
         this.AV8BasId = aP0_BasId;
         this.AV9CarId = aP1_CarId;
         this.AV10BasDesc = "" ;
         this.AV11BasImp = 0 ;
         initialize();
         executePrivate();
         aP2_BasDesc=this.AV10BasDesc;
         aP3_BasImp=this.AV11BasImp;
      }

      /// <summary>
      /// Function form of execute: the amount becomes the return value, while the instance field
      /// aP3_BasImp serves as its out slot.
      /// </summary>
      public decimal executeUdp( short aP0_BasId ,
                                 short aP1_CarId ,
                                 out string aP2_BasDesc )
      {
         execute(aP0_BasId, aP1_CarId, out aP2_BasDesc, out aP3_BasImp);
         return AV11BasImp ;
      }

      /// <summary>
      /// Runs the lookup on a thread pool thread with a fresh instance, configured from this
      /// context through SetSubmitInitialConfig, and returns without waiting for the query.
      /// </summary>
      public void executeSubmit( short aP0_BasId ,
                                 short aP1_CarId ,
                                 out string aP2_BasDesc ,
                                 out decimal aP3_BasImp )
      {
         pbuscabasico objpbuscabasico;
         objpbuscabasico = new pbuscabasico();
         objpbuscabasico.AV8BasId = aP0_BasId;
         objpbuscabasico.AV9CarId = aP1_CarId;
         objpbuscabasico.AV10BasDesc = "" ;
         objpbuscabasico.AV11BasImp = 0 ;
         objpbuscabasico.context.SetSubmitInitialConfig(context);
         objpbuscabasico.initialize();
         // The new instance is passed as the state object, and executePrivateCatch casts it back
         // to run the query on it.
         ThreadPool.QueueUserWorkItem(PropagateCulture(new WaitCallback(executePrivateCatch)),objpbuscabasico);
         aP2_BasDesc=this.AV10BasDesc;
         aP3_BasImp=this.AV11BasImp;
      }

      /// <summary>
      /// Thread pool callback: logs any exception from the background run to the event log and then
      /// rethrows it.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pbuscabasico)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("PlanCapacitacion", e);
            throw;
         }
      }

      void executePrivate( )
      {
         /* Using cursor P00192 */
         pr_default.execute(0, new Object[] {AV8BasId, AV9CarId});
         // Status 101 ends the loop, which the loop treats as no more rows; each pass copies the
         // current row out of the buffers and advances with readNext.
         while ( (pr_default.getStatus(0) != 101) )
         {
            // The buffers hold only the current row, filled by pbuscabasico__default.getResults in
            // the order set up in initialize.
            A95CarId = P00192_A95CarId[0];
            A93BasId = P00192_A93BasId[0];
            A94BasDesc = P00192_A94BasDesc[0];
            n94BasDesc = P00192_n94BasDesc[0];
            A97BasImp = P00192_A97BasImp[0];
            n97BasImp = P00192_n97BasImp[0];
            A38CCId = P00192_A38CCId[0];
            A94BasDesc = P00192_A94BasDesc[0];
            n94BasDesc = P00192_n94BasDesc[0];
            // Each row overwrites the outputs, so if several rows match, the last one in BasId,
            // CarId order is what gets returned.
            AV10BasDesc = A94BasDesc;
            AV11BasImp = A97BasImp;
            pr_default.readNext(0);
         }
         // The cursor is closed before cleanup ends the run.
         pr_default.close(0);
         cleanup();
      }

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
         AV10BasDesc = "" ;
         scmdbuf = "";
         // Each buffer is a one-element array so the provider can write the current row's values
         // into it; their order must match the positions used in getResults.
         P00192_A95CarId = new short[1] ;
         P00192_A93BasId = new short[1] ;
         P00192_A94BasDesc = new string[] {""} ;
         P00192_n94BasDesc = new bool[] {false} ;
         P00192_A97BasImp = new decimal[1] ;
         P00192_n97BasImp = new bool[] {false} ;
         P00192_A38CCId = new string[] {""} ;
         A94BasDesc = "";
         A38CCId = "";
         // The provider binds cursor 0 to these buffers in this exact order: CarId, BasId, BasDesc
         // and its null flag, BasImp and its null flag, CCId.
         pr_default = new DataStoreProvider(context, new pbuscabasico__default(),
            new Object[][] {
                new Object[] {
               P00192_A95CarId, P00192_A93BasId, P00192_A94BasDesc, P00192_n94BasDesc, P00192_A97BasImp, P00192_n97BasImp, P00192_A38CCId
               }
            }
         );
         // The error code is cleared before the query runs.
         context.Gx_err = 0;
      }

      private short AV8BasId ;
      private short AV9CarId ;
      private short A95CarId ;
      private short A93BasId ;
      private decimal AV11BasImp ;
      private decimal A97BasImp ;
      private string AV10BasDesc ;
      private string scmdbuf ;
      private string A94BasDesc ;
      private string A38CCId ;
      private bool n94BasDesc ;
      private bool n97BasImp ;
      private IGxDataStore dsSAICO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private short[] P00192_A95CarId ;
      private short[] P00192_A93BasId ;
      private string[] P00192_A94BasDesc ;
      private bool[] P00192_n94BasDesc ;
      private decimal[] P00192_A97BasImp ;
      private bool[] P00192_n97BasImp ;
      private string[] P00192_A38CCId ;
      private string aP2_BasDesc ;
      private decimal aP3_BasImp ;
   }

   /// <summary>
   /// Supplies the cursor definition and the result mapping for the single query of pbuscabasico.
   /// </summary>
   public class pbuscabasico__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         };
      }

      /// <summary>
      /// Static, so the cursor definitions are built on first use and then shared by every instance
      /// of this helper.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP00192;
            prmP00192 = new Object[] {
            new ParDef("@AV8BasId",GXType.Int16,4,0) ,
            new ParDef("@AV9CarId",GXType.Int16,4,0)
            } ;
            // Joins each Basicos1 row to its Basicos row on BasId to get the description; WITH
            // (NOLOCK) tells SQL Server to read without taking shared locks, so the lookup may see
            // uncommitted changes.
            def = new CursorDef[] {
                new CursorDef("P00192", "SELECT T1.[CarId], T1.[BasId], T2.[BasDesc], T1.[BasImp], T1.[CCId] FROM ([Basicos1] T1 WITH (NOLOCK) INNER JOIN [Basicos] T2 WITH (NOLOCK) ON T2.[BasId] = T1.[BasId]) WHERE T1.[BasId] = @AV8BasId and T1.[CarId] = @AV9CarId ORDER BY T1.[BasId], T1.[CarId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00192, 100,GxCacheFrequency.OFF,false,false )
             };
         }
      }

      /// <summary>
      /// Copies result columns by their 1-based ordinal into the buffers at matching positions:
      /// ordinal 3 (BasDesc) is read with length 45 and ordinal 5 (CCId) with length 12, and
      /// wasNull records whether BasDesc and BasImp came back null.
      /// </summary>
      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               case 0 :
                  ((short[]) buf[0])[0] = rslt.getShort(1);
                  ((short[]) buf[1])[0] = rslt.getShort(2);
                  ((string[]) buf[2])[0] = rslt.getString(3, 45);
                  ((bool[]) buf[3])[0] = rslt.wasNull(3);
                  ((decimal[]) buf[4])[0] = rslt.getDecimal(4);
                  ((bool[]) buf[5])[0] = rslt.wasNull(4);
                  ((string[]) buf[6])[0] = rslt.getString(5, 12);
                  break;
         }
      }

      public pbuscabasico__default( ) : base()
      {
      }
   }

}
