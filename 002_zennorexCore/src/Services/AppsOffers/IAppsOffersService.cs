/*
 * Declares the apps list, returned synchronously, and the offers list, which is loaded
 * asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Auth;
using Xamarin.Forms;
using zennorex.Core.Common;
using LoggerService;

namespace zennorex.Core.Services.AppsOffers
{
  public interface IAppsOffersService 
    {
       List<AppsViewModel> GetAppsList();

       Task<List<OffersViewModel>> GetOffersListAsync();

    }

    
}
