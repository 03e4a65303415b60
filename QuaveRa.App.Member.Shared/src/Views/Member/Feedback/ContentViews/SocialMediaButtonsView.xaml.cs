/*
 * Backs a row of share buttons in a Xamarin.Forms view. Bindable properties let a page pass
 * commands, accessible names and visibility choices, and each change callback pushes its new value
 * onto the FacebookButton, MessengerButton and TwitterButton elements declared in the XAML. The
 * buttons hold the working state, and the properties only relay it. Visibility and grid placement
 * depend on two inputs read together: IsFacebookFeatureSwitchEnabled decides whether the Facebook
 * slot appears at all, and IsMessengerEnabled decides whether that slot holds the Messenger or the
 * Facebook button. Once the switch has a value, changes to either property go through the same
 * layout handler.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Feedback.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SocialMediaButtonsView
    {
        public SocialMediaButtonsView()
        {
            // InitializeComponent creates the three named buttons that every change callback below
            // writes to.
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to true, so with no binding the Facebook slot shows Messenger once the layout
        /// handler runs.
        /// </summary>
        public static readonly BindableProperty IsMessengerEnabledProperty =
            BindableProperty.Create(
                propertyName: nameof(IsMessengerEnabled),
                returnType: typeof(bool),
                declaringType: typeof(SocialMediaButtonsView),
                defaultValue: true,
                propertyChanged: IsMessengerEnabledPropertyPropertyChanged);

        public bool IsMessengerEnabled
        {
            get => (bool)GetValue(IsMessengerEnabledProperty);
            // Only code uses this CLR setter; bindings call SetValue directly and bypass the early
            // return.
            set
            {
                if (IsMessengerEnabled == value)
                {
                    return;
                }

                SetValue(IsMessengerEnabledProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Drives two buttons, not one; see FacebookCommandPropertyChanged.
        /// </summary>
        public static readonly BindableProperty FacebookCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(FacebookCommand),
                returnType: typeof(ICommand),
                declaringType: typeof(SocialMediaButtonsView),
                propertyChanged: FacebookCommandPropertyChanged);

        public static readonly BindableProperty TwitterCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(TwitterCommand),
                returnType: typeof(ICommand),
                declaringType: typeof(SocialMediaButtonsView),
                propertyChanged: TwitterCommandPropertyChanged);

        /// <summary>
        /// A change callback fires only when the stored value actually changes, so a default here
        /// is never itself copied onto a button's automation name.
        /// </summary>
        public static readonly BindableProperty FacebookButtonNameAccessibleProperty =
            BindableProperty.Create(
                propertyName: nameof(FacebookButtonNameAccessible),
                returnType: typeof(string),
                declaringType: typeof(SocialMediaButtonsView),
                defaultValue: "Facebook",
                propertyChanged: FacebookButtonNameAccessiblePropertyChanged);

        public static readonly BindableProperty MessengerButtonNameAccessibleProperty =
            BindableProperty.Create(
                propertyName: nameof(MessengerButtonNameAccessible),
                returnType: typeof(string),
                declaringType: typeof(SocialMediaButtonsView),
                defaultValue: "Messenger",
                propertyChanged: MessengerButtonNameAccessiblePropertyChanged);

        public static readonly BindableProperty TwitterButtonNameAccessibleProperty =
            BindableProperty.Create(
                propertyName: nameof(TwitterButtonNameAccessible),
                returnType: typeof(string),
                declaringType: typeof(SocialMediaButtonsView),
                defaultValue: "Twitter",
                propertyChanged: TwitterButtonNameAccessiblePropertyChanged);

        public ICommand FacebookCommand
        {
            get => (ICommand)GetValue(FacebookCommandProperty);
            set
            {
                if (Equals(FacebookCommand, value))
                {
                    return;
                }

                SetValue(FacebookCommandProperty, value);
                OnPropertyChanged();
            }
        }

        public ICommand TwitterCommand
        {
            get => (ICommand)GetValue(TwitterCommandProperty);
            set
            {
                if (Equals(TwitterCommand, value))
                {
                    return;
                }

                SetValue(TwitterCommandProperty, value);
                OnPropertyChanged();
            }
        }

        public string FacebookButtonNameAccessible
        {
            get => (string)GetValue(FacebookButtonNameAccessibleProperty);
            set
            {
                // The comparison is ordinal, so names that differ only in case count as different
                // and are reapplied.
                if (string.Equals(FacebookButtonNameAccessible, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(FacebookButtonNameAccessibleProperty, value);
                OnPropertyChanged();
            }
        }
        
        public string MessengerButtonNameAccessible
        {
            get => (string)GetValue(MessengerButtonNameAccessibleProperty);
            set
            {
                if (string.Equals(MessengerButtonNameAccessible, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(MessengerButtonNameAccessibleProperty, value);
                OnPropertyChanged();
            }
        }
        
        public string TwitterButtonNameAccessible
        {
            get => (string)GetValue(TwitterButtonNameAccessibleProperty);
            set
            {
                if (string.Equals(TwitterButtonNameAccessible, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(TwitterButtonNameAccessibleProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// By the time this callback runs, the new value is already stored, so the shared handler's
        /// read of IsMessengerEnabled sees it.
        /// </summary>
        static void IsMessengerEnabledPropertyPropertyChanged(
            BindableObject bindable, object oldvalue, object newvalue)
        {
            if (newvalue is bool isMessengerEnabled &&
                bindable is SocialMediaButtonsView socialMediaButtonsView)
            {
                // When the switch has a value, the shared handler recomputes visibility so
                // Messenger cannot reappear while the switch hides the slot. For example, with the
                // switch false, setting IsMessengerEnabled to true still ends in
                // ShowTwitterButtonOnly, and both Facebook-slot buttons stay hidden.
                if (socialMediaButtonsView.IsFacebookFeatureSwitchEnabled.HasValue)
                {
                    socialMediaButtonsView.HandleIsFacebookFeatureSwitchEnabledPropertyChanged(
                        socialMediaButtonsView.IsFacebookFeatureSwitchEnabled);
                    return;
                }

                // With no switch value, only the two Facebook-slot buttons swap, and Twitter keeps
                // its current column and span.
                socialMediaButtonsView.MessengerButton.IsVisible = isMessengerEnabled;
                socialMediaButtonsView.FacebookButton.IsVisible = !isMessengerEnabled;
            }
        }

        static void FacebookCommandPropertyChanged(
            BindableObject bindable, object oldvalue, object newvalue)
        {
            // Both Facebook-slot buttons share one command, so whichever is visible fires it. A
            // null value fails the pattern match and leaves the previous command on both buttons.
            if (newvalue is ICommand command &&
                bindable is SocialMediaButtonsView socialMediaButtonsView)
            {
                socialMediaButtonsView.FacebookButton.Command = command;
                socialMediaButtonsView.MessengerButton.Command = command;
            }
        }

        static void TwitterCommandPropertyChanged(
            BindableObject bindable, object oldvalue, object newvalue)
        {
            // A null value follows the same rule as FacebookCommand and leaves the previous
            // command in place.
            if (newvalue is ICommand command &&
                bindable is SocialMediaButtonsView socialMediaButtonsView)
            {
                socialMediaButtonsView.TwitterButton.Command = command;
            }
        }

        static void MessengerButtonNameAccessiblePropertyChanged(
            BindableObject bindable, object oldvalue, object newvalue)
        {
            if (newvalue is string nameAccessible &&
                bindable is SocialMediaButtonsView socialMediaButtonsView)
            {
                // Setting a name also puts the button into the accessibility tree, so the name is
                // exposed to screen readers.
                socialMediaButtonsView.MessengerButton.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
                socialMediaButtonsView.MessengerButton.SetValue(AutomationProperties.NameProperty, nameAccessible);
            }
        }

        static void FacebookButtonNameAccessiblePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (newvalue is string nameAccessible &&
                bindable is SocialMediaButtonsView socialMediaButtonsView)
            {
                // This uses the same two-step update as the Messenger button: include the button
                // in the accessibility tree, then set its name.
                socialMediaButtonsView.FacebookButton.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
                socialMediaButtonsView.FacebookButton.SetValue(AutomationProperties.NameProperty, nameAccessible);
            }
        }

        static void TwitterButtonNameAccessiblePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (newvalue is string nameAccessible &&
                bindable is SocialMediaButtonsView socialMediaButtonsView)
            {
                socialMediaButtonsView.TwitterButton.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
                socialMediaButtonsView.TwitterButton.SetValue(AutomationProperties.NameProperty, nameAccessible);
            }
        }

        /// <summary>
        /// Nullable with no default value. Null lets IsMessengerEnabled toggle the slot on its own,
        /// while true or false hands the whole layout to the shared handler.
        /// </summary>
        public static readonly BindableProperty IsFacebookFeatureSwitchEnabledProperty =
            BindableProperty.Create(
                propertyName: nameof(IsFacebookFeatureSwitchEnabled),
                returnType: typeof(bool?),
                declaringType: typeof(SocialMediaButtonsView),
                propertyChanged: IsFacebookEnabledPropertyChanged);

        public bool? IsFacebookFeatureSwitchEnabled
        {
            get => (bool?)GetValue(IsFacebookFeatureSwitchEnabledProperty);
            set
            {
                if (Equals(IsFacebookFeatureSwitchEnabled, value))
                {
                    return;
                }

                SetValue(IsFacebookFeatureSwitchEnabledProperty, value);
                OnPropertyChanged();
            }
        }

        static void IsFacebookEnabledPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // The direct casts hold because the property is declared as bool?, and a null value
            // unboxes to a null bool?.
            var socialMediaButtonsView = (SocialMediaButtonsView)bindable;
            var isFacebookFeatureSwitchEnabled = (bool?)newvalue;
            socialMediaButtonsView.HandleIsFacebookFeatureSwitchEnabledPropertyChanged(isFacebookFeatureSwitchEnabled);
        }

        /// <summary>
        /// Computes the full layout from the switch and IsMessengerEnabled. For example, switch
        /// true with IsMessengerEnabled false puts Twitter in column 1 with span 1 and shows
        /// Facebook. Switch false or null puts Twitter in column 0 spanning 2 and hides the other
        /// two buttons.
        /// </summary>
        void HandleIsFacebookFeatureSwitchEnabledPropertyChanged(bool? isFacebookFeatureSwitchEnabled)
        {
            if (IsFacebookFeatureEnabled(isFacebookFeatureSwitchEnabled))
            {
                // Resetting the column and span undoes an earlier ShowTwitterButtonOnly, which
                // widened Twitter across two columns.
                Grid.SetColumn(TwitterButton, 1);
                Grid.SetColumnSpan(TwitterButton, 1);
                if (IsMessengerEnabled)
                {
                    ShowMessengerButton();
                }
                else
                {
                    ShowFacebookButton();    
                }
            }
            else
            {
                ShowTwitterButtonOnly();
            }
        }

        /// <summary>
        /// Null counts as disabled, the same as false.
        /// </summary>
        static bool IsFacebookFeatureEnabled(bool? isFacebookFeatureSwitchEnabled) =>
            isFacebookFeatureSwitchEnabled.HasValue &&
            isFacebookFeatureSwitchEnabled.Value;

        void ShowFacebookButton()
        {
            FacebookButton.IsVisible = true;
            MessengerButton.IsVisible = false;
        }

        void ShowTwitterButtonOnly()
        {
            // Both Facebook-slot buttons are hidden here regardless of IsMessengerEnabled.
            FacebookButton.IsVisible = false;
            MessengerButton.IsVisible = false;
            // Twitter moves to the first column and spans both, taking the space the hidden
            // buttons occupied.
            Grid.SetColumn(TwitterButton, 0);
            Grid.SetColumnSpan(TwitterButton, 2);
        }

        void ShowMessengerButton()
        {
            // Exactly one of the two Facebook-slot buttons is visible after this method or
            // ShowFacebookButton runs.
            MessengerButton.IsVisible = true;
            FacebookButton.IsVisible = false;
        }
    }
}
