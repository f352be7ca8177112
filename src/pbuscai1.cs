/*
 * Looks up one [CargosFu] row by FunId and FunAL and returns one of its twelve FunImp amounts,
 * chosen by the name passed in Remun, together with a label filled in by pparlc. execute stores
 * the inputs in fields, then calls initialize to build the result buffers and the
 * DataStoreProvider, then calls executePrivate to open cursor 0, read at most one row and pick the
 * amount. executeSubmit does the same work on a new instance on a thread-pool thread.
 * pbuscai1__default supplies the SQL and copies each result column into the buffer arrays by
 * position, so the buffer list in initialize and the indices in getResults must stay aligned.
 */
using GeneXus.Utils;
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Metadata;
using GeneXus.Procedure;
using GeneXus.XML;

namespace GeneXus.Programs
{
	public class pbuscai1 : GXProcedure
	{
		/// <summary>
		/// Standalone entry that creates its own context, loads the data stores and sets IsMain, so
		/// cleanup closes the connections when the run ends.
		/// </summary>
		public pbuscai1( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_MASTER = context.GetDataStore( "TELLAVIO_MASTER");
			dsMaster = context.GetDataStore( "Master");
			dsDefault = context.GetDataStore( "Default");
			IsMain = true;
			context.SetDefaultTheme("FennovanCarmine");
		}

		/// <summary>
		/// Used when another procedure, such as psuelre1, makes the call: it shares that caller's
		/// context and leaves IsMain false, so cleanup does not close the caller's connections.
		/// </summary>
		public pbuscai1( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_MASTER = context.GetDataStore( "TELLAVIO_MASTER");
			dsMaster = context.GetDataStore( "Master");
			dsDefault = context.GetDataStore( "Default");
		}

		/// <summary>
		/// Synchronous entry whose outputs start as empty text and zero, so when no row matches,
		/// the caller gets "" and 0.
		/// </summary>
		public void execute( int aP0_FunId ,
							 short aP1_FunAl ,
							 string aP2_Remun ,
							 out string aP3_TxtImpAux ,
							 out decimal aP4_ImpAux )
		{
			this.AV8FunId = aP0_FunId;
			this.AV12FunAl = aP1_FunAl;
			this.AV9Remun = aP2_Remun;
			this.AV10TxtImpAux = "" ;
			this.AV11ImpAux = 0 ;
			// initialize must run before executePrivate because it creates pr_default and the
			// one-element buffers that the cursor fills.
			initialize();
			executePrivate();
			aP3_TxtImpAux=this.AV10TxtImpAux;
			aP4_ImpAux=this.AV11ImpAux;
		}

		/// <summary>
		/// Returns the amount as the function value, while the label still comes back through the
		/// out parameter.
		/// </summary>
		public decimal executeUdp( int aP0_FunId ,
								   short aP1_FunAl ,
								   string aP2_Remun ,
								   out string aP3_TxtImpAux )
		{
			execute(aP0_FunId, aP1_FunAl, aP2_Remun, out aP3_TxtImpAux, out aP4_ImpAux);
			return AV11ImpAux ;
		}

		/// <summary>
		/// Sets up a fresh instance, seeds its context from this one through
		/// SetSubmitInitialConfig, and queues it on the thread pool. It returns without waiting for
		/// that work, and the outputs are copied from this instance's fields, not from the queued
		/// instance.
		/// </summary>
		public void executeSubmit( int aP0_FunId ,
								   short aP1_FunAl ,
								   string aP2_Remun ,
								   out string aP3_TxtImpAux ,
								   out decimal aP4_ImpAux )
		{
			pbuscai1 objpbuscai1;
			objpbuscai1 = new pbuscai1();
			objpbuscai1.AV8FunId = aP0_FunId;
			objpbuscai1.AV12FunAl = aP1_FunAl;
			objpbuscai1.AV9Remun = aP2_Remun;
			objpbuscai1.AV10TxtImpAux = "" ;
			objpbuscai1.AV11ImpAux = 0 ;
			objpbuscai1.context.SetSubmitInitialConfig(context);
			objpbuscai1.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpbuscai1);
			aP3_TxtImpAux=this.AV10TxtImpAux;
			aP4_ImpAux=this.AV11ImpAux;
		}

