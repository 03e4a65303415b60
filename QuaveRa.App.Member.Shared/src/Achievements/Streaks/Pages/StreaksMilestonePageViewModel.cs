/*
 * Backs the streak milestone page. On initialization it reads a streak model from the navigation
 * parameters, stores it, and fills the heading and the last and next milestone texts through the
 * translation service. If the model is missing, it starts a back navigation and skips all text
 * setup. Each property raises a change notification only when its value actually changes.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Views;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Pages
{
    public class StreaksMilestonePageViewModel : ViewModelBase
    {
        private Models.StreakModelBase? _streak;
        public Models.StreakModelBase? Streak
        {
            get => _streak;
            private set
            {
                // The static Equals accepts null on either side, so setting null over null raises
                // no notification.
                if( Equals( _streak,
                            value ) )
                    return;

                _streak = value;
                OnPropertyChanged();
            }
        }

        private string _heading;
        public string Heading
        {
            get => _heading;
            set
            {
                // The ordinal comparison is culture-insensitive, so a value that differs only by
                // letter case still notifies.
                if( string.Equals( _heading,
                                   value,
                                   StringComparison.Ordinal ) )
                    return;

                _heading = value;
                OnPropertyChanged();
            }
        }

        private string _lastMilestoneText;
        public string LastMilestoneText
        {
            get => _lastMilestoneText;
            set
            {
                if( string.Equals( _lastMilestoneText,
                                   value,
                                   StringComparison.Ordinal ) )
                    return;

                _lastMilestoneText = value;
                OnPropertyChanged();
            }
        }

        private string _nextMilestoneText;
        public string NextMilestoneText
        {
            get => _nextMilestoneText;
            set
            {
                if( string.Equals( _nextMilestoneText,
                                   value,
                                   StringComparison.Ordinal ) )
                    return;

                _nextMilestoneText = value;
                OnPropertyChanged();
            }
        }

        public StreaksMilestonePageViewModel( IViewModelBaseServices baseViewModelServices ) : base( baseViewModelServices )
        {
            // The hardware back button reuses the base BackCommand, while Close wraps
            // DefaultBackAsync.
            OnHardwareBackButton = BackCommand;
            CloseCommand         = HandledByPrismAsync( DefaultBackAsync );
        }

        public override Task OnInitializeAsync( INavigationParameters? parameters )
        {
            // A missing "StreakModel" entry leads to the early-exit branch below.
            if( parameters.TryGetValue( "StreakModel", out Models.StreakModelBase? streakModel ) )
            {
                Streak = streakModel;
            }
            else
            {
                // The back navigation is started without being awaited, and the method returns at
                // once so the null streakModel is never dereferenced below.
                _ = HandledByPrismAsync( DefaultBackAsync );
                return base.OnInitializeAsync( parameters );
            }

            // Only MaintainedStreak and UnmaintainedStreak expose IsFirstMilestone. Any other
            // subtype counts as not first, so its previous milestone is shown.
            bool isFirstMilestone = streakModel switch
            {
                Models.MaintainedStreak m => m.IsFirstMilestone,
                Models.UnmaintainedStreak m => m.IsFirstMilestone,
                _ => false
            };

            if( isFirstMilestone )
            {
                // A first milestone has no previous week count, so the fixed FirstVisit text is
                // shown instead.
                LastMilestoneText = TranslationService.GetTranslation( "FirstVisit", "StreakMilestonePageText", false, false, false );
            }
            else
            {
                // The previous milestone value is passed with the "Weeks" key so the translation
                // can include the number.
                LastMilestoneText = TranslationService.GetTranslation( "Weeks", "StreakMilestonePageText",
                                                                       streakModel.PreviousMilestone );
            }

            NextMilestoneText = TranslationService.GetTranslation( "Weeks", "StreakMilestonePageText",
                                                                   streakModel.NextMilestone );

            // Only the heading is HTML-decoded, so entities such as &amp; in it display as plain
            // characters. The milestone texts are not decoded.
            Heading = WebUtility.HtmlDecode( TranslationService.GetTranslation( "Heading", "StreakMilestonePageText", false, false, false ) );

            // Base initialization runs last on both paths, after the properties are set.
            return base.OnInitializeAsync( parameters );
        }
    }
}
