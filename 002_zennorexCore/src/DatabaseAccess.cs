[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.DatabaseAccess))]

namespace zennorex.Core
{
	using System;

	using SQLite.Net;
	using SQLite.Net.Async;

	using Xamarin.Forms;

	using SQLite.Net.Interop;
	using Plugin.Settings;
	using zennorex.Core.Model.Garbage;

	/// <summary>
	/// An implementation of the IDatabaseAccess interface
	/// </summary>
	public class DatabaseAccess : IDatabaseAccess
	{
		/// <summary>
		/// File name under the platform document directory that holds all local tables.
		/// </summary>
		public static string db_name = "prinefen_app.db";
		public DatabaseAccess(){
			InitializeDatabase ();
		}

		/// <summary>
		/// Retrieves the blocking connection to the database.
		/// </summary>
		/// <returns>The connection.</returns>
		public SQLiteConnection GetConnection(){
			// Each call opens a new blocking connection; the last argument asks SQLite.Net to
			// store DateTime values as ticks.
			return new SQLiteConnection(this.getSQLitePlatformInstance (), this.getDatabasePath (),true);
		}

		/// <summary>
		/// Retrieves the asychronous connection to the database.
		/// </summary>
		/// <returns>The async connection.</returns>
		public SQLiteAsyncConnection GetAsyncConnection(){

			// The factory is handed to the async connection, which opens the database only when it
			// needs a connection; DateTime values are stored as strings here.
			Func<SQLiteConnectionWithLock> func = () => new SQLiteConnectionWithLock(
				getSQLitePlatformInstance (),
				new SQLiteConnectionString (getDatabasePath (), false));

			return new SQLiteAsyncConnection (func);
		}

		/// <summary>
		/// Initializes the database.
		/// </summary>
		private void InitializeDatabase(){

			SQLiteConnection db = this.GetConnection ();
			// Keeps the database file out of device backups through the platform path service.
			this.DisableBackup ();

			// CreateTable adds missing tables and columns and leaves existing data in place, so it
			// is run on every start.
			db.CreateTable<AddressDataModel>();
			db.CreateTable<CounterDataModel>();
			db.CreateTable<ContractViewModel>();
			db.CreateTable<MeterDataViewModel>();
			db.CreateTable<RegisterViewModel>();

			db.CreateTable<Customer>();
			db.CreateTable<Contract>();
			db.CreateTable<MovingDataModel>();
			// AddressDataModel is already created above; the repeated call changes nothing.
			db.CreateTable<AddressDataModel>();

			db.CreateTable<Models.Notification.NotificationModel>();
			db.CreateTable<TenantDataModel>();

			db.CreateTable<Gasstation>();
			db.CreateTable<ServicePoint>();
			db.CreateTable<Hotspot>();
			db.CreateTable<ChargePoint>();

			db.CreateTable<GarbageViewModel>();
		}

		/// <summary>
		/// Gets the SQLite platform instance.
		/// </summary>
		/// <returns>The SQLite platform instance.</returns>
		private ISQLitePlatform getSQLitePlatformInstance(){
			return DependencyService.Get<ISQLitePlatformInstance>().GetSQLitePlatformInstance();
		}

		/// <summary>
		/// Gets a platform specific database path.
		/// </summary>
		/// <returns>A platform specific database path.</returns>
		private string getDatabasePath(){
			return DependencyService.Get<IPathService>().DocumentDirectory(DatabaseAccess.db_name);
		}

		/// <summary>
		/// Disables the backup of the database.
		/// </summary>
		private void DisableBackup(){
			DependencyService.Get<IPathService>().DisableBackup();
		}

	}
}
