/*
 * Backs the meter-reading list of the disagio calculation. The rows are a header text, one reading
 * row per section of the contract model, a reading-date row and a submit row. The Model setter
 * triggers a full rebind. Submit turns on error display, rebinds and then notifies the listener.
 * JumpToFirstError uses the same ShowErrors flag to expand and scroll to the first invalid
 * reading. The row holders call back through IUpdateSubmitAdapter to refresh the submit row or
 * other rows while the user types.
 */
using Android.Support.V7.Widget;
using Android.Views;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Droid.Ui.ObnoNo.Move;

namespace zennorex.Droid.Ui.ObnoNo.EnergyServices.Disagio.Edit
{
    /// <summary>
    /// Adapter Zählerstandsmeldung
    /// </summary>
    public class DisagioCalculateAdapter : RecyclerView.Adapter, IUpdateSubmitAdapter
    {
        #region Fields

        /// <summary>
        /// These are the view-type ids returned by GetItemViewType and switched on in
        /// OnCreateViewHolder; the two must stay in sync.
        /// </summary>
        protected const int HEADER = 1;
        protected const int READING = 2;
        protected const int READING_DATE = 3;
        protected const int SUBMIT = 4;

        private readonly LinearLayoutManager layoutManager;
        private readonly IDisagioCalculateAdapterListener listener;

        /// <summary>
        /// When this is null, the list shows no rows at all (ItemCount returns 0).
        /// </summary>
        private IContractViewModel model;

        #endregion

        #region Properties

        /// <summary>
        /// Fehler anzeigen
        /// </summary>
        public bool ShowErrors { get; set; }

        #endregion

        #region Constructors

        public DisagioCalculateAdapter(LinearLayoutManager layoutManager, IDisagioCalculateAdapterListener listener)
        {
            this.layoutManager = layoutManager;
            this.listener = listener;
        }

        #endregion

        #region Public API

        /// <summary>
        /// Assigning a model always calls NotifyDataSetChanged, so even re-assigning the same
        /// instance rebinds every row.
        /// </summary>
        public IContractViewModel Model
        {
            get => model;
            set
            {
                model = value;
                NotifyDataSetChanged();
            }
        }

        #endregion

        #region RecyclerView.Adapter implementation

        /// <summary>
        /// With 3 sections, ItemCount is 6: position 0 is HEADER, positions 1 to 3 are READING, 4
        /// is READING_DATE and 5 is SUBMIT. Position 0 is tested first, so it stays the header.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (position == 0)
                return HEADER;

            if (position == ItemCount - 2)
                return READING_DATE;

            if (position == ItemCount - 1)
                return SUBMIT;

            return READING;
        }

        /// <summary>
        /// These checks are separate ifs, not else-ifs, so a holder that matches more than one type
        /// gets more than one Bind call.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is ItemText)
                ((ItemText)holder).Bind(DisagioResources.DisagioCalculateInfo);

            if (holder is CounterBaseViewHolder)
                ((CounterBaseViewHolder)holder).Bind(model, ShowErrors);

            // Subtracting 1 skips the header. For example, adapter position 1 binds section index
            // 0.
            if (holder is ReadingSection)
                ((ReadingSection)holder).Bind(model, position - 1, ShowErrors);
        }

        /// <summary>
        /// For a view type not listed below, the method returns null.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var layoutInflater = LayoutInflater.From(parent.Context);

            switch (viewType)
            {
                case HEADER:
                    return new ItemText(layoutInflater.Inflate(Resource.Layout.Item_Text, parent, false));

                case READING:
                    View readingView = layoutInflater.Inflate(Resource.Layout.MeterReading_Reading, parent, false);
                    return new ReadingSection(this, readingView);

                case READING_DATE:
                    View readingDateView = layoutInflater.Inflate(Resource.Layout.MeterReading_ReadingDate, parent, false);
                    return new ReadingDateSection(this, readingDateView);

                case SUBMIT:
                    View submitView = layoutInflater.Inflate(Resource.Layout.MeterReading_Submit, parent, false);
                    return new SubmitSection(this, submitView, true);
            }

            return null;
        }

        public override int ItemCount
        {
            get
            {
                // Without a model there are no rows; there is not even a header.
                if (model == null)
                    return 0;

                // The count is 1 header, plus one row per section, plus 2 for the reading-date and
                // submit rows.
                var count = 1;

                if (model != null)
                    count += model.GetSectionCount() + 2;

                return count;
            }
        }

        /// <summary>
        /// Position des ersten ungültigen Zählerstandes
        /// </summary>
        protected int FirstError
        {
            // This returns the adapter position of the first invalid MeterData entry, which is its
            // index plus 1 for the header, or -1 if all are valid. For example, if entry 2 is
            // invalid, the result is 3.
            get
            {
                if (model != null)
                {
                    for (int i = 0; i < model.MeterData.Count; i++)
                    {
                        if (!model.MeterData[i].isValid)
                            return i + 1;
                    }
                }

                return -1;
            }
        }

        #endregion

        #region IDisagioCalculateAdapter implementation

        /// <summary>
        /// The submit row is always the last position, so only that row is refreshed.
        /// </summary>
        public void UpdateSubmit()
        {
            NotifyItemChanged(ItemCount - 1);
        }

        /// <summary>
        /// This does nothing until Submit has set ShowErrors. It then subtracts 1 again to get back
        /// to the section index, expands that section, rebinds its row and scrolls it to the top.
        /// </summary>
        public void JumpToFirstError()
        {
            var firstError = FirstError;

            if (ShowErrors && firstError > -1)
            {
                // Fehlerhaften Abschnitt expandieren und dorthin scrollen
                model.SetSectionExpanded(firstError - 1, true);

                NotifyItemChanged(firstError);
                layoutManager.ScrollToPositionWithOffset(firstError, 0);
            }
        }

        /// <summary>
        /// ShowErrors is set and every row is rebound before the listener runs, so validation
        /// errors are visible even when the listener's own check rejects the data.
        /// </summary>
        public void Submit()
        {
            ShowErrors = true;
            NotifyDataSetChanged();

            listener?.OnSubmit();
        }

        /// <summary>
        /// The explicit interface members forward to the base adapter methods, so the row holders
        /// can request refreshes through IUpdateSubmitAdapter.
        /// </summary>
        void IUpdateSubmitAdapter.NotifyDataSetChanged()
        {
            NotifyDataSetChanged();
        }

        void IUpdateSubmitAdapter.NotifyItemChanged(int position)
        {
            NotifyItemChanged(position);
        }

        #endregion

        #region SubClasses

        /// <summary>
        /// Listener für Ereignisse vom DisagioCalculateAdapter
        /// </summary>
        public interface IDisagioCalculateAdapterListener
        {
            /// <summary>
            /// Wird aufgerufen, wenn "Abschlag berechnen" geklickt wird
            /// </summary>
            void OnSubmit();
        }

        #endregion
    }
}
