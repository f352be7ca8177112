// Stands in for the GeneXus runtime (GeneXus.Data.NTier): data stores and cursors, run on SQLite
// (Mono.Data.Sqlite) in place of SQL Server. The setting GX_CONNECTION_<NAME> holds a data store's
// connection string; only "Default" runs SQL.
using System;
using System.Data.Common;
using System.Globalization;
using GeneXus.Application;
using GeneXus.Utils;
using Mono.Data.Sqlite;
namespace GeneXus.Data.NTier
{
	public interface IGxDataStore
	{
		DbConnection Connection { get; }
	}

	internal class GxDataStore : IGxDataStore
	{
		internal readonly string Name ;
		internal readonly string ConnectionString ;
		private DbConnection connection ;

		internal GxDataStore( string name, string connectionString )
		{
			Name = name;
			ConnectionString = connectionString;
		}

		/* Opened when first used. */
		public DbConnection Connection
		{
			get
			{
				if ( connection == null )
				{
					connection = new SqliteConnection(ConnectionString);
					connection.Open();
				}
				return connection;
			}
		}

		internal void Close( )
		{
			if ( connection != null )
			{
				connection.Dispose();
				connection = null;
			}
		}
	}

	public static class DataStoreUtil
	{
		public static void LoadDataStores( IGxContext context )
		{
			foreach ( string name in new string[] {"Default", "Master", "SAICO_MASTER", "TELLAVIO_MASTER"} )
			{
				((GxContext)context).DataStores[name] = new GxDataStore(name, Environment.GetEnvironmentVariable("GX_CONNECTION_" + name.ToUpperInvariant()));
			}
		}
	}

	public enum GXType
	{
		Char, NChar, Int16, Int32, Date
	}

	[Flags]
	public enum GxErrorMask
	{
		GX_NOMASK = 0, GX_MASKLOOPLOCK = 1
	}

	public enum GxCacheFrequency
	{
		OFF
	}

	public class ParDef
	{
		internal readonly string Name ;
		internal readonly GXType Type ;

		public ParDef( string name, GXType type, int length, int decimals )
		{
			Name = name;
			Type = type;
		}
	}

	public class CursorDef
	{
		internal readonly string Statement ;
		internal readonly Object[] Parameters ;

		public CursorDef( string name, string statement, bool hasNestedCursor, GxErrorMask errorMask, bool isForUpdate, IDataStoreHelper parent, Object[] parameters, int fetchSize, GxCacheFrequency cacheFrequency, bool hasBlob, bool isForFirst )
		{
			Statement = statement;
			Parameters = parameters;
		}
	}

	public interface ICursor
	{
	}

	public class Cursor : ICursor
	{
		internal readonly CursorDef Def ;
		internal DbCommand Command ;
		internal DbDataReader Reader ;
		internal int Status ;

		protected Cursor( CursorDef def )
		{
			Def = def;
		}
	}

	public class ForEachCursor : Cursor
	{
		public ForEachCursor( CursorDef def ) : base(def)
		{
		}
	}

	public interface IFieldGetter
	{
		string getString( int col, int length ) ;
		short getShort( int col ) ;
		int getInt( int col ) ;
		decimal getDecimal( int col ) ;
		DateTime getGXDate( int col ) ;
		bool wasNull( int col ) ;
	}

	/* Columns counted from 1; NULL reads as "", 0 or DateTime.MinValue. */
	internal class FieldGetter : IFieldGetter
	{
		private readonly DbDataReader reader ;

		internal FieldGetter( DbDataReader reader )
		{
			this.reader = reader;
		}

		public string getString( int col, int length )
		{
			return wasNull(col) ? "" : Convert.ToString(reader.GetValue(col - 1), CultureInfo.InvariantCulture);
		}

		public short getShort( int col )
		{
			return (short)getDecimal(col);
		}

		public int getInt( int col )
		{
			return (int)getDecimal(col);
		}

		public decimal getDecimal( int col )
		{
			return wasNull(col) ? 0 : Convert.ToDecimal(reader.GetValue(col - 1), CultureInfo.InvariantCulture);
		}

		public DateTime getGXDate( int col )
		{
			return wasNull(col) ? DateTime.MinValue : Convert.ToDateTime(reader.GetValue(col - 1), CultureInfo.InvariantCulture).Date;
		}

		public bool wasNull( int col )
		{
			return reader.IsDBNull(col - 1);
		}
	}

	public interface IDataStoreHelper
	{
		ICursor[] getCursors( ) ;
		void getResults( int cursor, IFieldGetter rslt, Object[] buf ) ;
	}

	public abstract class DataStoreHelperBase
	{
	}

	public interface IDataStoreProvider
	{
		void execute( int cursor ) ;
		void execute( int cursor, Object[] parms ) ;
		void readNext( int cursor ) ;
		int getStatus( int cursor ) ;
		void close( int cursor ) ;
	}

	/* Runs a procedure's cursors on the "Default" data store of its context. */
	public class DataStoreProvider : IDataStoreProvider
	{
		private readonly IGxContext context ;
		private readonly IDataStoreHelper helper ;
		private readonly Object[][] buffers ;
		private readonly Cursor[] cursors ;

		public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
		{
			this.context = context;
			this.helper = helper;
			this.buffers = buffers;
			cursors = (Cursor[])helper.getCursors();
		}

		public void execute( int cursor )
		{
			execute(cursor, new Object[0]);
		}

		public void execute( int cursor, Object[] parms )
		{
			Cursor c = cursors[cursor];
			c.Command = context.GetDataStore("Default").Connection.CreateCommand();
			// SQLite has no table hints, so the SQL Server hint WITH (NOLOCK) is cut out of the
			// statement before it runs.
			c.Command.CommandText = c.Def.Statement.Replace(" WITH (NOLOCK)", "");
			for ( int i = 0; i < parms.Length; i++ )
			{
				ParDef par = (ParDef)c.Def.Parameters[i];
				DbParameter p = c.Command.CreateParameter();
				p.ParameterName = par.Name;
				object value = parms[i];
				if ( par.Type == GXType.Char || par.Type == GXType.NChar )
				{
					value = StringUtil.RTrim((string)value);
				}
				else if ( par.Type == GXType.Date )
				{
					// SQLite has no date type, so a date parameter goes in as yyyy-MM-dd text,
					// which compares in date order with date text stored in the same form.
					value = ((DateTime)value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
				}
				/* Set once: a DateTime set first would keep the parameter's type. */
				p.Value = value;
				c.Command.Parameters.Add(p);
			}
			c.Reader = c.Command.ExecuteReader();
			readNext(cursor);
		}

		public void readNext( int cursor )
		{
			Cursor c = cursors[cursor];
			c.Status = 101;
			if ( c.Reader.Read() )
			{
				helper.getResults(cursor, new FieldGetter(c.Reader), buffers[cursor]);
				c.Status = 0;
			}
		}

		public int getStatus( int cursor )
		{
			return cursors[cursor].Status;
		}

		public void close( int cursor )
		{
			Cursor c = cursors[cursor];
			c.Reader.Dispose();
			c.Command.Dispose();
		}
	}

}
