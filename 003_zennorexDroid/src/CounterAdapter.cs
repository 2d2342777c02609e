/*
 * Lays out a meter-reading form for the selected contract of a CounterDataModel as a RecyclerView
 * list. The rows are an optional header, one row per section, a reading-date row and a submit row.
 * When the contract has sections, positions are shifted by one, so GetItemViewType,
 * OnBindViewHolder, FirstError and JumpToFirstError all apply the same offset. View holders
 * receive this adapter through IUpdateSubmitAdapter so they can refresh the submit row or the list
 * after edits. Submit turns on error display before passing the request to the listener.
 */
using Android.Support.V7.Widget;
using zennorex.Core;
using zennorex.Core.Resources;
using Android.Views;
using Android.Widget;

namespace zennorex.Droid
{
    public class CounterAdapter : RecyclerView.Adapter, IUpdateSubmitAdapter
    {
        /// <summary>
        /// View type codes returned by GetItemViewType and switched on in OnCreateViewHolder.
        /// </summary>
        protected const int HEADER = 1;
        protected const int READING = 2;
        protected const int READING_DATE = 3;
        protected const int SUBMIT = 4;

        private readonly LinearLayoutManager layoutManager;
        private readonly ICounterAdapterListener listener;

        private CounterDataModel model;
        /// <summary>
        /// When false, holders are bound without validation errors. Submit sets it, and
        /// CounterFragment clears it when the contract changes.
        /// </summary>
        public bool ShowErrors { get; set; }

        public interface ICounterAdapterListener
        {
            void Submit();
        }

        public CounterAdapter(LinearLayoutManager layoutManager, ICounterAdapterListener listener)
        {
            this.layoutManager = layoutManager;
            this.listener = listener;
        }

        public CounterDataModel Model
        {
            get { return model; }
            set
            {
                // Setting the model, including to null, redraws the whole list.
                model = value;
                NotifyDataSetChanged();
            }
        }

        public override int GetItemViewType(int position)
        {
            // Example: a contract with 3 sections gives ItemCount 6, with 0 the header, 1 to 3 the
            // readings, 4 the date and 5 submit. Without sections ItemCount is 5 and position 0 is
            // a reading. This method runs only when ItemCount is above 0, which requires a
            // selected contract.
            if (position == 0 && model.SelectedContract.hasSections)
            {
                return HEADER;
            }
            if (position == ItemCount-2)
            {
                return READING_DATE;
            }
            if (position == ItemCount -1)
            {
                return SUBMIT;
            }
            return READING;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // ReadingDateSection is bound through the CounterBaseViewHolder branch below, with the
            // whole contract.
            if (holder is HeaderText)
            {
                ((HeaderText)holder).Bind(CounterResources.TakeAllMeters);
            }
            if (holder is CounterBaseViewHolder)
            {
                ((CounterBaseViewHolder)holder).Bind(model.SelectedContract, ShowErrors);
            }
            if (holder is ReadingSection)
            {
                ((ReadingSection)holder).Bind(model.SelectedContract, position - (model.SelectedContract.hasSections ? 1 : 0), ShowErrors);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            LayoutInflater inflater = LayoutInflater.From(parent.Context);
            switch (viewType)
            {
                case HEADER:
                    View headerRoot = inflater.Inflate(Resource.Layout.CounterHeaderText, parent, false);
                    return new HeaderText(headerRoot);
                case READING:
                    View readingRoot = inflater.Inflate(Resource.Layout.CounterReading, parent, false);
                    return new ReadingSection(this, readingRoot);
                case READING_DATE:
                    View datePickerRoot = inflater.Inflate(Resource.Layout.CounterReadingDate, parent, false);
                    return new ReadingDateSection(this, datePickerRoot);
                case SUBMIT:
                    View submitRoot = inflater.Inflate(Resource.Layout.CounterSubmit, parent, false);
                    return new SubmitSection(this, submitRoot, false);
            }
            // Returned for any type code not listed above.
            return null;
        }

        public override int ItemCount
        {
            get
            {
                // No model gives an empty list, and a model without a selected contract also
                // yields 0.
                if (model == null)
                {
                    return 0;
                }
                var count = 0;
                if (model.SelectedContract != null && model.SelectedContract.hasSections)
                {
                    count++;
                }
                if (model.SelectedContract != null)
                {
                    count += model.SelectedContract.GetSectionCount();
                    // These two increments are the reading-date row and the submit row.
                    count++;
                    count++;
                }
                return count;
            }
        }

        /// <summary>
        /// Scans MeterData in order and returns the list position of the first invalid entry,
        /// adding one for the header when the contract has sections. It returns -1 when every entry
        /// is valid or no contract is selected. MeterData index i is treated as section i.
        /// </summary>
        protected int FirstError
        {
            get
            {
                if (model.SelectedContract != null)
                {
                    for (int i = 0; i < model.SelectedContract.MeterData.Count; i++)
                    {
                        if (!model.SelectedContract.MeterData[i].isValid)
                        {
                            if (!model.SelectedContract.hasSections)
                            {
                                return i;
                            }
                            return i + 1;
                        }
                    }
                }
                return -1;
            }
        }

        public void UpdateSubmit()
        {
            // The submit row is the last position, so this re-binds it after a field change.
            NotifyItemChanged(ItemCount - 1);
        }

        public void JumpToFirstError()
        {
            int firstError = FirstError;
            // Does nothing until errors are shown, so a load before the first submit neither
            // expands nor scrolls.
            if (ShowErrors && firstError > -1)
            {
                // Converts the list position back to a section index, expands that section, then
                // re-binds the row and scrolls it to the top.
                model.SelectedContract.SetSectionExpanded(firstError - (model.SelectedContract.hasSections ? 1 : 0), true);
                NotifyItemChanged(firstError);
                layoutManager.ScrollToPositionWithOffset(firstError, 0);
            }
        }

        public void Submit()
        {
            // Errors are switched on and every row re-bound before the listener runs, so invalid
            // fields are marked whatever the listener then decides.
            ShowErrors = true;
            NotifyDataSetChanged();
            listener?.Submit();
        }

        /// <summary>
        /// These explicit interface members forward to the inherited RecyclerView methods for
        /// holders that only know IUpdateSubmitAdapter.
        /// </summary>
        void IUpdateSubmitAdapter.NotifyDataSetChanged()
        {
            NotifyDataSetChanged();   
        }

        void IUpdateSubmitAdapter.NotifyItemChanged(int position)
        {
            NotifyItemChanged(position);
        }
    }
}
