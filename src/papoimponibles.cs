/*
 * Builds three 99-by-2 decimal tables, ImponMontep, ImponIRPF and ImponIRNR, from the Aporte1 rows
 * whose joined Concept class is M, I, N or K. A caller passes the arrays in through execute,
 * executeUdp or executeSubmit. initialize binds one-element buffers to the papoimponibles__default
 * cursor. executePrivate then zeroes all three tables, walks the cursor rows and, in the table
 * picked by the class, marks row AporId-1 with a 1 and the AporPorGra value. cleanup ends the run
 * and closes connections only for an instance that made its own context.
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
   /// <summary>
   /// Keeps the caller's arrays and the current cursor row in instance fields, so the state of a
   /// call lives in the object rather than on the stack.
   /// </summary>
   public class papoimponibles : GXProcedure
   {
      /// <summary>
      /// Standalone form: creates and owns a fresh context, loads its data stores and sets IsMain,
      /// so cleanup later closes the connections.
      /// </summary>
      public papoimponibles( )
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
      /// Nested form: reuses the caller's context and leaves IsMain false, so cleanup leaves the
      /// shared connections open.
      /// </summary>
      public papoimponibles( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// Runs synchronously on the given arrays. Each array must have at least 99 rows of at least
      /// 2 columns, because executePrivate writes zero into every cell before reading; a shorter or
      /// null array throws. The same array objects are filled in place and handed back through the
      /// refs.
      /// </summary>
      public void execute( ref decimal[][] aP0_ImponMontep ,
                           ref decimal[][] aP1_ImponIRPF ,
                           ref decimal[][] aP2_ImponIRNR )
      {
         this.AV8ImponMontep = aP0_ImponMontep;
         this.AV9ImponIRPF = aP1_ImponIRPF;
         this.AV10ImponIRNR = aP2_ImponIRNR;
         initialize();
         executePrivate();
         aP0_ImponMontep=this.AV8ImponMontep;
         aP1_ImponIRPF=this.AV9ImponIRPF;
         aP2_ImponIRNR=this.AV10ImponIRNR;
      }

      /// <summary>
      /// Function-style entry: allocates a fresh 99-by-2 ImponIRNR table in the aP2_ImponIRNR
      /// field, runs execute with it and returns the filled table, while the other two tables come
      /// back through the refs.
      /// </summary>
      public decimal[][] executeUdp( ref decimal[][] aP0_ImponMontep ,
                                     ref decimal[][] aP1_ImponIRPF )
      {
         aP2_ImponIRNR = new decimal [99][] ;
         GX_I = 1;
         while ( GX_I <= 99 )
         {
            aP2_ImponIRNR[GX_I-1] = new decimal [2] ;
            GX_I = GX_I+1;
         }
         execute(ref aP0_ImponMontep, ref aP1_ImponIRPF, ref aP2_ImponIRNR);
         return AV10ImponIRNR ;
      }

      /// <summary>
      /// Asynchronous entry: copies the array references into a new instance with its own context,
      /// initializes it, queues executePrivate on the thread pool and returns at once. Because the
      /// worker holds the same array objects, the caller's arrays are filled later, on the worker
      /// thread; the refs are reassigned from this instance's fields.
      /// </summary>
      public void executeSubmit( ref decimal[][] aP0_ImponMontep ,
                                 ref decimal[][] aP1_ImponIRPF ,
                                 ref decimal[][] aP2_ImponIRNR )
      {
         papoimponibles objpapoimponibles;
         objpapoimponibles = new papoimponibles();
         objpapoimponibles.AV8ImponMontep = aP0_ImponMontep;
         objpapoimponibles.AV9ImponIRPF = aP1_ImponIRPF;
         objpapoimponibles.AV10ImponIRNR = aP2_ImponIRNR;
         objpapoimponibles.context.SetSubmitInitialConfig(context);
         objpapoimponibles.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )),objpapoimponibles);
         aP0_ImponMontep=this.AV8ImponMontep;
         aP1_ImponIRPF=this.AV9ImponIRPF;
         aP2_ImponIRNR=this.AV10ImponIRNR;
      }

      /// <summary>
      /// Thread-pool callback: writes any exception to the event log under PlanCapacitacion and
      /// then rethrows it.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((papoimponibles)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("PlanCapacitacion", e);
            throw ;
         }
      }

      void executePrivate( )
      {
         // All three tables are zeroed first, so any AporId without a matching row reads {0, 0}
         // afterwards.
         GX_I = 1;
         while ( GX_I <= 99 )
         {
            GX_J = 1;
            while ( GX_J <= 2 )
            {
               AV9ImponIRPF[GX_I-1][GX_J-1] = 0;
               GX_J = GX_J+1;
            }
            GX_I = GX_I+1;
         }
         GX_I = 1;
         while ( GX_I <= 99 )
         {
            GX_J = 1;
            while ( GX_J <= 2 )
            {
               AV8ImponMontep[GX_I-1][GX_J-1] = 0;
               GX_J = GX_J+1;
            }
            GX_I = GX_I+1;
         }
         GX_I = 1;
         while ( GX_I <= 99 )
         {
            GX_J = 1;
            while ( GX_J <= 2 )
            {
               AV10ImponIRNR[GX_I-1][GX_J-1] = 0;
               GX_J = GX_J+1;
            }
            GX_I = GX_I+1;
         }
         /* Using cursor P00152 */
         pr_default.execute(0);
         // Reads rows until the provider reports status 101; each readNext refreshes the P00152
         // buffers that the assignments below copy out.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A21AporConId = P00152_A21AporConId[0];
            A19AporId = P00152_A19AporId[0];
            A23AporPorGra = P00152_A23AporPorGra[0];
            n23AporPorGra = P00152_n23AporPorGra[0];
            A1118ApoConClas = P00152_A1118ApoConClas[0];
            n1118ApoConClas = P00152_n1118ApoConClas[0];
            A1118ApoConClas = P00152_A1118ApoConClas[0];
            n1118ApoConClas = P00152_n1118ApoConClas[0];
            if ( StringUtil.StrCmp(A1118ApoConClas, "M") == 0 )
            {
               AV8ImponMontep[A19AporId-1][0] = 1;
               AV8ImponMontep[A19AporId-1][1] = A23AporPorGra;
            }
            else
            {
               if ( StringUtil.StrCmp(A1118ApoConClas, "I") == 0 )
               {
                  AV9ImponIRPF[A19AporId-1][0] = 1;
                  AV9ImponIRPF[A19AporId-1][1] = A23AporPorGra;
               }
               else
               {
                  if ( StringUtil.StrCmp(A1118ApoConClas, "N") == 0 )
                  {
                     AV8ImponMontep[A19AporId-1][0] = 1;
                     AV8ImponMontep[A19AporId-1][1] = A23AporPorGra;
                  }
                  else
                  {
                     if ( StringUtil.StrCmp(A1118ApoConClas, "K") == 0 )
                     {
                        AV10ImponIRNR[A19AporId-1][0] = 1;
                        AV10ImponIRNR[A19AporId-1][1] = A23AporPorGra;
                     }
                  }
               }
            }
            pr_default.readNext(0);
         }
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
      /// Allocates the one-element buffers the cursor writes into and hands them to the
      /// DataStoreProvider. It must run before executePrivate, and the buffer order must match the
      /// buf indexes used in getResults.
      /// </summary>
      public override void initialize( )
      {
         scmdbuf = "";
         P00152_A28ConId = new short[1] ;
         P00152_A21AporConId = new short[1] ;
         P00152_A19AporId = new short[1] ;
         P00152_A23AporPorGra = new decimal[1] ;
         P00152_n23AporPorGra = new bool[] {false} ;
         P00152_A1118ApoConClas = new string[] {""} ;
         P00152_n1118ApoConClas = new bool[] {false} ;
         A1118ApoConClas = "";
         pr_default = new DataStoreProvider(context, new papoimponibles__default(),
            new Object[][] {
                new Object[] {
               P00152_A28ConId, P00152_A21AporConId, P00152_A19AporId, P00152_A23AporPorGra, P00152_n23AporPorGra, P00152_A1118ApoConClas, P00152_n1118ApoConClas
               }
            }
         );
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private short A21AporConId ;
      private short A19AporId ;
      private int GX_I ;
      private int GX_J ;
      private decimal[][] AV8ImponMontep ;
      private decimal[][] AV9ImponIRPF ;
      private decimal[][] AV10ImponIRNR ;
      private decimal A23AporPorGra ;
      private string scmdbuf ;
      private string A1118ApoConClas ;
      private bool n23AporPorGra ;
      private bool n1118ApoConClas ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private decimal[][] aP0_ImponMontep ;
      private decimal[][] aP1_ImponIRPF ;
      private decimal[][] aP2_ImponIRNR ;
      private IDataStoreProvider pr_default ;
      private short[] P00152_A28ConId ;
      private short[] P00152_A21AporConId ;
      private short[] P00152_A19AporId ;
      private decimal[] P00152_A23AporPorGra ;
      private bool[] P00152_n23AporPorGra ;
      private string[] P00152_A1118ApoConClas ;
      private bool[] P00152_n1118ApoConClas ;
   }

   /// <summary>
   /// Defines the single cursor used by papoimponibles and copies each fetched row into its
   /// buffers.
   /// </summary>
   public class papoimponibles__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         };
      }

      /// <summary>
      /// Static, so the definition is built once and shared by every instance.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
          Object[] prmP00152;
          prmP00152 = new Object[] {
          };
          // The LEFT JOIN plus COALESCE to '' gives an Aporte1 row with no Concept an empty class,
          // which the WHERE clause then drops. The query takes no parameters.
          def= new CursorDef[] {
              new CursorDef("P00152", "SELECT T2.[ConId], T1.[AporConId], T1.[AporId], T1.[AporPorGra], COALESCE( T2.[ConClase], '') AS ApoConClas FROM ([Aporte1] T1 WITH (NOLOCK) LEFT JOIN [Concept] T2 WITH (NOLOCK) ON T2.[ConId] = T1.[AporConId]) WHERE COALESCE( T2.[ConClase], '') = 'M' or COALESCE( T2.[ConClase], '') = 'I' or COALESCE( T2.[ConClase], '') = 'N' or COALESCE( T2.[ConClase], '') = 'K' ORDER BY T1.[AporId], T1.[AporConId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00152,100, GxCacheFrequency.OFF ,false,false )
          };
       }
    }

    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
       switch ( cursor )
       {
             // Result columns 1 to 5 go to buffers 0, 1, 2, 3 and 5, while buffers 4 and 6 take
             // the null flags of columns 4 and 5. The class is read with length 1.
             case 0 :
                ((short[]) buf[0])[0] = rslt.getShort(1) ;
                ((short[]) buf[1])[0] = rslt.getShort(2) ;
                ((short[]) buf[2])[0] = rslt.getShort(3) ;
                ((decimal[]) buf[3])[0] = rslt.getDecimal(4) ;
                ((bool[]) buf[4])[0] = rslt.wasNull(4);
                ((string[]) buf[5])[0] = rslt.getString(5, 1) ;
                ((bool[]) buf[6])[0] = rslt.wasNull(5);
                break;
       }
    }

 }

}
