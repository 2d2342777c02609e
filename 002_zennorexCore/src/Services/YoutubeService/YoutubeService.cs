/*
 * Fetches channel and playlist data from the YouTube Data API and turns the JSON into strings and
 * YoutubeModel objects. The assembly attribute registers the class with the Xamarin.Forms
 * DependencyService so callers can resolve it through IYoutubeService.
 * GetYoutubeItemsFromPlaylistAsync first gets the playlist's video ids from
 * GetVideoIdsFromPlaylistAsync, then requests details for all of them at once, maps each item
 * through ModelMapper and sorts the result newest first. Each request method catches every
 * exception and returns what it had collected, so a failure shows up as an empty string or a short
 * or empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;
using System.Threading.Tasks;
using PCLCrypto;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.Services.YoutubeService.YoutubeService))]

namespace zennorex.Core.Services.YoutubeService
{
    public class YoutubeService : IYoutubeService
    {
        private const string CHANNEL_ID = "YOUR_CHANNEL_ID";
        private const string PLAYLIST_ID = "YOUR_PLAYLIST_ID";
        public const string API_KEY = "YOUR_API_KEY";
        private static readonly string API_BASE_URL = Constants.YOUTUBE_API_URL;
        /// <summary>
        /// Built once from the base URL, with maxResults=1 and a single id, so the response holds
        /// at most one channel.
        /// </summary>
        private static readonly string API_CHANNEL_URL = API_BASE_URL + "channels?part=statistics,snippet&maxResults=1&id=" + CHANNEL_ID + "&key=" + API_KEY;

        /// <summary>
        /// string.Format puts the playlist id into {0}, and maxResults=20 caps how many video ids
        /// one call returns.
        /// </summary>
        private string API_PLAYLIST_URL = API_BASE_URL + "playlistItems?part=contentDetails&maxResults=20&playlistId={0}&key=" + API_KEY;
        /// <summary>
        /// {0} takes the comma-joined id list, and the fields filter keeps only each item's id and
        /// the snippet parts that ModelMapper reads.
        /// </summary>
        private string API_VIDEO_DETAILS_URL = API_BASE_URL + "videos?&fields=items(id,snippet(channelId,title,description,publishedAt,thumbnails))&part=statistics,snippet&id={0}&key=" + API_KEY;

        public async Task<string> GetChannelDescription()
        {
            HttpClient client = new HttpClient();
            string channelDescription = string.Empty;
            try
            {
                string jsonResponse = await client.GetStringAsync(API_CHANNEL_URL);
                if (jsonResponse != null)
                {
                    dynamic objectResponse = JsonConvert.DeserializeObject<dynamic>(jsonResponse);
                    dynamic responseItems = objectResponse.Value<Newtonsoft.Json.Linq.JArray>("items");
                    // If several items came back, the last description wins; with no items, the
                    // initial empty string is returned.
                    foreach (dynamic item in responseItems)
                    {
                        dynamic snippet = item.Value<Newtonsoft.Json.Linq.JObject>("snippet");
                        channelDescription = snippet.Value<string>("description");
                    }
                }
            }
            catch (Exception e)
            {

            }

            return channelDescription;
        }

        private async Task<List<string>> GetVideoIdsFromPlaylistAsync()
        {
            HttpClient client = new HttpClient();
            var videoIds = new List<string>();
            try
            {
                string jsonResponse = await client.GetStringAsync(string.Format(API_PLAYLIST_URL, PLAYLIST_ID));

                if (jsonResponse != null)
                {
                    dynamic objectResponse = JsonConvert.DeserializeObject<dynamic>(jsonResponse);
                    dynamic responseItems = objectResponse.Value<Newtonsoft.Json.Linq.JArray>("items");
                    foreach (dynamic item in responseItems)
                    {
                        // Keeps only contentDetails.videoId, in playlist order; an item without
                        // contentDetails makes the dynamic call throw, and the ids added before it
                        // are still returned.
                        videoIds.Add(item.Value<Newtonsoft.Json.Linq.JObject>("contentDetails").Value<string>("videoId"));
                    }

                }
            }
            catch (Exception e)
            {

            }

            return videoIds;
        }

        public async Task<List<YoutubeModel>> GetYoutubeItemsFromPlaylistAsync()
        {
            string videoIdsForUri = string.Empty;
            HttpClient client = new HttpClient();
            var youtubeModels = new List<YoutubeModel>();
            // This call finishes before the details request; an empty id list still sends that
            // request, with an empty id parameter.
            var videoIds = await GetVideoIdsFromPlaylistAsync();

            foreach (var videoId in videoIds)
            {
                // For ids a and b this builds "a,b,", which goes into the id parameter as is.
                videoIdsForUri = videoIdsForUri + videoId + ",";
            }

            try
            {
                string jsonResponse = await client.GetStringAsync(string.Format(API_VIDEO_DETAILS_URL, videoIdsForUri));

                if (jsonResponse != null)
                {
                    dynamic objectResponse = JsonConvert.DeserializeObject<dynamic>(jsonResponse);
                    dynamic responseItems = objectResponse.Value<Newtonsoft.Json.Linq.JArray>("items");
                    foreach (dynamic item in responseItems)
                    {
                        dynamic snippet = item.Value<Newtonsoft.Json.Linq.JObject>("snippet");
                        // VideoId comes from the item's top-level id because the snippet has no
                        // video id field.
                        youtubeModels.Add(ModelMapper(snippet, item.Value<string>("id")));
                    }

                }
            }
            catch (Exception e)
            {

            }

            // The ascending sort followed by Reverse gives newest first, so PublishedAt values 1,
            // 3, 2 come out as 3, 2, 1; items with equal times end up in reverse response order.
            return youtubeModels?.OrderBy(m => m.PublishedAt)
                     .Reverse()
                     .ToList();
        }

        /// <summary>
        /// Reads the text fields directly and each thumbnail URL through null-conditional steps, so
        /// a missing size leaves only its property null.
        /// </summary>
        private YoutubeModel ModelMapper(Newtonsoft.Json.Linq.JObject snippetObject, string videoId)
        {
            var youtubeItem = new YoutubeModel()
            {
                VideoId = videoId,
                PublishedAt = snippetObject.Value<DateTime>("publishedAt"),
                Title = snippetObject.Value<string>("title"),
                Description = snippetObject.Value<string>("description"),
                DefaultThumbnailUrl = snippetObject?.Value<Newtonsoft.Json.Linq.JObject>("thumbnails")?.Value<Newtonsoft.Json.Linq.JObject>("default")?.Value<string>("url"),
                MediumThumbnailUrl = snippetObject?.Value<Newtonsoft.Json.Linq.JObject>("thumbnails")?.Value<Newtonsoft.Json.Linq.JObject>("medium")?.Value<string>("url"),
                HighThumbnailUrl = snippetObject?.Value<Newtonsoft.Json.Linq.JObject>("thumbnails")?.Value<Newtonsoft.Json.Linq.JObject>("high")?.Value<string>("url"),
                StandardThumbnailUrl = snippetObject?.Value<Newtonsoft.Json.Linq.JObject>("thumbnails")?.Value<Newtonsoft.Json.Linq.JObject>("standard")?.Value<string>("url"),
                MaxResThumbnailUrl = snippetObject?.Value<Newtonsoft.Json.Linq.JObject>("thumbnails")?.Value<Newtonsoft.Json.Linq.JObject>("maxres")?.Value<string>("url")
            };

            return youtubeItem;
        }

        public string GetChannelId()
        {
            return CHANNEL_ID;
        }
    }
}
