/*
 * Supplies sample data for previewing the favourites page, exposing the same PageTitle,
 * FavoriteFilters and RecentFilters members that the page's real view model binds. The constructor
 * fills two saved filters, one listing four gyms and one listing two instructors. The same
 * collection is used as both the favourites and the recents.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using QuaveRa.App.Member.Shared.Models.Activities;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Search.Favourites
{
    public class ActivitySearchFavouritesPagePreviewViewModel
    {
        public ObservableCollection<SavedActivitySearchFilter> FavoriteFilters { get; set; }
        public ObservableCollection<SavedActivitySearchFilter> RecentFilters { get; set; }
        /// <summary>
        /// PageTitle is never assigned here, so it stays null.
        /// </summary>
        public string PageTitle { get; set; }

        public ActivitySearchFavouritesPagePreviewViewModel()
        {
            InitialiseData();
        }

        /// <summary>
        /// Calls to this method are only made when the DEBUG symbol is defined; otherwise the
        /// constructor leaves both collections null.
        /// </summary>
        [Conditional("DEBUG")]
        void InitialiseData()
        {
            FavoriteFilters = new ObservableCollection<SavedActivitySearchFilter>(new List<SavedActivitySearchFilter>()
            {
                new SavedActivitySearchFilter()
                {
                    Filter = new ActivitySearchFilter()
                    {
                        Gyms = new List<FilterOption>()
                        {
                            new FilterOption(){Name = "Derby"},
                            new FilterOption(){Name = "Glasgow"},
                            new FilterOption(){Name = "Leeds"},
                            new FilterOption(){Name = "Southampton"},
                        }
                    }
                },
                new SavedActivitySearchFilter()
                {
                    Filter = new ActivitySearchFilter()
                    {
                        Instructors = new List<FilterOption>()
                        {
                            new FilterOption(){Name = "Ferris Bueller"},
                            new FilterOption(){Name = "Mr Miyagi"},
                        }
                    }
                }
            });

            // RecentFilters points at the same collection instance, so a change made through
            // either property shows in both lists.
            RecentFilters = FavoriteFilters;
        }
    }
}
