using System.Collections.Generic;
using System.ComponentModel;
using NodaTime;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.Models.Video
{
    /// <summary>
    /// A class video as the app shows it: the video data of the training API (mapped from
    /// VideoData) plus the member's flags set by the video service.
    /// </summary>
    public class VideoDataUI : INotifyPropertyChanged
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string Url { get; set; }

        public List<TagKeyValue> Tags { get; set; }

        public WorkoutDifficulty Difficulty { get; set; }

        public int DurationMinutes { get; set; }

        public bool? IsFree { get; set; }

        public ZonedDateTime AddedTimestamp { get; set; }

        public CategoryDataUI Category { get; set; }

        public bool IsViewed { get; set; }

        public bool IsFavourite { get; set; }

        public ZonedDateTime? FavouriteTimestamp { get; set; }

        public bool IsNew { get; set; }

        public bool IsNewToMember { get; set; }

        public bool IsLocked { get; set; }

        public bool IsAudio { get; set; }

        public bool IsSignatureClass { get; set; }

        #region INotifyPropertyChanged

        // ReSharper disable once NotNullOrRequiredMemberIsNotInitialized
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
