/*
 * Fetches the imprint JSON over HTTP with a conditional GET, and caches the raw text and its
 * Last-Modified time in Settings.
 */
using System;
using Xamarin.Forms;
using Newtonsoft.Json;
using System.Net.Http;
using System.Threading.Tasks;
using Plugin.Settings;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.ImpressumService))]

namespace zennorex.Core
{
	internal class ImpressumService : IImpressumService
	{
		HttpClient client;
		HttpRequestMessage request;

		public ImpressumService ()
		{
			client = new HttpClient ();
		}

		// A request message can be sent only once, so each load builds its own.
		void CreateRequest ()
		{
			request = new HttpRequestMessage (HttpMethod.Get, Constants.ImpressumRestUrl);
			// Year 1 is DateTime's default, so If-Modified-Since is sent only once a timestamp has
			// been stored.
			if (Settings.ImprintTimestamp.Year > 1)
			{
				request.Headers.IfModifiedSince = Settings.ImprintTimestamp;
			}
		}

		async Task Initialize ()
		{
			await LoadImpressumAsync();
		}

		public async Task<dynamic> LoadImpressumAsync()
		{
			CreateRequest ();
			try
			{
				var response = await client.SendAsync (request);
				if (response.IsSuccessStatusCode)
				{
					string content = await response.Content.ReadAsStringAsync ();
					dynamic Impressum = JsonConvert.DeserializeObject(content);
					// Without a Last-Modified header the default, year 1, is stored, which drops
					// the conditional header on the next load.
					Settings.ImprintTimestamp = response.Content.Headers.LastModified.GetValueOrDefault().UtcDateTime;
					UpdateImpressum(content);
					return Impressum;
				}
			}
			catch (HttpRequestException)
			{
			}
			// Non-2xx replies, including 304 Not Modified, and HttpRequestException both end here
			// with null, leaving the cached imprint unchanged.
			return null;
		}

		private void UpdateImpressum(string NewImpressum)
		{
			Settings.Imprint = NewImpressum;
		}
	}
}
