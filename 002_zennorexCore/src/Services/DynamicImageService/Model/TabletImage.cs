/*
 * Same shape as PhoneImage: an image URL with float height and width.
 */
namespace zennorex.Core.Services.DynamicImageService.Model
{
    public class TabletImage
    {
        public string Url { get; set; }
        public float Height { get; set; }
        public float Width { get; set; }
    }
}
