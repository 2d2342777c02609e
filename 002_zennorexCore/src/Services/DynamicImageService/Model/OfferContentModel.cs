/*
 * Holds a text and a link, both plain strings that may be null.
 */
using System;
using zennorex.Core.Services.ImageService.Model;

namespace zennorex.Core.Services.DynamicImageService.Model
{
	public class OfferContentModel
	{
		public String Text { get; set; }
		public String Link { get; set; }
	}
}
