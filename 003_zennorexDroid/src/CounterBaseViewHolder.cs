/*
 * Base for counter list rows bound to a whole contract model and a flag saying whether validation
 * errors are shown.
 */
using Android.Support.V7.Widget;
using zennorex.Core;
using Android.Views;

namespace zennorex.Droid
{
    public abstract class CounterBaseViewHolder : RecyclerView.ViewHolder
    {
        public abstract void Bind(IContractViewModel model, bool showErrors);

        public CounterBaseViewHolder(View itemView) : base(itemView)
        {

        }
    }
}
