/*
 * Backs a dashboard tile that shows the member's selected level, selected goal and next workout as
 * bindable properties. The initial data load and each RefreshTileEvent both go through one guarded
 * refresh, which does nothing unless the tile is active and the next-workout feature switch is on.
 * The refresh fetches its inputs in parallel, then fills Difficulty and Plan, and requests the
 * next workout only when an active plan id exists. Tapping the tile opens the training tab on its
 * in-gym section.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.CachedClients;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Services.Training;
using QuaveRa.App.Member.Shared.Views.Training;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.NextWorkout;

[ResourceClass(Category = "NextWorkoutTileText")]
public class NextWorkoutTileViewModel : TileViewModelBase
{
    private readonly ITrainingPlanService _trainingPlanService;
    private readonly ICachedResourcesClient _resourcesClient;

    private WorkoutUI _workout;
    private string _difficulty;
    private string _plan;

    public NextWorkoutTileViewModel(
        IViewModelBaseServices baseViewModelServices,
        ITrainingPlanService trainingPlanService,
        ICachedResourcesClient cachedResourcesClient)
        : base(baseViewModelServices)
    {
        _trainingPlanService = trainingPlanService;
        _resourcesClient = cachedResourcesClient;
        // Refresh events reuse the same guarded path as the initial load.
        SubscribeToEvent<Events.RefreshTileEvent>(RefreshNextWorkoutTileRequestAsync);
    }

    [AllowNull]
    public WorkoutUI Workout
    {
        get => _workout;
        set
        {
            // Change notification fires only for a new value, so repeated refreshes with equal
            // data cause no rebinding.
            if (Equals(_workout, value))
            {
                return;
            }

            _workout = value;
            OnPropertyChanged(nameof(Workout));
        }
    }

    [AllowNull]
    public string Difficulty
    {
        get => _difficulty;
        set
        {
            if (string.Equals(_difficulty, value, StringComparison.Ordinal))
            {
                return;
            }

            _difficulty = value;
            OnPropertyChanged(nameof(Difficulty));
        }
    }

    [AllowNull]
    public string Plan
    {
        get => _plan;
        set
        {
            if (string.Equals(_plan, value, StringComparison.Ordinal))
            {
                return;
            }

            _plan = value;
            OnPropertyChanged(nameof(Plan));
        }
    }

    protected override Task OnLoadDataAsync()
    {
        // The refresh is handed off rather than awaited, so loading completes at once.
        FireAndForgetStatusHelper.Run(RefreshNextWorkoutTileRequestAsync());
        return Task.CompletedTask;
    }

    internal override async Task TileTappedAsync(object commandParameter)
    {
        var navigationParameters = new NavigationParameters { { "Tab", TrainingTabIdProvider.InGym } };
        await OnNavigateRequest("TrainingTabPage", navigationParameters);
    }

    private Task RefreshNextWorkoutTileRequestAsync()
    {
        return IsActive && FeatureSwitchProvider.Training.Plans.ShowNextWorkoutTile
            ? ExecuteBackgroundWorkAsync(RefreshNextWorkoutTileRequest)
            : Task.CompletedTask;
    }

    private async Task RefreshNextWorkoutTileRequest()
    {
        // All four calls start before any await so they run concurrently; after WhenAll the Result
        // reads below cannot block, and if any call faults WhenAll throws before a property is
        // set.
        var goal = _trainingPlanService.GetSelectedGoalAsync();
        var difficulty = _trainingPlanService.GetSelectedLevelAsync();
        var memberPlan = _trainingPlanService.GetActiveTrainingPlanAsync();
        var resourcesTask = _resourcesClient.MetadataAsync();

        await Task.WhenAll(goal, difficulty, memberPlan, resourcesTask);

        Difficulty = difficulty.Result.Id;
        // Plan is taken from the selected goal's id.
        Plan = goal.Result.Id;

        var memberPlanId = memberPlan.Result;

        // Without an active plan, Workout keeps whatever value it already had.
        if (memberPlanId != null)
        {
            Workout = await _trainingPlanService.NextWorkOut(memberPlanId);
        }
    }
}
