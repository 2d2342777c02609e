using System.Collections.Generic;
using System.Threading.Tasks;
using zennorex.Core.Services.DynamicImageService.Model;
using zennorex.Core.Services.ImageService.Model;

namespace zennorex.Core.Services.DynamicImageService {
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
