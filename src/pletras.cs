/*
 * Spells out a decimal amount in Spanish words, with the cents as a fraction; for example,
 * 1234567.89 becomes "un millón doscientos treinta y cuatro mil quinientos sesenta y siete con
 * 89/100." executePrivate fills four word tables, splits the amount into three-digit groups from a
 * fixed-width string, and calls S111 once for each nonzero group to append that group's words.
 * executePrivate then adds the scale word (mil, millón, millones) after each call. S111 and
 * executePrivate share AV18tresillo as the group being spelled and AV20letras as the growing
 * result.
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
   public class pletras : GXProcedure
   {
      public pletras( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GenteagCarmine");
      }

      public pletras( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// Both parameters are ref: the amount comes back unchanged, and any text passed in as letras
      /// is discarded because executePrivate clears it before building the words.
      /// </summary>
      public void execute( ref decimal aP0_Importe ,
                           ref string aP1_letras )
      {
         this.AV12Importe = aP0_Importe;
         this.AV20letras = aP1_letras;
         initialize();
         executePrivate();
         aP0_Importe=this.AV12Importe;
         aP1_letras=this.AV20letras;
      }

      /// <summary>
      /// Function form: returns the words, using the instance field aP1_letras as the ref slot for
      /// the text.
      /// </summary>
      public string executeUdp( ref decimal aP0_Importe )
      {
         execute(ref aP0_Importe, ref aP1_letras);
         return AV20letras ;
      }

      /// <summary>
      /// Runs the conversion on a thread pool thread with a new instance and returns without
      /// waiting for it.
      /// </summary>
      public void executeSubmit( ref decimal aP0_Importe ,
                                 ref string aP1_letras )
      {
         pletras objpletras;
         objpletras = new pletras();
         objpletras.AV12Importe = aP0_Importe;
         objpletras.AV20letras = aP1_letras;
         objpletras.context.SetSubmitInitialConfig(context);
         objpletras.initialize();
         ThreadPool.QueueUserWorkItem(PropagateCulture(new WaitCallback(executePrivateCatch)),objpletras);
         aP0_Importe=this.AV12Importe;
         aP1_letras=this.AV20letras;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((pletras)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("PlanCapacitacion", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // The loops count from 1, so GX_I - 1 gives the array slot; the tables are cleared here
         // before being refilled below.
         GX_I = 1;
         while ( GX_I <= 9 )
         {
            AV8Centenas[GX_I-1] = "";
            GX_I = GX_I+1 ;
         }
         GX_I = 1;
         while ( GX_I <= 20 )
         {
            AV9DecenasA[GX_I-1] = "";
            GX_I = GX_I+1 ;
         }
         GX_I = 1;
         while ( GX_I <= 7 )
         {
            AV10DecenasB[GX_I-1] = "";
            GX_I = GX_I+1 ;
         }
         GX_I = 1;
         while ( GX_I <= 9 )
         {
            AV11Unidades[GX_I-1] = "";
            GX_I = GX_I+1 ;
         }
         AV20letras = "";
         // Centenas slot n-1 holds the word for n hundreds, with n from 1 to 9.
         AV8Centenas[0] = "ciento ";
         AV8Centenas[1] = "doscientos ";
         AV8Centenas[2] = "trescientos ";
         AV8Centenas[3] = "cuatrocientos ";
         AV8Centenas[4] = "quinientos ";
         AV8Centenas[5] = "seiscientos ";
         AV8Centenas[6] = "setecientos ";
         AV8Centenas[7] = "ochocientos ";
         AV8Centenas[8] = "novecientos ";
         // DecenasA covers 10 to 29, which Spanish writes as single words; slot n-10 holds the
         // word for n.
         AV9DecenasA[0] = "diez ";
         AV9DecenasA[1] = "once ";
         AV9DecenasA[2] = "doce ";
         AV9DecenasA[3] = "trece ";
         AV9DecenasA[4] = "catorce ";
         AV9DecenasA[5] = "quince ";
         AV9DecenasA[6] = "dieciséis ";
         AV9DecenasA[7] = "diecisiete ";
         AV9DecenasA[8] = "dieciocho ";
         AV9DecenasA[9] = "diecinueve ";
         AV9DecenasA[10] = "veinte ";
         AV9DecenasA[11] = "veintiuno ";
         AV9DecenasA[12] = "veintidós ";
         AV9DecenasA[13] = "veintitrés ";
         AV9DecenasA[14] = "veinticuatro ";
         AV9DecenasA[15] = "veinticinco ";
         AV9DecenasA[16] = "veintiséis ";
         AV9DecenasA[17] = "veintisiete ";
         AV9DecenasA[18] = "veintiocho ";
         AV9DecenasA[19] = "veintinueve ";
         // DecenasB covers the tens from 30 to 90; slot t-3 holds the word for t tens.
         AV10DecenasB[0] = "treinta ";
         AV10DecenasB[1] = "cuarenta ";
         AV10DecenasB[2] = "cincuenta ";
         AV10DecenasB[3] = "sesenta ";
         AV10DecenasB[4] = "setenta ";
         AV10DecenasB[5] = "ochenta ";
         AV10DecenasB[6] = "noventa ";
         AV11Unidades[0] = "uno ";
         AV11Unidades[1] = "dos ";
         AV11Unidades[2] = "tres ";
         AV11Unidades[3] = "cuatro ";
         AV11Unidades[4] = "cinco ";
         AV11Unidades[5] = "seis ";
         AV11Unidades[6] = "siete ";
         AV11Unidades[7] = "ocho ";
         AV11Unidades[8] = "nueve ";
         // Str(Importe, 15, 2) gives a 15-character right-aligned text with two decimals.
         // Positions 1-3, 4-6, 7-9 and 10-12 are the thousands of millions, millions, thousands
         // and units groups, 13 is the point and 14-15 are the cents. For 1234567.89 the text is
         // five spaces then 1234567.89, giving groups 0, 1, 234 and 567 and cents 89. The layout
         // assumes the amount fits in those 15 characters.
         AV13ImpMilMill = (short)(NumberUtil.Val( StringUtil.Substring( StringUtil.Str( AV12Importe, 15, 2), 1, 3), "."));
         AV14ImpMillon = (short)(NumberUtil.Val( StringUtil.Substring( StringUtil.Str( AV12Importe, 15, 2), 4, 3), "."));
         AV15ImpMiles = (short)(NumberUtil.Val( StringUtil.Substring( StringUtil.Str( AV12Importe, 15, 2), 7, 3), "."));
         AV16ImpUnidad = (short)(NumberUtil.Val( StringUtil.Substring( StringUtil.Str( AV12Importe, 15, 2), 10, 3), "."));
         AV17ImpCente = (short)(NumberUtil.Val( StringUtil.Substring( StringUtil.Str( AV12Importe, 15, 2), 14, 2), "."));
         // Before the thousands and millions groups, 1 and 21 use the short forms un and veintiún,
         // so 21000 reads "veintiún mil" and 1000000 reads "un millón".
         AV9DecenasA[11] = "veintiún ";
         AV11Unidades[0] = "un ";
         if ( AV13ImpMilMill > 0 )
         {
            // A group of exactly 1 skips S111 and only gets "mil ", so 1000 reads "mil" rather
            // than "un mil"; the same holds for the thousands of millions.
            if ( AV13ImpMilMill > 1 )
            {
               AV18tresillo = AV13ImpMilMill;
               S111 ();
               if ( returnInSub )
               {
                  cleanup();
                  return;
               }
            }
            AV20letras += "mil ";
         }
         if ( AV14ImpMillon > 0 )
         {
            AV18tresillo = AV14ImpMillon;
            S111 ();
            if ( returnInSub )
            {
               cleanup();
               return;
            }
         }
         // Millions take the singular only when the group is exactly 1 and there are no thousands
         // of millions. The plural follows even when only thousands of millions exist, so
         // 2000000000 reads "dos mil millones".
         if ( ( AV14ImpMillon == 1 ) && ( AV13ImpMilMill == 0 ) )
         {
            AV20letras += "millón ";
         }
         else
         {
            if ( ( AV14ImpMillon > 0 ) || ( AV13ImpMilMill > 0 ) )
            {
               AV20letras += "millones ";
            }
         }
         if ( AV15ImpMiles > 0 )
         {
            if ( AV15ImpMiles > 1 )
            {
               AV18tresillo = AV15ImpMiles;
               S111 ();
               if ( returnInSub )
               {
                  cleanup();
                  return;
               }
            }
            AV20letras += "mil ";
         }
         // The full forms are restored for the units group, so a trailing 21 reads "veintiuno" and
         // a trailing 1 reads "uno".
         AV9DecenasA[11] = "veintiuno ";
         AV11Unidades[0] = "uno ";
         if ( AV16ImpUnidad > 0 )
         {
            AV18tresillo = AV16ImpUnidad;
            S111 ();
            if ( returnInSub )
            {
               cleanup();
               return;
            }
         }
         // If every group was 0, no words were added and the integer part reads "cero"; 0.50 gives
         // "cero con 50/100."
         if ( String.IsNullOrEmpty(StringUtil.RTrim( AV20letras)) )
         {
            AV20letras += "cero ";
         }
         // Cents are written as digits over 100, not as words.
         if ( AV17ImpCente > 0 )
         {
            AV20letras = AV20letras + "con " + StringUtil.Str( AV17ImpCente, 2, 0) + "/100";
         }
         // Trim removes the trailing space left by the last word before the final period is added.
         AV20letras = StringUtil.Trim( AV20letras) + ".";
         cleanup();
      }

      /// <summary>
      /// Appends the words for AV18tresillo, a group from 1 to 999, to AV20letras. It reads the
      /// digits from Str(AV18tresillo, 3, 0), a 3-character right-aligned text in which position 1
      /// is the hundreds digit and positions 2-3 are the last two digits.
      /// </summary>
      protected void S111( )
      {
         /* 'TRESILLO' Routine */
         returnInSub = false;
         // Exactly 100 is "cien" and skips the rest; every other value from 101 to 199 takes
         // "ciento" from the table.
         if ( AV18tresillo == 100 )
         {
            AV20letras += "cien ";
         }
         if ( AV18tresillo > 100 )
         {
            // The hundreds digit indexes Centenas; for 234 the digit is 2, and slot 1 gives
            // "doscientos".
            AV19indice = (short)(NumberUtil.Val( StringUtil.Substring( StringUtil.Str( AV18tresillo, 3, 0), 1, 1), "."));
            AV20letras += AV8Centenas[AV19indice-1];
         }
         if ( ! (AV18tresillo==100) )
         {
            // Last two digits from 10 to 29 map straight into DecenasA: for 115 they are 15, 15 -
            // 9 = 6, and slot 5 gives "quince".
            if ( ( NumberUtil.Val( StringUtil.Substring( StringUtil.Str( AV18tresillo, 3, 0), 2, 2), ".") >= 10 ) && ( NumberUtil.Val( StringUtil.Substring( StringUtil.Str( AV18tresillo, 3, 0), 2, 2), ".") <= 29 ) )
            {
               AV19indice = (short)(NumberUtil.Val( StringUtil.Substring( StringUtil.Str( AV18tresillo, 3, 0), 2, 2), ".")-9);
               AV20letras += AV9DecenasA[AV19indice-1];
            }
            else
            {
               if ( NumberUtil.Val( StringUtil.Substring( StringUtil.Str( AV18tresillo, 3, 0), 2, 2), ".") >= 30 )
               {
                  // From 30 up, the tens digit minus 2 gives the 1-based DecenasB index: for 234
                  // the tens digit 3 gives index 1, slot 0, "treinta".
                  AV19indice = (short)(NumberUtil.Val( StringUtil.Substring( StringUtil.Str( AV18tresillo, 3, 0), 2, 1), ".")-2);
                  AV20letras += AV10DecenasB[AV19indice-1];
               }
               // "y" joins tens and units only when both digits are nonzero, so 34 reads "treinta
               // y cuatro" while 104 reads "ciento cuatro".
               if ( ( NumberUtil.Val( StringUtil.Substring( StringUtil.Str( AV18tresillo, 3, 0), 3, 1), ".") > 0 ) && ( NumberUtil.Val( StringUtil.Substring( StringUtil.Str( AV18tresillo, 3, 0), 2, 1), ".") != 0 ) )
               {
                  AV20letras += "y ";
               }
               // The units digit indexes Unidades, whose slot 0 is "un" or "uno" depending on
               // which group is being spelled.
               if ( NumberUtil.Val( StringUtil.Substring( StringUtil.Str( AV18tresillo, 3, 0), 3, 1), ".") > 0 )
               {
                  AV19indice = (short)(NumberUtil.Val( StringUtil.Substring( StringUtil.Str( AV18tresillo, 3, 0), 3, 1), "."));
                  AV20letras += AV11Unidades[AV19indice-1];
               }
            }
         }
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
         // Allocates the four word tables at their fixed sizes: 9 hundreds, 20 words for 10 to 29,
         // 7 tens and 9 units.
         AV8Centenas = new string [9] ;
         GX_I = 1;
         while ( GX_I <= 9 )
         {
            AV8Centenas[GX_I-1] = "";
            GX_I = GX_I+1 ;
         }
         AV9DecenasA = new string [20] ;
         GX_I = 1;
         while ( GX_I <= 20 )
         {
            AV9DecenasA[GX_I-1] = "";
            GX_I = GX_I+1 ;
         }
         AV10DecenasB = new string [7] ;
         GX_I = 1;
         while ( GX_I <= 7 )
         {
            AV10DecenasB[GX_I-1] = "";
            GX_I = GX_I+1 ;
         }
         AV11Unidades = new string [9] ;
         GX_I = 1;
         while ( GX_I <= 9 )
         {
            AV11Unidades[GX_I-1] = "";
            GX_I = GX_I+1 ;
         }
         context.Gx_err = 0;
      }

      private short AV13ImpMilMill ;
      private short AV14ImpMillon ;
      private short AV15ImpMiles ;
      private short AV16ImpUnidad ;
      private short AV17ImpCente ;
      private short AV18tresillo ;
      private short AV19indice ;
      private int GX_I ;
      private decimal AV12Importe ;
      private string AV20letras ;
      private string[] AV8Centenas ;
      private string[] AV9DecenasA ;
      private string[] AV10DecenasB ;
      private string[] AV11Unidades ;
      private bool returnInSub ;
      private decimal aP0_Importe ;
      private string aP1_letras ;
   }

}
