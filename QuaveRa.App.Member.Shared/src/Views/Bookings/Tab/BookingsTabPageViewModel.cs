/*
 * View model for the bookings tab that exposes a localizable page title and a command opening the
 * activity favourites page as a modal. Property setters raise change notifications only when the
 * value actually changes.
 */
using System;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;
using QuaveRa.App.Common.Attributes;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Tab
{
    [ResourceClassAttribute(Category="BookingsTabPageText")]
    public class BookingsTabPageViewModel : TabViewModel
    {
        private string _pageTitle;
        private DelegateCommand showFavouritesCommand;

        [ResourceString]
        public override string PageTitle
        {
            get => _pageTitle;
            set
            {
                if (string.Equals(_pageTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                _pageTitle = value;
                OnPropertyChanged(nameof(PageTitle));
            }
        }

        public DelegateCommand ShowFavouritesCommand
        {
            get => showFavouritesCommand;
            set
            {
                // Equals here compares the command instances, so reassigning the same command
                // raises no notification.
                if (Equals(showFavouritesCommand, value))
                {
                    return;
                }

                showFavouritesCommand = value;
                OnPropertyChanged(nameof(ShowFavouritesCommand));
            }
        }

        public BookingsTabPageViewModel(
            IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            // The command is created once in the constructor and wraps the modal navigation below.
            ShowFavouritesCommand = HandledByPrismAsync(ShowFavouritesAsync);
        }

        private Task ShowFavouritesAsync()
        {
            // Navigates modally by page name alone, passing no parameters.
            return OnNavigateModalRequest(
                "ActivitySearchFavouritesPage");
        }

        /// <summary>
        /// Currently adds nothing beyond the base navigation handling.
        /// </summary>
        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            await base.OnNavigatedToAsync(parameters);
        }
    }
}
