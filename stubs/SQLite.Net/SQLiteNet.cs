// Stand-in for SQLite.Net-PCL, SQLite.Net.Async and SQLite.Net.Platform.XamarinAndroid (not served by
// any registry): the old SQLite.Net API over sqlite-net-pcl (namespace SQLite), which does the storage.
// sqlite-net only sees its own [PrimaryKey]/[AutoIncrement]/[Table] types, so each entity's mapping is
// set up here: the key is the property ID, [Table("name")] names the table.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using SQLite.Net.Interop;
using Sql = global::SQLite;
using Own = global::SQLite.Net.Attributes; // inside namespace SQLite.Net, bare names would find sqlite-net's attributes

namespace SQLite.Net.Interop
{
	/// <summary>Marker for the platform binding; sqlite-net brings its own native binding.</summary>
	public interface ISQLitePlatform { }
}

namespace SQLite.Net.Platform.XamarinAndroid
{
	public class SQLitePlatformAndroidN : ISQLitePlatform { }
}

namespace SQLite.Net.Attributes
{
	[AttributeUsage(AttributeTargets.Class)]
	public class TableAttribute : Attribute
	{
		public TableAttribute(string name) { Name = name; }
		public string Name { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class PrimaryKeyAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Property)]
	public class AutoIncrementAttribute : Attribute { }

	/// <summary>Derives from sqlite-net's own, which sqlite-net honours for subclasses too.</summary>
	public class IgnoreAttribute : Sql.IgnoreAttribute { }
}

namespace SQLite.Net
{
	public class SQLiteConnectionString
	{
		public SQLiteConnectionString(string databasePath, bool storeDateTimeAsTicks)
		{
			DatabasePath = databasePath;
			StoreDateTimeAsTicks = storeDateTimeAsTicks;
		}
		public string DatabasePath { get; }
		public bool StoreDateTimeAsTicks { get; }
	}

	public class SQLiteConnection : Sql.SQLiteConnection
	{
		static readonly HashSet<Type> mapped = new HashSet<Type>();

		public SQLiteConnection(ISQLitePlatform platform, string databasePath, bool storeDateTimeAsTicks = true)
			: base(Prepare(databasePath), storeDateTimeAsTicks)
		{
			// Every DAO opens its own connections to the one file, so writers wait for each other.
			BusyTimeout = TimeSpan.FromSeconds(10);
		}

		/// <summary>Sets the e_sqlite3 provider once when nobody has (the app does it in MyApplication).</summary>
		static string Prepare(string path)
		{
			try { SQLitePCL.raw.sqlite3_libversion_number(); }
			catch { SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_e_sqlite3()); }
			return path;
		}

		/// <summary>
		/// Registers the entity's mapping with sqlite-net (its mapping cache is shared by all
		/// connections): key ID (auto-increment when marked), table name from [Table].
		/// </summary>
		public Sql.TableMapping Map(Type type)
		{
			lock (mapped)
			{
				if (mapped.Contains(type)) return GetMapping(type);
				var pk = type.GetProperties().FirstOrDefault(p => p.IsDefined(typeof(Own.PrimaryKeyAttribute), true));
				if (pk != null && !string.Equals(pk.Name, "Id", StringComparison.OrdinalIgnoreCase))
					throw new NotSupportedException($"{type.Name}.{pk.Name}: only a key property named ID is supported");
				var flags = pk == null ? Sql.CreateFlags.None
					: Sql.CreateFlags.ImplicitPK | (pk.IsDefined(typeof(Own.AutoIncrementAttribute), true) ? Sql.CreateFlags.AutoIncPK : 0);
				var map = GetMapping(type, flags);
				var name = type.GetCustomAttribute<Own.TableAttribute>(true)?.Name;
				if (!string.IsNullOrEmpty(name) && name != map.TableName)
				{
					var t = typeof(Sql.TableMapping);
					t.GetProperty("TableName").SetValue(map, name);
					t.GetProperty("GetByPrimaryKeySql").SetValue(map, map.PK != null
						? $"select * from \"{name}\" where \"{map.PK.Name}\" = ?" : $"select * from \"{name}\" limit 1");
				}
				mapped.Add(type);
				return map;
			}
		}

