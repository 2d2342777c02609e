/*
 * Registers itself with the Xamarin.Forms DependencyService through the assembly attribute. On
 * every request it hands the shared code a new Android SQLite platform object.
 */
using SQLite.Net.Platform.XamarinAndroid;
using zennorex.Core;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Droid.Database.SQLitePlatformInstance))]

namespace zennorex.Droid.Database
{
    public class SQLitePlatformInstance : ISQLitePlatformInstance
    {
        public SQLite.Net.Interop.ISQLitePlatform GetSQLitePlatformInstance()
        {          
            return new SQLitePlatformAndroidN();
        }
    }
}
