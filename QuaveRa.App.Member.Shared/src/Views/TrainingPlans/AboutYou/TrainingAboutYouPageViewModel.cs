/*
 * Drives a two-question training plan step. OnInitializeAsync reads the incoming navigation
 * parameters, builds one answer list per question from the resource strings, and validates the
 * form. Each item tap runs ValidateForm again, which sets IsFormValid. NextCommand observes
 * IsFormValid to enable or disable itself. Next passes the mode, the goal it received unchanged
 * and the two chosen answer ids on to the frequency page.
 */
using Prism.Navigation;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Models.Activities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.AboutYou
{
    [ResourceClass(Category = "TrainingAboutYouPageText")]
    public class TrainingAboutYouPageViewModel : ViewModelBase
    {
        [ResourceString]
        public override string PageTitle
        {
            get => _pageTitle;
            set
            {
                if (string.Equals(_pageTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                _pageTitle = value;
                OnPropertyChanged(nameof(PageTitle));
            }
        }

        /// <summary>
        /// Has one inner list per question: index 0 is the experience answers and index 1 is the
        /// confidence answers. NextAsync relies on this order.
        /// </summary>
        public IList<IList<FilterSelectionModel>> Answers
        {
            get => _answers;
            private set
            {
                if (Equals(_answers, value))
                {
                    return;
                }

                _answers = value;
                OnPropertyChanged(nameof(Answers));
            }
        }

        public ICommand ItemSelectedCommand
        {
            get => _itemSelectedCommand;
            set
            {
                if (Equals(_itemSelectedCommand, value))
                {
                    return;
                }

                _itemSelectedCommand = value;
                OnPropertyChanged(nameof(ItemSelectedCommand));
            }
        }

        public ICommand NextCommand
        {
            get => _nextCommand;
            private set
            {
                if (Equals(_nextCommand, value))
                {
                    return;
                }

                _nextCommand = value;
                OnPropertyChanged(nameof(NextCommand));
            }
        }

        public bool IsFormValid
        {
            get => _isFormValid;
            private set
            {
                if (_isFormValid == value)
                {
                    return;
                }

                _isFormValid = value;
                OnPropertyChanged(nameof(IsFormValid));
            }
        }

        public TrainingPlanEditMode Mode
        {
            get => _mode;
            set
            {
                if (_mode == value)
                {
                    return;
                }

                _mode = value;
                OnPropertyChanged(nameof(Mode));
            }
        }

        /// <summary>
        /// Answer texts for the first question, used to build Answers[0].
        /// </summary>
        [ResourceString(Length = 3)]
        private readonly string[] _question1Answer = null;

        /// <summary>
        /// Answer texts for the second question, used to build Answers[1].
        /// </summary>
        [ResourceString(Length = 3)]
        private readonly string[] _question2Answer = null;

        private string _pageTitle;

        private IList<IList<FilterSelectionModel>> _answers;
        private ICommand _itemSelectedCommand;
        private ICommand _nextCommand;
        private bool _isFormValid;

        private TrainingPlanEditMode _mode;

        /// <summary>
        /// Goal received from the previous page and passed on to the next page unchanged; this page
        /// never shows or edits it.
        /// </summary>
        private int _selectedGoal;

        public TrainingAboutYouPageViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            ItemSelectedCommand = HandledByPrism<string>(ItemSelected);

            // ObservesCanExecute re-queries CanExecute whenever IsFormValid raises
            // PropertyChanged, so the setter's notification is what enables or disables Next.
            NextCommand = HandledByPrismAsync(NextAsync)
                                    .ObservesCanExecute(() => IsFormValid);

            // The back button and the hardware back button share one command, so both leave the
            // page the same way.
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            OnHardwareBackButton = BackCommand;
        }
        
        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);

            // Mode is assigned only when the parameter is present; otherwise it keeps its default
            // value.
            if (parameters.TryGetValue("Mode", out TrainingPlanEditMode mode))
            {
                Mode = mode;
            }

            // A missing parameter leaves the out value at its default, so an absent goal,
            // experience or confidence becomes 0.
            parameters.TryGetValue("Goal", out _selectedGoal);
            parameters.TryGetValue("Experience", out int selectedExperience);
            parameters.TryGetValue("Confidence", out int selectedConfidence);
            
            // The order of this list fixes which question each index maps to in NextAsync.
            Answers = new List<IList<FilterSelectionModel>>
            {
                _question1Answer.ToFilterSelection(selectedExperience),
                _question2Answer.ToFilterSelection(selectedConfidence)
            };

            // Validating here means answers that arrive already selected from the parameters can
            // enable Next without a tap.
            ValidateForm();
        }

        private void ValidateForm()
        {
            // Counts selected items across both questions together. One pick in each question
            // gives 2 and makes the form valid, while 0 or 1 leaves it invalid.
            IsFormValid = Answers.SelectMany(q => q)
                                 .Count(a => a.IsSelected) == 2;
        }

        private void ItemSelected(string questionId)
        {
            // Runs after each tap so NextCommand's enabled state follows the current selection.
            ValidateForm();
        }

        private Task NextAsync()
        {
            // Reads the chosen id from each question's list, using the same order in which
            // OnInitializeAsync built Answers.
            var selectedExperience = Answers[0].FirstId();
            var selectedConfidence = Answers[1].FirstId();

            var navigateTo = "TrainingSetFrequencyPage";
            var nextPageParams = new NavigationParameters
            {
                {"Mode", Mode},
                {"Goal", _selectedGoal},
                {"Experience", selectedExperience},
                {"Confidence", selectedConfidence},
            };

            return OnNavigateRequest(navigateTo, nextPageParams);
        }
    }
}
