/*
 * Checks the procedures that read one row of table Parametr by table, parameter and index. They
 * give its character, numeric or date value, or several of them, and leave the caller's argument
 * unchanged when no row matches. Each test starts from the new database of DatabaseTest, seeded
 * here with two rows under the same table and parameter.
 */
using System;
using GeneXus.Programs;
using Xunit;

// The readers of table Parametr. Callers pass ParTabla and ParParamet padded to 10, as GeneXus keeps Char values.
public class ParametrTests : DatabaseTest
{
	public ParametrTests( )
	{
		// Values follow the column order of schema.sql. Row 1 fills the character, numeric and
		// date columns; row 2 leaves the character and date NULL.
		Execute("INSERT INTO Parametr VALUES ('sueldos', 'tope', 1, 'Tope general', 12345.67, '2024-05-31');"
			+ "INSERT INTO Parametr VALUES ('sueldos', 'tope', 2, NULL, 70000.75, NULL);");
	}

	/// <summary>
	/// xUnit makes a new instance for each test, so a test that changes indice leaves the others at
	/// 1.
	/// </summary>
	private string tabla = "sueldos   ";
	private string parametro = "tope      ";
	private short indice = 1;

	[Fact]
	public void ParlcReadsTheCharacterValue()
	{
		string valor = "";
		new pparlc().execute(ref tabla, ref parametro, ref indice, ref valor);
		Assert.Equal("Tope general", valor);
	}

	[Fact]
	public void ParlnsReadsTheNumericValue()
	{
		Assert.Equal(12345.67m, new pparlns().executeUdp(ref tabla, ref parametro, ref indice));
	}

	[Fact]
	public void Parln40ReadsTheNumericValueAsShort()
	{
		short valor = 0;
		new pparln40().execute(ref tabla, ref parametro, ref indice, ref valor);
		// The fraction is dropped: 12345.67 gives 12345.
		Assert.Equal(12345, valor);
	}

	[Fact]
	public void Parln90ReadsTheNumericValueAsInt()
	{
		// Row 2 holds 70000.75, which is past the range of short; the int reader gives 70000.
		indice = 2;
		int valor = 0;
		new pparln90().execute(ref tabla, ref parametro, ref indice, ref valor);
		Assert.Equal(70000, valor);
	}

	[Fact]
	public void ParamleeReadsTheThreeValues()
	{
		string caracter = "";
		decimal numero = 0;
		DateTime fecha = DateTime.MinValue;
		new pparamlee().execute(ref tabla, ref parametro, ref indice, ref caracter, ref numero, ref fecha);
		Assert.Equal("Tope general", caracter);
		Assert.Equal(12345.67m, numero);
		Assert.Equal(new DateTime(2024, 5, 31), fecha);
	}

	[Fact]
	public void ARowThatIsNotThereLeavesTheValuePassedIn()
	{
		// Index 3 has no row. Each preset value must come back unchanged, the three of pparamlee
		// included.
		indice = 3;
		string caracter = "antes";
		decimal numero = 1.5m;
		short corto = 4;
		int entero = 5;
		DateTime fecha = new DateTime(2020, 1, 2);
		new pparlc().execute(ref tabla, ref parametro, ref indice, ref caracter);
		new pparlns().execute(ref tabla, ref parametro, ref indice, ref numero);
		new pparln40().execute(ref tabla, ref parametro, ref indice, ref corto);
		new pparln90().execute(ref tabla, ref parametro, ref indice, ref entero);
		Assert.Equal("antes", caracter);
		Assert.Equal(1.5m, numero);
		Assert.Equal(4, corto);
		Assert.Equal(5, entero);
		new pparamlee().execute(ref tabla, ref parametro, ref indice, ref caracter, ref numero, ref fecha);
		Assert.Equal("antes", caracter);
		Assert.Equal(1.5m, numero);
		Assert.Equal(new DateTime(2020, 1, 2), fecha);
	}
}
