/*
 * Declares synchronous access to a single GarbageViewModel: get it, update it, and check whether
 * one exists.
 */
using SQLiteNetExtensionsAsync.Extensions;
using zennorex.Core.Model.Garbage;
using Xamarin.Forms;
using SQLite.Net.Async;
using SQLiteNetExtensions.Extensions;
using LoggerService;

namespace zennorex.Core.Services.Database.Dao {
    public interface IGarbageDao {
        GarbageViewModel GetGarbageViewModel ();
        void UpdateGarbageViewModel (GarbageViewModel dataModel);
        bool GarbageViewModelExists ();

    }
}
