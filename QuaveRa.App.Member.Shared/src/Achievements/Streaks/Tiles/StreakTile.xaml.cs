/*
 * Shows the member's current streak on a Xamarin.Forms dashboard tile. OnInitializeAsync first
 * clears HasLoaded and checks the streak tile feature switch. It then gets the streak from the
 * streak manager, stores it in Streak, and fills the text properties according to the streak's
 * concrete type. HasLoaded becomes true only after all of that finishes. Every text property
 * setter raises a change notification only when the value actually differs.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Tiles.ContentViews;
using QuaveRa.App.Member.Shared.Converters;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Factories.DaysOfWeek;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Managers;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Models;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Tiles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StreakTile
    {
        public StreakTile()
        {
            InitializeComponent();
        }
    }

    public class StreakTileViewModel : TileViewModelBase
    {
        /// <summary>
        /// Used only to find the name of the last day in the factory's ordered week for the
        /// preliminary description.
        /// </summary>
        private readonly IDaysOfWeekFactory _daysOfWeekFactory;
        private readonly IStreakManager _streakManager;

        private StreakModelBase _streak;
        public StreakModelBase Streak
        {
            get => _streak;
            set
            {
                // object.Equals uses the streak type's own equality if it overrides it, and
                // reference equality otherwise; an equal value causes no notification.
                if (Equals(_streak, value))
                    return;

                _streak = value;
                OnPropertyChanged();
            }
        }

        private string _title;
        public string Title
        {
            get => _title;
            private set
            {
                // Ordinal comparison makes culture irrelevant, and two nulls count as equal, so
                // neither case raises a notification.
                if (string.Equals(_title, value, StringComparison.Ordinal))
                    return;

                _title = value;
                OnPropertyChanged();
            }
        }

        private string _description;
        public string Description
        {
            get => _description;
            private set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal))
                    return;

                _description = value;
                OnPropertyChanged();
            }
        }

        private bool _hasLoaded;
        public bool HasLoaded
        {
            get => _hasLoaded;
            // Unlike the text properties, this setter is public, so outside code can also toggle
            // the loaded state.
            set
            {
                if (_hasLoaded == value)
                    return;

                _hasLoaded = value;
                OnPropertyChanged();
            }
        }

        private string _lastMilestoneText;
        public string LastMilestoneText
        {
            get => _lastMilestoneText;
            private set
            {
                if (string.Equals(_lastMilestoneText, value, StringComparison.Ordinal))
                    return;

                _lastMilestoneText = value;
                OnPropertyChanged();
            }
        }

        private string _nextMilestoneText;
        public string NextMilestoneText
        {
            get => _nextMilestoneText;
            private set
            {
                if (string.Equals(_nextMilestoneText, value, StringComparison.Ordinal))
                    return;

                _nextMilestoneText = value;
                OnPropertyChanged();
            }
        }

        private string _lengthSubtitle;
        public string LengthSubtitle
        {
            get => _lengthSubtitle;
            private set
            {
                if (string.Equals(_lengthSubtitle, value, StringComparison.Ordinal))
                    return;

                _lengthSubtitle = value;
                OnPropertyChanged();
            }
        }

        public StreakTileViewModel(IViewModelBaseServices baseViewModelServices, IDaysOfWeekFactory daysOfWeekFactory, IStreakManager streakManager)
            : base(baseViewModelServices)
        {
            _daysOfWeekFactory = daysOfWeekFactory;
            _streakManager = streakManager;
        }

        public override async Task OnInitializeAsync(Prism.Navigation.INavigationParameters parameters)
        {
            // Resetting first means the tile stays not-loaded on every early return below,
            // including when the feature switch is off.
            HasLoaded = false;
            if (!FeatureSwitchProvider.Achievements.Streaks.ShowTile)
                return;

            var streak = await _streakManager.GetStreakAsync();

            // A preliminary streak with no ExpiresIn leaves Streak holding its previous value, and
            // HasLoaded stays false.
            if (streak is PreliminaryStreak preliminaryStreak && !preliminaryStreak.ExpiresIn.HasValue)
                return;

            Streak = streak;

            GetTranslationsForTile();

            HasLoaded = true;
        }

        private void GetTranslationsForTile()
        {
            // Only title and description are cleared here; the milestone and length texts keep
            // whatever an earlier call set when the new streak does not assign them.
            Title = string.Empty;
            Description = string.Empty;

            switch (Streak)
            {
                case PreliminaryStreak preliminaryStreak:
                    // ExpiresIn is a format argument here and is then passed again, as a count, to
                    // GrammaticalNumberFormat on the resulting text.
                    var preliminaryDescription = GetStreakTranslation("PreliminaryStreakDescriptionDaysRemaining", preliminaryStreak.ExpiresIn);

                    // On the path through OnInitializeAsync this is always set, but the check
                    // keeps .Value from throwing.
                    if (preliminaryStreak.ExpiresIn != null)
                        preliminaryDescription = preliminaryDescription.GrammaticalNumberFormat(preliminaryStreak.ExpiresIn.Value);

                    // The preliminary description combines the name of the last ordered weekday
                    // with the days-remaining phrase; Last() throws if the factory returns no
                    // days.
                    var description = GetStreakTranslation("PreliminaryStreakDescription", _daysOfWeekFactory.GetOrderedDaysOfWeek().Last().Name, preliminaryDescription);

                    Description = description;
                    Title = GetStreakTranslation("PreliminaryStreakTitle");
                    break;
                case UnmaintainedStreak unmaintainedStreak:
                    // Exactly one remaining day gets its own wording; any other value, e.g. 3, is
                    // formatted into the general title instead.
                    if (unmaintainedStreak.ExpiresIn == 1)
                    {
                        Title = GetStreakTranslation("UnmaintainedStreakTitleLastDay");
                        // HtmlDecode turns HTML entities in the translated text into plain
                        // characters.
                        Description = WebUtility.HtmlDecode( GetStreakTranslation("UnmaintainedStreakDescriptionLastDay"));
                    }
                    else
                    {
                        Title = GetStreakTranslation("UnmaintainedStreakTitle", unmaintainedStreak.ExpiresIn);
                        Description = GetStreakTranslation("UnmaintainedStreakDescription");
                    }
                    // Both milestone labels use the same "Weeks" key, formatted with the previous
                    // or next milestone value.
                    LastMilestoneText = GetStreakTranslation("Weeks", unmaintainedStreak.PreviousMilestone);
                    NextMilestoneText = GetStreakTranslation("Weeks", unmaintainedStreak.NextMilestone);

                    // This calls the translation service directly with three false flags instead
                    // of using GetStreakTranslation, then applies GrammaticalNumberFormat with the
                    // streak length.
                    LengthSubtitle = TranslationService.GetTranslation("TitleWeeks", "StreaksTileText", false, false, false)
                        .GrammaticalNumberFormat(unmaintainedStreak.Length);
                    break;
                case MaintainedStreak maintainedStreak:
                    Title = WebUtility.HtmlDecode(GetStreakTranslation("MaintainedStreakTitle"));
                    Description = GetStreakTranslation("MaintainedStreakDescription");
                    LastMilestoneText = GetStreakTranslation("Weeks", maintainedStreak.PreviousMilestone);
                    NextMilestoneText = GetStreakTranslation("Weeks", maintainedStreak.NextMilestone);

                    // Same length subtitle key as the unmaintained branch, but it goes through the
                    // shared helper without arguments.
                    LengthSubtitle = GetStreakTranslation("TitleWeeks")
                        .GrammaticalNumberFormat(maintainedStreak.Length);
                    break;
                // Any other streak type leaves title and description empty and the remaining texts
                // unchanged.
                default:
                    return;
            }
        }

        /// <summary>
        /// Fixes the translation group so every tile key is looked up in "StreaksTileText".
        /// </summary>
        private string GetStreakTranslation(string key, params object[] args)
            => TranslationService.GetTranslation(key, "StreaksTileText", args);
    }
}
