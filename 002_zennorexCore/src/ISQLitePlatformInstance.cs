/*
 * Declares a single getter that supplies the SQLite.Net ISQLitePlatform.
 */
using SQLite.Net.Interop;

namespace zennorex.Core {
    public interface ISQLitePlatformInstance {
        ISQLitePlatform GetSQLitePlatformInstance ();
    }
}
