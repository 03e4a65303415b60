/*
 * Dashboard tile that finds the member's onboarding goal, maps it to a training plan id, and
 * builds activity cards for that plan from cached resource metadata. Loading starts a background
 * refresh and returns at once. The refresh reads onboarding details and sets Plan. It then has
 * SetupClasses resolve the plan name, each class type and its category colour, set Description
 * from resource strings and replace Classes. Tapping a card opens a video player page modally with
 * that card's video.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.CachedClients;
using QuaveRa.App.Member.Shared.Models.Onboarding;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Models.Video;
using QuaveRa.App.Member.Shared.Services.Onboarding;
using QuaveRa.App.Member.Shared.Services.Training;
using QuaveRa.App.Common.Attributes;
using QuaveRa.Training.Api.Gateway;
using Xamarin.Forms;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.ExploreActivities
{
    [ResourceClass(Category = "ExploreClassesTileText")]
    public class ExploreActivitiesTileViewModel : TileViewModelBase
    {
        /// <summary>
        /// Two placeholders, filled in TileTappedAsync with spaces removed: PlanName "Weight Loss"
        /// and Title "Yoga Flow" give "ExploreClassesVideo_WeightLoss_YogaFlow".
        /// </summary>
        private const string VideoId = "ExploreClassesVideo_{0}_{1}";

        private readonly ICachedResourcesClient _resourcesClient;
        private readonly IOnboardingQuestionnaireMappingService _onboardingQuestionnaireMappingService;
        private readonly IOnboardingService _onboardingService;

        private List<ExploreActivitiesUI> _classes;
        private string _plan;
        private string _planName;
        private string _description;

        public List<ExploreActivitiesUI> Classes
        {
            get => _classes;
            set
            {
                // For lists this is a reference comparison, so reassigning the same instance
                // raises nothing, while any new list raises a change even with equal contents.
                if (Equals(Classes, value))
                    return;

                _classes = value;
                OnPropertyChanged();
            }
        }

        public string Plan
        {
            get => _plan;
            private set
            {
                if (string.Equals(_plan, value, StringComparison.Ordinal)) return;

                _plan = value;
                OnPropertyChanged();
            }
        }

        public string PlanName
        {
            get => _planName;
            private set
            {
                if (string.Equals(_planName, value, StringComparison.Ordinal)) return;

                _planName = value;
                OnPropertyChanged();
            }
        }

        public string Description
        {
            get => _description;
            private set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal)) return;

                _description = value;
                OnPropertyChanged();
            }
        }

        #region ResourceStrings

        /// <summary>
        /// Used as a format string in SetupClasses, with PlanName as its {0} argument.
        /// </summary>
        [ResourceString]
        private string _descriptionFormat = null;

        [ResourceString]
        private string _descriptionWithoutPlan = null;

        #endregion

        public ExploreActivitiesTileViewModel(IViewModelBaseServices baseViewModelServices,
            IOnboardingQuestionnaireMappingService onboardingQuestionnaireMappingService,
            IOnboardingService onboardingService,
            ITrainingPlanService trainingPlanService,
            ICachedResourcesClient cachedResourcesClient) : base(baseViewModelServices)
        {
            _onboardingQuestionnaireMappingService = onboardingQuestionnaireMappingService;
            _onboardingService = onboardingService;
            _resourcesClient = cachedResourcesClient;
        }

        protected override Task OnLoadDataAsync()
        {
            // The refresh is handed to the helper without being awaited, so the base load finishes
            // before the onboarding and metadata calls return.
            FireAndForgetStatusHelper.Run(RefreshTileRequestAsync());
            return Task.CompletedTask;
        }

        private Task RefreshTileRequestAsync()
        {
            // An inactive tile does no work and keeps whatever Plan, Description and Classes it
            // already had.
            if (!IsActive)
            {
                return Task.CompletedTask;
            }

            // The body runs on a thread-pool thread, so the property setters below raise their
            // change notifications from that thread.
            return Task.Run(async () =>
            {
                var onboardingDetails = await _onboardingService.GetDetailsAsync(false);

                Plan = _onboardingQuestionnaireMappingService.MapGoalToTrainingId(onboardingDetails.Goal);

                // When the goal maps to no plan, metadata is not fetched and the existing cards
                // and description stay as they are.
                if(Plan != null)
                {
                    var resources = await _resourcesClient.MetadataAsync();

                    SetupClasses(resources);
                }
            });
        }

        private void SetupClasses(ResourceMetadataData resources)
        {
            var list = new List<ExploreActivitiesUI>();

            // A null plan type list, or no matching id, leaves PlanName null, and SetupClasses
            // then uses the without-plan description.
            var plan = resources.TrainingPlanTypes?.FirstOrDefault(p => p.Id == Plan);

            PlanName = plan?.Name;

            var exploreClassesResource = resources?.Onboarding?.ExploreClasses.Classes.FirstOrDefault(c => c.TrainingPlanId == Plan);
            if (exploreClassesResource != null)
            {
                // Cards follow the order of ClassTypeIds. An id with no matching class type, or
                // whose category is missing, is skipped without a card.
                foreach (var classTypeId in exploreClassesResource.ClassTypeIds)
                {
                    var classType = resources.ClassTypes?.FirstOrDefault(ct => ct.Id == classTypeId);

                    if (classType != null)
                    {
                        var classCategory = resources.ClassCategories?.FirstOrDefault(cc => cc.Id == classType.CategoryId);

                        if (classCategory != null)
                        {
                            // The card title is the class type's first name. Its colour comes from
                            // the category's PrimaryColor hex string.
                            var activity = new ExploreActivitiesUI
                            {
                                Title = classType.Names.FirstOrDefault(),
                                Image = classType.HeroImageUrl,
                                Url = classType.IntroVideoUrl,
                                Color = Color.FromHex(classCategory.PrimaryColor)
                            };

                            list.Add(activity);
                        }
                    }
                }
            }

            // A null or empty PlanName selects the without-plan text. Otherwise, for example,
            // PlanName "Strength" is placed into the format string.
            Description = !string.IsNullOrEmpty(PlanName) 
                ? string.Format(_descriptionFormat, PlanName) 
                : _descriptionWithoutPlan;

            // Assigned last and always as a new list, so bound views get one change notification
            // even when no cards were built.
            Classes = list;
        }

        internal override async Task TileTappedAsync(object commandParameter)
        {
            // Any parameter that is not an activity card is ignored, and nothing opens.
            if (commandParameter is ExploreActivitiesUI selectedParameter)
            {
                var navParams = new NavigationParameters()
                {
                    { "HomeWorkoutData", new VideoDataUI()
                        {
                            Url = selectedParameter.Url,
                            Id = string.Format(VideoId, PlanName?.Replace(" ","") ?? "",  selectedParameter.Title?.Replace(" ","") ?? ""),
                            Title = selectedParameter.Title,
                            Tags = new List<TagKeyValue>() { new TagKeyValue() { Key = "Orientation", Value = "Landscape" } }
                        }
                    }
                };

                // The player page receives the video data under the "HomeWorkoutData" key, tagged
                // for landscape orientation.
                await OnNavigateModalRequest("PgVideoPlayerPage", navParams);
            }
        }
    }
}
