/*
 * Checks the salary look-ups against seeded tables. For employee 100 in year 2024, amounts come
 * from the CargosFu column named by text. Their labels are Parametr character values under table
 * "funciona", index 0. Basic salaries come from Basicos1 by the pair of numbers passed, with the
 * description from Basicos. psuelre1 tries remun1, then remun2, then the two basics in turn, and
 * gives the first non-zero amount.
 */
using System;
using GeneXus.Programs;
using Xunit;

// The salary look-ups: pbuscabasico, pbuscai1 and psuelre1, which calls both with its own context.
public class SalaryTests : DatabaseTest
{
	public SalaryTests( )
	{
		Execute("INSERT INTO Basicos VALUES (1, 'Sueldo base');"
			+ "INSERT INTO Basicos VALUES (2, 'Sueldo básico de peón rural');"
			+ "INSERT INTO Basicos1 VALUES (1, 7, 25000.50, 'CC1');"
			+ "INSERT INTO Basicos1 VALUES (2, 8, 1234.567, 'CC1');"
			+ "INSERT INTO CargosFu (FunId, FunAL, FunImp1, FunImp2, FunImp3, FunImp12) VALUES (100, 2024, 0, 800, 1500.25, 95);"
			+ "INSERT INTO Parametr (ParTabla, ParParamet, ParIndice, ParValorCa) VALUES ('funciona', 'Imp2', 0, 'Prima');"
			+ "INSERT INTO Parametr (ParTabla, ParParamet, ParIndice, ParValorCa) VALUES ('funciona', 'Imp3', 0, 'Horas extra');"
			+ "INSERT INTO Parametr (ParTabla, ParParamet, ParIndice, ParValorCa) VALUES ('funciona', 'Imp12', 0, 'Viáticos');");
	}

	[Fact]
	public void BuscabasicoReadsTheBasicSalary()
	{
		string descripcion;
		decimal importe;
		new pbuscabasico().execute(1, 7, out descripcion, out importe);
		Assert.Equal("Sueldo base", descripcion);
		Assert.Equal(25000.50m, importe);
	}

	[Fact]
	public void BuscabasicoWithNoRowGivesNothing()
	{
		string descripcion;
		// There is no Basicos1 row for 1 and 8, so the amount is 0 and the description "".
		Assert.Equal(0, new pbuscabasico().executeUdp(1, 8, out descripcion));
		Assert.Equal("", descripcion);
	}

	[Fact]
	public void Buscai1ReadsTheAmountNamedByRemunWithItsLabel()
	{
		string texto;
		decimal importe;
		// "FunImp3" reads the column of that name, 1500.25. Its label is the Parametr value under
		// "Imp3", followed by a colon.
		new pbuscai1().execute(100, 2024, "FunImp3", out texto, out importe);
		Assert.Equal("Horas extra:", texto);
		Assert.Equal(1500.25m, importe);
		Assert.Equal(95, new pbuscai1().executeUdp(100, 2024, "FunImp12", out texto));
		Assert.Equal("Viáticos:", texto);
	}

	[Fact]
	public void Buscai1WithAZeroAmountGivesNoLabel()
	{
		string texto;
		decimal importe;
		new pbuscai1().execute(100, 2024, "FunImp1", out texto, out importe);
		// FunImp1 holds 0, and the label is left empty, so only the colon remains.
		Assert.Equal(":", texto);
		Assert.Equal(0, importe);
	}

	/// <summary>
	/// Employee and year are fixed at 100 and 2024. The shorts are the two basic ids and then the
	/// second number of the basic look-up.
	/// </summary>
	private decimal Suelre1( string remun1, string remun2, short basId1, short basId2, short carId, out string texto )
	{
		int funId = 100;
		short funAl = 2024;
		decimal importe;
		new psuelre1().execute(ref funId, ref funAl, ref carId, ref remun1, ref remun2, ref basId1, ref basId2, out importe, out texto);
		return importe;
	}

	[Fact]
	public void Suelre1TakesRemun1First()
	{
		string texto;
		Assert.Equal(1500.25m, Suelre1("FunImp3", "FunImp2", 1, 2, 7, out texto));
		Assert.Equal("Horas extra:", texto);
	}

	[Fact]
	public void Suelre1FallsToRemun2ThenToTheBasics()
	{
		string texto;
		// FunImp1 is 0, so remun2, FunImp2, gives 800 with label "Prima:".
		Assert.Equal(800, Suelre1("FunImp1", "FunImp2", 1, 2, 7, out texto));
		Assert.Equal("Prima:", texto);
		// With remun2 empty, the basic for 1 and 7 is used; its description has no colon.
		Assert.Equal(25000.50m, Suelre1("FunImp1", "", 1, 2, 7, out texto));
		Assert.Equal("Sueldo base", texto);
		// FunImp4 is not seeded and basic 1 with 8 has no row, so basic 2 with 8 gives 1234.567,
		// rounded to 1234.57. The description is cut to 20 characters.
		Assert.Equal(1234.57m, Suelre1("", "FunImp4", 1, 2, 8, out texto));
		Assert.Equal("Sueldo básico de peó", texto);
		// Neither basic 0 nor basic 2 has a row with 7, so the result is 0 and "".
		Assert.Equal(0, Suelre1("", "", 0, 2, 7, out texto));
		Assert.Equal("", texto);
	}
}
