/*
 * Loads the member's active training plan, its selected goal and difficulty level, and its weekly
 * plans into bindable properties, and offers commands that navigate to feedback, plan settings or
 * a single workout. RefreshDataAsync is the one loading path. It is started from
 * OnInitializeAsync, again on navigation when a "RefreshData" parameter is present, and whenever a
 * TrainingPlanChangedEvent is received. Opening a workout first records its week and day in the
 * shared training state, then navigates.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using AutoMapper;
using Prism.Commands;
using Prism.Navigation;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Logging;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Services.Training;
using QuaveRa.App.Member.Shared.States;
using QuaveRa.Training.Api.Contracts.v1;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Tab.ContentViews.PlanView
{
	[ResourceClass(Category = "PlanContentViewText")]
	public class PlanContentViewViewModel : TrainingPlansViewModelBase
	{
		private readonly ITrainingStateManager _trainingStateManager;
		private readonly IMapper _mapper;

		public bool IsFeedbackEnabled { get; private set; }
		public TrainingPlanGoalDataUI SelectedGoal { get; private set; }
		public List<WeeklyTrainingPlanUI> WeeklyPlans { get; private set; }
		public string UnavailableWeekTitle { get; private set; }
		public string UnavailableWeekDescription { get; private set; }
		public string Difficulty { get; private set; }

		public DelegateCommand ShowFeedbackCommand { get; private set; }
		public DelegateCommand ShowSettingsCommand { get; private set; }
		public ICommand ShowWorkoutCommand { get; private set; }

		[ResourceString] private readonly string _thisWeek = null;
		[ResourceString] private readonly string _nextWeek = null;

		public PlanContentViewViewModel(
			ITrainingStateManager trainingStateManager,
			ITrainingPlanService trainingPlanService,
			IViewModelBaseServices baseViewModelServices,
			IMapper mapper) : base(trainingPlanService, baseViewModelServices)
		{
			_trainingStateManager = trainingStateManager;
			_mapper = mapper;

			IsFeedbackEnabled = FeatureSwitchProvider.Feedback.ShowTrainingPlansFooter;
			ShowFeedbackCommand = HandledByPrismAsync(ShowFeedbackAsync);
			ShowSettingsCommand = HandledByPrismAsync(ShowSettingsAsync);
			ShowWorkoutCommand = HandledByPrismAsync<WorkoutUI>(ShowWorkoutAsync);

			SubscribeToEvent<Events.TrainingPlans.TrainingPlanChangedEvent>(RefreshDataAsync);
		}

		private async Task ShowFeedbackAsync()
		{
			await OnNavigateRequest("FeedbackPage", new NavigationParameters
			{
				{"feedbackCategory", FeedbackCategory.TrainingPlan}
			});
		}

		private async Task ShowSettingsAsync()
		{
			await OnNavigateModalRequest("PgNavigationPage/TrainingPlansSettingsPage", null);
		}

		private async Task ShowWorkoutAsync(WorkoutUI workout)
		{
			// The week and day are stored in the shared state manager before navigating, so that
			// state matches the workout being opened.
			_trainingStateManager.SetCurrentWeek(workout.WorkoutReference.WeekId);
			_trainingStateManager.SetCurrentDay(workout.WorkoutReference.DayId);

			await OnNavigateRequest("TrainingPlansWorkoutPage", new NavigationParameters
			{
				{
					"trainingPlanWorkoutData", new WorkoutPageParameters
					{
						WorkoutType = Enums.TrainingWorkoutType.Plan,
						Workout = workout
					}
				}
			});
		}

		/// <summary>
		/// If the plan lookup returns null, WeeklyPlans and the unavailable-week texts keep their
		/// previous values. For example, a plan with three weeks gets the "this week" and "next
		/// week" titles on weeks 0 and 1, while week 2 keeps its own title. The description is then
		/// formatted with 3 as the first argument and FollowOnDate as the second.
		/// </summary>
		private async Task SetupWeeklyPlans(string memberPlanId)
		{
			var trainingPlan = await TrainingPlanService.GetTrainingPlanAsync(memberPlanId);

			if (trainingPlan != null)
			{
				// Titles for indexes 0 and 1 are set only for weekly plans that exist.
				if (trainingPlan.WeeklyTrainingPlansUI.Count > 0)
					trainingPlan.WeeklyTrainingPlansUI[0].Title = _thisWeek;
				if (trainingPlan.WeeklyTrainingPlansUI.Count > 1)
					trainingPlan.WeeklyTrainingPlansUI[1].Title = _nextWeek;

				WeeklyPlans = trainingPlan.WeeklyTrainingPlansUI;

				UnavailableWeekTitle = trainingPlan.FollowOnTitle;
				UnavailableWeekDescription = string.Format(
					TranslationService.GetTranslation("TrainingPlanUnavailableWeek", "PlanContentViewText"),
					WeeklyPlans.Count, trainingPlan.FollowOnDate);
			}
		}

		public override Task OnInitializeAsync(INavigationParameters parameters)
		{
			// The load is not awaited, so initialization returns at once while loading continues
			// in the background.
			FireAndForgetStatusHelper.Run(RefreshDataAsync());

			return Task.CompletedTask;
		}

		private async Task RefreshDataAsync()
		{
			// The flag is reset in the finally block, so it returns to false even when a service
			// call throws.
			IsLoadingTrainingPlanData = true;

			try
			{
				var activeMemberPlanId = await TrainingPlanService.GetActiveTrainingPlanAsync();

				// A null id means there is no active plan. In that case the goal, difficulty and
				// weekly plans keep whatever was loaded before.
				if (activeMemberPlanId != null)
				{
					// The goal id must be known before the goal can be requested, so this call is
					// awaited alone. The goal and level requests then run concurrently.
					var goalId = await TrainingPlanService.GetSelectedGoalIdAsync();
					var goalTask = TrainingPlanService.GetTrainingPlanGoalAsync(goalId);
					var levelTask = TrainingPlanService.GetSelectedLevelAsync();

					await FireAndForgetStatusHelper.WhenAll(goalTask, levelTask);

					var goal = goalTask.Result;
					// Difficulty holds the level's Id, or null when no level is selected.
					Difficulty = levelTask.Result?.Id;

					// The name is upper-cased on the fetched object before mapping, so the mapped
					// UI copy carries the upper-case name.
					goal.Name = goal.Name.ToUpper();
					SelectedGoal = _mapper.Map<TrainingPlanGoalDataUI>(goal);

					await SetupWeeklyPlans(activeMemberPlanId);
				}
			}
			finally
			{
				IsLoadingTrainingPlanData = false;
			}
		}

		public override async Task OnNavigatedToAsync(INavigationParameters parameters)
		{
			await base.OnNavigatedToAsync(parameters);

			// A null parameter set or a missing key skips the reload. Otherwise OnInitializeAsync
			// starts another background load without waiting for it to finish.
			if (parameters?.ContainsKey("RefreshData") == true)
			{
				await OnInitializeAsync(parameters);
			}
		}
	}
}
