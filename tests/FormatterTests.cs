/*
 * Checks the procedures that turn amounts and dates into text, with no database. Each test makes a
 * new procedure object and calls either execute, which hands the result back through a ref or out
 * argument, or executeUdp, which returns it. Expected strings are compared exactly, leading blanks
 * included.
 */
using System;
using GeneXus.Programs;
using Xunit;

// The procedures that need no database.
public class FormatterTests
{
	[Fact]
	public void LetrasWritesAnAmountInWords()
	{
		decimal importe = 1234.56m;
		string letras = "";
		new pletras().execute(ref importe, ref letras);
		// The cents come out as a fraction over 100 after "con", and a period closes the text:
		// 1234.56 gives the words for 1234, then "con 56/100.".
		Assert.Equal("mil doscientos treinta y cuatro con 56/100.", letras);
	}

	/// <summary>
	/// Whole amounts get no "con" part. 21 alone is "veintiuno" but "veintiún" before mil, and a
	/// millions group of zero writes nothing: 2000001000 gives "dos mil millones mil.".
	/// </summary>
	[Theory]
	[InlineData("100", "cien.")]
	[InlineData("101", "ciento uno.")]
	[InlineData("21", "veintiuno.")]
	[InlineData("21000", "veintiún mil.")]
	[InlineData("1000000", "un millón.")]
	[InlineData("2500000", "dos millones quinientos mil.")]
	[InlineData("1000000000", "mil millones.")]
	[InlineData("2000001000", "dos mil millones mil.")]
	[InlineData("0.50", "cero con 50/100.")]
	[InlineData("0", "cero.")]
	public void LetrasRules( string importe, string letras )
	{
		// An attribute argument can't be a decimal, so amounts arrive as text and are parsed with
		// the invariant culture, where the point is the decimal separator.
		decimal amount = decimal.Parse(importe, System.Globalization.CultureInfo.InvariantCulture);
		Assert.Equal(letras, new pletras().executeUdp(ref amount));
	}

	[Fact]
	public void DtocaaaammddWritesYearMonthDay()
	{
		DateTime fecha = new DateTime(2024, 3, 7);
		string aaaammdd = "";
		new pdtocaaaammdd().execute(ref fecha, ref aaaammdd);
		// Year, month and day, zero-padded, with no separators: 7 March 2024 gives "20240307".
		Assert.Equal("20240307", aaaammdd);
	}

	[Fact]
	public void DtocaaaammddOfTheEmptyDateIsEmpty()
	{
		DateTime fecha = DateTime.MinValue;
		// The output starts as "x", so the test sees it overwritten with "" for DateTime.MinValue.
		string aaaammdd = "x";
		new pdtocaaaammdd().execute(ref fecha, ref aaaammdd);
		Assert.Equal("", aaaammdd);
	}

	[Fact]
	public void EditaCotizacionKeepsTwoDecimalsAtLeast()
	{
		decimal coti = 40.5m;
		string texto = "";
		new peditacotizacion().execute(ref coti, ref texto);
		// The integer part sits in a field of six, so "40" takes four blanks before it, and a 40.5
		// gets a second decimal: "    40.50".
		Assert.Equal("    40.50", texto);
	}

	/// <summary>
	/// Three to six decimals stay as given after five blanks. With seven, the test expects the
	/// preset "sin cambio" to be left as it was.
	/// </summary>
	[Theory]
	[InlineData("1.234", "     1.234")]
	[InlineData("1.2345", "     1.2345")]
	[InlineData("1.23456", "     1.23456")]
	[InlineData("1.234567", "     1.234567")]
	[InlineData("1.2345678", "sin cambio")]
	public void EditaCotizacionDecimals( string cotizacion, string texto )
	{
		decimal coti = decimal.Parse(cotizacion, System.Globalization.CultureInfo.InvariantCulture);
		string result = "sin cambio";
		new peditacotizacion().execute(ref coti, ref result);
		Assert.Equal(texto, result);
	}

	[Fact]
	public void EditaPorcentajeAddsThePercentSign()
	{
		decimal cantidad = 12.5m;
		string texto = "";
		new peditaporcentaje().execute(ref cantidad, ref texto);
		Assert.Equal("12.5%", texto);
	}

	[Theory]
	[InlineData("12", "12%")]
	[InlineData("12.25", "12.25%")]
	[InlineData("12.1255", "12.126%")]
	public void EditaPorcentajeDecimals( string cantidad, string texto )
	{
		decimal amount = decimal.Parse(cantidad, System.Globalization.CultureInfo.InvariantCulture);
		// Trailing zeros are dropped and no blanks are added. 12.1255 is cut to three decimals as
		// 12.126.
		Assert.Equal(texto, new peditaporcentaje().executeUdp(ref amount));
	}

	[Fact]
	public void Decryp64DecryptsWithTheCodesKey()
	{
		string texto;
		// The second assert checks that an empty text comes back empty.
		new pdecryp64().execute("Z0Rmr7FX7K9xfpOgR25qWQ==", out texto);
		Assert.Equal("Señor Pérez", texto);
		Assert.Equal("", new pdecryp64().executeUdp(""));
	}
}
