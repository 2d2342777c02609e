/*
 * Builds database file paths by joining the given file name onto the Personal special folder,
 * which Xamarin.Android maps to the app's private files directory.
 */
using System;
using System.IO;
using SQLitePCL;
using zennorex.Core;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Droid.PathService))]

namespace zennorex.Droid
{
    public class PathService : IPathService
    {
        
        public PathService()
        {
        }

        public void DisableBackup()
        {
           
        }

        public string DocumentDirectory(string db_name)
        {
            var documents = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            return System.IO.Path.Combine(documents, db_name);
        }
    }
}
