/*
 * Builds a date string from a DateTime: the four-digit year followed by two two-character slices
 * of the context's short date text, or an empty string for the unset date. The date and the result
 * are passed by ref. execute runs the work inline and writes both back, executeUdp returns only
 * the string, and executeSubmit queues the work on a fresh instance. The parameterless constructor
 * creates its own context, while the other shares the caller's.
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Application;
   using GeneXus.Procedure;
   using GeneXus.Data.NTier;
   using GeneXus.Utils;
   using GeneXus.Encryption;
   using GeneXus.Http;
   using GeneXus.Notifications;
   using GeneXus.Services;
   using GeneXus.Search;
   using System.Threading;
   using GeneXus.Http.Client;
   using System.Xml.Serialization;
   [XmlSerializerFormat]
   [XmlRoot(ElementName="velromex.dtocaaaammdd")]
   [Serializable]
   public class pdtocaaaammdd : GXProcedure
   {
      public pdtocaaaammdd( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("FennovanCarmine");
      }

      public pdtocaaaammdd( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( ref DateTime aP0_fecha ,
                           ref string aP1_aaaammdd )
      {
         this.AV8fecha = aP0_fecha;
         this.AV9aaaammdd = aP1_aaaammdd;
         initialize();
         executePrivate();
         aP0_fecha=this.AV8fecha;
         aP1_aaaammdd=this.AV9aaaammdd;
      }

      public string executeUdp( ref DateTime aP0_fecha )
      {
         // The second argument is the never-assigned field, so the result goes in as null; only
         // the computed string comes back.
         execute(ref aP0_fecha, ref aP1_aaaammdd);
         return AV9aaaammdd ;
      }

      public void executeSubmit( ref DateTime aP0_fecha ,
                                 ref string aP1_aaaammdd )
      {
         pdtocaaaammdd objpdtocaaaammdd;
         objpdtocaaaammdd = new pdtocaaaammdd();
         objpdtocaaaammdd.AV8fecha = aP0_fecha;
         objpdtocaaaammdd.AV9aaaammdd = aP1_aaaammdd;
         objpdtocaaaammdd.context.SetSubmitInitialConfig(context);
         objpdtocaaaammdd.initialize();
         // The queued copy carries its own values, and the ref outputs below are read from this
         // instance's fields, so they do not hold the background result.
         ThreadPool.QueueUserWorkItem(PropagateCulture(new WaitCallback(executePrivateCatch)),objpdtocaaaammdd);
         aP0_fecha=this.AV8fecha;
         aP1_aaaammdd=this.AV9aaaammdd;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pdtocaaaammdd)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog( "PlanCapacitacion", e);
            throw ;
         }
      }

      void executePrivate( )
      {
         // DateTime.MinValue counts as an empty date and yields an empty string instead of year
         // 0001.
         if ( DateTime.MinValue == AV8fecha )
         {
            AV9aaaammdd = "";
         }
         else
         {
            // After the year it takes characters 4–5 and then 1–2 of the short date text. If that
            // text is 25/12/24, the result is 2024 + 12 + 25 = 20241225, so the field order
            // depends on how DToC lays out the date.
            AV9aaaammdd = StringUtil.Str( DateTimeUtil.Year( AV8fecha), 4, 0) + StringUtil.Substring( context.localUtil.DToC( AV8fecha, 2, "/"), 4, 2) + StringUtil.Substring( context.localUtil.DToC( AV8fecha, 2, "/"), 1, 2);
         }
         cleanup();
      }

      public override void cleanup( )
      {
         CloseOpenCursors();
         // Connections are closed only when this instance created its own context.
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
         context.Gx_err = 0;
      }

      private string AV9aaaammdd ;
      private DateTime AV8fecha ;
      private DateTime aP0_fecha ;
      private string aP1_aaaammdd ;
   }

}
