/*
 * Fills the expandable tenant section used for both the previous and the next tenant. Four radio
 * buttons choose a TenantMode, and two text fields hold the name. onDetailsInflated looks up and
 * wires the views from the layout named by getExpandLayout, and Bind and the handlers rely on
 * those fields being set. User edits write straight into the bound TenantDataModel and call
 * adapter.UpdateSubmit. Bind writes the model into the views with programmaticChange raised, so
 * the change events it causes are ignored.
 */
using Android.Support.Design.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Core.Theme;
using Theme = zennorex.Core.Theme;
using Resource = zennorex.Droid.Resource;

namespace zennorex.Droid
{
    public class MoveTenantSection : BaseExpandableSection
    {
        private StyleRadioButton none, tenant, caretaker, owner;
        private TextInputLayout firstnameTIL, lastnameTIL;
        private StyleEditText firstname, lastname;
        private View detailsLayout;
        private StyleTextView tenant_text;
        private TenantDataModel model;
        private StyleTextView tenantHint;
        /// <summary>
        /// Raised only during Bind, so text changes made from the model neither write back into it
        /// nor trigger submit updates.
        /// </summary>
        private bool programmaticChange = false;

        public MoveTenantSection(MoveAdapter adapter, View itemView) : base(adapter, itemView)
        {
        }

        protected override void onDetailsInflated(View details)
        {
            tenant_text = details.FindViewById<StyleTextView>(Resource.Id.move_section_text);
            none = details.FindViewById<StyleRadioButton>(Resource.Id.move_tenant_none);
            tenant = details.FindViewById<StyleRadioButton>(Resource.Id.move_tenant_radio_tenant);
            caretaker = details.FindViewById<StyleRadioButton>(Resource.Id.move_tenant_radio_caretaker);
            owner = details.FindViewById<StyleRadioButton>(Resource.Id.move_tenant_radio_owner);
            detailsLayout = details.FindViewById(Resource.Id.move_tenant_details);
            firstnameTIL = details.FindViewById<TextInputLayout>(Resource.Id.move_tenant_firstname_til);
            firstname = details.FindViewById<StyleEditText>(Resource.Id.move_tenant_firstname);
            lastnameTIL = details.FindViewById<TextInputLayout>(Resource.Id.move_tenant_lastname_til);
            lastname = details.FindViewById<StyleEditText>(Resource.Id.move_tenant_lastname);
            tenantHint = details.FindViewById<StyleTextView>(Resource.Id.move_tenant_text);

            firstnameTIL.Hint = MoveResources.HintFirstname;
            lastnameTIL.Hint = MoveResources.HintLastname;

            none.Configure(MoveResources.TenantNone, Theme.Theme.Common.Radiobox);
            // The tenant button is only styled here because its label depends on tenantType and is
            // set in Bind.
            tenant.ApplyStyle(Theme.Theme.Common.Radiobox);
            caretaker.Configure(MoveResources.TenantCaretaker, Theme.Theme.Common.Radiobox);
            owner.Configure(MoveResources.TenantOwner, Theme.Theme.Common.Radiobox);

            none.Click += RadioClicked;
            tenant.Click += RadioClicked;
            caretaker.Click += RadioClicked;
            owner.Click += RadioClicked;

            firstname.TextChanged += TextChanged;
            lastname.TextChanged += TextChanged;
        }

        /// <summary>
        /// Both name fields share this handler; the sender's view id decides which model field is
        /// updated.
        /// </summary>
        private void TextChanged(object sender, TextChangedEventArgs textChangedEventArgs)
        {
            if (programmaticChange)
            {
                return;
            }
            
            if (sender is View view)
            {
                switch (view.Id)
                {
                    case Resource.Id.move_tenant_firstname:
                        model.firstname = textChangedEventArgs.Text.ToString();
                        break;
                    case Resource.Id.move_tenant_lastname:
                        model.lastname = textChangedEventArgs.Text.ToString();
                        break;
                }

                adapter.UpdateSubmit();
            }
        }

        private void RadioClicked(object sender, System.EventArgs eventArgs)
        {
            if (programmaticChange)
            {
                return;
            }
            
            // Only the button that became checked updates the model; senders that are not radio
            // buttons are ignored.
            if (sender is RadioButton radioButton && radioButton.Checked)
            {
                switch (radioButton.Id)
                {
                    case Resource.Id.move_tenant_none:
                        model.tenantMode = TenantDataModel.TenantMode.NONE;
                        break;
                    case Resource.Id.move_tenant_radio_tenant:
                        model.tenantMode = TenantDataModel.TenantMode.TENANT;
                        break;
                    case Resource.Id.move_tenant_radio_caretaker:
                        model.tenantMode = TenantDataModel.TenantMode.CARETAKER;
                        break;
                    case Resource.Id.move_tenant_radio_owner:
                        model.tenantMode = TenantDataModel.TenantMode.OWNER;
                        break;
                }

                UpdateLayout();
                adapter.UpdateSubmit();
            }
        }

        /// <summary>
        /// NONE hides the name fields and shows the hint; every other mode does the reverse.
        /// </summary>
        protected void UpdateLayout()
        {
            detailsLayout.Visibility = model.tenantMode == TenantDataModel.TenantMode.NONE ? ViewStates.Gone : ViewStates.Visible;
            tenantHint.Visibility = model.tenantMode == TenantDataModel.TenantMode.NONE ? ViewStates.Visible : ViewStates.Gone;
        }

        protected override int getExpandLayout()
        {
            return Resource.Layout.MoveTenantDetails;
        }

        /// <summary>
        /// Each field's validation message goes onto its input layout, where null clears the error;
        /// the return value is the model's overall validity.
        /// </summary>
        protected override bool validateSection()
        {
            firstnameTIL.Error = model.firstnameValid;
            lastnameTIL.Error = model.lastnameValid;
            return model.isValid;
        }

        public void Bind(string title, string text, TenantDataModel model)
        {
            // The flag is raised before any view is touched and lowered only at the end. Setting
            // Text fires TextChanged, and without the flag the handler would write into the model
            // and call UpdateSubmit during binding.
            programmaticChange = true;
            this.model = model;

            Bind(title);

            tenant_text.TextFormatted = Html.FromHtml(text);
            // The same button and hint read as previous or next tenant depending on tenantType.
            tenant.Text = model.tenantType == TenantDataModel.TenantType.PREVIOUS
                ? MoveResources.TenantPreviousTenant
                : MoveResources.TenantNextTenant;
            tenantHint.Text = model.tenantType == TenantDataModel.TenantType.PREVIOUS
                ? MoveResources.TenantPreviousTenantHint
                : MoveResources.TenantNextTenantHint;
            firstname.Text = model.firstname;
            lastname.Text = model.lastname;

            // Exactly one radio button is checked for a known mode; an unknown mode leaves the
            // buttons as they were.
            switch (model.tenantMode)
            {
                case TenantDataModel.TenantMode.NONE:
                    none.Checked = true;
                    break;
                case TenantDataModel.TenantMode.TENANT:
                    tenant.Checked = true;
                    break;
                case TenantDataModel.TenantMode.CARETAKER:
                    caretaker.Checked = true;
                    break;
                case TenantDataModel.TenantMode.OWNER:
                    owner.Checked = true;
                    break;
                default:
                    break;
            }

            UpdateLayout();

            programmaticChange = false;
        }
    }
}
