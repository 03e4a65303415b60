/*
 * When the Entry is completed, for example by pressing return, moves focus to NextElementToFocus
 * if it is set, visible and enabled. Otherwise nothing happens.
 */
using System.Diagnostics;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Behaviors
{
    public class NextElementToFocusBehavior : Behavior<Entry>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        VisualElement _nextElementToFocus;

        /// <summary>
        /// This is a plain property rather than a BindableProperty, so data bindings cannot target
        /// it.
        /// </summary>
        public VisualElement NextElementToFocus
        {
            get { return _nextElementToFocus; }
            set
            {
                if (Equals(_nextElementToFocus, value))
                    return;

                _nextElementToFocus = value;
                OnPropertyChanged();
            }
        }

        protected override void OnAttachedTo(Entry bindable)
        {
            if (bindable != null)
            {
                bindable.Completed += EntryOnCompleted;
            }

            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            if (bindable != null)
            {
                bindable.Completed -= EntryOnCompleted;
            }

            base.OnDetachingFrom(bindable);
        }

        private void EntryOnCompleted(object sender, System.EventArgs e)
        {
            // For a null target the ?? yields false, so IsEnabled and Focus are reached only when
            // an element is set.
            if ((NextElementToFocus?.IsVisible ?? false) && NextElementToFocus.IsEnabled)
            {
                NextElementToFocus.Focus();
            }
        }
    }
}
