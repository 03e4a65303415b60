/*
 * Backs a tab page with a change-notifying title and an info command, and marks the view as ready
 * once navigation to the page completes. The constructor builds the command once, and the command
 * opens a modal page by name. The base navigation handler runs before the ready flag is set.
 */
using QuaveRa.App.Common.Attributes;
using Prism.Navigation;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace QuaveRa.App.Member.Shared.Views.Sessions
{
    [ResourceClass(Category = "ActivityTabPageText")]
    public class SessionsTabPageViewModel : TabViewModel
    {
        private string pageTitle;
        [ResourceString]
        public override string PageTitle
        {
            get => pageTitle;
            set
            {
                // Ordinal comparison skips the notification when the text is unchanged, so
                // bindings are not refreshed needlessly.
                if (string.Equals(pageTitle, value, StringComparison.Ordinal))
                    return;
                pageTitle = value;
                OnPropertyChanged(nameof(PageTitle));
            }
        }

        private ICommand infoCommand;
        public ICommand InfoCommand
        {
            get => infoCommand;
            set
            {
                if (Equals(infoCommand, value))
                    return;
                infoCommand = value;
                OnPropertyChanged(nameof(InfoCommand));
            }
        }

        public SessionsTabPageViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            InfoCommand = HandledByPrismAsync(InfoAsync);
        }

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            await base.OnNavigatedToAsync(parameters);

            // This is set only after the awaited base handler finishes, so the view loads after
            // the base navigation work.
            IsReadyToLoadView = true;
        }

        private Task InfoAsync() => OnNavigateModalRequest("SessionsHistoryFAQPage");
    }
}
