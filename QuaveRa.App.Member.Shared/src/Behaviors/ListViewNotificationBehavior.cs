/*
 * Exposes Distance, Timeout and the two commands as bindable properties and passes the ListView's
 * ScrollY to a VerticalScrolledListener, which tracks each gesture and runs the commands.
 * Attaching, and every property change, copies the current values into the listener, so the
 * listener works from its own copies.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Behaviors
{
    public class ListViewNotificationBehavior : Behavior<ListView>
    {
        /// <summary>
        /// The offset change needed before ScrolledCommand runs; the default of 0.0 fires on any
        /// nonzero move. Example: with 40, a gesture starting at 200 that reaches 150 passes -50 to
        /// ScrolledCommand, and 150 becomes the new start.
        /// </summary>
        public static readonly BindableProperty DistanceProperty =
            BindableProperty.Create(nameof(Distance), typeof(double), typeof(ListViewNotificationBehavior), 0.0, BindingMode.TwoWay, propertyChanged: UpdateBehavior);

        /// <summary>
        /// A pause in milliseconds with no scroll event, after which the next offset starts a new
        /// gesture.
        /// </summary>
        public static readonly BindableProperty TimeoutProperty =
            BindableProperty.Create(nameof(Timeout), typeof(int), typeof(ListViewNotificationBehavior), 0, BindingMode.TwoWay, propertyChanged: UpdateBehavior);

        public static readonly BindableProperty ScrolledCommandProperty =
            BindableProperty.Create(nameof(ScrolledCommand), typeof(ICommand), typeof(ListViewNotificationBehavior), null, BindingMode.TwoWay, propertyChanged: UpdateBehavior);

        /// <summary>
        /// Runs whenever a scroll event reports an offset at or below 0.
        /// </summary>
        public static readonly BindableProperty ScrolledToTopCommandProperty =
            BindableProperty.Create(nameof(ScrolledToTopCommand), typeof(ICommand), typeof(ListViewNotificationBehavior), null, BindingMode.TwoWay, propertyChanged: UpdateBehavior);

        private readonly VerticalScrolledListener<ListView> _listener = new VerticalScrolledListener<ListView>();

        public double Distance
        {
            get => (double)GetValue(DistanceProperty);
            set
            {
                // Equal values return early, so there is no extra SetValue or notification.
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

        protected override void OnAttachedTo(ListView bindable)
        {
            bindable.Scrolled += View_Scrolled;
            // Syncs the listener with the current property values before any scroll arrives.
            OnUpdateBehavior();
            // Clears any gesture in progress in the listener.
            _listener.OnAttachedTo(bindable);
            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(ListView bindable)
        {
            // Stops the listener's inactivity timer before the Scrolled handler is removed.
            _listener.OnDetachingFrom(bindable);
            bindable.Scrolled -= View_Scrolled;
            base.OnDetachingFrom(bindable);
        }

        private void View_Scrolled(object sender, ScrolledEventArgs e) => _listener.OnScrolled(e.ScrollY);

        /// <summary>
        /// Callbacks for bindable properties are static; the cast recovers the instance whose
        /// listener needs the new values.
        /// </summary>
        private static void UpdateBehavior(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (bindable is ListViewNotificationBehavior behavior)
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
