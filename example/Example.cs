// Prints an employee's salary line (psuelre1): its text, its amount, and the amount in words (pletras).
using System;
using System.Globalization;
using GeneXus.Programs;

class Example
{
	static int Main( string[] args )
	{
		// Any count other than seven prints the usage line and exits with code 2 before anything
		// is parsed.
		if ( args.Length != 7 )
		{
			Console.Error.WriteLine("usage: Example.exe FunId FunAl CarId Remun1 Remun2 BasId1 BasId2");
			return 2;
		}
		// Parse throws on malformed or out-of-range text, e.g. 40000 for a short.
		int funId = int.Parse(args[0]);
		short funAl = short.Parse(args[1]);
		short carId = short.Parse(args[2]);
		string remun1 = args[3];
		string remun2 = args[4];
		short basId1 = short.Parse(args[5]);
		short basId2 = short.Parse(args[6]);
		decimal importe;
		string texto;
		// importe and texto get their values only through the out parameters.
		new psuelre1().execute(ref funId, ref funAl, ref carId, ref remun1, ref remun2, ref basId1, ref basId2, out importe, out texto);
		string letras = "";
		new pletras().execute(ref importe, ref letras);
		// The invariant "0.00" format prints 1234.5 as 1234.50, with a period whatever the locale.
		Console.WriteLine(texto + " " + importe.ToString("0.00", CultureInfo.InvariantCulture));
		Console.WriteLine(letras);
		return 0;
	}
}
