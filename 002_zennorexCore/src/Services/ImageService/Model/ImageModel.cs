/*
 * Mutable data holder tying a position and link to offer content plus separate phone and tablet
 * image variants.
 */
using zennorex.Core.Services.DynamicImageService.Model;

namespace zennorex.Core.Services.ImageService.Model
{
	public class ImageModel
	{
		public int Position { get; set; }

		public string Link { get; set; }

		public OfferContentModel Content { get; set; }

		public PhoneImage Phone { get; set; }

		public TabletImage Tablet { get; set; }
	}
}
