/*
 * Builds the lists shown for companion apps and for offers. GetAppsList returns a fixed set of
 * five AppsViewModel entries made from localized resource strings and constants.
 * GetOffersListAsync fetches offer items from the IDynamicImageService found through
 * DependencyService. It maps each item to an OffersViewModel, using the image variant that matches
 * the device idiom. Both view models derive Android resource names from their icon or image
 * strings by turning each capital letter into an underscore followed by its lowercase form.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using zennorex.Core.Resources;
using Xamarin.Forms;
using zennorex.Core.Services.DynamicImageService;
using zennorex.Core.Services.DynamicImageService.Model;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.Services.AppsOffers.AppsOffersService))]

namespace zennorex.Core.Services.AppsOffers
{
    public class AppsOffersService : IAppsOffersService
    {
        /// <summary>
        /// Creates a new list on each call, so callers may change it freely; the order of the Add
        /// calls is the order of the returned list.
        /// </summary>
        public List<AppsViewModel> GetAppsList()
        {
            List<AppsViewModel> appsList = new List<AppsViewModel>();

            // Constructor arguments are title, description, Android package, iOS store id, icon
            // name and screen name, in that order; the camel-case icon name is what
            // AndroidIconName later converts.
            appsList.Add(new AppsViewModel(AppsOffersResources.MeinTelTitle, AppsOffersResources.MeinTelDesc, Constants.MEIN_TEL_SERVICE_PACKAGE, Constants.MEIN_TEL_SERVICE_ID, "appIconMeinTel", ScreenName.App_Store_TEL_Service));
            appsList.Add(new AppsViewModel(AppsOffersResources.SellalixTvTitle, AppsOffersResources.SellalixTvDesc, Constants.SELLALIX_TV_PACKAGE, Constants.SELLALIX_TV_ID, "appIconEwEtv", ScreenName.App_Store_TV));
            appsList.Add(new AppsViewModel(AppsOffersResources.SmartLivingTitle, AppsOffersResources.SmartLivingDesc, Constants.SMART_LIVING_PACKAGE, Constants.SMART_LIVING_ID, "appIconEwEsmartliving", ScreenName.App_Store_smart_living));
            appsList.Add(new AppsViewModel(AppsOffersResources.eMobilityTitle, AppsOffersResources.eMobiltiyDesc, Constants.SELLALIX_MOBILITY_APP_PACKAGE, Constants.SELLALIX_MOBILITY_APP_ID, "appIconEwEemobility", ScreenName.App_Store_eMobility));
            appsList.Add(new AppsViewModel(AppsOffersResources.EnergyManagerTitle, AppsOffersResources.EnergyManagerDesc, Constants.ENERGY_MANAGER_PACKAGE, Constants.ENERGY_MANAGER_ID, "appIconEnergiemanager", ScreenName.App_Store_Energiemanager));
            return appsList;
        }

        public async Task<List<OffersViewModel>> GetOffersListAsync()
        {
            var offerResult = new List<OffersViewModel>();
            // The offer items are awaited once and then mapped in order, so the result has one
            // entry per item and is empty when the service returns none.
            var offerModels = await DependencyService.Get<IDynamicImageService>().GetOfferItems();

            foreach (var offerModel in offerModels)
            {
                var imageUrl = string.Empty;
                var width = 0f;
                var height = 0f;
                // Only the phone idiom picks the Phone image; every other idiom falls through to
                // the Tablet variant's URL, width and height.
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    imageUrl = offerModel.SectionHeader.Phone.Url;
                    height = offerModel.SectionHeader.Phone.Height;
                    width = offerModel.SectionHeader.Phone.Width;
                }
                else
                {
                    imageUrl = offerModel.SectionHeader.Tablet.Url;
                    height = offerModel.SectionHeader.Tablet.Height;
                    width = offerModel.SectionHeader.Tablet.Width;
                }

                // Text and link come from the section header content, and the screen name from the
                // item itself, whatever the idiom.
                offerResult.Add(new OffersViewModel
                {
                    Description = offerModel.SectionHeader.Content.Text,
                    ImageHeight = height,
                    ImageWidth = width,
                    ImageUrl = imageUrl,
                    Link = offerModel.SectionHeader.Content.Link,
                    ScreenName = offerModel.ScreenName
                });
            }

            return offerResult;

        }
    }
    public class AppsViewModel
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string AndroidPackageName { get; set; }
        public string IosAppstoreId { get; set; }
        public string IconName { get; set; }
        public ScreenName ScreenName { get; set; }
        

        public AppsViewModel(string title, string description, string androidPackageName,string iosAppstoreId,string iconName, ScreenName screenName)
        {
            this.Title = title;
            this.Description = description;
            this.AndroidPackageName = androidPackageName;
            this.IosAppstoreId = iosAppstoreId;
            this.IconName = iconName;
            this.ScreenName = screenName;
        }

        /// <summary>
        /// Replaces each capital letter with "_" plus its lowercase form, so "appIconMeinTel"
        /// becomes "app_icon_mein_tel"; a null or empty icon name is returned unchanged.
        /// </summary>
        public string AndroidIconName
        {
            get
            {
                if (string.IsNullOrEmpty(IconName)) return IconName;
                var result = "";
                foreach (char character in IconName) {
                    if (char.IsUpper(character))
                    {
                        result += "_";
                        result += char.ToLower(character);
                    }
                    else
                    {
                        result += character;
                    }
                }
                return result;
            }
        }
    }

    public class OffersViewModel
    {
        public string Description { get; set; }
        public string ImageUrl { get; set; }
        public string Link { get; set; }
        public string ScreenName { get; set; }

        public float ImageWidth { get; set; }
        public float ImageHeight { get; set; }

        /// <summary>
        /// Applies the same capital-to-underscore conversion to ImageUrl and then trims the start.
        /// For example, "2HeaderImage" becomes "2_header_image"; the leading digit is dropped,
        /// giving "_header_image"; then the leading underscore is dropped, giving "header_image".
        /// </summary>
        public string AndroidImageName
        {
            get
            {
                // Returning early for a null or empty URL also keeps the later result[0] index
                // from running on an empty string.
                if (string.IsNullOrEmpty(ImageUrl)) return ImageUrl;
                var result = "";
                foreach (char character in ImageUrl)
                {
                    if (char.IsUpper(character))
                    {
                        result += "_";
                        result += char.ToLower(character);
                    }
                    else
                    {
                        result += character;
                    }
                }

                // remove first character cause of error by XF build action 
                if(char.IsNumber(result[0])) result = result.Remove(0, 1);
                // Runs after the digit check, so at most one digit and then one underscore are
                // removed: "12Ab" ends as "2_ab".
                if (result.StartsWith("_", StringComparison.Ordinal)) result = result.Remove(0, 1);

                return result;
            }
        }
    }


}
