/*
 * Checks papoimponibles and pimpirnr. Concepts carry a class letter, and Aporte1 links an aporte
 * id to a concept and a rate. papoimponibles fills three 99-row tables, one per class, at row
 * aporte id minus 1, with {1, rate}. pimpirnr then adds up, for one employee and date range, each
 * line amount times its HisConcep percentage times the IRNR rate of its aporte.
 */
using System;
using GeneXus.Programs;
using Xunit;

// The taxable tables of papoimponibles, and pimpirnr's IRNR amount on the IRNR table they give.
public class TaxableTests : DatabaseTest
{
	public TaxableTests( )
	{
		Execute("INSERT INTO Concept VALUES (1, 'M'); INSERT INTO Concept VALUES (2, 'I'); INSERT INTO Concept VALUES (3, 'N');"
			+ "INSERT INTO Concept VALUES (4, 'K'); INSERT INTO Concept VALUES (5, 'X');"
			+ "INSERT INTO Aporte1 VALUES (10, 1, 15); INSERT INTO Aporte1 VALUES (11, 2, 10.5); INSERT INTO Aporte1 VALUES (12, 3, 7.5);"
			+ "INSERT INTO Aporte1 VALUES (13, 4, 50); INSERT INTO Aporte1 VALUES (14, 5, 99);");
	}

	/// <summary>
	/// 99 rows of {marker, rate}, all zero at the start.
	/// </summary>
	private static decimal[][] Table( )
	{
		decimal[][] table = new decimal[99][];
		for ( int i = 0; i < 99; i++ )
		{
			table[i] = new decimal[2];
		}
		return table;
	}

	/// <summary>
	/// A new instance per test gives each test fresh tables.
	/// </summary>
	private decimal[][] montep = Table(), irpf = Table(), irnr = Table();

	[Fact]
	public void AporImponiblesMarksMontepio()
	{
		new papoimponibles().execute(ref montep, ref irpf, ref irnr);
		Assert.Equal(new decimal[] {1, 15}, montep[9]);
	}

	[Fact]
	public void AporImponiblesPutsEachClassInItsTable()
	{
		// The preset row must come back {0, 0}, so the tables are cleared before they are filled.
		irpf[50][0] = 5;
		new papoimponibles().execute(ref montep, ref irpf, ref irnr);
		Assert.Equal(new decimal[] {1, 10.5m}, irpf[10]);
		Assert.Equal(new decimal[] {1, 7.5m}, montep[11]);
		Assert.Equal(new decimal[] {1, 50}, irnr[12]);
		Assert.Equal(new decimal[] {0, 0}, irpf[50]);
		// Exactly four rows are marked in all: aporte 14, of class X, is nowhere.
		Assert.Equal(4, Array.FindAll(montep, r => r[0] == 1).Length + Array.FindAll(irpf, r => r[0] == 1).Length + Array.FindAll(irnr, r => r[0] == 1).Length);
	}

	[Fact]
	public void AporImponiblesFunctionFormReturnsTheIrnrTable()
	{
		// The function form takes montep and irpf by ref and returns the IRNR table.
		Assert.Equal(new decimal[] {1, 50}, new papoimponibles().executeUdp(ref montep, ref irpf)[12]);
	}

	private decimal ImpIrnr( int funId, DateTime desde, DateTime hasta )
	{
		// The IRNR table is filled first, since pimpirnr takes the aporte rate from it.
		new papoimponibles().execute(ref montep, ref irpf, ref irnr);
		decimal acumulado;
		new pimpirnr().execute(funId, desde, hasta, ref irnr, out acumulado);
		return acumulado;
	}

	[Fact]
	public void ImpIrnrAddsTheTaxablePartOfALine()
	{
		Execute("INSERT INTO TipoLiq VALUES ('MEN', 'N'); INSERT INTO HisConcep VALUES (1, 13, 80);"
			+ "INSERT INTO HisLinea VALUES (1, 1, 100, 'MEN', '2024-01-15', 1, 1000);");
		// 1000 at 80 percent, times the 50 rate of aporte 13, gives 400.
		Assert.Equal(400, ImpIrnr(100, new DateTime(2024, 1, 1), new DateTime(2024, 1, 31)));
	}

	[Fact]
	public void ImpIrnrCountsTheLinesOfTheEmployeeBetweenTheDatesWhoseAporteIsMarked()
	{
		Execute("INSERT INTO TipoLiq VALUES ('MEN', 'N'); INSERT INTO HisConcep VALUES (1, 13, 100);"
			+ "INSERT INTO HisConcep VALUES (2, 10, 100); INSERT INTO HisConcep VALUES (3, NULL, NULL);"
			+ "INSERT INTO HisLinea VALUES (1, 1, 100, 'MEN', '2024-01-01', 1, 1000);"
			+ "INSERT INTO HisLinea VALUES (1, 2, 100, 'MEN', '2024-01-31', 1, 333.33);"
			+ "INSERT INTO HisLinea VALUES (1, 3, 100, 'MEN', '2024-02-01', 1, 4000);"
			+ "INSERT INTO HisLinea VALUES (1, 4, 100, 'MEN', '2024-01-15', 2, 3000);"
			+ "INSERT INTO HisLinea VALUES (1, 5, 100, 'MEN', '2024-01-15', 3, 3000);"
			+ "INSERT INTO HisLinea VALUES (2, 1, 200, 'MEN', '2024-01-15', 1, 7000);");
		// Only the lines of Jan 1 and Jan 31 count. Feb 1 is out of range, concept 2 maps to a
		// montep aporte, concept 3 has none, and employee 200 is another employee. Half of 1333.33
		// is 666.665, expected as 666.67.
		Assert.Equal(666.67m, ImpIrnr(100, new DateTime(2024, 1, 1), new DateTime(2024, 1, 31)));
	}
}
