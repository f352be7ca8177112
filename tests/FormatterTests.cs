using System;
using GeneXus.Programs;
using Xunit;

public class FormatterTests
{
	[Fact]
	public void Letras()
	{
		decimal importe = 1234.56m;
		string letras = "";
		new pletras().execute(ref importe, ref letras);
		Assert.Equal("mil doscientos treinta y cuatro con 56/100.", letras);
	}
}
