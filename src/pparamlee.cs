/*
 * Looks up one Parametr row by ParTabla, ParParamet and ParIndice and returns its character,
 * numeric and date values. execute copies the keys and the current output values into fields.
 * initialize binds buffers to the pparamlee__default cursor. executePrivate runs the keyed query
 * and copies the first row's ParValorCa, ParValorNu and ParValorFe into the outputs. When no row
 * matches, the outputs keep the values the caller passed in.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Wrapper;
using GeneXus.Utils;
using GeneXus.Reports;
using GeneXus.Resources;
using GeneXus.Configuration;
using GeneXus.Graphics;
using GeneXus.Procedure;
using GeneXus.XML;
using GeneXus.Application;
namespace GeneXus.Programs
{
   public class pparamlee : GXProcedure
   {
      /// <summary>
      /// Standalone form: owns a new context, so cleanup closes its connections.
      /// </summary>
      public pparamlee( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("FennovanCarmine");
      }

      /// <summary>
      /// Nested form: shares the caller's context and leaves its connections open at cleanup.
      /// </summary>
      public pparamlee( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// The keys come in through the first three refs and go back unchanged. The last three refs
      /// are outputs, and they also act as the defaults returned when no row matches.
      /// </summary>
      public void execute( ref string aP0_ParTabla ,
                           ref string aP1_ParParamet ,
                           ref short aP2_ParIndice ,
                           ref string aP3_ValorCar ,
                           ref decimal aP4_ValorNum ,
                           ref DateTime aP5_ValorFec )
      {
         this.A309ParTabla = aP0_ParTabla;
         this.A310ParParamet = aP1_ParParamet;
         this.A311ParIndice = aP2_ParIndice;
         this.AV8ValorCar = aP3_ValorCar;
         this.AV9ValorNum = aP4_ValorNum;
         this.AV10ValorFec = aP5_ValorFec;
         initialize();
         executePrivate();
         aP0_ParTabla=this.A309ParTabla;
         aP1_ParParamet=this.A310ParParamet;
         aP2_ParIndice=this.A311ParIndice;
         aP3_ValorCar=this.AV8ValorCar;
         aP4_ValorNum=this.AV9ValorNum;
         aP5_ValorFec=this.AV10ValorFec;
      }

      /// <summary>
      /// Returns the date and passes the other values back through the refs. The incoming date is
      /// the aP5_ValorFec field. It is DateTime.MinValue on a new instance and holds the last
      /// returned date after a call, because execute writes back through the ref; that value comes
      /// back when no row matches.
      /// </summary>
      public DateTime executeUdp( ref string aP0_ParTabla ,
                                  ref string aP1_ParParamet ,
                                  ref short aP2_ParIndice ,
                                  ref string aP3_ValorCar ,
                                  ref decimal aP4_ValorNum )
      {
         execute(ref aP0_ParTabla, ref aP1_ParParamet, ref aP2_ParIndice, ref aP3_ValorCar, ref aP4_ValorNum, ref aP5_ValorFec);
         return AV10ValorFec ;
      }

      /// <summary>
      /// Runs the lookup on the thread pool in a new instance with its own context and returns at
      /// once. The refs are then reset from this instance's fields, which the worker does not
      /// write.
      /// </summary>
      public void executeSubmit( ref string aP0_ParTabla ,
                                 ref string aP1_ParParamet ,
                                 ref short aP2_ParIndice ,
                                 ref string aP3_ValorCar ,
                                 ref decimal aP4_ValorNum ,
                                 ref DateTime aP5_ValorFec )
      {
         pparamlee objpparamlee;
         objpparamlee = new pparamlee();
         objpparamlee.A309ParTabla = aP0_ParTabla;
         objpparamlee.A310ParParamet = aP1_ParParamet;
         objpparamlee.A311ParIndice = aP2_ParIndice;
         objpparamlee.AV8ValorCar = aP3_ValorCar;
         objpparamlee.AV9ValorNum = aP4_ValorNum;
         objpparamlee.AV10ValorFec = aP5_ValorFec;
         objpparamlee.context.SetSubmitInitialConfig(context);
         objpparamlee.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )),objpparamlee);
         aP0_ParTabla=this.A309ParTabla;
         aP1_ParParamet=this.A310ParParamet;
         aP2_ParIndice=this.A311ParIndice;
         aP3_ValorCar=this.AV8ValorCar;
         aP4_ValorNum=this.AV9ValorNum;
         aP5_ValorFec=this.AV10ValorFec;
      }

      /// <summary>
      /// Thread-pool callback: logs the exception under PlanCapacitacion and rethrows it.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pparamlee)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("PlanCapacitacion", e);
            throw ;
         }
      }

      void executePrivate( )
      {
         /* Using cursor P00142 */
         pr_default.execute(0, new Object[] {A309ParTabla, A310ParParamet, A311ParIndice});
         // Only the first row is used, because the loop body ends in break and the cursor is
         // defined with a fetch size of 1. With no match, the loop body never runs and the outputs
         // stay as given.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A300ParValorCa = P00142_A300ParValorCa[0];
            A15ParValorNu = P00142_A15ParValorNu[0];
            A14ParValorFe = P00142_A14ParValorFe[0];
            AV8ValorCar = A300ParValorCa;
            AV9ValorNum = A15ParValorNu;
            AV10ValorFec = A14ParValorFe;
            /* Exiting from a For First loop. */
            break;
         }
         // The cursor is closed before cleanup, which ends the run.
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

      /// <summary>
      /// Must run before executePrivate, and the buffer order must match the buf indexes in
      /// getResults. A300ParValorCa and A14ParValorFe start as an empty string and MinValue.
      /// </summary>
      public override void initialize( )
      {
         scmdbuf = "";
         P00142_A309ParTabla = new string[] {""} ;
         P00142_A310ParParamet = new string[] {""} ;
         P00142_A311ParIndice = new short[1] ;
         P00142_A300ParValorCa = new string[] {""} ;
         P00142_A15ParValorNu = new decimal[1] ;
         P00142_A14ParValorFe = new DateTime[] {DateTime.MinValue} ;
         A300ParValorCa = "";
         A14ParValorFe = DateTime.MinValue;
         pr_default = new DataStoreProvider(context, new pparamlee__default(),
            new Object[][] {
                new Object[] {
               P00142_A309ParTabla, P00142_A310ParParamet, P00142_A311ParIndice, P00142_A300ParValorCa, P00142_A15ParValorNu, P00142_A14ParValorFe
               }
            }
         );
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private short A311ParIndice ;
      private decimal AV9ValorNum ;
      private decimal A15ParValorNu ;
      private string A309ParTabla ;
      private string A310ParParamet ;
      private string AV8ValorCar ;
      private string scmdbuf ;
      private string A300ParValorCa ;
      private DateTime AV10ValorFec ;
      private DateTime A14ParValorFe ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private string aP0_ParTabla ;
      private string aP1_ParParamet ;
      private short aP2_ParIndice ;
      private string aP3_ValorCar ;
      private decimal aP4_ValorNum ;
      private DateTime aP5_ValorFec ;
      private IDataStoreProvider pr_default ;
      private string[] P00142_A309ParTabla ;
      private string[] P00142_A310ParParamet ;
      private short[] P00142_A311ParIndice ;
      private string[] P00142_A300ParValorCa ;
      private decimal[] P00142_A15ParValorNu ;
      private DateTime[] P00142_A14ParValorFe ;
   }

   /// <summary>
   /// Defines the keyed Parametr cursor used by pparamlee and fills its buffers from each row.
   /// </summary>
   public class pparamlee__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         };
      }

      /// <summary>
      /// Static, so it is built on first use and shared by all instances.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
          Object[] prmP00142;
          // Binds, in order, to @ParTabla, @ParParamet and @ParIndice, matching the object array
          // passed to pr_default.execute. The two keys are NChar of length 10, and the index is a
          // 16-bit integer.
          prmP00142 = new Object[] {
          new ParDef("@ParTabla",GXType.NChar,10,0) ,
          new ParDef("@ParParamet",GXType.NChar,10,0) ,
          new ParDef("@ParIndice",GXType.Int16,3,0) };
          // Filters on all three key columns and sorts by them, so the row that executePrivate
          // takes is the first match in key order.
          def= new CursorDef[] {
              new CursorDef("P00142", "SELECT [ParTabla], [ParParamet], [ParIndice], [ParValorCa], [ParValorNu], [ParValorFe] FROM [Parametr] WITH (NOLOCK) WHERE [ParTabla] = @ParTabla and [ParParamet] = @ParParamet and [ParIndice] = @ParIndice ORDER BY [ParTabla], [ParParamet], [ParIndice] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00142,1, GxCacheFrequency.OFF ,false,true )
          };
       }
    }

    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
       switch ( cursor )
       {
             // ParValorCa is read with length 100 and ParValorFe as a date through getGXDate; no
             // null flags are kept for any column.
             case 0 :
                ((string[]) buf[0])[0] = rslt.getString(1, 10) ;
                ((string[]) buf[1])[0] = rslt.getString(2, 10) ;
                ((short[]) buf[2])[0] = rslt.getShort(3) ;
                ((string[]) buf[3])[0] = rslt.getString(4, 100) ;
                ((decimal[]) buf[4])[0] = rslt.getDecimal(5) ;
                ((DateTime[]) buf[5])[0] = rslt.getGXDate(6) ;
                break;
       }
    }

 }

}
