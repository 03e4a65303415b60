/*
 * Categories of tracked events, from selections, logins and shares to video and workout
 * favourites, ending with four Performance entries for page navigation, API calls, and background
 * and UI events.
 */
namespace QuaveRa.App.Member.Shared.Enums
{
    public enum TrackingCategory
    {
        SelectedItem,
        Login,
        Share,
        ViewItem,
        AppOpen,
        VideoStarted,
        VideoStopped,
        VideoFavourited,
        VideoFavouriteCleared,
        IndividualWorkoutFavourited,
        IndividualWorkoutFavouriteCleared,
        NutritionRecipeViewed,
        WebJourneyCompleted,
        LanguageUpdatedTo,
        ScreenCaptured,
        PerformancePageNavigation,
        PerformanceApiCall,
        PerformanceAppBgEvent,
        PerformanceAppUiEvent
    }
}
