/*
 * Scrolls this workout page's main scroll view in response to training-plan UI events. The
 * constructor subscribes to those events and keeps the token, and Destroy disposes it so the page
 * stops receiving them. Each event is handled on the main thread. A scroll-to-exercise message
 * searches the exercise container's layout tree for the view bound to that exercise id. A
 * scroll-to-end message scrolls to the bottom of the content.
 */
using QuaveRa.App.Common.Ioc;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Events.TrainingPlans;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.Workout.ContentViews;
using Prism.Events;
using Prism.Ioc;
using Prism.Navigation;
using System;
using System.Linq;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Workout
{
    public partial class TrainingPlansWorkoutPage : PgContentPage, IDestructible
    {
        private SubscriptionToken _trainingPlanUiEventToken;

        private static IContainerProvider Container => ContainerProvider.Container;

        public TrainingPlansWorkoutPage()
        {
            InitializeComponent();

            // If no container is set, the aggregator is null and no subscription is made; the
            // token then stays null, which Destroy tolerates.
            var eventAggregator = Container?.Resolve<IEventAggregator>();

            _trainingPlanUiEventToken = eventAggregator?.GetEvent<TrainingPlanUiEvent>()
                .Subscribe(OnTrainingPlanUIEventReceived);
        }

        private void OnTrainingPlanUIEventReceived(PubSubEventArgs eventArgs)
        {
            // Events may be published off the UI thread, so layout lookup and scrolling are
            // marshalled onto the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    switch (eventArgs)
                    {
                        case ScrollToExercise message:
                        {
                            var exercise = FindExerciseElementFromId(ExerciseContainer, message.ExerciseId);

                            if (exercise != null)
                            {
                                // The scroll task is not awaited, so the catch below only covers
                                // exceptions thrown before the task is returned.
                                _ = MainScrollView.ScrollToAsync(exercise, ScrollToPosition.Center, true);
                            }

                            break;
                        }
                        case ScrollToEndMessage _:
                            _ = MainScrollView.ScrollToAsync(MainScrollView.Content, ScrollToPosition.End, true);
                            break;
                    }
                }
                catch (Exception)
                {
                    //No Action
                }
            });
        }

        /// <summary>
        /// Depth-first search that checks direct children before recursing into nested Layout
        /// children in order, returning the first match or null.
        /// </summary>
        private static Element FindExerciseElementFromId(ILayoutController layout, string id)
        {
            var foundElement = layout.Children
                .FirstOrDefault(element =>
                    element is TrainingPlanExerciseContentView exerciseContentView &&
                    exerciseContentView.BindingContext is Models.Training.TrainingPlanExerciseSummaryDataUI exercise &&
                    exercise.Id == id);

            if (foundElement != null)
            {
                return foundElement;
            }

            foreach (var childLayout in layout.Children.OfType<Layout>())
            {
                foundElement = FindExerciseElementFromId(childLayout, id);

                if (foundElement != null)
                {
                    return foundElement;
                }
            }

            return null;
        }

        public void Destroy()
        {
            // Disposing the token unsubscribes the handler, and nulling it makes a repeated
            // Destroy call do nothing.
            _trainingPlanUiEventToken?.Dispose();
            _trainingPlanUiEventToken = null;
        }
    }
}
