/*
 * Turns a decimal amount into percentage text by formatting it with the fixed picture "ZZZZZ9.999"
 * (six integer places and three decimals), keeping as many characters as the amount needs for its
 * significant decimals, trimming, and appending "%". Callers run it inline through execute or
 * executeUdp, or queue a fresh instance on the thread pool with executeSubmit.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class peditaporcentaje : GXProcedure {
		public peditaporcentaje( )
		{
			// The parameterless constructor creates its own context, which is why it sets IsMain
			// so that cleanup closes that context's connections.
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("GenteagCarmine");
		}

		public peditaporcentaje( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( ref decimal aP0_cantidad ,
							 ref string aP1_editporce )
		{
			this.AV9cantidad = aP0_cantidad;
			this.AV8editporce = aP1_editporce;
			initialize();
			executePrivate();
			aP0_cantidad=this.AV9cantidad;
			aP1_editporce=this.AV8editporce;
		}

		public string executeUdp( ref decimal aP0_cantidad )
		{
			execute(ref aP0_cantidad, ref aP1_editporce);
			return AV8editporce ;
		}

		public void executeSubmit( ref decimal aP0_cantidad ,
								   ref string aP1_editporce )
		{
			peditaporcentaje objpeditaporcentaje;
			objpeditaporcentaje = new peditaporcentaje();
			objpeditaporcentaje.AV9cantidad = aP0_cantidad;
			objpeditaporcentaje.AV8editporce = aP1_editporce;
			objpeditaporcentaje.context.SetSubmitInitialConfig(context);
			objpeditaporcentaje.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objpeditaporcentaje );
			// These copy-backs run right after the work item is queued, without waiting for the
			// queued instance to finish.
			aP0_cantidad=this.AV9cantidad;
			aP1_editporce=this.AV8editporce;
		}

		void executePrivateCatch( object stateInfo )
		{
			try
			{
				((peditaporcentaje)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("PlanCapacitacion", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// Each test compares the amount with itself rounded to 0, 1 or 2 decimals, and the
			// first match picks how many of the ten formatted characters to keep: 6 for the
			// integer part, 8 for one decimal, 9 for two, or all 10 otherwise.
			if ( AV9cantidad == NumberUtil.Round( AV9cantidad, 0) )
			{
				AV8editporce = StringUtil.Trim( StringUtil.Substring( context.localUtil.Format( AV9cantidad, "ZZZZZ9.999"), 1, 6))+"%";
			}
			else if ( AV9cantidad == NumberUtil.Round( AV9cantidad, 1) )
			{
				// For example, 12.5 formats as "    12.500"; its first 8 characters, "    12.5",
				// trim to "12.5", giving "12.5%".
				AV8editporce = StringUtil.Trim( StringUtil.Substring( context.localUtil.Format( AV9cantidad, "ZZZZZ9.999"), 1, 8))+"%";
			}
			else if ( AV9cantidad == NumberUtil.Round( AV9cantidad, 2) )
			{
				AV8editporce = StringUtil.Trim( StringUtil.Substring( context.localUtil.Format( AV9cantidad, "ZZZZZ9.999"), 1, 9))+"%";
			}
			else
			{
				AV8editporce = StringUtil.Trim( StringUtil.Substring( context.localUtil.Format( AV9cantidad, "ZZZZZ9.999"), 1, 10))+"%";
			}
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
			/* GeneXus formulas. */
			context.Gx_err = 0;
		}

		private decimal AV9cantidad ;
		private string AV8editporce ;
		private decimal aP0_cantidad ;
		private string aP1_editporce ;
	}

}
