/*
 * Pairs an ImageModel section header with a screen name string.
 */
using System;
using zennorex.Core.Services.ImageService.Model;

namespace zennorex.Core.Services.DynamicImageService.Model
{
	public class OfferModel
	{
		public ImageModel SectionHeader { get; set; }
		public String ScreenName { get; set; }
	}
}
