/*
 * Exposes Distance, Timeout and the two commands as bindable properties and passes CollectionView
 * scroll offsets to a VerticalScrolledListener, which does all the gesture tracking. Attaching,
 * and every property change, copies the current values into the listener. The listener never reads
 * these properties itself.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Behaviors
{
    public class CollectionViewNotificationBehavior : Behavior<CollectionView>
    {
        /// <summary>
        /// The vertical movement needed before ScrolledCommand runs; the default of 0.0 lets any
        /// nonzero move through. Example: with 50 and a gesture starting at offset 100, reaching
        /// 160 runs ScrolledCommand with 60, and 160 becomes the new start.
        /// </summary>
        public static readonly BindableProperty DistanceProperty =
            BindableProperty.Create(nameof(Distance), typeof(double), typeof(CollectionViewNotificationBehavior), 0.0, BindingMode.TwoWay, propertyChanged: UpdateBehavior);

        /// <summary>
        /// Milliseconds without a scroll event, after which the listener takes the next offset as
        /// the start of a new gesture.
        /// </summary>
        public static readonly BindableProperty TimeoutProperty =
            BindableProperty.Create(nameof(Timeout), typeof(int), typeof(CollectionViewNotificationBehavior), 0, BindingMode.TwoWay, propertyChanged: UpdateBehavior);

        public static readonly BindableProperty ScrolledCommandProperty =
            BindableProperty.Create(nameof(ScrolledCommand), typeof(ICommand), typeof(CollectionViewNotificationBehavior), null, BindingMode.TwoWay, propertyChanged: UpdateBehavior);

        /// <summary>
        /// The listener runs this on every scroll event whose offset is at or below 0.
        /// </summary>
        public static readonly BindableProperty ScrolledToTopCommandProperty =
            BindableProperty.Create(nameof(ScrolledToTopCommand), typeof(ICommand), typeof(CollectionViewNotificationBehavior), null, BindingMode.TwoWay, propertyChanged: UpdateBehavior);

        private readonly VerticalScrolledListener<CollectionView> _listener = new VerticalScrolledListener<CollectionView>();

        public double Distance
        {
            get => (double)GetValue(DistanceProperty);
            set
            {
                // Returning early on an equal value avoids a redundant SetValue and change
                // notification.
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

        protected override void OnAttachedTo(CollectionView bindable)
        {
            bindable.Scrolled += View_Scrolled;
            // Pushes the current values so the listener matches this behaviour from the first
            // scroll event.
            OnUpdateBehavior();
            // Resets the listener's gesture state so that an old start offset is not reused.
            _listener.OnAttachedTo(bindable);
            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(CollectionView bindable)
        {
            // The listener cancels its pending inactivity timer before the scroll handler is
            // removed.
            _listener.OnDetachingFrom(bindable);
            bindable.Scrolled -= View_Scrolled;
            base.OnDetachingFrom(bindable);
        }

        /// <summary>
        /// CollectionView reports its position as VerticalOffset rather than ScrollY.
        /// </summary>
        private void View_Scrolled(object sender, ItemsViewScrolledEventArgs e) => _listener.OnScrolled(e.VerticalOffset);

        /// <summary>
        /// Property-changed callbacks are static, so the behaviour instance is recovered from
        /// bindable before its values are pushed.
        /// </summary>
        private static void UpdateBehavior(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (bindable is CollectionViewNotificationBehavior behavior)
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
