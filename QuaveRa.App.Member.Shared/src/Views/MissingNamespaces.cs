// Namespaces that using lines in the views name and that no file declares (they hold nothing
// these files use). Declared empty so the using lines resolve; namespaces whose names would hide
// a framework or app name (System, Xamarin, Prism, Common, Gym...) are not declared here, their
// using lines were dropped instead.
namespace QuaveRa.App.Member.Shared.Utilities { }
namespace QuaveRa.App.Member.Shared.Constants { }
namespace QuaveRa.App.Member.Shared.Constants.System { }
namespace QuaveRa.App.Member.Shared.Google { }
namespace QuaveRa.App.Member.Shared.Snackbars.Resources { }
namespace QuaveRa.App.Member.Shared.Navigation { }
namespace QuaveRa.App.Member.Shared.ViewModels { }
namespace QuaveRa.App.Member.Shared.ViewModels.Base { }
namespace QuaveRa.App.Member.Shared.Models.Shared { }
namespace QuaveRa.App.Member.Shared.Resources.Localization { }
namespace QuaveRa.App.Member.Shared.CachedClients.Contracts.Parameters { }
namespace QuaveRa.App.Member.Shared.Exceptions { }
namespace QuaveRa.App.Member.Shared.Providers.UserInteraction { }
namespace QuaveRa.App.Member.Shared.Services.CrossPlatform.Contracts { }
namespace QuaveRa.App.Member.Shared.Services.Pci { }
namespace QuaveRa.App.Member.Shared.Views.ViewModels { }
namespace QuaveRa.App.Member.Shared.Views.ViewModels.Bases { }
namespace QuaveRa.App.Member.Shared.Tiles { }
namespace QuaveRa.App.Member.Shared.State { }
namespace QuaveRa.App.Member.Shared.Providers.Tracking { }
namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.ViewModels { }
namespace QuaveRa.App.Member.Shared.Shell { }
namespace QuaveRa.App.Member.Shared.Views.Welcome.LearnMore { }
namespace QuaveRa.App.Common.Utilities { }
namespace QuaveRa.App.Common.Commands { }
namespace QuaveRa.App.Common.Enumerations { }
namespace QuaveRa.App.Common.Navigation { }
namespace QuaveRa.App.Common.Logging { }
namespace QuaveRa.App.Common.ViewModels { }
namespace QuaveRa.App.Common.Services.Shared { }
namespace QuaveRa.Training.Api.Contracts.v1 { }
namespace QuaveRa.App.Member.Shared.Navigation.Interfaces.Route { }
namespace QuaveRa.App.Member.Shared.Navigation.MemberGym { }
namespace QuaveRa.App.Member.Shared.Snackbars.Resources.Xaml { }
namespace QuaveRa.App.Member.Shared.Utilities.Helpers { }
namespace QuaveRa.App.Member.Shared.ViewModels.HomeWorkout { }
namespace QuaveRa.App.Member.Shared.Controls.Shell { }
namespace QuaveRa.App.Common.Navigation.NavigationParameters { }
namespace QuaveRa.App.Member.Shared.Brand.Views.Welcome.GuestJoin { }
