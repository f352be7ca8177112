/*
 * Works out one amount and its label for FunId and FunAl by trying four sources in turn and
 * stopping at the first nonzero result. The order is pbuscai1 with Remun1, pbuscai1 with Remun2,
 * pbuscabasico with BasId1, then pbuscabasico with BasId2, with both base lookups also keyed by
 * FunCarId. Each lookup shares this procedure's context. executePrivate never changes the ref
 * inputs, so callers get them back exactly as they passed them.
 */
using GeneXus.Utils;
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Metadata;
using GeneXus.Procedure;
using GeneXus.XML;

namespace GeneXus.Programs
{
	public class psuelre1 : GXProcedure
	{
		public psuelre1( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("FennovanCarmine");
		}

		/// <summary>
		/// Used by a calling procedure: shares the caller's context and leaves IsMain false, so
		/// cleanup leaves the connections open.
		/// </summary>
		public psuelre1( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( ref int aP0_LFunId ,
							 ref short aP1_FunAl ,
							 ref short aP2_FunCarId ,
							 ref string aP3_Remun1 ,
							 ref string aP4_Remun2 ,
							 ref short aP5_BasId1 ,
							 ref short aP6_BasId2 ,
							 out decimal aP7_ImpAux ,
							 out string aP8_TxtImpAux )
		{
			this.AV14LFunId = aP0_LFunId;
			this.AV18FunAl = aP1_FunAl;
			this.AV12FunCarId = aP2_FunCarId;
			this.AV15Remun1 = aP3_Remun1;
			this.AV16Remun2 = aP4_Remun2;
			this.AV9BasId1 = aP5_BasId1;
			this.AV10BasId2 = aP6_BasId2;
			this.AV13ImpAux = 0 ;
			this.AV17TxtImpAux = "" ;
			initialize();
			executePrivate();
			aP0_LFunId=this.AV14LFunId;
			aP1_FunAl=this.AV18FunAl;
			aP2_FunCarId=this.AV12FunCarId;
			aP3_Remun1=this.AV15Remun1;
			aP4_Remun2=this.AV16Remun2;
			aP5_BasId1=this.AV9BasId1;
			aP6_BasId2=this.AV10BasId2;
			aP7_ImpAux=this.AV13ImpAux;
			aP8_TxtImpAux=this.AV17TxtImpAux;
		}

		/// <summary>
		/// Returns the label as the function value, while the amount comes back through the out
		/// parameter.
		/// </summary>
		public string executeUdp( ref int aP0_LFunId ,
								  ref short aP1_FunAl ,
								  ref short aP2_FunCarId ,
								  ref string aP3_Remun1 ,
								  ref string aP4_Remun2 ,
								  ref short aP5_BasId1 ,
								  ref short aP6_BasId2 ,
								  out decimal aP7_ImpAux )
		{
			execute(ref aP0_LFunId, ref aP1_FunAl, ref aP2_FunCarId, ref aP3_Remun1, ref aP4_Remun2, ref aP5_BasId1, ref aP6_BasId2, out aP7_ImpAux, out aP8_TxtImpAux);
			return AV17TxtImpAux ;
		}

		/// <summary>
		/// Queues the work on a new instance on a thread-pool thread and returns at once. The out
		/// values are copied from this instance's fields.
		/// </summary>
		public void executeSubmit( ref int aP0_LFunId ,
								   ref short aP1_FunAl ,
								   ref short aP2_FunCarId ,
								   ref string aP3_Remun1 ,
								   ref string aP4_Remun2 ,
								   ref short aP5_BasId1 ,
								   ref short aP6_BasId2 ,
								   out decimal aP7_ImpAux ,
								   out string aP8_TxtImpAux )
		{
			psuelre1 objpsuelre1;
			objpsuelre1 = new psuelre1();
			objpsuelre1.AV14LFunId = aP0_LFunId;
			objpsuelre1.AV18FunAl = aP1_FunAl;
			objpsuelre1.AV12FunCarId = aP2_FunCarId;
			objpsuelre1.AV15Remun1 = aP3_Remun1;
			objpsuelre1.AV16Remun2 = aP4_Remun2;
			objpsuelre1.AV9BasId1 = aP5_BasId1;
			objpsuelre1.AV10BasId2 = aP6_BasId2;
			objpsuelre1.AV13ImpAux = 0 ;
			objpsuelre1.AV17TxtImpAux = "" ;
			objpsuelre1.context.SetSubmitInitialConfig(context);
			objpsuelre1.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpsuelre1);
			aP0_LFunId=this.AV14LFunId;
			aP1_FunAl=this.AV18FunAl;
			aP2_FunCarId=this.AV12FunCarId;
			aP3_Remun1=this.AV15Remun1;
			aP4_Remun2=this.AV16Remun2;
			aP5_BasId1=this.AV9BasId1;
			aP6_BasId2=this.AV10BasId2;
			aP7_ImpAux=this.AV13ImpAux;
			aP8_TxtImpAux=this.AV17TxtImpAux;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((psuelre1)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("PlanCapacitacion", e);
				throw;
			}
		}

