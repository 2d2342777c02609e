/*
 * Renders the payments of a DisagioViewModel's selected contract as a RecyclerView list, one row
 * per payment, plus a trailing sum row when there are two or more payments. ItemCount and
 * GetItemViewType decide how many rows there are and which one is the sum. OnCreateViewHolder
 * inflates the row view, and OnBindViewHolder hands the whole model, the row position and two
 * flags to the holder. Assigning Model refreshes the whole list.
 */
using Android.Net;
using Android.Support.V7.Widget;
using Android.Views;
using zennorex.Core;
using zennorex.Core.Models.Disagio;

namespace zennorex.Droid.Ui.ObnoNo.EnergyServices.Disagio
{
    public class DisagioAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// View type ids returned by GetItemViewType and matched in OnCreateViewHolder; SUM marks
        /// the extra total row.
        /// </summary>
        protected const int PAYMENT = 1;
        protected const int SUM = 2;

        DisagioViewModel model;
        public DisagioViewModel Model
        {
            get
            {
                return model;
            }
            set
            {
                model = value;
                // Only replacing the model refreshes the list here, so a caller that changes
                // SelectedContract on the same model must call NotifyDataSetChanged itself.
                NotifyDataSetChanged();
            }
        }

        public override int GetItemViewType(int position)
        {
            var i = ItemCount;

            // The sum row exists only with more than one payment and is always the last row. For
            // example, 3 payments give ItemCount 4, so position 3 is SUM and positions 0 to 2 are
            // PAYMENT.
            if (model.SelectedContract != null && model.SelectedContract.Payments.Count > 1 && position == i - 1)
            {
                return SUM;
            }

            return PAYMENT;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is CounterBaseViewHolder)
                ((CounterBaseViewHolder)holder).Bind(model.SelectedContract, false);

            if (holder is DisagioOverviewSection)
            {
                // The third argument is true only for payment rows of a multi-payment contract. A
                // single payment binds with false and false.
                var sum = GetItemViewType(position) == SUM;
                ((DisagioOverviewSection)holder).Bind(model, position,
                    !sum && model.SelectedContract.Payments.Count > 1, sum);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = LayoutInflater.From(parent.Context);
            switch (viewType)
            {
                case PAYMENT:
                    var contentView = inflater.Inflate(Resource.Layout.list_item_disagio_overview_info, parent, false);
                    return new DisagioOverviewSection(this, contentView);

                case SUM:
                    var contentView2 = inflater.Inflate(Resource.Layout.list_item_disagio_overview_info, parent, false);
                    return new DisagioOverviewSection(this, contentView2);
            }
            return null;
        }




        public override int ItemCount
        {
            get
            {
                var count = 0;

                // No model, no selected contract or an empty payment list all yield zero rows, so
                // the bind path is never reached without a model.
                if (model == null) return count;

                if (model.SelectedContract != null && model.SelectedContract.Payments.Count > 0)
                {
                    count += model.SelectedContract.Payments.Count;

                    // With n > 1 payments one sum row is added, so 2 payments give 3 rows and 1
                    // payment gives 1 row.
                    if (model.SelectedContract.Payments.Count > 1)
                    {
                        count++;
                    }
                }

                return count;
            } 
        }
    }
}
