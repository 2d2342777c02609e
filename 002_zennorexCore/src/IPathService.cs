/*
 * Declares a path lookup from a db_name, and a backup switch.
 */
namespace zennorex.Core {
    public interface IPathService {
        string DocumentDirectory(string db_name);
        void DisableBackup();
    }
}
