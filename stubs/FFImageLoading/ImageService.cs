// Stand-in for FFImageLoading (not served by any registry), Core part only: the app holds no
// image cache on this host, so invalidating it completes at once.
using System.Threading.Tasks;
using FFImageLoading.Cache;

namespace FFImageLoading.Cache
{
    public enum CacheType { All, Memory, Disk }
}

namespace FFImageLoading
{
    public class ImageService
    {
        public static ImageService Instance { get; } = new ImageService();

        public Task InvalidateCacheAsync(CacheType cacheType) => Task.CompletedTask;
    }
}
