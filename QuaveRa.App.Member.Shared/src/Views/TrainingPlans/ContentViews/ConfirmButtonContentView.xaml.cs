/*
 * Provides a reusable confirm button view whose text, busy flag, modal flag, command and tracking
 * id are bindable properties set by the page that hosts it. The constructor loads the XAML and
 * points the inner content's binding context at the view itself. That way the XAML elements bind
 * to these properties, not to the host's view model. Each setter returns early on an equal value
 * before storing it and raising a change notice.
 */
using System;
using System.Windows.Input;
using QuaveRa.App.Common.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.ContentViews
{
    public partial class ConfirmButtonContentView : ContentView
    {
        /// <summary>
        /// All five properties default to two-way binding, so a value written from inside the view
        /// flows back to the host's bound source.
        /// </summary>
        public static readonly BindableProperty ActionTextProperty =
            BindableProperty.Create(nameof(ActionText), typeof(string), typeof(ConfirmButtonContentView), defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty IsBusyProperty =
            BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(ConfirmButtonContentView), defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty IsModalProperty =
            BindableProperty.Create(nameof(IsModal), typeof(bool), typeof(ConfirmButtonContentView), defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty ActionCommandProperty =
            BindableProperty.Create(nameof(ActionCommand), typeof(ICommand), typeof(ConfirmButtonContentView), defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty TrackingIdProperty =
            BindableProperty.Create(nameof(TrackingId), typeof(string), typeof(ConfirmButtonContentView), defaultBindingMode: BindingMode.TwoWay);

        public string ActionText
        {
            get => (string) GetValue(ActionTextProperty);
            set
            {
                // The comparison is ordinal, so "OK" and "ok" count as different and both get
                // stored. Null equals null, so setting null when the text is already null raises
                // nothing.
                if (string.Equals(ActionText, value, StringComparison.Ordinal))
                    return;

                SetValue(ActionTextProperty, value);
                OnPropertyChanged();
            }
        }

        public bool IsBusy
        {
            get => (bool) GetValue(IsBusyProperty);
            set
            {
                if (IsBusy == value)
                    return;

                SetValue(IsBusyProperty, value);
                OnPropertyChanged();
            }
        }

        public bool IsModal
        {
            get => (bool) GetValue(IsModalProperty);
            set
            {
                if (IsModal == value)
                    return;

                SetValue(IsModalProperty, value);
                OnPropertyChanged();
            }
        }

        public ICommand ActionCommand
        {
            get => (ICommand) GetValue(ActionCommandProperty);
            set
            {
                // This uses the command's own equality, which is reference identity unless the
                // command type overrides Equals. A new instance of an equivalent command is
                // therefore still stored.
                if (Equals(ActionCommand, value))
                    return;

                SetValue(ActionCommandProperty, value);
                OnPropertyChanged();
            }
        }

        public string TrackingId
        {
            get => (string) GetValue(TrackingIdProperty);
            set
            {
                if (string.Equals(TrackingId, value, StringComparison.Ordinal))
                    return;

                SetValue(TrackingIdProperty, value);
                OnPropertyChanged();
            }
        }

        public ConfirmButtonContentView()
        {
            InitializeComponent();
            // This is set on Content rather than on the view, so the host's BindingContext on this
            // view stays in place for outer bindings. It must follow InitializeComponent, which
            // builds Content from the XAML.
            Content.BindingContext = this;
        }
    }
}