		/// <summary>
		/// Thread-pool callback that logs any exception under the "PlanCapacitacion" event-log
		/// source and then rethrows it.
		/// </summary>
		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pbuscai1)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("PlanCapacitacion", e);
				throw;
			}
		}

		/// <summary>
		/// Opens cursor 0 with FunId and FunAl in the order its parameters are declared, reads the
		/// first row, and takes the amount named by AV9Remun.
		/// </summary>
		void executePrivate( )
		{
			AV11ImpAux = 0 ;
			/* Using cursor P005E2 */
			pr_default.execute(0, new Object[] {AV8FunId, AV12FunAl});
			// The break at the end of the body means at most one row is processed. When the first
			// read already reports status 101, the body is skipped and both outputs keep their
			// initial "" and 0.
			while ( (pr_default.getStatus(0) != 101) )
			{
				A82FunAL = P005E2_A82FunAL[0] ;
				A81FunId = P005E2_A81FunId[0] ;
				A133FunImp1 = P005E2_A133FunImp1[0] ;
				n133FunImp1 = P005E2_n133FunImp1[0] ;
				A134FunImp2 = P005E2_A134FunImp2[0] ;
				n134FunImp2 = P005E2_n134FunImp2[0] ;
				A135FunImp3 = P005E2_A135FunImp3[0] ;
				n135FunImp3 = P005E2_n135FunImp3[0] ;
				A136FunImp4 = P005E2_A136FunImp4[0] ;
				n136FunImp4 = P005E2_n136FunImp4[0] ;
				A137FunImp5 = P005E2_A137FunImp5[0] ;
				n137FunImp5 = P005E2_n137FunImp5[0] ;
				A138FunImp6 = P005E2_A138FunImp6[0] ;
				n138FunImp6 = P005E2_n138FunImp6[0] ;
				A139FunImp7 = P005E2_A139FunImp7[0] ;
				n139FunImp7 = P005E2_n139FunImp7[0] ;
				A140FunImp8 = P005E2_A140FunImp8[0] ;
				n140FunImp8 = P005E2_n140FunImp8[0] ;
				A141FunImp9 = P005E2_A141FunImp9[0] ;
				n141FunImp9 = P005E2_n141FunImp9[0] ;
				A142FunImp10 = P005E2_A142FunImp10[0] ;
				n142FunImp10 = P005E2_n142FunImp10[0] ;
				A143FunImp11 = P005E2_A143FunImp11[0] ;
				n143FunImp11 = P005E2_n143FunImp11[0] ;
				A144FunImp12 = P005E2_A144FunImp12[0] ;
				n144FunImp12 = P005E2_n144FunImp12[0] ;
				// At most one of the twelve branches matches. For example, AV9Remun "FunImp3" with
				// FunImp3 = 150.50 sets AV11ImpAux to 150.50 and fills AV10TxtImpAux through
				// pparlc with "funciona" and "Imp3". If the chosen amount is 0, or the name
				// matches none of FunImp1 to FunImp12, this block sets nothing.
				if ( StringUtil.StrCmp(AV9Remun, "FunImp1") == 0 )
				{
					if ( 0 != A133FunImp1 )
					{
						GXt_char1 = "funciona";
						GXt_char2 = "Imp1";
						GXt_int3 = 0;
						// The arguments are passed by ref, so the scratch fields GXt_char1,
						// GXt_char2 and GXt_int3 are assigned again before every call. The later
						// branches swap which scratch string carries which value.
						new pparlc(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV10TxtImpAux) ;
						AV11ImpAux = A133FunImp1 ;
					}
				}
				else if ( StringUtil.StrCmp(AV9Remun, "FunImp2") == 0 )
				{
					if ( 0 != A134FunImp2 )
					{
						GXt_char2 = "funciona";
						GXt_char1 = "Imp2";
						GXt_int3 = 0;
						new pparlc(context ).execute( ref  GXt_char2, ref  GXt_char1, ref  GXt_int3, ref  AV10TxtImpAux) ;
						AV11ImpAux = A134FunImp2 ;
					}
				}
				else if ( StringUtil.StrCmp(AV9Remun, "FunImp3") == 0 )
				{
					if ( 0 != A135FunImp3 )
					{
						GXt_char2 = "funciona";
						GXt_char1 = "Imp3";
						GXt_int3 = 0;
						new pparlc(context ).execute( ref  GXt_char2, ref  GXt_char1, ref  GXt_int3, ref  AV10TxtImpAux) ;
						AV11ImpAux = A135FunImp3 ;
					}
				}
				else if ( StringUtil.StrCmp(AV9Remun, "FunImp4") == 0 )
				{
					if ( 0 != A136FunImp4 )
					{
						GXt_char2 = "funciona";
						GXt_char1 = "Imp4";
						GXt_int3 = 0;
						new pparlc(context ).execute( ref  GXt_char2, ref  GXt_char1, ref  GXt_int3, ref  AV10TxtImpAux) ;
						AV11ImpAux = A136FunImp4 ;
					}
				}
				else if ( StringUtil.StrCmp(AV9Remun, "FunImp5") == 0 )
				{
					if ( 0 != A137FunImp5 )
					{
						GXt_char2 = "funciona";
						GXt_char1 = "Imp5";
						GXt_int3 = 0;
						new pparlc(context ).execute( ref  GXt_char2, ref  GXt_char1, ref  GXt_int3, ref  AV10TxtImpAux) ;
						AV11ImpAux = A137FunImp5 ;
					}
				}
				else if ( StringUtil.StrCmp(AV9Remun, "FunImp6") == 0 )
				{
					if ( 0 != A138FunImp6 )
					{
						GXt_char2 = "funciona";
						GXt_char1 = "Imp6";
						GXt_int3 = 0;
						new pparlc(context ).execute( ref  GXt_char2, ref  GXt_char1, ref  GXt_int3, ref  AV10TxtImpAux) ;
						AV11ImpAux = A138FunImp6 ;
					}
				}
				else if ( StringUtil.StrCmp(AV9Remun, "FunImp7") == 0 )
				{
					if ( 0 != A139FunImp7 )
					{
						GXt_char2 = "funciona";
						GXt_char1 = "Imp7";
						GXt_int3 = 0;
						new pparlc(context ).execute( ref  GXt_char2, ref  GXt_char1, ref  GXt_int3, ref  AV10TxtImpAux) ;
						AV11ImpAux = A139FunImp7 ;
					}
				}
				else if ( StringUtil.StrCmp(AV9Remun, "FunImp8") == 0 )
				{
					if ( 0 != A140FunImp8 )
					{
						GXt_char2 = "funciona";
						GXt_char1 = "Imp8";
						GXt_int3 = 0;
						new pparlc(context ).execute( ref  GXt_char2, ref  GXt_char1, ref  GXt_int3, ref  AV10TxtImpAux) ;
						AV11ImpAux = A140FunImp8 ;
					}
				}
				else if ( StringUtil.StrCmp(AV9Remun, "FunImp9") == 0 )
				{
					if ( 0 != A141FunImp9 )
					{
						GXt_char2 = "funciona";
						GXt_char1 = "Imp9";
						GXt_int3 = 0;
						new pparlc(context ).execute( ref  GXt_char2, ref  GXt_char1, ref  GXt_int3, ref  AV10TxtImpAux) ;
						AV11ImpAux = A141FunImp9 ;
					}
				}
				else if ( StringUtil.StrCmp(AV9Remun, "FunImp10") == 0 )
				{
					if ( 0 != A142FunImp10 )
					{
						GXt_char2 = "funciona";
						GXt_char1 = "Imp10";
						GXt_int3 = 0;
						new pparlc(context ).execute( ref  GXt_char2, ref  GXt_char1, ref  GXt_int3, ref  AV10TxtImpAux) ;
						AV11ImpAux = A142FunImp10 ;
					}
				}
				else if ( StringUtil.StrCmp(AV9Remun, "FunImp11") == 0 )
				{
					if ( 0 != A143FunImp11 )
					{
						GXt_char2 = "funciona";
						GXt_char1 = "Imp11";
						GXt_int3 = 0;
						new pparlc(context ).execute( ref  GXt_char2, ref  GXt_char1, ref  GXt_int3, ref  AV10TxtImpAux) ;
						AV11ImpAux = A143FunImp11 ;
					}
				}
				else if ( StringUtil.StrCmp(AV9Remun, "FunImp12") == 0 )
				{
					if ( 0 != A144FunImp12 )
					{
						GXt_char2 = "funciona";
						GXt_char1 = "Imp12";
						GXt_int3 = 0;
						new pparlc(context ).execute( ref  GXt_char2, ref  GXt_char1, ref  GXt_int3, ref  AV10TxtImpAux) ;
						AV11ImpAux = A144FunImp12 ;
					}
				}
				// Runs whenever a row was read, even when no branch set a value, so a zero or
				// unmatched amount yields ":" with 0. psuelre1 checks the zero amount and clears
				// this text before its next attempt.
				AV10TxtImpAux = AV10TxtImpAux + ":";
				/* Exiting from a For First loop. */
				break;
			}
			// Closes cursor 0 on both paths, whether or not a row was found, before cleanup runs.
			pr_default.close(0);
			cleanup();
		}

		/// <summary>
		/// Closes the database connections only for a standalone instance; when the context is
		/// shared with a caller, they stay open for that caller.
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

		protected void CloseOpenCursors()
		{
		}

		/// <summary>
		/// Each result buffer is a one-element array that receives the current row. The Object[]
		/// passed to DataStoreProvider lists these buffers in exactly the order getResults indexes
		/// buf, so adding or moving a column means changing both.
		/// </summary>
		public override void initialize( )
		{
			AV10TxtImpAux = "";
			scmdbuf = "";
			P005E2_A82FunAL = new short[1] ;
			P005E2_A81FunId = new int[1] ;
			P005E2_A133FunImp1 = new decimal[1] ;
			P005E2_n133FunImp1 = new bool[] {false} ;
			P005E2_A134FunImp2 = new decimal[1] ;
			P005E2_n134FunImp2 = new bool[] {false} ;
			P005E2_A135FunImp3 = new decimal[1] ;
			P005E2_n135FunImp3 = new bool[] {false} ;
			P005E2_A136FunImp4 = new decimal[1] ;
			P005E2_n136FunImp4 = new bool[] {false} ;
			P005E2_A137FunImp5 = new decimal[1] ;
			P005E2_n137FunImp5 = new bool[] {false} ;
			P005E2_A138FunImp6 = new decimal[1] ;
			P005E2_n138FunImp6 = new bool[] {false} ;
			P005E2_A139FunImp7 = new decimal[1] ;
			P005E2_n139FunImp7 = new bool[] {false} ;
			P005E2_A140FunImp8 = new decimal[1] ;
			P005E2_n140FunImp8 = new bool[] {false} ;
			P005E2_A141FunImp9 = new decimal[1] ;
			P005E2_n141FunImp9 = new bool[] {false} ;
			P005E2_A142FunImp10 = new decimal[1] ;
			P005E2_n142FunImp10 = new bool[] {false} ;
			P005E2_A143FunImp11 = new decimal[1] ;
			P005E2_n143FunImp11 = new bool[] {false} ;
			P005E2_A144FunImp12 = new decimal[1] ;
			P005E2_n144FunImp12 = new bool[] {false} ;
			GXt_char2 = "";
			GXt_char1 = "";
			pr_default = new DataStoreProvider(context, new pbuscai1__default(),
				new Object[][] {
					new Object[] {
					P005E2_A82FunAL, P005E2_A81FunId, P005E2_A133FunImp1, P005E2_n133FunImp1, P005E2_A134FunImp2, P005E2_n134FunImp2, P005E2_A135FunImp3, P005E2_n135FunImp3, P005E2_A136FunImp4, P005E2_n136FunImp4,
					P005E2_A137FunImp5, P005E2_n137FunImp5, P005E2_A138FunImp6, P005E2_n138FunImp6, P005E2_A139FunImp7, P005E2_n139FunImp7, P005E2_A140FunImp8, P005E2_n140FunImp8, P005E2_A141FunImp9, P005E2_n141FunImp9,
					P005E2_A142FunImp10, P005E2_n142FunImp10, P005E2_A143FunImp11, P005E2_n143FunImp11, P005E2_A144FunImp12, P005E2_n144FunImp12
					}
				}
			);
			/* GeneXus formulas. */
			context.Gx_err = 0;
		}

		private short AV12FunAl ;
		private short A82FunAL ;
		private short GXt_int3 ;
		private int AV8FunId ;
		private int A81FunId ;
		private decimal AV11ImpAux ;
		private decimal A133FunImp1 ;
		private decimal A134FunImp2 ;
		private decimal A135FunImp3 ;
		private decimal A136FunImp4 ;
		private decimal A137FunImp5 ;
		private decimal A138FunImp6 ;
		private decimal A139FunImp7 ;
		private decimal A140FunImp8 ;
		private decimal A141FunImp9 ;
		private decimal A142FunImp10 ;
		private decimal A143FunImp11 ;
		private decimal A144FunImp12 ;
		private string AV9Remun ;
		private string AV10TxtImpAux ;
		private string scmdbuf ;
		private string GXt_char2 ;
		private string GXt_char1 ;
		/// <summary>
		/// Null indicators for the twelve amounts, filled from wasNull; the branches in
		/// executePrivate test only the amounts themselves.
		/// </summary>
		private bool n133FunImp1 ;
		private bool n134FunImp2 ;
		private bool n135FunImp3 ;
		private bool n136FunImp4 ;
		private bool n137FunImp5 ;
		private bool n138FunImp6 ;
		private bool n139FunImp7 ;
		private bool n140FunImp8 ;
		private bool n141FunImp9 ;
		private bool n142FunImp10 ;
		private bool n143FunImp11 ;
		private bool n144FunImp12 ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private IDataStoreProvider pr_default ;
		/// <summary>
		/// Buffers shared with the data store provider: getResults writes element 0 of each, and
		/// executePrivate copies it out after the fetch.
		/// </summary>
		private short[] P005E2_A82FunAL ;
		private int[] P005E2_A81FunId ;
		private decimal[] P005E2_A133FunImp1 ;
		private bool[] P005E2_n133FunImp1 ;
		private decimal[] P005E2_A134FunImp2 ;
		private bool[] P005E2_n134FunImp2 ;
		private decimal[] P005E2_A135FunImp3 ;
		private bool[] P005E2_n135FunImp3 ;
		private decimal[] P005E2_A136FunImp4 ;
		private bool[] P005E2_n136FunImp4 ;
		private decimal[] P005E2_A137FunImp5 ;
		private bool[] P005E2_n137FunImp5 ;
		private decimal[] P005E2_A138FunImp6 ;
		private bool[] P005E2_n138FunImp6 ;
		private decimal[] P005E2_A139FunImp7 ;
		private bool[] P005E2_n139FunImp7 ;
		private decimal[] P005E2_A140FunImp8 ;
		private bool[] P005E2_n140FunImp8 ;
		private decimal[] P005E2_A141FunImp9 ;
		private bool[] P005E2_n141FunImp9 ;
		private decimal[] P005E2_A142FunImp10 ;
		private bool[] P005E2_n142FunImp10 ;
		private decimal[] P005E2_A143FunImp11 ;
		private bool[] P005E2_n143FunImp11 ;
		private decimal[] P005E2_A144FunImp12 ;
		private bool[] P005E2_n144FunImp12 ;
		private string aP3_TxtImpAux ;
		private decimal aP4_ImpAux ;
	}

	/// <summary>
	/// Supplies the SQL text and the column-to-buffer mapping for the single cursor that pbuscai1
	/// uses.
	/// </summary>
	public class pbuscai1__default : DataStoreHelperBase, IDataStoreHelper
	{
		/// <summary>
		/// Returns a single ForEachCursor built from def[0]. Its position 0 is the cursor number
		/// that executePrivate passes to execute, getStatus and close.
		/// </summary>
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				new ForEachCursor(def[0])
			};
		}

		/// <summary>
		/// Static, so the cursor definitions are built once and then shared by all instances.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			 {
				 // Parameters are declared in the order their values are passed to execute(0,
				 // ...): FunId as a 32-bit integer, then FunAl as a 16-bit integer.
				 Object[] prmP005E2;
				 prmP005E2 = new Object[] {
				new ParDef("@AV8FunId",GXType.Int32,9,0) ,
				new ParDef("@AV12FunAl",GXType.Int16,4,0)
				};
				// Selects rows matching both parameters from [CargosFu] with NOLOCK, which lets
				// the read see uncommitted data. Because executePrivate keeps only the first row,
				// the ORDER BY decides which row wins when more than one matches.
				def= new CursorDef[] {
					new CursorDef("P005E2", "SELECT [FunAL], [FunId], [FunImp1], [FunImp2], [FunImp3], [FunImp4], [FunImp5], [FunImp6], [FunImp7], [FunImp8], [FunImp9], [FunImp10], [FunImp11], [FunImp12] FROM [CargosFu] WITH (NOLOCK) WHERE [FunId] = @AV8FunId and [FunAL] = @AV12FunAl ORDER BY [FunId], [FunAL] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP005E2, 1,GxCacheFrequency.OFF ,true,true )
				};
			}
		}

		public void getResults( int cursor ,
								IFieldGetter rslt ,
								Object[] buf )
		{
			switch ( cursor )
			{
					// Column numbers are 1-based: column 1 (FunAL) goes to buf[0] and column 2
					// (FunId) to buf[1]. FunImp n is column n + 2 and goes to buf[2n], with its
					// null flag in buf[2n + 1]; for example, FunImp3 is column 5, stored in buf[6]
					// with its flag in buf[7].
					case 0 :
					((short[]) buf[0])[0] = rslt.getShort(1);
					((int[]) buf[1])[0] = rslt.getInt(2);
					((decimal[]) buf[2])[0] = rslt.getDecimal(3);
					((bool[]) buf[3])[0] = rslt.wasNull(3);
					((decimal[]) buf[4])[0] = rslt.getDecimal(4);
					((bool[]) buf[5])[0] = rslt.wasNull(4);
					((decimal[]) buf[6])[0] = rslt.getDecimal(5);
					((bool[]) buf[7])[0] = rslt.wasNull(5);
					((decimal[]) buf[8])[0] = rslt.getDecimal(6);
					((bool[]) buf[9])[0] = rslt.wasNull(6);
					((decimal[]) buf[10])[0] = rslt.getDecimal(7);
					((bool[]) buf[11])[0] = rslt.wasNull(7);
					((decimal[]) buf[12])[0] = rslt.getDecimal(8);
					((bool[]) buf[13])[0] = rslt.wasNull(8);
					((decimal[]) buf[14])[0] = rslt.getDecimal(9);
					((bool[]) buf[15])[0] = rslt.wasNull(9);
					((decimal[]) buf[16])[0] = rslt.getDecimal(10);
					((bool[]) buf[17])[0] = rslt.wasNull(10);
					((decimal[]) buf[18])[0] = rslt.getDecimal(11);
					((bool[]) buf[19])[0] = rslt.wasNull(11);
					((decimal[]) buf[20])[0] = rslt.getDecimal(12);
					((bool[]) buf[21])[0] = rslt.wasNull(12);
					((decimal[]) buf[22])[0] = rslt.getDecimal(13);
					((bool[]) buf[23])[0] = rslt.wasNull(13);
					((decimal[]) buf[24])[0] = rslt.getDecimal(14);
					((bool[]) buf[25])[0] = rslt.wasNull(14);
					return;
			}
		}

		public pbuscai1__default( ) : base()
		{ }
	}

}
