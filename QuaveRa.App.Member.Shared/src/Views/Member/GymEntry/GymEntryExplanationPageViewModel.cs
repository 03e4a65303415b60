/*
 * View model for a gym entry explanation page whose title is a resource string from the
 * GymEntryExplanationPageText category, and whose hardware back button shares the close command.
 */
using System;
using System.Diagnostics;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Automation;

namespace QuaveRa.App.Member.Shared.Views.Member.GymEntry
{
    [ResourceClass(Category = "GymEntryExplanationPageText")]
    public class GymEntryExplanationPageViewModel : ViewModelBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string pageTitle;
        [ResourceString]
        public override string PageTitle
        {
            get => pageTitle;
            set
            {
                // Ordinal, case-sensitive comparison returns early on identical text, so no change
                // notification is raised.
                if (string.Equals(pageTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                pageTitle = value;
                OnPropertyChanged(nameof(PageTitle));
            }
        }

        public GymEntryExplanationPageViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
            // Assigning the same command instance makes hardware back behave exactly like close.
            OnHardwareBackButton = CloseCommand;
        }
    }
}
