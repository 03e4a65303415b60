/*
 * Backs a personal training promo page: once initialization completes, it loads the personal
 * training offering through the cached client and exposes its trainer page content for binding.
 * Two commands drive navigation. One looks up the current gym of interest and opens the trainer
 * list modally for that gym. The other opens a video player modally for a chosen member story.
 * Each property setter raises a change notification only when the new value differs from the
 * stored one.
 */
namespace QuaveRa.App.Member.Shared.PersonalTraining.PersonalTrainingPromoPage
{
    using System.Threading.Tasks;
    using Prism.Commands;
    using Prism.Navigation;
    using QuaveRa.App.Member.Shared.PersonalTraining.CachedClient;
    using QuaveRa.App.Member.Shared.PersonalTraining.Models;
    using QuaveRa.App.Member.Shared.Providers.Urls;
    using QuaveRa.App.Member.Shared.Services.Gyms;
    using QuaveRa.App.Member.Shared.Views;
    using Urls = QuaveRa.App.Member.Shared.Helpers.Urls;

    public class PersonalTrainingPromoPageViewModel : ViewModelBase
    {
        private const string UtmContentOverride = "PersonalTraining";
        private readonly ICachedPersonalTrainingClient _cachedPersonalTrainingClient;
        private readonly IUrlProvider _urlProvider;
        private readonly global::QuaveRa.App.Common.Contracts.Helpers.IUrlHelper _urlHelper;
        private readonly IGymInfoService _gymInfoService;
        private DelegateCommand _personalTrainerCommand;
        private DelegateCommand<PersonalTrainingPromoMemberStory> _viewMemberStoryCommand;
        private PersonalTrainingPromoPageContent _trainerPage;

        public PersonalTrainingPromoPageViewModel(
            ICachedPersonalTrainingClient cachedPersonalTrainingClient,
            IUrlProvider urlProvider,
            global::QuaveRa.App.Common.Contracts.Helpers.IUrlHelper urlHelper,
            IGymInfoService gymInfoService,
            IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            // The commands are built from async handlers through the base class's
            // HandledByPrismAsync, so each handler runs only when its command is invoked.
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            PersonalTrainerCommand = HandledByPrismAsync(NavigatePersonalTrainer);
            ViewMemberStoryCommand = HandledByPrismAsync<PersonalTrainingPromoMemberStory>(NavigateToMemberStory);

            _cachedPersonalTrainingClient = cachedPersonalTrainingClient;
            _urlProvider = urlProvider;
            _urlHelper = urlHelper;
            _gymInfoService = gymInfoService;
        }

        public DelegateCommand PersonalTrainerCommand
        {
            get => _personalTrainerCommand;
            set
            {
                if (Equals(_personalTrainerCommand, value))
                {
                    return;
                }

                _personalTrainerCommand = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand<PersonalTrainingPromoMemberStory> ViewMemberStoryCommand
        {
            get => _viewMemberStoryCommand;
            set
            {
                // This compares through the property getter, which returns the same field that the
                // other setters compare directly.
                if (Equals(ViewMemberStoryCommand, value))
                {
                    return;
                }

                _viewMemberStoryCommand = value;
                OnPropertyChanged();
            }
        }

        public PersonalTrainingPromoPageContent TrainerPage
        {
            get => _trainerPage;
            private set
            {
                // Equals uses the content type's own equality, so an equal but distinct instance
                // does not replace the stored one or notify bindings.
                if (Equals(_trainerPage, value))
                {
                    return;
                }

                _trainerPage = value;
                OnPropertyChanged();
            }
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);
            // Base initialization finishes before the page data is requested.
            await PreparePageData();
        }

        private async Task PreparePageData()
        {
            PersonalTrainingOffering personalTraining = await _cachedPersonalTrainingClient.GetPersonalTrainersAsync();
            // Assigning through the property raises PropertyChanged, which lets the bound view
            // refresh once the data arrives.
            TrainerPage = personalTraining.TrainerPage;
        }

        private async Task NavigatePersonalTrainer()
        {
            AppModels.Gyms.Gym selectedGym = await _gymInfoService.GetCurrentGymOfInterest();

            string url = _urlHelper.ResolveUrlTemplateVariables(_urlProvider.PersonalTrainersUrl, new global::QuaveRa.App.Common.Contracts.Helpers.UrlTemplateVariables
            {
                { "gymId", selectedGym.Id }
            });

            // The trainer list page receives the gym id under the "PersonalTrainerGymId" key, so
            // that key must match what the list page reads.
            await OnNavigateModalRequest("PersonalTrainerListPage", new NavigationParameters
            {
                { "PersonalTrainerGymId", selectedGym.Id }
            });
        }

        private async Task NavigateToMemberStory(PersonalTrainingPromoMemberStory memberStory)
        {
            // The video id joins the story order and its formatted title with an underscore. For
            // example, Order 3 and Title "Meet {0}Sam" give "3_Meet Sam", because string.Format
            // fills {0} with an empty string.
            var param = new NavigationParameters { { "VideoData", new Shared.Models.Video.VideoDataUI
                    {
                        Url = memberStory.VideoUrl,
                        Id = $"{memberStory?.Order.ToString() ?? "0"}_{string.Format(memberStory?.Title ?? string.Empty, string.Empty)}",
                        Title = string.Format(memberStory.Title, string.Empty),
                        Tags = new System.Collections.Generic.List<global::QuaveRa.Training.Api.Client.Contracts.TagKeyValue>
                                {
                                    // A single tag asks the player for landscape orientation.
                                    new global::QuaveRa.Training.Api.Client.Contracts.TagKeyValue
                                    {
                                        Key = "Orientation",
                                        Value = "Landscape"
                                    }
                                }
                    } } };

            await OnNavigateModalRequest("PgVideoPlayerPage", param);
        }
    }
}
