/*
 * Shows the profile-data edit form as a card screen: OnCreate creates one
 * ChangeProfileDataFragment and installs it, the close icon finishes the activity, and the confirm
 * icon calls Save, which awaits the fragment's validateData.
 */
using System;
using Android.App;
using Android.OS;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Core.RestApi;
using Xamarin.Forms;
using Android.Util;
using Newtonsoft.Json;
using static zennorex.Core.RestApi.CommonModels;
using Plugin.Geolocator;
using static zennorex.Core.RestApi.EnergyServicesModel;
using zennorex.Droid.Enums;
using zennorex.Droid.Util;
using zennorex.Core.Util;

namespace zennorex.Droid.Ui.ObnoNo.EnergyServices.Profile
{
    [Activity(Label = "ChangeProfileDataActivity", Theme = "@style/CardActivity")]
    public class ChangeProfileDataActivity : BaseCardActivity
    {
        ChangeProfileDataFragment fragment;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetLeftAction(Resource.Drawable.icon_close, () => Finish());
            SetRightAction(Resource.Drawable.icon_confirm, () => Save());
            Title = ProfileResources.TitleChangeData;
            fragment = new ChangeProfileDataFragment();
            SetFragment(fragment);

        }

        /// <summary>
        /// Uses the fragment created in OnCreate, so it must not run before OnCreate; after
        /// validateData completes, Save does nothing more itself.
        /// </summary>
        async void Save()
        {
            await fragment.validateData();

        }

    }
}
