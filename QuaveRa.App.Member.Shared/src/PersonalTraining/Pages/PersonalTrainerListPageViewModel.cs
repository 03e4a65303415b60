/*
 * Shows one gym's personal trainers in a random order that stays the same for that gym across
 * visits. On initialisation it reads the gym id, builds translated titles from the gym's name,
 * loads the profiles, and either restores the saved order or reshuffles. A dictionary links each
 * display row back to its full profile, so a tap opens the details page modally with that profile.
 */
namespace QuaveRa.App.Member.Shared.PersonalTraining.Pages
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using QuaveRa.App.Member.Shared.AppModels.Gyms;
    using QuaveRa.App.Member.Shared.CachedClients.Contracts;
    using QuaveRa.App.Member.Shared.PersonalTraining.CachedClient;
    using QuaveRa.App.Member.Shared.PersonalTraining.Models;
    using QuaveRa.App.Member.Shared.Providers.MemberSettings;
    using QuaveRa.App.Member.Shared.Views;
    using QuaveRa.Training.Api.Gateway;
    using Prism.Navigation;
    using Xamarin.Forms;

    public class PersonalTrainerListPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Maximum number of tags shown per row before the rest are folded into a single "more"
        /// tag.
        /// </summary>
        private const int TagLimit = 3;

        private readonly ICachedPersonalTrainingClient _cachedPersonalTrainingClient;
        private readonly ICachedGymsClient _gymsClient;
        private readonly IMemberSettingsProvider _memberSettingsProvider;

        private int GymId { get; set; }

        private List<PersonalTrainingTrainerProfileData> personalTrainerProfiles { get; set; }

        /// <summary>
        /// Keyed by the row instances themselves; PersonalTrainerDisplayData does not override
        /// equality, so two trainers with identical text stay separate entries.
        /// </summary>
        private Dictionary<PersonalTrainerDisplayData, PersonalTrainingTrainerProfileData> DisplayToDataMappings { get; set; }

        public ObservableCollection<PersonalTrainerDisplayData> PersonalTrainerDisplayData { get; }

        public string Title { get; set; }

        public string EmptyTitle { get; set; }

        public bool HasItems { get; set; }

        public PersonalTrainerDisplayData SelectedItem { get; set; }

        public ICommand TappedItemCommand { get; private set; }

        public PersonalTrainerListPageViewModel(IViewModelBaseServices baseViewModelServices, ICachedPersonalTrainingClient cachedPersonalTrainingClient, ICachedGymsClient gymsClient, IMemberSettingsProvider memberSettingsProvider) : base(baseViewModelServices)
        {
            _cachedPersonalTrainingClient = cachedPersonalTrainingClient;
            _gymsClient = gymsClient;
            _memberSettingsProvider = memberSettingsProvider;

            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            OnHardwareBackButton = BackCommand;

            TappedItemCommand = new Command(async () => await NavigateToProfile());
            PersonalTrainerDisplayData = new ObservableCollection<PersonalTrainerDisplayData>();
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);

            // The gym id must arrive as an int under "PersonalTrainerGymId"; if it is absent,
            // GymId keeps its current value, which is 0 on first load.
            if (parameters.TryGetValue<int>("PersonalTrainerGymId", out var gymId))
            {
                GymId = gymId;
            }
            else
            {
                HandledByPrismAsync(DefaultBackAsync);
            }

            var gymData = await _gymsClient.GetGymDetailsAsync(GymId);
            // Both titles insert the gym name into translated text, so the gym details must be
            // fetched first.
            Title = TranslationService.GetTranslation("Title", "PersonalTrainerListPageText", gymData.Name);
            EmptyTitle = TranslationService.GetTranslation("NoTrainerTitle", "PersonalTrainerListPageText", gymData.Name);

            await GetPersonalTrainerProfileDataForGym();
        }

        private async Task GetPersonalTrainerProfileDataForGym()
        {
            personalTrainerProfiles = await _cachedPersonalTrainingClient.GetPersonalTrainersProfilesAsync(GymId);

            // Saved shuffled order for this gym, or null when none has been stored.
            var cachedExternalIds = (await _memberSettingsProvider.GetSettingAsync(x => x.RandomisedPersonalTrainerExternalIds))
                .Where(x => x.Key == GymId)
                .Select(x => x.Value)
                .FirstOrDefault();

            // The saved order is reused only if it holds exactly the current profile ids, compared
            // after sorting both lists. For example, saved [C, A, B] against current [A, B, C] is
            // kept, but current [A, B, D] triggers a reshuffle.
            if (cachedExternalIds == null || !personalTrainerProfiles.Select(x => x.ExternalId).OrderBy(x => x).SequenceEqual(cachedExternalIds.OrderBy(x => x)))
            {
                var rand = new Random();
                // Sorting by a random key per id gives a random permutation, which is saved under
                // the gym id so later visits show the same order.
                cachedExternalIds = personalTrainerProfiles.Select(x => x.ExternalId).OrderBy(x => rand.Next()).ToList();
                await _memberSettingsProvider.UpdateSettingsAsync(x => x.RandomisedPersonalTrainerExternalIds[GymId] = cachedExternalIds);
            }

            // Join keeps the order of the outer sequence, so the profiles come out in the saved
            // shuffled order rather than in the order the client returned them.
            var personalTrainerProfileData = cachedExternalIds
                .Join(personalTrainerProfiles, i => i, d => d.ExternalId, (i, d) => d)
                .ToList();

            DisplayToDataMappings = new Dictionary<PersonalTrainerDisplayData, PersonalTrainingTrainerProfileData>();

            foreach (var trainer in personalTrainerProfileData)
            {
                var incentivesBuilder = new System.Text.StringBuilder();
                // The separator is added only when both incentives apply, so a trainer offering
                // only remote training gets no leading separator.
                if (trainer.IsFirstSessionFree.HasValue && trainer.IsFirstSessionFree.Value)
                {
                    incentivesBuilder.Append(TranslationService.GetTranslation("FreeFirstSessionIncentive", "PersonalTrainerListPageText"));
                }

                if (trainer.IsRemotePt.HasValue && trainer.IsRemotePt.Value)
                {
                    if (incentivesBuilder.Length > 0)
                    {
                        incentivesBuilder.Append(TranslationService.GetTranslation("IncentiveSeperator", "PersonalTrainerListPageText"));
                    }

                    incentivesBuilder.Append(TranslationService.GetTranslation("RemotePtIncentive", "PersonalTrainerListPageText"));
                }

                var incentives = incentivesBuilder.ToString();

                var fullTagList = trainer.TrainerSpecialistAreas.Select(x => x.Name).ToList();
                // For example, five specialist areas give the first three names plus a translated
                // "more" tag built with the count 2; three or fewer areas add no extra tag.
                var tagList = fullTagList.Take(TagLimit).ToList();
                if (tagList.Count < fullTagList.Count)
                {
                    var overflowTagText = TranslationService.GetTranslation("MoreTag", "PersonalTrainerListPageText", fullTagList.Count - tagList.Count);
                    tagList.Add(overflowTagText);
                }

                var displayData = new PersonalTrainerDisplayData(trainer.Fullname, trainer.ProfileImageUrl, incentives, tagList);
                DisplayToDataMappings.Add(displayData, trainer);
                PersonalTrainerDisplayData.Add(displayData);
            }

            // Set once after all rows are added; it is false when the gym returned no trainer
            // profiles.
            HasItems = PersonalTrainerDisplayData.Any();
        }

        /// <summary>
        /// Requires SelectedItem to be one of the rows built above; the full profile, not the
        /// display row, is passed to the details page.
        /// </summary>
        private async Task NavigateToProfile()
        {
            var parameters = new NavigationParameters
            {
                { "PersonalTrainerDetails", DisplayToDataMappings[SelectedItem] }
            };

            await OnNavigateModalRequest("PersonalTrainerDetailsPage", parameters);
        }
    }
}
