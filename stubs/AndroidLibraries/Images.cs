// Stand-in for the image libraries the Android app uses (Glide's Xamarin binding, FFImageLoading's Android part,
// Refractored CircleImageView; not served by any registry): nothing is downloaded; a drawable resource goes into its
// ImageView at once, a URL leaves the placeholder shown and is only remembered.
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using FFImageLoading.Views;
using FFImageLoading.Work;

namespace Com.Bumptech.Glide
{
    public sealed class Glide : Java.Lang.Object
    {
        public static RequestManager With(Context context) => new RequestManager(context);
        public static RequestManager With(Android.App.Fragment fragment) => new RequestManager(fragment.Activity);
        public static RequestManager With(Android.Support.V4.App.Fragment fragment) => new RequestManager(fragment.Activity);
    }
    public class RequestManager : Java.Lang.Object
    {
        internal RequestManager(Context context) { Context = context; }
        public Context Context { get; }
        public RequestBuilder Load(int resourceId) => new RequestBuilder(resourceId, null);
        public RequestBuilder Load(string url) => new RequestBuilder(0, url);
    }
    public class RequestBuilder : Java.Lang.Object
    {
        internal RequestBuilder(int resourceId, string url) { ResourceId = resourceId; Url = url; }
        public int ResourceId { get; }
        public string Url { get; }
        public int PlaceholderId { get; private set; }
        public bool SkipsMemoryCache { get; private set; }
        public bool Animates { get; private set; } = true;
        public Load.Engine.DiskCacheStrategy CacheStrategy { get; private set; } = Load.Engine.DiskCacheStrategy.Automatic;
        public RequestBuilder Placeholder(int resourceId) { PlaceholderId = resourceId; return this; }
        public RequestBuilder DontAnimate() { Animates = false; return this; }
        public RequestBuilder SkipMemoryCache(bool skip) { SkipsMemoryCache = skip; return this; }
        public RequestBuilder DiskCacheStrategy(Load.Engine.DiskCacheStrategy strategy) { CacheStrategy = strategy; return this; }
        public void Into(ImageView view)
        {
            // Only drawable resources are shown: a URL is never fetched, so the view keeps the
            // placeholder, or its old image if none is set, while Glide loads the URL
            // asynchronously and replaces the placeholder.
            if (ResourceId != 0) view.SetImageResource(ResourceId);
            else if (PlaceholderId != 0) view.SetImageResource(PlaceholderId);
        }
    }
}

namespace Com.Bumptech.Glide.Load.Engine
{
    public sealed class DiskCacheStrategy : Java.Lang.Object
    {
        DiskCacheStrategy(string name) { Name = name; }
        public string Name { get; }
        public static DiskCacheStrategy None { get; } = new DiskCacheStrategy("NONE");
        public static DiskCacheStrategy Automatic { get; } = new DiskCacheStrategy("AUTOMATIC");
    }
}

namespace Refractored.Controls
{
    /// <summary>
    /// A plain ImageView here; the library's view clips the image to a circle.
    /// </summary>
    public class CircleImageView : ImageView
    {
        public CircleImageView(Context context) : base(context) { }
        public CircleImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public CircleImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
    }
}

namespace FFImageLoading.Views
{
    public class ImageViewAsync : ImageView
    {
        public ImageViewAsync(Context context) : base(context) { }
        public ImageViewAsync(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ImageViewAsync(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        /// <summary>The path or URL last loaded into this view.</summary>
        public string DataLocation { get; internal set; }
    }
}

namespace FFImageLoading.Work
{
    public class TaskParameter
    {
        internal TaskParameter(string path, TimeSpan? cacheDuration) { Path = path; CacheDuration = cacheDuration; }
        public string Path { get; }
        public TimeSpan? CacheDuration { get; }
    }
}

namespace FFImageLoading.Transformations
{
    /// <summary>The app imports this namespace but uses none of its transformations.</summary>
    public class CircleTransformation { }
}

namespace FFImageLoading
{
    public static class ImageServiceExtensions
    {
        public static TaskParameter LoadUrl(this ImageService service, string url, TimeSpan? cacheDuration = null) => new TaskParameter(url, cacheDuration);
    }
    public static class TaskParameterExtensions
    {
        /// <summary>
        /// Only records the path; FFImageLoading would load and show the image.
        /// </summary>
        public static void Into(this TaskParameter parameters, ImageViewAsync imageView) => imageView.DataLocation = parameters.Path;
        public static Task IntoAsync(this TaskParameter parameters, ImageViewAsync imageView) { Into(parameters, imageView); return Task.CompletedTask; }
    }
}
