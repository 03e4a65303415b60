/*
 * Hosts a set of tabs built from a list of child specifications, and raises a badge event when a
 * notification service reports state for one of those tabs. Setting ChildSpecifications clears the
 * tabs and creates one navigation page per entry, in list order, so an entry's list index is also
 * its tab index. Notification updates come from the injected service and are moved onto the main
 * thread. There they are matched to a tab by PageId and turned into an ItemBadgeChanged event that
 * carries the current BadgeColor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using QuaveRa.App.Common.Services;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class PgTabbedPage : TabbedPage
    {
        /// <summary>
        /// The default value is one list instance, created once for the property. The change
        /// callback rebuilds the tabs whenever a different list is set.
        /// </summary>
        public static readonly BindableProperty ChildSpecificationsProperty =
            BindableProperty.Create("ChildSpecifications", typeof(List<PgTabbedPageChildSpecification>), typeof(PgTabbedPage), new List<PgTabbedPageChildSpecification>(), BindingMode.OneWay, null, ChildSpecificationsChanged);

        public static readonly BindableProperty BadgeColorProperty =
            BindableProperty.Create("BadgeColor", typeof(Color), typeof(PgTabbedPage), Color.Gray);

        private double barFontSize;

        private object barFontFamily;

        /// <summary>
        /// This is a plain CLR property, not a bindable one. It raises PropertyChanged only when
        /// the new size differs, so setting the same value twice notifies once.
        /// </summary>
        public double BarFontSize
        {
            get => barFontSize;

            set
            {
                if (barFontSize == value)
                {
                    return;
                }

                barFontSize = value;
                OnPropertyChanged("BarFontSize");
            }
        }

        public object BarFontFamily
        {
            get => barFontFamily;

            set
            {
                if (Equals(barFontFamily, value))
                {
                    return;
                }

                barFontFamily = value;
                OnPropertyChanged("BarFontFamily");
            }
        }

        public event EventHandler<PgTabbedPageBadgeEventArgs> ItemBadgeChanged;

        public PgTabbedPage(ITabPageNotificationService tabPageNotificationService)
        {
            tabPageNotificationService.NotificationStateUpdated += TabPageNotificationService_NotificationStateUpdated;
        }

        /// <summary>
        /// The update is posted to the main thread rather than run on whichever thread raised the
        /// service event, so ItemBadgeChanged handlers always run on the main thread.
        /// </summary>
        private void TabPageNotificationService_NotificationStateUpdated(object sender, TabPageStateEventArgs e)
        {
            Device.BeginInvokeOnMainThread(() => UpdatePageAppearanceAccordingToNotificationState(e.PageId, e.NotificationActive));
        }

        private static void ChildSpecificationsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var tabbedPage = bindable as PgTabbedPage;
            var childSpecifications = (List<PgTabbedPageChildSpecification>)newValue;

            if (tabbedPage != null)
            {
                // Existing tabs are removed first, so a new list replaces the tabs entirely, and
                // an empty list leaves no tabs.
                tabbedPage.Children.Clear();
                foreach (var specification in childSpecifications)
                {
                    // PageType needs a public parameterless constructor. NavigationPageType needs
                    // a constructor that takes the page, and it must be a NavigationPage, or the
                    // cast below throws InvalidCastException.
                    var pageInstance = Activator.CreateInstance(specification.PageType);
                    var navigationPageInstance = Activator.CreateInstance(specification.NavigationPageType, pageInstance);
                    var navigationPage = (NavigationPage)navigationPageInstance;
                    navigationPage.AutomationId = specification.AutomationId;
                    navigationPage.Title = specification.Title;
                    navigationPage.IconImageSource = specification.IconImageSource;
                    tabbedPage.Children.Add((NavigationPage)navigationPageInstance);
                }
            }
        }

        public List<PgTabbedPageChildSpecification> ChildSpecifications
        {
            get
            {
                return (List<PgTabbedPageChildSpecification>)GetValue(ChildSpecificationsProperty);
            }

            set
            {
                // Equals compares list references here. Assigning the same list instance again
                // returns early, so edits made in place to that list do not rebuild the tabs.
                if (Equals(ChildSpecifications, value))
                {
                    return;
                }

                SetValue(ChildSpecificationsProperty, value);
                OnPropertyChanged("ChildSpecifications");
            }
        }

        public Color BadgeColor
        {
            get => (Color)GetValue(BadgeColorProperty);

            set
            {
                if (BadgeColor == value)
                {
                    return;
                }

                SetValue(BadgeColorProperty, value);
                OnPropertyChanged("BadgeColor");
            }
        }

        protected override void OnCurrentPageChanged()
        {
            base.OnCurrentPageChanged();
            // Records the title of the newly selected tab, or an empty string when there is no
            // current page or it has no title.
            TrackingAppCenterService.TrackInteractionStatic(GetType().Name, "OnCurrentPageChanged", CurrentPage?.Title ?? "");
        }

        private void UpdatePageAppearanceAccordingToNotificationState(string pageId, bool notificationActive)
        {
            // FindIndex returns the first matching entry, or -1 when no specification has this
            // PageId, in which case no event is raised. Example: a match on the third entry gives
            // index 2, which is the third tab.
            var index = ChildSpecifications.FindIndex(page => page.PageId == pageId);
            if (index >= 0)
            {
                ItemBadgeChanged?.Invoke(this, new PgTabbedPageBadgeEventArgs
                {
                    ItemIndex = index,
                    IsBadgeActive = notificationActive,
                    BadgeColor = BadgeColor
                });
            }
        }
    }
}