		void executePrivate( )
		{
			AV17TxtImpAux = "";
			AV13ImpAux = 0 ;
			// The name is trimmed with RTrim first, so one made only of spaces counts as empty and
			// skips the lookup.
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV15Remun1)) )
			{
				new pbuscai1(context ).execute(  AV14LFunId,  AV18FunAl,  AV15Remun1, out  AV17TxtImpAux, out  AV13ImpAux) ;
			}
			if ( AV13ImpAux == 0 )
			{
				// Cleared because pbuscai1 returns ":" even when the amount is zero, for example
				// Remun1 "FunImp2" on a row where FunImp2 is 0. Without this reset, the colon
				// would carry into the next attempt or the final result.
				AV17TxtImpAux = "";
				if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV16Remun2)) )
				{
					new pbuscai1(context ).execute(  AV14LFunId,  AV18FunAl,  AV16Remun2, out  AV17TxtImpAux, out  AV13ImpAux) ;
				}
			}
			if ( AV13ImpAux == 0 )
			{
				AV17TxtImpAux = "";
				AV8BasDesc = "";
				AV11BasImp = 0 ;
				// A zero id skips the call, which leaves AV11BasImp at 0 so the next fallback
				// runs.
				if ( ( 0 != AV9BasId1 ) )
				{
					new pbuscabasico(context ).execute(  AV9BasId1,  AV12FunCarId, out  AV8BasDesc, out  AV11BasImp) ;
				}
				if ( AV11BasImp != 0 )
				{
					// Only base amounts are rounded to two decimals and have their description cut
					// to a 20-character substring starting at position 1; amounts from pbuscai1
					// are returned as read. For example, a base amount of 1234.567 becomes
					// 1234.57.
					AV17TxtImpAux = StringUtil.Substring( AV8BasDesc, 1, 20);
					AV13ImpAux = NumberUtil.Round( AV11BasImp, 2);
				}
				if ( AV13ImpAux == 0 )
				{
					AV17TxtImpAux = "";
					// Reset so that values left by the BasId1 lookup cannot carry into the BasId2
					// result.
					AV8BasDesc = "";
					AV11BasImp = 0 ;
					if ( ( 0 != AV10BasId2 ) )
					{
						new pbuscabasico(context ).execute(  AV10BasId2,  AV12FunCarId, out  AV8BasDesc, out  AV11BasImp) ;
					}
					if ( AV11BasImp != 0 )
					{
						AV17TxtImpAux = StringUtil.Substring( AV8BasDesc, 1, 20);
						AV13ImpAux = NumberUtil.Round( AV11BasImp, 2);
					}
				}
			}
			// Reached on every path, since all four attempts sit in this method and nothing
			// returns early.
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

		protected void CloseOpenCursors()
		{
		}

		public override void initialize( )
		{
			AV17TxtImpAux = "";
			AV8BasDesc = "";
			/* GeneXus formulas. */
			context.Gx_err = 0;
		}

		private short AV18FunAl ;
		private short AV12FunCarId ;
		private short AV9BasId1 ;
		private short AV10BasId2 ;
		private int AV14LFunId ;
		private decimal AV13ImpAux ;
		private decimal AV11BasImp ;
		private string AV15Remun1 ;
		private string AV16Remun2 ;
		private string AV17TxtImpAux ;
		private string AV8BasDesc ;
		private int aP0_LFunId ;
		private short aP1_FunAl ;
		private short aP2_FunCarId ;
		private string aP3_Remun1 ;
		private string aP4_Remun2 ;
		private short aP5_BasId1 ;
		private short aP6_BasId2 ;
		private decimal aP7_ImpAux ;
		private string aP8_TxtImpAux ;
	}

}
