/*
 * Wraps a list of item ids, which ItemPagerAdapter shows as image resources, and answers lookups
 * by index and the count. The list is held by reference, not copied, and ElementAt throws for an
 * index outside 0 to Count - 1.
 */
using System.Collections.Generic;
using System.Linq;


namespace zennorex.Droid
{
    public class ItemCatalog
    {
        private List<int> itemIds { get; }

        public ItemCatalog(List<int> itemIds)
        {
            this.itemIds = itemIds;
        }

        public int getItemId(int index)
        {
            return itemIds.ElementAt(index);
        }

        public int CountElements()
        {
            return itemIds.Count;
        }
    }
}
