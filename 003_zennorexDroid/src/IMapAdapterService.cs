/*
 * Declares a registry of map adapters keyed by integer id, with one id selectable as current.
 */
namespace zennorex.Droid
{
    public interface IMapAdapterService
    {
        void AddMapAdapter(int id, BaseMapAdapter adapter);
        BaseMapAdapter this[int id] { get; }
        BaseMapAdapter CurrentAdapter { get; }
        int CurrentAdapterId { get; }
        void SetCurrentAdapter(int id);
    }
}
