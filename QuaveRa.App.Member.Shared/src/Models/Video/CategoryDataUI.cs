using System.ComponentModel;

namespace QuaveRa.App.Member.Shared.Models.Video
{
    /// <summary>
    /// A class video category as the app shows it (mapped from CategoryData) with its selection
    /// and new-content flags.
    /// </summary>
    public class CategoryDataUI : INotifyPropertyChanged
    {
        public string Id { get; set; }

        public string DisplayName { get; set; }

        public int? DisplayOrder { get; set; }

        public string ClassColorHex { get; set; }

        public string DefaultImageUrl { get; set; }

        public bool HasNewContent { get; set; }

        public bool IsUpdatedWeekly { get; set; }

        public bool IsSelected { get; set; }

        #region INotifyPropertyChanged

        // ReSharper disable once NotNullOrRequiredMemberIsNotInitialized
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
