// Stand-in for SQLiteNetExtensions and SQLiteNetExtensionsAsync (not served by any registry):
// relationships (one-to-many, many-to-one, one-to-one, text blobs) read and written by reflection over
// the SQLite.Net stand-in. Relationship properties are ignored columns for sqlite-net.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SQLite.Net;
using SQLite.Net.Async;
using SQLiteNetExtensions.Attributes;
using SQLiteNetExtensions.Extensions;

namespace SQLiteNetExtensions.Attributes
{
	[Flags]
	public enum CascadeOperation { None = 0, CascadeRead = 1, CascadeInsert = 2, CascadeDelete = 4, All = CascadeRead | CascadeInsert | CascadeDelete }

	/// <summary>Marks the column holding the key of a row of <see cref="ForeignType"/>.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ForeignKeyAttribute : Attribute
	{
		public ForeignKeyAttribute(Type foreignType) { ForeignType = foreignType; }
		public Type ForeignType { get; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public abstract class RelationshipAttribute : SQLite.Net.Attributes.IgnoreAttribute
	{
		protected RelationshipAttribute(string foreignKey, string inverseForeignKey, string inverseProperty)
		{
			ForeignKey = foreignKey;
			InverseForeignKey = inverseForeignKey;
			InverseProperty = inverseProperty;
		}
		public string ForeignKey { get; }
		public string InverseForeignKey { get; }
		public string InverseProperty { get; }
		public CascadeOperation CascadeOperations { get; set; }
	}

	/// <summary>Children carry the key of this row in their foreign key (inverseForeignKey).</summary>
	public class OneToManyAttribute : RelationshipAttribute
	{
		public OneToManyAttribute(string inverseForeignKey = null, string inverseProperty = null) : base(null, inverseForeignKey, inverseProperty) { }
	}

	public class ManyToOneAttribute : RelationshipAttribute
	{
		public ManyToOneAttribute(string foreignKey = null, string inverseProperty = null) : base(foreignKey, null, inverseProperty) { }
	}

	/// <summary>The foreign key sits on this side (foreignKey or a [ForeignKey]) or else on the other.</summary>
	public class OneToOneAttribute : RelationshipAttribute
	{
		public OneToOneAttribute(string foreignKey = null, string inverseProperty = null) : base(foreignKey, null, inverseProperty) { }
	}

	/// <summary>The property is kept as JSON in the text property named.</summary>
	public class TextBlobAttribute : RelationshipAttribute
	{
		public TextBlobAttribute(string textProperty) : base(null, null, null) { TextProperty = textProperty; }
		public string TextProperty { get; }
	}
}

namespace SQLiteNetExtensions.Extensions
{
	public static class ReadWriteOperations
	{
		sealed class Rel
		{
			public PropertyInfo P, Text, LocalFk, RemoteFk, Inverse;
			public RelationshipAttribute A;
			public Type Dest;
			public bool Many;
			public bool Cascades(CascadeOperation op) => (A.CascadeOperations & op) != 0;
		}

		static readonly ConcurrentDictionary<Type, Rel[]> rels = new ConcurrentDictionary<Type, Rel[]>();

		static Rel[] Rels(Type t) => rels.GetOrAdd(t, type => type.GetProperties().Select(p => Describe(type, p)).Where(r => r != null).ToArray());

		static RelationshipAttribute Attr(PropertyInfo p) => p.GetCustomAttribute<RelationshipAttribute>(true);
		static bool IsList(Type t) => t != typeof(string) && typeof(IEnumerable).IsAssignableFrom(t);
		static Type Element(Type t) => t.IsArray ? t.GetElementType() : t.GetGenericArguments().FirstOrDefault() ?? typeof(object);
		static PropertyInfo FkTo(Type on, Type target) => on.GetProperties().FirstOrDefault(q => q.GetCustomAttribute<ForeignKeyAttribute>(true)?.ForeignType == target);

		static Rel Describe(Type t, PropertyInfo p)
		{
			var a = Attr(p);
			if (a == null) return null;
			var r = new Rel { P = p, A = a };
			if (a is TextBlobAttribute tb)
			{
				r.Text = t.GetProperty(tb.TextProperty) ?? throw new ArgumentException($"{t.Name}: no text property {tb.TextProperty}");
				return r;
			}
			r.Many = a is OneToManyAttribute;
			r.Dest = r.Many ? Element(p.PropertyType) : p.PropertyType;
			// The inverse may be named (a missing name leaves the relationship one-way) or found by type.
			r.Inverse = a.InverseProperty != null ? r.Dest.GetProperty(a.InverseProperty)
				: r.Dest.GetProperties().FirstOrDefault(q => Attr(q) is RelationshipAttribute qa && !(qa is TextBlobAttribute)
					&& (q.PropertyType == t || IsList(q.PropertyType) && Element(q.PropertyType) == t));
			if (!r.Many) r.LocalFk = a.ForeignKey != null ? t.GetProperty(a.ForeignKey) : FkTo(t, r.Dest);
			if (r.LocalFk == null && !(a is ManyToOneAttribute))
			{
				var named = a.InverseForeignKey ?? (r.Inverse != null ? Attr(r.Inverse)?.ForeignKey : null);
				r.RemoteFk = named != null ? r.Dest.GetProperty(named) : FkTo(r.Dest, t);
			}
			// Throws ArgumentException here, where SQLiteNetExtensions throws its own
			// IncorrectRelationshipException.
			if (r.LocalFk == null && r.RemoteFk == null)
				throw new ArgumentException($"{t.Name}.{p.Name}: no foreign key found for the relationship");
			return r;
		}

		static object Conv(object v, Type t)
		{
			if (v == null) return null;
			t = Nullable.GetUnderlyingType(t) ?? t;
			return t.IsInstanceOfType(v) ? v : Convert.ChangeType(v, t);
		}

		static object Key(SQLiteConnection c, object o) => c.Map(o.GetType()).PK?.GetValue(o);
		static string Id(SQLiteConnection c, object o) => Key(c, o) is object k ? o.GetType().FullName + "#" + k : null;
		static string Col(SQLiteConnection c, Type t, PropertyInfo p) => c.Map(t).FindColumnWithPropertyName(p.Name)?.Name ?? p.Name;

		static void Blobs(object e, bool read)
		{
			foreach (var r in Rels(e.GetType()).Where(x => x.Text != null))
			{
				if (!read) r.Text.SetValue(e, r.P.GetValue(e) is object v ? JsonConvert.SerializeObject(v) : null);
				else if (r.Text.GetValue(e) is string s) r.P.SetValue(e, JsonConvert.DeserializeObject(s, r.P.PropertyType));
			}
		}

		// ---- reading ----

		/// <summary>Fills the relationship and text-blob properties; recursive follows CascadeRead ones.</summary>
		public static void GetChildren<T>(this SQLiteConnection conn, T element, bool recursive = false) =>
			Read(conn, element, recursive, new Dictionary<string, object>());

		public static T GetWithChildren<T>(this SQLiteConnection conn, object pk, bool recursive = false) where T : new()
		{
			var e = conn.Get<T>(pk);
			conn.GetChildren(e, recursive);
			return e;
		}

		public static T FindWithChildren<T>(this SQLiteConnection conn, object pk, bool recursive = false) where T : new()
		{
			var e = conn.Find<T>(pk);
			if (e != null) conn.GetChildren(e, recursive);
			return e;
		}

		public static List<T> GetAllWithChildren<T>(this SQLiteConnection conn, Expression<Func<T, bool>> filter = null, bool recursive = false) where T : new()
		{
			List<T> list;
			// When sqlite-net cannot turn the filter into SQL, every row is loaded and the filter
			// is run in memory; SQLiteNetExtensions lets the NotSupportedException through.
			try { list = (filter == null ? conn.Table<T>() : conn.Table<T>().Where(filter)).ToList(); }
			catch (NotSupportedException) { list = conn.Table<T>().ToList().Where(filter.Compile()).ToList(); }
			var seen = new Dictionary<string, object>();
			foreach (var e in list) Read(conn, e, recursive, seen);
			return list;
		}

		static object Seen(SQLiteConnection c, object o, Dictionary<string, object> seen, List<object> fresh)
		{
			var id = Id(c, o);
			if (id != null && seen.TryGetValue(id, out var known)) return known;
			if (id != null) seen[id] = o;
			fresh.Add(o);
			return o;
		}

		static void Read(SQLiteConnection c, object e, bool recursive, Dictionary<string, object> seen)
		{
			if (e == null) return;
			if (Id(c, e) is string self) seen[self] = e;
			Blobs(e, true);
			var key = Key(c, e);
			foreach (var r in Rels(e.GetType()).Where(x => x.Text == null))
			{
				var fresh = new List<object>();
				var dm = c.Map(r.Dest);
				object value;
				if (r.LocalFk != null)
				{
					var fk = r.LocalFk.GetValue(e);
					var found = fk == null ? null : seen.TryGetValue(r.Dest.FullName + "#" + fk, out var known) ? known : c.Find(fk, dm);
					value = found == null ? null : Seen(c, found, seen, fresh);
				}
				else
				{
					var rows = key == null ? new List<object>() : c.Query(dm, $"select * from \"{dm.TableName}\" where \"{Col(c, r.Dest, r.RemoteFk)}\" = ?", key)
						.Select(o => Seen(c, o, seen, fresh)).ToList();
					if (r.Many)
					{
						var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(r.Dest));
						foreach (var o in rows) list.Add(o);
						value = list;
					}
					else value = rows.FirstOrDefault();
				}
				r.P.SetValue(e, value);
				// Back links: a child's many-to-one (or a one-to-one partner) points at this element.
				if (r.Inverse != null && !IsList(r.Inverse.PropertyType) && r.Inverse.PropertyType.IsInstanceOfType(e))
					foreach (var o in r.Many ? (IEnumerable)value : new[] { value })
						if (o != null) r.Inverse.SetValue(o, e);
				foreach (var o in fresh)
					if (recursive && r.Cascades(CascadeOperation.CascadeRead)) Read(c, o, true, seen);
					else Blobs(o, true);
			}
		}

		// ---- writing ----

		/// <summary>
		/// Stores the element and its links: text blobs, its own foreign keys taken from the related
		/// objects set (none: cleared), and the children's foreign keys pointing back at it. The
		/// children's other columns are not written.
		/// </summary>
		public static void UpdateWithChildren(this SQLiteConnection conn, object element)
		{
			Blobs(element, false);
			LocalKeys(conn, element);
			conn.Update(element);
			RemoteKeys(conn, element);
		}

		static void LocalKeys(SQLiteConnection c, object e)
		{
			foreach (var r in Rels(e.GetType()).Where(x => x.LocalFk != null))
				r.LocalFk.SetValue(e, r.P.GetValue(e) is object v ? Conv(Key(c, v), r.LocalFk.PropertyType) : null);
		}

		static void RemoteKeys(SQLiteConnection c, object e)
		{
			var key = Key(c, e);
			if (key == null) return;
			foreach (var r in Rels(e.GetType()).Where(x => x.RemoteFk != null))
			{
				var value = r.P.GetValue(e);
				if (value == null && r.Many) continue; // a list not loaded leaves the links alone
				var items = (r.Many ? ((IEnumerable)value).Cast<object>() : new[] { value }).Where(o => o != null).ToList();
				var fkType = r.RemoteFk.PropertyType;
				foreach (var o in items)
				{
					r.RemoteFk.SetValue(o, Conv(key, fkType));
					if (r.Inverse != null && !IsList(r.Inverse.PropertyType) && r.Inverse.PropertyType.IsInstanceOfType(e)) r.Inverse.SetValue(o, e);
				}
				var dm = c.Map(r.Dest);
				var col = Col(c, r.Dest, r.RemoteFk);
				var ids = items.Select(o => Key(c, o)).Where(k => k != null).ToArray();
				var marks = string.Join(",", ids.Select(_ => "?"));
				var none = fkType.IsValueType && Nullable.GetUnderlyingType(fkType) == null ? Activator.CreateInstance(fkType) : null;
				c.Execute($"update \"{dm.TableName}\" set \"{col}\" = ? where \"{col}\" = ?" + (ids.Length > 0 ? $" and \"{dm.PK.Name}\" not in ({marks})" : ""),
					new[] { none, key }.Concat(ids).ToArray());
				if (ids.Length > 0)
					c.Execute($"update \"{dm.TableName}\" set \"{col}\" = ? where \"{dm.PK.Name}\" in ({marks})", new[] { key }.Concat(ids).ToArray());
			}
		}

		/// <summary>Inserts the element, with recursive the CascadeInsert children first, then writes the links.</summary>
		public static void InsertWithChildren(this SQLiteConnection conn, object element, bool recursive = false) =>
			conn.RunInTransaction(() => Insert(conn, element, recursive, new HashSet<object>(new SameObject())));

		public static void InsertAllWithChildren(this SQLiteConnection conn, IEnumerable elements, bool recursive = false)
		{
			var done = new HashSet<object>(new SameObject());
			conn.RunInTransaction(() => { foreach (var e in elements) Insert(conn, e, recursive, done); });
		}

		static void Insert(SQLiteConnection c, object e, bool recursive, HashSet<object> done)
		{
			if (e == null || !done.Add(e)) return;
			Blobs(e, false);
			c.Insert(e);
			if (recursive)
				foreach (var r in Rels(e.GetType()).Where(x => x.Text == null && x.Cascades(CascadeOperation.CascadeInsert)))
					foreach (var o in r.Many ? (r.P.GetValue(e) as IEnumerable ?? new object[0]) : new[] { r.P.GetValue(e) })
						Insert(c, o, true, done);
			c.UpdateWithChildren(e);
		}

		/// <summary>Deletes the element; with recursive also its loaded CascadeDelete children.</summary>
		public static void Delete(this SQLiteConnection conn, object element, bool recursive) =>
			conn.RunInTransaction(() => Delete(conn, element, recursive, new HashSet<object>(new SameObject())));

		static void Delete(SQLiteConnection c, object e, bool recursive, HashSet<object> done)
		{
			if (e == null || !done.Add(e)) return;
			if (recursive)
				foreach (var r in Rels(e.GetType()).Where(x => x.Text == null && x.Cascades(CascadeOperation.CascadeDelete)))
					foreach (var o in r.Many ? (r.P.GetValue(e) as IEnumerable ?? new object[0]) : new[] { r.P.GetValue(e) })
						Delete(c, o, true, done);
			c.Delete(e);
		}

		sealed class SameObject : IEqualityComparer<object>
		{
			public new bool Equals(object a, object b) => ReferenceEquals(a, b);
			public int GetHashCode(object o) => RuntimeHelpers.GetHashCode(o);
		}
	}
}

namespace SQLiteNetExtensionsAsync.Extensions
{
	public static class ReadWriteOperationsAsync
	{
		public static Task<List<T>> GetAllWithChildrenAsync<T>(this SQLiteAsyncConnection conn, Expression<Func<T, bool>> filter = null, bool recursive = false) where T : new() =>
			conn.Run(c => c.GetAllWithChildren(filter, recursive));

		public static Task<T> FindWithChildrenAsync<T>(this SQLiteAsyncConnection conn, object pk, bool recursive = false) where T : new() =>
			conn.Run(c => c.FindWithChildren<T>(pk, recursive));

		public static Task InsertAllWithChildrenAsync(this SQLiteAsyncConnection conn, IEnumerable elements, bool recursive = false) =>
			conn.Run(c => { c.InsertAllWithChildren(elements, recursive); return 0; });
	}
}
