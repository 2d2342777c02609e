/*
 * Fetches a remote JSON document of start-screen teaser and offer data and maps it into image
 * models for the app. LoadDynamicContentAsync posts the time of the last successful fetch. On
 * success it clears the image cache, stores the raw JSON and a new timestamp in Settings, and
 * returns the parsed object. On a 304 or an exception it parses the stored JSON instead.
 * GetStartTeaserModel and GetOfferItems each call it separately, so each sends its own request and
 * then walks its own part of the document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using FFImageLoading;
using FFImageLoading.Cache;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using zennorex.Core.Services.DynamicImageService.Model;
using zennorex.Core.Services.ImageService.Model;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.Services.DynamicImageService.DynamicImageService))]

namespace zennorex.Core.Services.DynamicImageService {
  public class DynamicImageService : IDynamicImageService {
    private const int TIMEOUT_IN_SECONDS = 10;

    private void UpdateContent(string content) {
      Settings.DynamicContent = content;
    }

    private async Task<dynamic> LoadDynamicContentAsync() {
      try {
        var client = new HttpClient {
          Timeout = TimeSpan.FromSeconds(TIMEOUT_IN_SECONDS)
        };
        var request = new HttpRequestMessage(HttpMethod.Post, Constants.DynamicContentUrl);
        // Day comes before month and the clock is 24-hour local time. This value is what lets the
        // server answer 304 when nothing has changed since the last fetch.
        var date = Settings.DynamicContentTimestamp.ToString("dd.MM.yyyy HH:mm:ss");
        string dateJson = "{\"date\" : \"" + date + "\"}";
        request.Content = new StringContent(dateJson, Encoding.UTF8, "application/json");
        request.Headers.Add("Authorization", Constants.CDPService_TOKEN);
        var response = await client.SendAsync(request);
        if (response.IsSuccessStatusCode) {
          // Runs only when new content arrives, so images loaded for the previous content are
          // dropped from every FFImageLoading cache layer before the new JSON is used.
          await ResetCache();
          var content = await response.Content.ReadAsStringAsync();
          dynamic Content = JsonConvert.DeserializeObject(content);
          // Local time of this fetch. It is sent as the date on the next request.
          Settings.DynamicContentTimestamp = DateTime.Now;
          UpdateContent(content);
          return Content;
        } else if (response.StatusCode == System.Net.HttpStatusCode.NotModified) {
          dynamic Content = JsonConvert.DeserializeObject(Settings.DynamicContent);
          return Content;
        }
      } catch (Exception exception) {
        dynamic Content = JsonConvert.DeserializeObject(Settings.DynamicContent);
        return Content;
      }

      // Any other non-success status returns null. GetStartTeaserModel then returns an empty
      // model.
      return null;
    }

    private async Task ResetCache() {
      await FFImageLoading.ImageService.Instance.InvalidateCacheAsync(CacheType.All);
    }

    /// <summary>
    /// Expects start.teaser to hold scrollTimer and a teaserImages array. Any failure is swallowed,
    /// and the model is returned as filled so far.
    /// </summary>
    public async Task<StartTeaserModel> GetStartTeaserModel() {
      StartTeaserModel teaserModel = new StartTeaserModel();
      try {
        dynamic objectResponse = await LoadDynamicContentAsync();
        if (objectResponse != null) {
          // Value<JObject> yields null for a missing key, so the next dynamic call on it throws
          // and lands in the empty catch.
          dynamic start = objectResponse.Value<JObject>("start");
          dynamic teaser = start.Value<JObject>("teaser");
          dynamic teaserImages = teaser.Value<JArray>("teaserImages");
          dynamic scrollTimer = teaser.Value<int>("scrollTimer");

          teaserModel.ScrollTimer = scrollTimer;

          foreach (dynamic item in teaserImages) {
            dynamic imageSrcItem = item.Value<JObject>("imageSrc");
            teaserModel.TeaserImages.Add(StartImageModelMapper(imageSrcItem, item.Value<int>("position"), item.Value<string>("link")));
          }
        }

        // OrderBy is stable, so equal positions keep their JSON order. For example, positions 3,
        // 1, 2 become 1, 2, 3. Clear followed by AddRange refills the same list instance.
        var orderedImages = teaserModel.TeaserImages.OrderBy(item => item.Position).ToList();
        teaserModel.TeaserImages.Clear();
        teaserModel.TeaserImages.AddRange(orderedImages);
      } catch (Exception exception) {
      }

      return teaserModel;
    }

    public async Task<List<OfferModel>> GetOfferItems() {
      List<OfferModel> offerModels = new List<OfferModel>();

      try {
        dynamic objectResponse = await LoadDynamicContentAsync();

        InitOfferModels(offerModels, objectResponse);
      } catch (Exception ex) {
        // Only an InvalidOperationException retries with the stored JSON. Any other exception
        // leaves the list empty.
        if (ex is System.InvalidOperationException) {
          if (Settings.DynamicContent != null) {
            dynamic Content = JsonConvert.DeserializeObject(Settings.DynamicContent);
            InitOfferModels(offerModels, Content);
          }
        }
      }

      // Sections are sorted by the position of their header image.
      offerModels = offerModels.OrderBy(item => item.SectionHeader.Position).ToList();
      return offerModels;
    }

    /// <summary>
    /// Reads the phone and tablet objects under imageSrc for their height, width and url. If either
    /// object is missing, the call throws.
    /// </summary>
    private ImageModel StartImageModelMapper(JObject imageSrcItem, int position, string link) {
      var imageItem = new ImageModel {
        Position = position,
        Phone = new PhoneImage {
          Height = imageSrcItem.Value<JObject>("phone").Value<float>("height"),
          Width = imageSrcItem.Value<JObject>("phone").Value<float>("width"),
          Url = imageSrcItem.Value<JObject>("phone").Value<string>("url")
        },
        Tablet = new TabletImage {
          Height = imageSrcItem.Value<JObject>("tablet").Value<float>("height"),
          Width = imageSrcItem.Value<JObject>("tablet").Value<float>("width"),
          Url = imageSrcItem.Value<JObject>("tablet").Value<string>("url")
        },
        Link = link
      };
      return imageItem;
    }

    /// <summary>
    /// Appends one model per section to the caller's list. Each section must contain teaserImage,
    /// which in turn holds imageSrc and content.
    /// </summary>
    private void InitOfferModels(List<OfferModel> offerModels, dynamic objectResponse) {
      dynamic offers = objectResponse.Value<JObject>("offers");
      dynamic sections = offers.Value<JArray>("sections");

      foreach (dynamic section in sections) {
        dynamic teaserImage = section.Value<JObject>("teaserImage");
        dynamic imageSrc = teaserImage.Value<JObject>("imageSrc");
        dynamic content = teaserImage.Value<JObject>("content");
        OfferModel offerModel = new OfferModel {
          SectionHeader = new ImageModel {
            Position = teaserImage.Value<int>("position"),
            Content = new OfferContentModel {
              Link = content.Value<string>("link"),
              Text = content.Value<string>("text")
            },
            Phone = new PhoneImage {
              Height = imageSrc.Value<JObject>("phone").Value<float>("height"),
              Width = imageSrc.Value<JObject>("phone").Value<float>("width"),
              Url = imageSrc.Value<JObject>("phone").Value<string>("url")
            },
            Tablet = new TabletImage {
              Height = imageSrc.Value<JObject>("tablet").Value<float>("height"),
              Width = imageSrc.Value<JObject>("tablet").Value<float>("width"),
              Url = imageSrc.Value<JObject>("tablet").Value<string>("url")
            }
          },
          ScreenName = teaserImage.Value<string>("screenName")
        };
        offerModels.Add(offerModel);
      }
    }
  }
}
