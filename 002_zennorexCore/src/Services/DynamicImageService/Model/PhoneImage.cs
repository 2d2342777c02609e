/*
 * Holds an image URL with its height and width as floats.
 */
namespace zennorex.Core.Services.DynamicImageService.Model
{
    public class PhoneImage
    {
        public string Url { get; set; }
        public float Height { get; set; }
        public float Width { get; set; }
    }
}
