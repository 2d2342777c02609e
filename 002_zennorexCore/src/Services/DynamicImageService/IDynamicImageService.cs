using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using zennorex.Core.Services.DynamicImageService.Model;
using zennorex.Core.Services.ImageService.Model;
using Newtonsoft.Json;
using Xamarin.Auth;
using zennorex.Core.Common;
using LoggerService;

namespace zennorex.Core.Services.DynamicImageService {
  /// <summary>
  /// Loads start page teaser and offer images from the server.
  /// </summary>
  public interface IDynamicImageService {
    /// <summary>
    ///   Returns all main imageItems needed for the Startscreen
    /// </summary>
    /// <returns>Teaser model with the main Imageitems<see cref="StartTeaserModel" /></returns>
    Task<StartTeaserModel> GetStartTeaserModel();

    /// <summary>
    /// Returns the offer sections ordered by the position of each section header; an empty list
    /// when no content could be read.
    /// </summary>
    Task<List<OfferModel>> GetOfferItems();
  }
}
