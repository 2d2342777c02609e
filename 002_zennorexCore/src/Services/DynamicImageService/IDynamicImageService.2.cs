using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using zennorex.Core.Services.DynamicImageService.Model;
using Newtonsoft.Json;
using Xamarin.Auth;
using zennorex.Core.Common;
using LoggerService;

namespace zennorex.Core.Services.DynamicImageService
{
  /// <summary>
  /// Loads start page teaser and offer images from the server.
  /// </summary>
  public  interface IDynamicImageService
    {
        Task<StartTeaserModel> GetStartTeaserModel();

        Task<List<OfferModel>> GetOfferItems();

    }
}
