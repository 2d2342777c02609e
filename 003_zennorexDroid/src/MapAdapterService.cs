/*
 * Keeps BaseMapAdapter instances keyed by integer id and tracks one of them as the current
 * adapter.
 */
using System.Collections.Generic;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Droid.MapAdapterService))]

namespace zennorex.Droid
{
    public class MapAdapterService : IMapAdapterService
    {
        public void AddMapAdapter(int id, BaseMapAdapter adapter)
        {
            // The first adapter added for an id stays. A later add with the same id is silently
            // ignored.
            if (!mapAdapters.ContainsKey(id))
            {
                mapAdapters.Add(id, adapter);
            }
        }

        public BaseMapAdapter this[int id]
        {
            get
            {
                // An unknown id returns null instead of throwing KeyNotFoundException.
                if (mapAdapters.ContainsKey(id))
                {
                    return mapAdapters[id];
                }

                return null;
            }
        }

        public BaseMapAdapter CurrentAdapter { get; private set; }

        public int CurrentAdapterId { get; private set; }

        public void SetCurrentAdapter(int id)
        {
            // An unknown id clears the current adapter and sets the id to -1. Before any call,
            // CurrentAdapter is null and CurrentAdapterId is 0.
            if (mapAdapters.ContainsKey(id))
            {
                CurrentAdapter = mapAdapters[id];
                CurrentAdapterId = id;
            } else
            {
                CurrentAdapter = null;
                CurrentAdapterId = -1;
            }

        }

        private Dictionary<int, BaseMapAdapter> mapAdapters = new Dictionary<int, BaseMapAdapter>();
    }
}