		void MapAll(IEnumerable objects)
		{
			foreach (var t in objects.Cast<object>().Where(o => o != null).Select(o => o.GetType()).Distinct()) Map(t);
		}

		public new Sql.CreateTableResult CreateTable<T>(Sql.CreateFlags createFlags = Sql.CreateFlags.None) { Map(typeof(T)); return base.CreateTable<T>(); }
		public new Sql.TableQuery<T> Table<T>() where T : new() { Map(typeof(T)); return base.Table<T>(); }
		public new int DeleteAll<T>() { Map(typeof(T)); return base.DeleteAll<T>(); }
		public new int Delete(object objectToDelete) { Map(objectToDelete.GetType()); return base.Delete(objectToDelete); }
		public new int Delete<T>(object primaryKey) { Map(typeof(T)); return base.Delete<T>(primaryKey); }
		/// <summary>Returns the number of rows added (1), not the key; the key is set on the object.</summary>
		public new int Insert(object obj) { Map(obj.GetType()); return base.Insert(obj); }
		public new int InsertAll(IEnumerable objects, bool runInTransaction = true) { MapAll(objects); return base.InsertAll(objects, runInTransaction); }
		public new int Update(object obj) { Map(obj.GetType()); return base.Update(obj); }
		public new T Get<T>(object pk) where T : new() { Map(typeof(T)); return base.Get<T>(pk); }
		/// <summary>Throws when no row matches.</summary>
		public new T Get<T>(Expression<Func<T, bool>> predicate) where T : new() { Map(typeof(T)); return base.Get(predicate); }
		public new T Find<T>(object pk) where T : new() { Map(typeof(T)); return base.Find<T>(pk); }
	}

	public class SQLiteConnectionWithLock : SQLiteConnection
	{
		readonly object gate = new object();

		public SQLiteConnectionWithLock(ISQLitePlatform platform, SQLiteConnectionString connectionString)
			: base(platform, connectionString.DatabasePath, connectionString.StoreDateTimeAsTicks) { }

		/// <summary>Holds the connection for the caller until the result is disposed.</summary>
		public IDisposable Lock()
		{
			Monitor.Enter(gate);
			return new Releaser(gate);
		}

		sealed class Releaser : IDisposable
		{
			object gate;
			public Releaser(object gate) { this.gate = gate; }
			public void Dispose() { var g = Interlocked.Exchange(ref gate, null); if (g != null) Monitor.Exit(g); }
		}
	}
}

namespace SQLite.Net.Async
{
	/// <summary>Runs each call on the pool against one locked connection, opened on first use.</summary>
	public class SQLiteAsyncConnection
	{
		readonly Func<SQLiteConnectionWithLock> factory;
		SQLiteConnectionWithLock connection;

		public SQLiteAsyncConnection(Func<SQLiteConnectionWithLock> sqliteConnectionFunc) { factory = sqliteConnectionFunc; }

		public SQLiteConnectionWithLock GetConnection()
		{
			lock (factory) return connection ?? (connection = factory());
		}

		internal Task<R> Run<R>(Func<SQLiteConnection, R> work) => Task.Run(() =>
		{
			var c = GetConnection();
			using (c.Lock()) return work(c);
		});

		public Task<Sql.CreateTableResult> CreateTableAsync<T>() where T : new() => Run(c => c.CreateTable<T>());
		public Task<int> DeleteAllAsync<T>() => Run(c => c.DeleteAll<T>());
		public Task<int> InsertAllAsync(IEnumerable items) => Run(c => c.InsertAll(items));
	}
}
