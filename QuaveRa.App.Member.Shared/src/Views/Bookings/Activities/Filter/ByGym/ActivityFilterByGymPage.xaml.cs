/*
 * Lets the member pick which gyms the activity list is filtered by, keeping the picks in the
 * shared activity filter provider. On initialisation, the base class loads the gyms first, and
 * then each stored gym option's checked state is copied onto the matching gym. Tapping a gym goes
 * to the base class's selection update. On navigating away, the flags are written back onto the
 * provider's options.
 */
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Models.Gym;
using QuaveRa.App.Member.Shared.Providers;
using QuaveRa.App.Member.Shared.Services.Gyms;
using QuaveRa.App.Member.Shared.Services.UI;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using QuaveRa.App.Member.Shared.Views.Filters.Gyms;
using Prism.Navigation;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter.ByGym;

public partial class ActivityFilterByGymPage : PgContentPage
{
    public ActivityFilterByGymPage()
    {
        InitializeComponent();
    }
}

[ResourceClass(Category = "ClassFilterByGymPageText")]
public class ActivityFilterByGymPageViewModel : GymFilterViewModelBase
{
    private readonly IActivityFilterDataProvider _activityFilterDataProvider;
    private readonly IGymInfoService _gymInfoService;

    [ResourceString]
    public override string PageTitle { get; set; }

    public ActivityFilterByGymPageViewModel(
        IActivityFilterDataProvider activityFilterDataProvider,
        IViewModelBaseServices baseViewModelServices,
        IGymInfoService gymInfoService,
        IDelayService delayService) : base(baseViewModelServices, gymInfoService, delayService)
    {
        _activityFilterDataProvider = activityFilterDataProvider;
        _gymInfoService = gymInfoService;

        SelectGymCommand = this.HandledByPrism<GymFilterItemModel>(SelectionChanged);
        BackCommand = HandledByPrismAsync(DefaultBackAsync);
        // The hardware back button runs the same command as the on-screen back button, so both
        // leave the page the same way.
        OnHardwareBackButton = BackCommand;
    }

    public override async Task OnInitializeAsync(INavigationParameters parameters)
    {
        await base.OnInitializeAsync(parameters);

        foreach (var option in _activityFilterDataProvider.FilterOptions.Gyms)
        {
            // The lookup runs only after base initialisation, so it needs Gyms to be filled by
            // then.
            var gym = _gymInfoService.GetGroupedGymById(Gyms, option.Id);
            // An option with no matching gym is skipped, and its stored state stays as it was.
            if (gym != null) gym.IsSelected = option.IsChecked;
        }
    }

    public override Task OnNavigatedFromAsync(INavigationParameters parameters)
    {
        foreach (var option in _activityFilterDataProvider.FilterOptions.Gyms)
        {
            // The write-back looks up gyms in AllGyms, not Gyms.
            var gym = _gymInfoService.GetGroupedGymById(AllGyms, option.Id);

            // An option whose gym is not found is stored as unchecked. For example, an option that
            // was checked but has no gym in AllGyms becomes false.
            option.IsChecked = gym?.IsSelected ?? false;
        }

        return base.OnNavigatedFromAsync(parameters);
    }

    private void SelectionChanged(GymFilterItemModel selection)
    {
        UpdateSelectedGym(selection);
    }
}
