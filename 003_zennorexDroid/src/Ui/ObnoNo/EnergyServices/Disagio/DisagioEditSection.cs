/*
 * View holder built on CounterBaseViewHolder around a given item view, with a Bind override taking
 * a contract model and an error flag.
 */
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using zennorex.Core;

namespace zennorex.Droid.Ui.ObnoNo.EnergyServices.Disagio
{
    public class DisagioEditSection:CounterBaseViewHolder
    {
        public DisagioEditSection ( View itemView) : base(itemView)
        {
        }

        public override void Bind( IContractViewModel model, bool showErrors)
        {

        }
    }
}
