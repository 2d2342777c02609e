/*
 * Declares async loads of playlist items and the channel description, and a synchronous channel
 * id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace zennorex.Core.Services.YoutubeService
{
  public  interface IYoutubeService
    {
        Task<List<YoutubeModel>> GetYoutubeItemsFromPlaylistAsync();

        Task<string> GetChannelDescription();

        string GetChannelId();
    }
}
