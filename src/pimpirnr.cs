/*
 * For one FunId and an inclusive date range, adds up part of each history line's amount, weighted
 * by a percentage stored with the line's concept and by a rate from a caller-supplied table.
 * pimpirnr runs cursor P002A2, defined in pimpirnr__default, which joins HisLinea with TipoLiq and
 * HisConcep. initialize registers one-element arrays that getResults overwrites for every fetched
 * row, and executePrivate copies them into fields and accumulates the total. The sum comes back
 * through the out parameter of execute, or as the return value of executeUdp.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class pimpirnr : GXProcedure {
		public pimpirnr() {
			context = new GxContext();
			DataStoreUtil.LoadDataStores( context);
			// Both constructors fetch the same three data stores, so the instance has them
			// whichever way it is built.
			dsSAICO_MASTER = context.GetDataStore("SAICO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("GenteagCarmine");
		}

		public pimpirnr( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsSAICO_MASTER = context.GetDataStore("SAICO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( int aP0_FunId ,
							 DateTime aP1_FecIni ,
							 DateTime aP2_FecFin ,
							 ref decimal[][] aP3_ImponIRNR ,
							 out decimal aP4_AcuIRNR )
		{
			this.AV11FunId = aP0_FunId;
			this.AV8FecIni = aP1_FecIni;
			this.AV9FecFin = aP2_FecFin;
			// The table is only read by executePrivate and is handed back unchanged through the
			// ref parameter.
			this.AV12ImponIRNR = aP3_ImponIRNR;
			this.AV10AcuIRNR = 0 ;
			initialize();
			executePrivate();
			aP3_ImponIRNR=this.AV12ImponIRNR;
			aP4_AcuIRNR=this.AV10AcuIRNR;
		}

		public decimal executeUdp( int aP0_FunId ,
								   DateTime aP1_FecIni ,
								   DateTime aP2_FecFin ,
								   ref decimal[][] aP3_ImponIRNR )
		{
			execute(aP0_FunId, aP1_FecIni, aP2_FecFin, ref aP3_ImponIRNR, out aP4_AcuIRNR);
			return AV10AcuIRNR ;
		}

		public void executeSubmit( int aP0_FunId ,
								   DateTime aP1_FecIni ,
								   DateTime aP2_FecFin ,
								   ref decimal[][] aP3_ImponIRNR ,
								   out decimal aP4_AcuIRNR )
		{
			pimpirnr objpimpirnr;
			objpimpirnr = new pimpirnr();
			objpimpirnr.AV11FunId = aP0_FunId;
			objpimpirnr.AV8FecIni = aP1_FecIni;
			objpimpirnr.AV9FecFin = aP2_FecFin;
			objpimpirnr.AV12ImponIRNR = aP3_ImponIRNR;
			objpimpirnr.AV10AcuIRNR = 0 ;
			objpimpirnr.context.SetSubmitInitialConfig(context);
			objpimpirnr.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objpimpirnr );
			aP3_ImponIRNR=this.AV12ImponIRNR;
			aP4_AcuIRNR=this.AV10AcuIRNR;
		}

		void executePrivateCatch( object stateInfo )
		{
			try
			{
				((pimpirnr)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("PlanCapacitacion", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// The total is reset at the start of every run, whichever entry point started it.
			AV10AcuIRNR = 0 ;
			/* Using cursor P002A2 */
			pr_default.execute(0, new Object[] {AV11FunId, AV8FecIni, AV9FecFin});
			// Status 101 ends the loop once no further row is fetched; each readNext refills index
			// 0 of the P002A2_ arrays.
			while ( (pr_default.getStatus(0) != 101) )
			{
				A12TLId = P002A2_A12TLId[0];
				A573HConId = P002A2_A573HConId[0];
				A898TLAdelanto = P002A2_A898TLAdelanto[0];
				n898TLAdelanto = P002A2_n898TLAdelanto[0];
				A567HPLFch = P002A2_A567HPLFch[0];
				A81FunId = P002A2_A81FunId[0];
				A594HAporId = P002A2_A594HAporId[0];
				n594HAporId = P002A2_n594HAporId[0];
				A590HConPorGra = P002A2_A590HConPorGra[0];
				n590HConPorGra = P002A2_n590HConPorGra[0];
				A577HMovImp = P002A2_A577HMovImp[0];
				A568HCorLiq = P002A2_A568HCorLiq[0];
				A569HCorLin = P002A2_A569HCorLin[0];
				A898TLAdelanto = P002A2_A898TLAdelanto[0];
				n898TLAdelanto = P002A2_n898TLAdelanto[0];
				A594HAporId = P002A2_A594HAporId[0];
				n594HAporId = P002A2_n594HAporId[0];
				A590HConPorGra = P002A2_A590HConPorGra[0];
				n590HConPorGra = P002A2_n590HConPorGra[0];
				// Rows whose HAporId is zero or negative add nothing. A positive HAporId selects
				// row HAporId-1 of the table, so the table needs at least HAporId rows, each with
				// at least two columns.
				if ( A594HAporId > 0 )
				{
					// Column 0 of the table row acts as a switch: only the value 1 lets the line
					// count. Column 1 holds the rate as a percentage.
					if ( AV12ImponIRNR[A594HAporId-1][0] == 1 )
					{
						// For example, HMovImp 1000, HConPorGra 50 and a rate of 10 give
						// 1000*50/100 = 500, then 500*10/100 = 50.00. Each line is rounded to two
						// decimals before it is added, so the total is a sum of rounded parts.
						AV10AcuIRNR = AV10AcuIRNR+NumberUtil.Round( A577HMovImp*A590HConPorGra/ 100*(AV12ImponIRNR[A594HAporId-1][1]/ 100), 2);
					}
				}
				pr_default.readNext(0);
			}
			// The cursor is closed before cleanup, which may close the connections.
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
			scmdbuf = "";
			// Each buffer holds a single element, because the provider writes the current row into
			// index 0 on every fetch.
			P002A2_A12TLId = new string[] {""} ;
			P002A2_A573HConId = new short[1] ;
			P002A2_A898TLAdelanto = new string[] {""} ;
			P002A2_n898TLAdelanto = new bool[] {false} ;
			P002A2_A567HPLFch = new DateTime[] {DateTime.MinValue} ;
			P002A2_A81FunId = new int[1] ;
			P002A2_A594HAporId = new short[1] ;
			P002A2_n594HAporId = new bool[] {false} ;
			P002A2_A590HConPorGra = new decimal[1] ;
			P002A2_n590HConPorGra = new bool[] {false} ;
			P002A2_A577HMovImp = new decimal[1] ;
			P002A2_A568HCorLiq = new int[1] ;
			P002A2_A569HCorLin = new short[1] ;
			A12TLId = "";
			A898TLAdelanto = "";
			A567HPLFch = DateTime.MinValue;
			// getResults writes to these arrays by position in this list, so reordering or adding
			// one means changing getResults as well.
			pr_default = new DataStoreProvider(context, new pimpirnr__default(),
				new Object[][] {
					new Object[] {
					P002A2_A12TLId, P002A2_A573HConId, P002A2_A898TLAdelanto, P002A2_n898TLAdelanto, P002A2_A567HPLFch, P002A2_A81FunId, P002A2_A594HAporId, P002A2_n594HAporId, P002A2_A590HConPorGra, P002A2_n590HConPorGra,
					P002A2_A577HMovImp, P002A2_A568HCorLiq, P002A2_A569HCorLin
					}
				}
			);
			/* GeneXus formulas. */
			context.Gx_err = 0;
		}

		private short A573HConId ;
		private short A594HAporId ;
		private short A569HCorLin ;
		private int AV11FunId ;
		private int A81FunId ;
		private int A568HCorLiq ;
		private decimal[][] AV12ImponIRNR ;
		private decimal AV10AcuIRNR ;
		private decimal A590HConPorGra ;
		private decimal A577HMovImp ;
		private string scmdbuf ;
		private string A12TLId ;
		private string A898TLAdelanto ;
		private DateTime AV8FecIni ;
		private DateTime AV9FecFin ;
		private DateTime A567HPLFch ;
		private bool n898TLAdelanto ;
		private bool n594HAporId ;
		private bool n590HConPorGra ;
		private IGxDataStore dsSAICO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private decimal[][] aP3_ImponIRNR ;
		private IDataStoreProvider pr_default ;
		private string[] P002A2_A12TLId ;
		private short[] P002A2_A573HConId ;
		private string[] P002A2_A898TLAdelanto ;
		private bool[] P002A2_n898TLAdelanto ;
		private DateTime[] P002A2_A567HPLFch ;
		private int[] P002A2_A81FunId ;
		private short[] P002A2_A594HAporId ;
		private bool[] P002A2_n594HAporId ;
		private decimal[] P002A2_A590HConPorGra ;
		private bool[] P002A2_n590HConPorGra ;
		private decimal[] P002A2_A577HMovImp ;
		private int[] P002A2_A568HCorLiq ;
		private short[] P002A2_A569HCorLin ;
		private decimal aP4_AcuIRNR ;
	}

	public class pimpirnr__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
			new ForEachCursor(def[0])
			};
		}

		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			// def is static, so the definitions are built on the first call and then shared by
			// every helper instance.
			if ( def == null )
			{
				 Object[] prmP002A2;
				 prmP002A2 = new Object[] {
				new ParDef("@AV11FunId",GXType.Int32,9,0) ,
				new ParDef("@AV8FecIni",GXType.Date,8,0) ,
				new ParDef("@AV9FecFin",GXType.Date,8,0)
				} ;
				// Both date bounds are inclusive, and rows come ordered by FunId and then HPLFch.
				// The NOLOCK hints make SQL Server read without waiting on other sessions' locks,
				// so uncommitted rows can be included.
				def= new CursorDef[] {
					new CursorDef("P002A2", "SELECT T1.[TLId], T1.[HConId], T2.[TLAdelanto], T1.[HPLFch], T1.[FunId], T3.[HAporId], T3.[HConPorGra], T1.[HMovImp], T1.[HCorLiq], T1.[HCorLin] FROM (([HisLinea] T1 WITH (NOLOCK) INNER JOIN [TipoLiq] T2 WITH (NOLOCK) ON T2.[TLId] = T1.[TLId]) INNER JOIN [HisConcep] T3 WITH (NOLOCK) ON T3.[HConId] = T1.[HConId]) WHERE (T1.[FunId] = @AV11FunId) AND (T1.[HPLFch] >= @AV8FecIni) AND (T1.[HPLFch] <= @AV9FecFin) ORDER BY T1.[FunId], T1.[HPLFch] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP002A2,100, GxCacheFrequency.OFF ,false,false )
				};
			}
		}

		public void getResults( int cursor ,
								IFieldGetter rslt ,
								Object[] buf )
		{
			switch ( cursor )
			{
					// Column ordinals are 1-based and follow the SELECT list. The nullable
					// TLAdelanto, HAporId and HConPorGra columns each get a wasNull flag in the
					// slot after their value, which is why ten columns fill thirteen buffers.
					case 0 :
						((string[]) buf[0])[0] = rslt.getString(1, 3);
						((short[]) buf[1])[0] = rslt.getShort(2);
						((string[]) buf[2])[0] = rslt.getString(3, 1);
						((bool[]) buf[3])[0] = rslt.wasNull(3);
						((DateTime[]) buf[4])[0] = rslt.getGXDate(4);
						((int[]) buf[5])[0] = rslt.getInt(5);
						((short[]) buf[6])[0] = rslt.getShort(6);
						((bool[]) buf[7])[0] = rslt.wasNull(6);
						((decimal[]) buf[8])[0] = rslt.getDecimal(7);
						((bool[]) buf[9])[0] = rslt.wasNull(7);
						((decimal[]) buf[10])[0] = rslt.getDecimal(8);
						((int[]) buf[11])[0] = rslt.getInt(9);
						((short[]) buf[12])[0] = rslt.getShort(10);
						return;
			}
		}

	}

}
