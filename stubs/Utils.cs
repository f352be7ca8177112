// Stands in for the GeneXus runtime (GeneXus.Utils): string, number and date functions, culture-invariant.
using System;
using System.Globalization;
namespace GeneXus.Utils
{
	public static class StringUtil
	{
		public static string Str( decimal value, int length, int decimals )
		{
			return NumberUtil.Round(value, decimals).ToString("F" + decimals, CultureInfo.InvariantCulture).PadLeft(length);
		}

		/* Counts from 1 and gives what is there. */
		public static string Substring( string text, int from, int length )
		{
			if ( from > text.Length )
			{
				return "";
			}
			return text.Substring(from - 1, Math.Min(length, text.Length - from + 1));
		}

		public static string Trim( string text )
		{
			return text.Trim(' ');
		}

		public static string RTrim( string text )
		{
			return text.TrimEnd(' ');
		}

		/* Trailing blanks are not compared. */
		public static int StrCmp( string a, string b )
		{
			return string.CompareOrdinal(RTrim(a), RTrim(b));
		}
	}

	public static class NumberUtil
	{
		public static decimal Val( string text, string point )
		{
			decimal value;
			decimal.TryParse(text.Trim().Replace(point, "."), NumberStyles.Number, CultureInfo.InvariantCulture, out value);
			return value;
		}

		public static decimal Round( decimal value, int decimals )
		{
			return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
		}
	}

	public static class DateTimeUtil
	{
		public static int Year( DateTime date )
		{
			return date.Year;
		}
	}

	public static class GXUtil
	{
		public static void SaveToEventLog( string source, Exception e )
		{
			Console.Error.WriteLine(source + ": " + e);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class XmlSerializerFormatAttribute : Attribute
	{
	}

}
