// Stands in for the GeneXus runtime (GeneXus.Application): the context a procedure runs in.
using System;
using System.Collections.Generic;
using System.Globalization;
using GeneXus.Data.NTier;
using GeneXus.Utils;
namespace GeneXus.Application
{
	public interface IGxContext
	{
		short Gx_err { get; set; }
		LocalUtil localUtil { get; }
		IGxDataStore GetDataStore( string name ) ;
		void SetDefaultTheme( string name ) ;
		void SetSubmitInitialConfig( IGxContext other ) ;
		void CloseConnections( ) ;
	}

	public class GxContext : IGxContext
	{
		internal Dictionary<string, GxDataStore> DataStores = new Dictionary<string, GxDataStore>();

		public short Gx_err { get; set; }

		public LocalUtil localUtil { get; } = new LocalUtil();

		public IGxDataStore GetDataStore( string name )
		{
			GxDataStore ds;
			DataStores.TryGetValue(name, out ds);
			return ds;
		}

		/* Themes belong to web objects: a procedure shows nothing to apply one to. */
		public void SetDefaultTheme( string name )
		{
		}

		public void SetSubmitInitialConfig( IGxContext other )
		{
			foreach ( GxDataStore ds in ((GxContext)other).DataStores.Values )
			{
				DataStores[ds.Name] = new GxDataStore(ds.Name, ds.ConnectionString);
			}
		}

		public void CloseConnections( )
		{
			foreach ( GxDataStore ds in DataStores.Values )
			{
				ds.Close();
			}
		}
	}

	public class LocalUtil
	{
		/* Only the day, month, year order (2) is called for. */
		public string DToC( DateTime date, int format, string separator )
		{
			return string.Format(CultureInfo.InvariantCulture, "{0:00}{3}{1:00}{3}{2:0000}", date.Day, date.Month, date.Year, separator);
		}

		/* Picture of 9 (digit) and Z (digit, or blank for a leading zero), with an optional decimal point. */
		public string Format( decimal value, string picture )
		{
			int point = picture.IndexOf('.');
			decimal rounded = NumberUtil.Round(value, point < 0 ? 0 : picture.Length - point - 1);
			return rounded.ToString(picture.Replace('Z', '#').Replace('9', '0'), CultureInfo.InvariantCulture).PadLeft(picture.Length);
		}
	}

}
