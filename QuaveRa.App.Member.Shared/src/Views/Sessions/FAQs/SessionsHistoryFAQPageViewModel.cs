/*
 * Backs the sessions-history FAQ page by building FAQ entries when the page is initialized through
 * navigation. The gym sessions entry is always created. The streaks, training and digital classes
 * entries are created only when their feature switches are on and otherwise stay null. Close and
 * the hardware back button share one command.
 */
using System.Threading.Tasks;
using Prism.Navigation;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Views;

namespace QuaveRa.App.Member.Shared.Views.Sessions.FAQs
{
    [ResourceClass(Category = "SessionsHistoryFAQPageText")]
    public class SessionsHistoryFAQPageViewModel : ViewModelBase
    {
        private readonly IFeatureSwitchProvider _featureSwitchProvider;

        [ResourceString]
        public override string PageTitle { get; set; }
        
        public FAQItem GymSessions { get; set; }
        
        public FAQItem Streaks { get; set; }
        
        public FAQItem Training { get; set; }
        
        public FAQItem DigitalClasses { get; set; }
        
        public SessionsHistoryFAQPageViewModel(IFeatureSwitchProvider featureSwitchProvider, IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _featureSwitchProvider = featureSwitchProvider;
            // The close command is wrapped for the navigation framework, and the same instance is
            // reused for the hardware back button.
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
            OnHardwareBackButton = CloseCommand;
        }

        public override Task OnInitializeAsync(INavigationParameters parameters)
        {
            // The entries are built before base initialization continues, so they are already set
            // when the base logic runs.
            LoadFAQItems();
            return base.OnInitializeAsync(parameters);
        }

        private void LoadFAQItems()
        {
            // The gym sessions entry is unconditional and marked visible explicitly.
            GymSessions = new FAQItem(GetTranslation("GymSessionsNotLoggedTitle"), GetTranslation("GymSessionsNotLoggedDescription"), true);
            
            if (_featureSwitchProvider.Achievements.Streaks.IsAnySwitchEnabled)
            {
                Streaks = new FAQItem(GetTranslation("StreaksInfomationTitle"), GetTranslation("StreaksInfomationDescription"));
            }
            
            // One shared training entry covers both training plans and individual workouts; either
            // switch being on is enough.
            if (_featureSwitchProvider.Training.Plans.IsAnySwitchEnabled || _featureSwitchProvider.Training.IndividualWorkouts.IsAnySwitchEnabled)
            {
                Training = new FAQItem(GetTranslation("TrainingPlanIndividualWorkoutNotLoggedTitle"), GetTranslation("TrainingPlanIndividualWorkoutNotLoggedDescription"));
            }

            if (_featureSwitchProvider.Training.DigitalClasses.IsAnySwitchEnabled)
            {
                DigitalClasses = new FAQItem(GetTranslation("DigitalClassesNotLoggedTitle"), GetTranslation("DigitalClassesNotLoggedDescription"));
            }
        }
        
        /// <summary>
        /// Looks up texts in the same category as this class's resource attribute, so the entry
        /// texts and the page title come from one resource set.
        /// </summary>
        private string GetTranslation(string key) => TranslationService.GetTranslation(key, "SessionsHistoryFAQPageText");
    }

    /// <summary>
    /// Immutable title/description pair with a visibility flag that defaults to true; no caller
    /// here passes false.
    /// </summary>
    public class FAQItem
    {
        public string Title { get; }
        public string Description { get; }
        public bool IsVisible { get; }

        public FAQItem(string title, string description, bool isVisible = true)
        {
            Title = title;
            Description = description;
            IsVisible = isVisible;
        }
    }
}
