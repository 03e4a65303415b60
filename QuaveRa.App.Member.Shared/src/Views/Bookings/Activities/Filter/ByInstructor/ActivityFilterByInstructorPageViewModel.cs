/*
 * Lets the member filter activities by instructor through the shared options view model base. The
 * page only supplies its resource texts and the instructor option list.
 */
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Providers;
using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter.ByInstructor;

[ResourceClass(Category = "ClassFilterByInstructorPageText")]
public class ActivityFilterByInstructorPageViewModel : ActivityFilterByOptionsViewModel
{
    private readonly IActivityFilterDataProvider _activityFilterDataProvider;

    [ResourceString]
    protected override string SelectAllText { get; set; }

    [ResourceString]
    protected override string SelectAtLeastOneText { get; set; }

    /// <summary>
    /// Each read returns the provider's own Instructors list, not a copy, so the base class works
    /// on the shared filter state directly.
    /// </summary>
    protected override List<FilterOptionModel> FilterOptions => _activityFilterDataProvider.FilterOptions.Instructors;

    [ResourceString]
    public override string PageTitle { get; set; }

    public ActivityFilterByInstructorPageViewModel(IActivityFilterDataProvider activityFilterDataProvider, IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
    {
        _activityFilterDataProvider = activityFilterDataProvider;
        // The hardware back button reuses the back command, so both exit paths behave alike.
        BackCommand = HandledByPrismAsync(DefaultBackAsync);
        OnHardwareBackButton = BackCommand;
    }
}
