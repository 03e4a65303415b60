/*
 * Drives a test page that opens a generated personal trainer profile. Two toggle properties hold
 * whether the sample trainer offers remote training and a free first session. When the generate
 * command runs, it reads both toggles and passes them, with a fixed gender and name, through one
 * long-lived builder. It then opens the details page modally with the resulting profile as a
 * navigation parameter.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.PersonalTraining.Models;
using QuaveRa.App.Member.Shared.PersonalTraining.TestPages.Builders;
using QuaveRa.App.Member.Shared.Views;
using Xamarin.Forms;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.PersonalTraining.TestPages
{
    public class PersonalTrainerProfileTestPageViewModel : ViewModelBase
    {
        private bool _onlineTrainingToggled;
        private bool _freeTasterToggled;
        private PersonalTrainerTestBuilder _builder;

        public bool OnlineTrainingToggled
        {
            get   => _onlineTrainingToggled;
            set
            {
                // Returning early on an unchanged value means change notifications are raised only
                // for real changes.
                if (_onlineTrainingToggled == value)
                    return;

                _onlineTrainingToggled = value;
                OnPropertyChanged();
            }
        }

        public bool FreeTasterToggled
        {
            get   => _freeTasterToggled;
            set
            {
                if (_freeTasterToggled == value)
                    return;

                _freeTasterToggled = value;
                OnPropertyChanged();
            }
        }

        private ICommand _generatePersonalTrainerCommand;

        public ICommand GeneratePersonalTrainerCommand
        {
            get => _generatePersonalTrainerCommand;
            set
            {
                if (Equals(_generatePersonalTrainerCommand, value))
                    return;

                _generatePersonalTrainerCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The builder is created once here and reused by every run of the generate command, so
        /// each run updates and passes on the same profile object.
        /// </summary>
        public PersonalTrainerProfileTestPageViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            CloseCommand      = HandledByPrismAsync(DefaultCloseAsync);
            _builder = new PersonalTrainerTestBuilder();
            // The lambda awaits the generation, but Command runs it as a plain action, so
            // execution returns to the caller at the first await that yields.
            GeneratePersonalTrainerCommand = new Command(async () => await GeneratePersonalTrainer());
        }

        private async Task GeneratePersonalTrainer()
        {
            // The toggles are read when the command executes, not when they change, so the profile
            // takes the values they hold at that moment.
            var details = _builder.WithFreeTaster(FreeTasterToggled)
                                  .WithRemoteTraining(OnlineTrainingToggled)
                                  .WithGender(Training.Api.Gateway.Gender.Female)
                                  .WithFullName("Sam Rivers")
                                  .Build();
            
            // Opens the page named PersonalTrainerDetailsPage modally, with the built profile
            // stored under the PersonalTrainerDetails key.
            await OnNavigateModalRequest("PersonalTrainerDetailsPage",
                                         new NavigationParameters()
                                         {
                                             { "PersonalTrainerDetails", details}
                                         });
        }
    }
}
