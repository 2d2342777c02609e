/*
 * Declares region-based content feeds, each returned as PagedRequestProvider<CDPItem>, with
 * matching category lists.
 */
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Auth;
using Xamarin.Forms;
using zennorex.Core.Services.RegioService.RestModel;

namespace zennorex.Core.Services.RegioService
{
    public interface IRegioService
    {
		/// <summary>
		/// Filters by region and category names; GetDestinationCategories lists the category names.
		/// </summary>
		PagedRequestProvider<CDPItem> GetDestinations (string region, List<string> categories);

		List<string> GetDestinationCategories ();

		PagedRequestProvider<CDPItem> GetEvents(string region, List<string> categories);

		List<string> GetEventCategories ();

		/// <summary>
		/// Takes only a region, with no category filter.
		/// </summary>
		PagedRequestProvider<CDPItem> GetNews (string region);
    }
}
