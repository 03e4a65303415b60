/*
 * Backs the equipment category page: the category arrives as a navigation parameter and is exposed
 * for binding, and picking a machine opens the video player modally with that machine's video.
 * Commands are built once in the constructor, and Category changes only on navigation.
 */
using EquipmentCategory = QuaveRa.App.Member.Shared.EquipmentGuides.Models.EquipmentCategory;
using EquipmentMachine = QuaveRa.App.Member.Shared.EquipmentGuides.Models.EquipmentMachine;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Navigation;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.EquipmentGuides.Models;
using QuaveRa.App.Member.Shared.Models.Video;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.Training.Api.Gateway;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.EquipmentGuides.CategoryPage
{
    public class EquipmentCategoryPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Set only from OnNavigatedToAsync, and null until a navigation supplies the category.
        /// </summary>
        public EquipmentCategory Category
        {
            get => _category;
            private set
            {
                // Equal values return early, so rebinding the same category raises no change
                // notification.
                if (Equals(_category, value)) return;
                _category = value;
                OnPropertyChanged();
            }
        }

        public ICommand SelectMachineCommand
        {
            get => _selectMachineCommand;
            set
            {
                if (Equals(_selectMachineCommand, value)) return;
                _selectMachineCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// BackCommand uses the default back behaviour, and SelectMachineCommand passes its
        /// EquipmentMachine parameter to SelectMachineAsync.
        /// </summary>
        public EquipmentCategoryPageViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            SelectMachineCommand = HandledByPrismAsync<EquipmentMachine>(SelectMachineAsync);
        }

        public override Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            // When the key is absent the previous Category stays in place, and base navigation
            // handling runs either way.
            if (parameters.TryGetValue("equipmentGuideCategory", out EquipmentCategory category))
            {
                Category = category;
            }

            return base.OnNavigatedToAsync(parameters);
        }

        /// <summary>
        /// Builds one parameter, "HomeWorkoutData", holding a VideoDataUI for the chosen machine,
        /// and requests a modal navigation to the player page.
        /// </summary>
        private Task SelectMachineAsync(EquipmentMachine machine)
        {
            const string pageName = "PgVideoPlayerPage";

            var navParams = new NavigationParameters
                            {
                                {
                                    "HomeWorkoutData", new VideoDataUI
                                                       {
                                                           Url = machine.VideoUrl,
                                                           Tags = new List<TagKeyValue>
                                                                  {
                                                                      new TagKeyValue
                                                                      {
                                                                          // The single tag carries the enum name, so the
                                                                          // player gets Key "Orientation" and Value
                                                                          // "Landscape".
                                                                          Key = "Orientation",
                                                                          Value = ScreenOrientation.Landscape.ToString()
                                                                      }
                                                                  },
                                                           Id = machine.DisplayName,
                                                           // The player names the view it tracks after the title.
                                                           Title = machine.DisplayName
                                                       }
                                }
                            };

            return OnNavigateModalRequest(pageName, navParams);
        }

        /// <summary>
        /// Backing fields are hidden from the debugger; read them through the properties.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        EquipmentCategory _category;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        ICommand _selectMachineCommand;
    }
}
