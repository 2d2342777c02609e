/*
 * Declares a callback that receives the clicked item, typed by the generic parameter.
 */
namespace zennorex.Droid.Ui.Base
{
    public interface IItemClickListener<DATA>
    {
        void OnItemClick(DATA item);
    }
}
