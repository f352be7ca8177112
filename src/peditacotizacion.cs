/*
 * Turns a decimal quotation value into text that shows only as many decimals as it needs, with at
 * least two. It formats the value with a fixed picture of six integer and six decimal positions,
 * then cuts that text at a length chosen by the smallest rounding that leaves the value unchanged.
 * It is called through execute, executeUdp or executeSubmit, with the value and the result passed
 * by ref.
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
   [XmlRoot(ElementName="velromex.editacotizacion")]
   [Serializable]
   public class peditacotizacion : GXProcedure
   {
      public peditacotizacion( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("FennovanCarmine");
      }

      public peditacotizacion( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( ref decimal aP0_HLCoti ,
                           ref string aP1_PlCotiAux )
      {
         this.AV8HLCoti = aP0_HLCoti;
         this.AV9PlCotiAux = aP1_PlCotiAux;
         initialize();
         executePrivate();
         aP0_HLCoti=this.AV8HLCoti;
         aP1_PlCotiAux=this.AV9PlCotiAux;
      }

      public string executeUdp( ref decimal aP0_HLCoti )
      {
         // Passes the unassigned field as the result, so when no branch matches, the returned
         // string is null.
         execute(ref aP0_HLCoti, ref aP1_PlCotiAux);
         return AV9PlCotiAux ;
      }

      public void executeSubmit( ref decimal aP0_HLCoti ,
                                 ref string aP1_PlCotiAux )
      {
         peditacotizacion objpeditacotizacion;
         objpeditacotizacion = new peditacotizacion();
         objpeditacotizacion.AV8HLCoti = aP0_HLCoti;
         objpeditacotizacion.AV9PlCotiAux = aP1_PlCotiAux;
         objpeditacotizacion.context.SetSubmitInitialConfig(context);
         objpeditacotizacion.initialize();
         ThreadPool.QueueUserWorkItem(PropagateCulture(new WaitCallback(executePrivateCatch)),objpeditacotizacion);
         aP0_HLCoti=this.AV8HLCoti;
         aP1_PlCotiAux=this.AV9PlCotiAux;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((peditacotizacion)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog( "PlanCapacitacion", e);
            throw ;
         }
      }

      void executePrivate( )
      {
         // Values with up to two decimals share one length. The picture's 13 characters are 6
         // integer positions, the point and 6 decimals, so keeping 9 leaves two decimals: 17 or
         // 17.5 become the integer field followed by .00 or .50.
         if ( ( AV8HLCoti == NumberUtil.Round( AV8HLCoti, 0) ) || ( AV8HLCoti == NumberUtil.Round( AV8HLCoti, 2) ) || ( AV8HLCoti == NumberUtil.Round( AV8HLCoti, 1) ) )
         {
            AV9PlCotiAux = StringUtil.Substring( context.localUtil.Format( AV8HLCoti, "ZZZZZ9.999999"), 1, 9);
         }
         else if ( AV8HLCoti == NumberUtil.Round( AV8HLCoti, 3) )
         {
            AV9PlCotiAux = StringUtil.Substring( context.localUtil.Format( AV8HLCoti, "ZZZZZ9.999999"), 1, 10);
         }
         else if ( AV8HLCoti == NumberUtil.Round( AV8HLCoti, 4) )
         {
            AV9PlCotiAux = StringUtil.Substring( context.localUtil.Format( AV8HLCoti, "ZZZZZ9.999999"), 1, 11);
         }
         else if ( AV8HLCoti == NumberUtil.Round( AV8HLCoti, 5) )
         {
            AV9PlCotiAux = StringUtil.Substring( context.localUtil.Format( AV8HLCoti, "ZZZZZ9.999999"), 1, 12);
         }
         else if ( AV8HLCoti == NumberUtil.Round( AV8HLCoti, 6) )
         {
            AV9PlCotiAux = StringUtil.Substring( context.localUtil.Format( AV8HLCoti, "ZZZZZ9.999999"), 1, 13);
         }
         // With more than six decimals no branch matches, and the result keeps the value the
         // caller passed in.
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

      private decimal AV8HLCoti ;
      private string AV9PlCotiAux ;
      private decimal aP0_HLCoti ;
      private string aP1_PlCotiAux ;
   }

}
