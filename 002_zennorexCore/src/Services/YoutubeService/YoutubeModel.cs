/*
 * Holds one video's id, publish time, title, description and five thumbnail URLs, filled by
 * YoutubeService.ModelMapper; any thumbnail size missing from the response stays null.
 */
using System;

namespace zennorex.Core.Services.YoutubeService
{
    public class YoutubeModel
    {
        public string VideoId { get; set; }
        public DateTime PublishedAt { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string DefaultThumbnailUrl { get; set; }
        public string MediumThumbnailUrl { get; set; }
        public string HighThumbnailUrl { get; set; }
        public string StandardThumbnailUrl { get; set; }
        public string MaxResThumbnailUrl { get; set; }
    }

}
