/*
 * A test page's view model fetches the current streak from the streak manager and shows it
 * together with the name of its runtime type. Two more commands invalidate the memory cache and
 * the local cache through the cache assistant. The constructor wraps every command with
 * HandledByPrismAsync. The hardware back button reuses the close command.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Managers;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Models;
using QuaveRa.App.Member.Shared.Cache.New.Assistants;
using QuaveRa.App.Member.Shared.Resources;
using QuaveRa.App.Member.Shared.Utilities.Helpers;
using QuaveRa.App.Member.Shared.Views;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.TestPages
{
    public class StreaksEngineTestPageViewModel : ViewModelBase
    {
        private readonly IStreakManager _streakManager;
        private readonly ICacheAssistant _cacheAssistant;
        private StreakModelBase _streak;
        private string _streakType;

        public StreakModelBase Streak
        {
            get => _streak;
            set
            {
                // This skips the change notification when the same instance, or null over null, is
                // assigned again, so bound views are not refreshed for nothing.
                if (object.Equals(_streak, value)) return;
                _streak = value;
                this.OnPropertyChanged(nameof(Streak));
            }
        }

        public string StreakType
        {
            get => _streakType;
            set
            {
                // The comparison is ordinal and case-sensitive, and two nulls count as equal.
                if (string.Equals(_streakType, value, StringComparison.Ordinal)) return;
                _streakType = value;
                this.OnPropertyChanged(nameof(StreakType));
            }
        }

        public ICommand GenerateStreakCommand { get; }

        public ICommand ClearMemoryCacheCommand { get; }

        public ICommand ClearLocalCacheCommand { get; }


        public StreaksEngineTestPageViewModel(IViewModelBaseServices baseViewModelServices,
            IStreakManager streakManager, ICacheAssistant cacheAssistant) : base(baseViewModelServices)
        {
            _streakManager = streakManager;
            _cacheAssistant = cacheAssistant;

            GenerateStreakCommand = HandledByPrismAsync(GenerateStreakAsync);
            ClearMemoryCacheCommand = HandledByPrismAsync(ClearMemoryCacheAsync);
            ClearLocalCacheCommand = HandledByPrismAsync(ClearLocalCacheAsync);

            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
            // Pressing hardware back runs exactly the same close logic as CloseCommand.
            OnHardwareBackButton = CloseCommand;
        }


        private async Task GenerateStreakAsync()
        {
            // Resetting both properties first raises notifications that blank the previous result
            // while the new fetch is pending.
            Streak = null;
            StreakType = null;

            Streak = await _streakManager.GetStreakAsync();
            // A null streak shows "No streak". Otherwise the label shows the concrete subclass
            // name, not StreakModelBase.
            StreakType = Streak?.GetType().Name ?? "No streak";
        }

        private Task ClearMemoryCacheAsync()
        {
            return _cacheAssistant.InvalidateMemoryCacheAsync();
        }

        private Task ClearLocalCacheAsync()
        {
            return _cacheAssistant.InvalidateLocalCacheAsync();
        }
    }
}
