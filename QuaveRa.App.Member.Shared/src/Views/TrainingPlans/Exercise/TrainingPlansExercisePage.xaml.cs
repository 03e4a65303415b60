/*
 * Scrolls the page's main scroll view back to the top whenever a
 * ScrollTimedExercisePageToTopMessageEvent is published through the Prism event aggregator. The
 * page listens only while it is visible: it subscribes in OnAppearing and unsubscribes in
 * OnDisappearing, each inside the base page's error handler.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Common.Events;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Exercise
{
    public partial class TrainingPlansExercisePage : PgContentPage
    {
        /// <summary>
        /// Kept so that the same event can be unsubscribed later with the same handler.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        public TrainingPlansExercisePage(IEventAggregator eventAggregator)
        {
            InitializeComponent();

            _eventAggregator = eventAggregator;
        }

        protected override void OnAppearing()
        {
            ExecuteWithErrorHandler(() =>
            {
                base.OnAppearing();

                _eventAggregator
                    .GetEvent<ScrollTimedExercisePageToTopMessageEvent>()
                    .Subscribe(OnScrollRequested);
            });
        }
        
        protected override void OnDisappearing()
        {
            ExecuteWithErrorHandler(() =>
            {
                base.OnDisappearing();

                // Removing the handler stops a hidden page from still reacting to scroll requests.
                _eventAggregator
                    .GetEvent<ScrollTimedExercisePageToTopMessageEvent>()
                    .Unsubscribe(OnScrollRequested);
            });
        }

        /// <summary>
        /// The handler is async void because Subscribe takes an Action, so nothing can await the
        /// scroll.
        /// </summary>
        private async void OnScrollRequested()
        {
            await ScrollToTop();
        }
        
        public Task ScrollToTop()
        {
            // Animates to offset (0, 0). The task is returned so that direct callers can await it.
            return ExecuteWithErrorHandlerAsync(
                () => MainScrollView.ScrollToAsync(0, 0, true));
        }
    }
}
