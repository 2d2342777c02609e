/*
 * Backs the list on the disagio edit screen. It shows a header text, one editable row per payment,
 * a sum row when there is more than one payment, a change-reason field, a hint text and a submit
 * button. The row layout is counted from the end of the list, so the positions of the trailing
 * rows depend on ItemCount. Row holders write user input into the DisagioViewModel and call
 * UpdateSum to refresh the submit and sum rows. Submit turns on validation display and calls the
 * listener only when the contract reports a valid form.
 */
using Android.Support.V7.Widget;
using Android.Views;
using zennorex.Core.Models.Disagio;
using zennorex.Core.Resources;

namespace zennorex.Droid.Ui.ObnoNo.EnergyServices.Disagio.Edit
{
    /// <summary>
    /// Adapter fürs Ändern der Abschlagshöhe
    /// </summary>
    public class DisagioEditAdapter : RecyclerView.Adapter
    {
        #region Fields

        /// <summary>
        /// These are the view-type ids shared by GetItemViewType and OnCreateViewHolder. DISAGIO
        /// and SUM both create ItemDisagio, differing only in layout and sum flag.
        /// </summary>
        protected const int DISAGIO = 0;
        protected const int REASON = 1;
        protected const int HINT = 2;
        protected const int SUM = 3;
        protected const int SUBMIT = 4;
        protected const int HEADER = 5;

        private DisagioViewModel model;
        /// <summary>
        /// This stays false until the first Submit, so the reason field shows no error before the
        /// user has tried to submit.
        /// </summary>
        private bool showValidation;

        private readonly IDisagioEditAdapterListener listener;
        /// <summary>
        /// This flag picks the header text and the payment rows' hint, depending on whether the
        /// screen was opened after a calculation.
        /// </summary>
        private readonly bool calculation;

        #endregion

        #region Constructors

        /// <summary>
        /// Erzeugt einen neuen <see cref="DisagioEditAdapter"/>
        /// </summary>
        /// <param name="listener"></param>
        /// <param name="calculation">Diese Konfiguration kommt aus der Berechnung</param>
        public DisagioEditAdapter(IDisagioEditAdapterListener listener, bool calculation)
        {
            this.listener = listener;
            this.calculation = calculation;
        }

        #endregion

        #region Public API

        /// <summary>
        /// Model
        /// </summary>
        public DisagioViewModel Model
        {
            get => model;
            set
            {
                this.model = value;
                NotifyDataSetChanged();
            }
        }

        #endregion

        #region RecyclerView.Adapter implementation

        /// <summary>
        /// With 2 payments, ItemCount is 7: 0 HEADER, 1 and 2 DISAGIO, 3 SUM, 4 REASON, 5 HINT, 6
        /// SUBMIT. With 1 payment it is 5, with no sum row, and position 1 falls through to
        /// DISAGIO.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            int count = ItemCount;

            if (position == 0)
                return HEADER;

            if (position == count - 1)
                return SUBMIT;

            if (position == count - 2)
                return HINT;

            if (position == count - 3)
                return REASON;

            if (HasSum && position == count - 4)
                return SUM;

            return DISAGIO;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Header und Hinweis
            if (holder is ItemText)
            {
                // Both the header and the hint are ItemText; position 0 tells them apart. Only the
                // header text depends on the calculation flag.
                if (position == 0)
                    ((ItemText)holder).Bind(calculation ? DisagioResources.DisagioCalculateEditInfo : DisagioResources.DisagioEditInfo);
                else 
                    ((ItemText)holder).Bind(DisagioResources.ChangeConditionInfo);
            }

            if (holder is ItemReason)
                ((ItemReason)holder).Bind(model, showValidation);

            // Subtracting 1 skips the header, so position 1 binds payment index 0. The sum row's
            // ItemDisagio does not index Payments in Bind.
            if (holder is ItemDisagio)
                ((ItemDisagio)holder).Bind(model, position - 1, calculation);

            if (holder is ItemSubmit)
                ((ItemSubmit)holder).Bind(model);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var layoutInflater = LayoutInflater.From(parent.Context);

            switch (viewType)
            {
                case HEADER:
                    return new ItemText(layoutInflater.Inflate(Resource.Layout.Item_Text, parent, false));

                case DISAGIO:
                    return new ItemDisagio(layoutInflater.Inflate(Resource.Layout.MyDisagio_Disagio, parent, false), this, false);

                case SUM:
                    return new ItemDisagio(layoutInflater.Inflate(Resource.Layout.MyDisagio_SumDisagio, parent, false), this, true);

                case REASON:
                    return new ItemReason(layoutInflater.Inflate(Resource.Layout.MyDisagio_ReasonForChange, parent, false), this);

                case HINT:
                    return new ItemText(layoutInflater.Inflate(Resource.Layout.MyDisagio_Hint, parent, false));

                case SUBMIT:
                    return new ItemSubmit(layoutInflater.Inflate(Resource.Layout.MyDisagio_Submit, parent, false), this);
            }

            return null;
        }

        public override int ItemCount
        {
            get
            {
                // The base of 4 counts the header, reason, hint and submit rows. Payment rows,
                // plus one sum row, are added only when a contract is selected.
                var count = 4;

                if (model.SelectedContract != null)
                {
                    count += model.SelectedContract.Payments.Count;

                    // HasSum is true only for more than one payment, so a single payment never
                    // gets a sum row. SumPosition (ItemCount - 4) is the row just before the
                    // reason field.
                    if (HasSum)
                        count += 1;
                }

                return count;
            }
        }

        /// <summary>
        /// Prüft, ob die Summe anzuzeigen ist (nur wenn mehrere Abschlagszahlung)
        /// </summary>
        protected bool HasSum => model != null && model.SelectedContract != null && model.SelectedContract.Payments.Count > 1;
        
        /// <summary>
        /// Position der Summe im Adapter
        /// </summary>
        protected int SumPosition => ItemCount - 4;

        #endregion
        #region IDisagioEditAdapter implementation

        /// <summary>
        /// Aktualisiert die Summe in der Ansicht
        /// </summary>
        public void UpdateSum()
        {
            // The last position is the submit row, which is refreshed because its icon reflects
            // form validity. The sum row is refreshed only when it exists.
            NotifyItemChanged(ItemCount - 1);

            if (HasSum)
                NotifyItemChanged(SumPosition);
        }

        #endregion

        #region Releasing / Submit

        /// <summary>
        /// Validation display is switched on and every row rebound first, so that the reason error
        /// shows even when the form is invalid.
        /// </summary>
        public void Submit()
        {
            showValidation = true;
            NotifyDataSetChanged();

            // The listener, and with it the network call, is reached only when the contract
            // reports a valid edit form.
            if (model.SelectedContract.IsEditDisagioFormValid)
            {
                listener?.OnSubmit();
            }
        }

        #endregion

        #region SubClasses

        /// <summary>
        /// Listener für Ereignisse vom DisagioEditAdapter
        /// </summary>
        public interface IDisagioEditAdapterListener
        {
            /// <summary>
            /// Wird aufgerufen, wenn "Ändern" geklickt wird
            /// </summary>
            void OnSubmit();
        }

        #endregion
    }
}
