using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Behaviors
{
    /// <summary>
    /// Holds the scroll state shared by the scroll notification behaviours. An inactivity timer
    /// resets the scrolling flag once Timeout milliseconds pass with no restart.
    /// </summary>
    public class VerticalScrolledListener<T> where T : VisualElement
    {
        private T _element;

        private bool _isScrolling = false;
        private double _firstScrollY = 0;

        private CancellationTokenSource _cancellationTokenSource;

        public double Distance { get; set; }
        public int Timeout { get; set; }

        public ICommand ScrolledCommand { get; set; }
        public ICommand ScrolledToTopCommand { get; set; }

        public void OnAttachedTo(T element)
        {
            _element = element;
            _isScrolling = false;
        }

        public void OnDetachingFrom(T element)
        {
            CancelInactivityTimer();
            _element = default(T);
        }

        /// <summary>
        /// Takes the vertical offset of each scroll event. The first event of a gesture (one not
        /// followed by a pause of Timeout ms) sets the starting point; once the offset has moved
        /// Distance from it, ScrolledCommand gets the move as an int (positive down, negative up)
        /// and the point moves on. ScrolledToTopCommand runs whenever the top is reached.
        /// </summary>
        public void OnScrolled(double scrollY)
        {
            if (!_isScrolling)
            {
                _isScrolling = true;
                _firstScrollY = scrollY;
            }

            CancelInactivityTimer();
            StartInactivityTimer();

            if (scrollY <= 0 && ScrolledToTopCommand?.CanExecute(null) == true)
            {
                ScrolledToTopCommand.Execute(null);
            }

            var moved = scrollY - _firstScrollY;
            if (System.Math.Abs(moved) >= Distance && moved != 0)
            {
                _firstScrollY = scrollY;
                var offset = (int)moved;
                if (ScrolledCommand?.CanExecute(offset) == true)
                {
                    ScrolledCommand.Execute(offset);
                }
            }
        }

        public void StartInactivityTimer()
        {
            // Only one timer runs at a time. A later call while a timer is pending does not
            // restart it.
            if (_cancellationTokenSource == null)
            {
                _cancellationTokenSource = new CancellationTokenSource();
                Task.Run(() => InactivityTimer(_cancellationTokenSource.Token));
            }
        }

        private void CancelInactivityTimer()
        {
            // Setting the source to null lets the next StartInactivityTimer create a fresh timer.
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource = null;
        }

        async Task InactivityTimer(CancellationToken cancellationToken)
        {
            try
            {
                // Timeout is in milliseconds. A value of 0 completes at once and -1 waits forever.
                await Task.Delay(Timeout, cancellationToken);
            }
            catch (TaskCanceledException)
            {
            }

            // After a cancellation the flag is kept, so a detach or restart does not clear
            // scrolling state.
            if (!cancellationToken.IsCancellationRequested)
            {
                _isScrolling = false;
            }
        }
    }
}
