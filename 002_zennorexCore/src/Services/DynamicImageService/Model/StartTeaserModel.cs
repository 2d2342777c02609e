/*
 * Holds a scroll timer and teaser images; the constructor creates an empty list, so TeaserImages
 * starts non-null.
 */
using zennorex.Core.Services.ImageService.Model;
using System.Collections.Generic;

namespace zennorex.Core.Services.DynamicImageService.Model
{
    public class StartTeaserModel
    {
        public int ScrollTimer { get; set; }
        public List<ImageModel> TeaserImages { get; set; }

        public StartTeaserModel()
        {
            this.TeaserImages = new List<ImageModel>();
        }
    }
}
