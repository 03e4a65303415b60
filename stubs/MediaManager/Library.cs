// Stand-in for MediaManager's media items, their type, the play queue and the extractor that makes items from URLs.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MediaManager.Library;

namespace MediaManager.Library
{
    public enum MediaType
    {
        Default,
        Audio
    }

    public class MediaItem
    {
        public MediaItem(string mediaUri)
        {
            MediaUri = mediaUri;
        }

        public string MediaUri { get; }

        public MediaType MediaType { get; set; }

        /// <summary>Shown in the player's notification.</summary>
        public string Title { get; set; }

        public string Artist { get; set; }
    }

    public class MediaQueue
    {
        private readonly List<MediaItem> _items = new List<MediaItem>();

        /// <summary>The item being played, or null when the queue is empty.</summary>
        public MediaItem Current { get; private set; }

        public void Clear()
        {
            lock (_items)
            {
                _items.Clear();
                Current = null;
            }
        }

        internal void ReplaceWith(MediaItem item)
        {
            lock (_items)
            {
                _items.Clear();
                _items.Add(item);
                Current = item;
            }
        }
    }
}

namespace MediaManager.Media
{
    public class MediaExtractor
    {
        /// <summary>An item for the URL; there is no stream to read metadata from, so its title and artist are left to the app.</summary>
        public Task<MediaItem> CreateMediaItem(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                throw new ArgumentException("A media URL is required.", nameof(url));
            }

            return Task.FromResult(new MediaItem(url));
        }
    }
}
