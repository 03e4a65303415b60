/*
 * List view that turns item taps into an ItemClickCommand call, drops taps within one second of
 * the last handled one, and records each handled tap for tracking. It retains item cells and uses
 * full-width separators on iOS.
 */
using System;
using Xamarin.Forms;
using System.Windows.Input;
using System.ComponentModel;
using System.Reactive.PlatformServices;
using QuaveRa.App.Common.Services;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using ListView = Xamarin.Forms.ListView;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class PgListView : ListView
    {
        public static readonly BindableProperty ItemClickCommandProperty = BindableProperty.Create("ItemClickCommand", typeof(ICommand), typeof(PgListView), null, BindingMode.OneWay);

        private bool _isSelectable = false;
        private DateTimeOffset _lastClickTime = DateTimeOffset.MinValue;
       
        public PgListView()
            : base(ListViewCachingStrategy.RetainElement)
        {
            ItemTapped += OnItemTapped;
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetSeparatorStyle(SeparatorStyle.FullWidth);
        }

        public ICommand ItemClickCommand
        {
            get => (ICommand)GetValue(ItemClickCommandProperty);
            set
            {
                if (Equals(ItemClickCommand, value))
                {
                    return;
                }

                SetValue(ItemClickCommandProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Plain field-backed property, not a bindable one, so it can be set as a XAML value but
        /// cannot be a binding target.
        /// </summary>
        public bool IsSelectable
        {
            get => _isSelectable;
            set
            {
                if (_isSelectable == value)
                {
                    return;
                }

                _isSelectable = value;
                OnPropertyChanged();
            }
        }

        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
           
            // Same one-second debounce as PgLink: only handled taps move _lastClickTime, so a
            // burst of taps runs the command once.
            if (SystemClock.UtcNow.Subtract(_lastClickTime).TotalSeconds < 1)
                return;

            _lastClickTime = SystemClock.UtcNow;

            // Selection only changes when the command ran: the tapped item stays selected if
            // IsSelectable is true, otherwise selection is cleared.
            if (e.Item != null && ItemClickCommand != null && ItemClickCommand.CanExecute(e.Item))
            {
                ItemClickCommand.Execute(e.Item);

                if (IsSelectable)
                    this.SelectedItem = e.Item;
                else
                    this.SelectedItem = null;
            }

            // Tracking runs for every tap past the debounce, even when no command executed.
            var element = sender as Element;
            TrackingAppCenterService.TrackInteractionStatic(GetType().Name, nameof(OnItemTapped), element?.AutomationId);
        }
    }
}
