/*
 * Item view holder derived from CounterBaseViewHolder whose Bind override receives the contract
 * model together with a flag for showing errors.
 */
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using zennorex.Core;

namespace zennorex.Droid.Ui.ObnoNo.EnergyServices.Disagio
{
    public class DisagioEditSumSection:CounterBaseViewHolder
    {
        public DisagioEditSumSection ( View itemView):base(itemView)
        {
           
        }

        public override void Bind( IContractViewModel model, bool showErrors)
        {

        }
    }
}
