/*
 * Exposes Distance, Timeout and the two commands as bindable properties and feeds the ScrollView's
 * ScrollY into a VerticalScrolledListener, which detects gestures and runs the commands. The
 * values are copied into the listener on attach and after every property change, never read from
 * it.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Behaviors
{
    public class ScrollViewNotificationBehavior : Behavior<ScrollView>
    {
        /// <summary>
        /// The minimum offset change before ScrolledCommand fires; the default of 0.0 means any
        /// nonzero move. Example: with 30, a gesture starting at 0 that reaches 45 passes 45, and
        /// 45 becomes the new start.
        /// </summary>
        public static readonly BindableProperty DistanceProperty =
            BindableProperty.Create(nameof(Distance), typeof(double), typeof(ScrollViewNotificationBehavior), 0.0, BindingMode.TwoWay, propertyChanged: UpdateBehavior);

        /// <summary>
        /// Milliseconds of scroll silence, after which the next offset is taken as a new starting
        /// point.
        /// </summary>
        public static readonly BindableProperty TimeoutProperty =
            BindableProperty.Create(nameof(Timeout), typeof(int), typeof(ScrollViewNotificationBehavior), 0, BindingMode.TwoWay, propertyChanged: UpdateBehavior);

        public static readonly BindableProperty ScrolledCommandProperty =
            BindableProperty.Create(nameof(ScrolledCommand), typeof(ICommand), typeof(ScrollViewNotificationBehavior), null, BindingMode.TwoWay, propertyChanged: UpdateBehavior);

        /// <summary>
        /// Runs on every scroll event whose offset is at or below 0, for example when bouncing back
        /// to the top.
        /// </summary>
        public static readonly BindableProperty ScrolledToTopCommandProperty =
            BindableProperty.Create(nameof(ScrolledToTopCommand), typeof(ICommand), typeof(ScrollViewNotificationBehavior), null, BindingMode.TwoWay, propertyChanged: UpdateBehavior);

        private readonly VerticalScrolledListener<ScrollView> _listener = new VerticalScrolledListener<ScrollView>();

        public double Distance
        {
            get => (double)GetValue(DistanceProperty);
            set
            {
                // Equal values are ignored, which avoids a redundant SetValue and notification.
                if (Distance == value)
                    return;

                SetValue(DistanceProperty, value);
                OnPropertyChanged();
            }
        }

        public int Timeout
        {
            get => (int)GetValue(TimeoutProperty);
            set
            {
                if (Timeout == value)
                    return;

                SetValue(TimeoutProperty, value);
                OnPropertyChanged();
            }
        }

        public ICommand ScrolledCommand
        {
            get => (ICommand)GetValue(ScrolledCommandProperty);
            set
            {
                if (Equals(ScrolledCommand, value))
                    return;

                SetValue(ScrolledCommandProperty, value);
                OnPropertyChanged();
            }
        }

        public ICommand ScrolledToTopCommand
        {
            get => (ICommand)GetValue(ScrolledToTopCommandProperty);
            set
            {
                if (Equals(ScrolledToTopCommand, value))
                    return;

                SetValue(ScrolledToTopCommandProperty, value);
                OnPropertyChanged();
            }
        }

        protected override void OnAttachedTo(ScrollView bindable)
        {
            bindable.Scrolled += View_Scrolled;
            // Brings the listener up to date before the first scroll event.
            OnUpdateBehavior();
            // Resets the listener so that no stale gesture start carries over.
            _listener.OnAttachedTo(bindable);
            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(ScrollView bindable)
        {
            // The listener's inactivity timer is cancelled before scroll events stop.
            _listener.OnDetachingFrom(bindable);
            bindable.Scrolled -= View_Scrolled;
            base.OnDetachingFrom(bindable);
        }

        private void View_Scrolled(object sender, ScrolledEventArgs e) => _listener.OnScrolled(e.ScrollY);

        /// <summary>
        /// The static callback casts bindable to reach the instance whose listener must get the new
        /// values.
        /// </summary>
        private static void UpdateBehavior(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (bindable is ScrollViewNotificationBehavior behavior)
                behavior.OnUpdateBehavior();
        }

        private void OnUpdateBehavior()
        {
            _listener.ScrolledCommand = ScrolledCommand;
            _listener.Distance = Distance;
            _listener.Timeout = Timeout;
            _listener.ScrolledToTopCommand = ScrolledToTopCommand;
        }
    }
}
