namespace QuaveRa.App.Common.Controls
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Input;
    using Common.Effects.TouchEffect;
    using Services;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;

    /// <inheritdoc />
    /// <summary> Button which the image changes on press, and inherits from <see cref="PgSvg"/>. </summary>
    [DesignTimeVisible(true)]
    public class PgSvgButton : PgSvg
    {
        /// <summary>
        /// Store tracking ID which can be used for analytical events.
        /// </summary>
        public static readonly BindableProperty TrackingIdProperty = BindableProperty.Create(
            nameof(TrackingId),
            typeof(string),
            typeof(PgSvgButton),
            null,
            BindingMode.OneWay);

        /// <summary>
        /// Default shrink when pressed: 0.8 draws the button at 80% of its size until release.
        /// </summary>
        private const double DefaultPressedScale = 0.8;
        /// <summary>
        /// Duration in milliseconds of each scale animation, both down on press and back up to full
        /// size.
        /// </summary>
        private const uint PressedSpeed = 50;
        /// <summary>
        /// Inset removed from each edge of the hit area when HasShadow is set. A 100x40 button gets
        /// a hit area of 84x24 starting at (8,8).
        /// </summary>
        private const double ShadowBorder = 8;

        /// <summary>
        /// Gets or sets the unique identifier for a button.
        /// This is used for analytical tracking.
        /// </summary>
        public string TrackingId
        {
            get => (string) GetValue(TrackingIdProperty);
            set
            {
                if (string.Equals(TrackingId, value)) return;
                SetValue(TrackingIdProperty, value);
                OnPropertyChanged();
            }
        }

        /// <inheritdoc />
        public event EventHandler Clicked;

        #region PgSvgButton Properties

        //Same as Button Command and CommandParameter. They have been recreated so we can have event actions 
        //on browsers where touch is not the primary way of pressing a button.

        /// <summary>
        /// Bindable Property for Command
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(
                nameof(Command),
                typeof(ICommand),
                typeof(PgSvgButton),
                null,
                BindingMode.OneWay,
                propertyChanging: CommandPropertyChanging,
                propertyChanged: CommandPropertyChanged);

        /// <summary>
        /// Gets or sets the button command.
        /// </summary>
        /// <value>The button <see cref="ICommand"/> to execute.</value>    
        public ICommand Command
        {
            get => (ICommand) GetValue(CommandProperty);
            set
            {
                if (Equals(Command, value)) return;
                SetValue(CommandProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Bindable Property for CommandParameter
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(
                nameof(CommandParameter),
                typeof(object),
                typeof(PgSvgButton),
                null,
                BindingMode.OneWay,
                propertyChanged: CommandParameterPropertyChanged);

        /// <summary>
        /// Gets or sets the button command parameter.
        /// </summary>
        /// <value>The button command parameter.</value>
        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set
            {
                if (Equals(CommandParameter, value)) return;
                SetValue(CommandParameterProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Bindable property for PressedScale. 
        /// This is a linear value between 0 and 1 which denotes the percentage scale of the button to show when pressed.
        /// </summary>
        public static readonly BindableProperty PressedScaleProperty = BindableProperty.Create(
        nameof(PressedScale),
        typeof(double),
        typeof(PgSvgButton),
        DefaultPressedScale,
        BindingMode.OneWay);

        /// <summary>
        /// Gets or sets the button PressedScale
        /// </summary>
        public double PressedScale
        {
            get => (double) GetValue(PressedScaleProperty);
            set
            {
                if (PressedScale == value) return;
                SetValue(PressedScaleProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Bindable property for DisabledResourceId. 
        /// This is useful if for whatever reason you want to reuse a button, but perform a different action that requires the svg image to change.
        /// </summary>
        public static readonly BindableProperty DisabledResourceIdProperty = BindableProperty.Create(
        nameof(DisabledResourceId),
        typeof(string),
        typeof(PgSvgButton),
        null,
        BindingMode.OneWay);

        /// <summary>
        /// Gets or sets the DisabledResourceId
        /// </summary>
        public string DisabledResourceId
        {
            get => (string) GetValue(DisabledResourceIdProperty);
            set
            {
                if (string.Equals(DisabledResourceId, value)) return;
                SetValue(DisabledResourceIdProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Bindable property for EnabledResourceId. 
        /// This is useful if for whatever reason you want to reuse a button, but perform a different action that requires the svg image to change.
        /// </summary>
        public static readonly BindableProperty EnabledResourceIdProperty = BindableProperty.Create(
        nameof(EnabledResourceId),
        typeof(string),
        typeof(PgSvgButton),
        null,
        BindingMode.OneWay,
        propertyChanged: EnabledResourceIdPropertyChanged);

        /// <summary>
        /// Gets or sets the EnabledResourceId
        /// </summary>
        public string EnabledResourceId
        {
            get => (string) GetValue(EnabledResourceIdProperty);
            set
            {
                if (string.Equals(EnabledResourceId, value)) return;
                SetValue(EnabledResourceIdProperty, value);
                OnPropertyChanged();
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PgSvgButton" /> class.
        /// Sets up touch effect to capture for button on being touched.
        /// </summary>
        public PgSvgButton()
        {
            // The button itself is kept out of the accessibility tree.
            AutomationProperties.SetIsInAccessibleTree(this, false);

            var touchEffect = new TouchEffect
            {
                Capture = false
            };

            touchEffect.TouchAction += OnTouchEffectAction;
            Effects.Add(touchEffect);

            // Swaps the image whenever IsEnabled changes, including changes driven by the
            // command's CanExecute.
            PropertyChanged += PgSvgButton_PropertyChanged;
        }

        private void PgSvgButton_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == IsEnabledProperty.PropertyName)
            {                
                // An empty EnabledResourceId or DisabledResourceId leaves ResourceId as it is for
                // that state.
                if (IsEnabled && !string.IsNullOrEmpty(EnabledResourceId))
                {
                    ResourceId = EnabledResourceId;
                }

                if (!IsEnabled && !string.IsNullOrEmpty(DisabledResourceId))
                {
                    ResourceId = DisabledResourceId;
                }
            }
        }

        #region "PgSvgButton Static Bindable Delegate Methods"

        private static void CommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var button = (PgSvgButton) bindable;

            // Subscribes only after the old command was unsubscribed in CommandPropertyChanging,
            // so only the current command drives IsEnabled.
            if (newValue is ICommand newCommand) newCommand.CanExecuteChanged += button.CommandOnCanExecuteChanged;

            // Brings IsEnabled in line with the new command straight away rather than waiting for
            // its next CanExecuteChanged.
            CommandChanged(button);
        }

        private static void CommandPropertyChanging(BindableObject bindable, object oldValue, object newValue)
        {
            var button = (PgSvgButton) bindable;
            if (oldValue is ICommand oldCommand) oldCommand.CanExecuteChanged -= button.CommandOnCanExecuteChanged;
        }

        private static void CommandChanged(PgSvgButton sender)
        {
            if (sender.Command != null)
            {
                sender.CommandOnCanExecuteChanged(sender, EventArgs.Empty);
            }
            else
            {
                // With no command, the button is enabled again so an earlier CanExecute false does
                // not leave it disabled.
                sender.SetValueCore(IsEnabledProperty, true, SetValueFlags.None);
            }
        }

        private void CommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            // Evaluated with the current CommandParameter. A null command counts as executable.
            IsEnabled = Command?.CanExecute(CommandParameter) ?? true;
        }

        private static void CommandParameterPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var button = (PgSvgButton) bindable;
            button.CommandParameter = newValue;
        }

        private static void EnabledResourceIdPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var button = (PgSvgButton)bindable;
            
            // EnabledResourceId only sets the first image. Once ResourceId is set, it changes only
            // when IsEnabled changes.
            if (string.IsNullOrEmpty(button.ResourceId))
            {
                button.ResourceId = (string) newValue;
            }
        }

        #endregion
                
        private void OnTouchEffectAction(object sender, TouchActionEventArgs args)
        {
            // While the command reports it cannot run, every touch is ignored: no scaling and no
            // click. A null command lets touches through.
            if (Command?.CanExecute(CommandParameter) == false)
            {
                return;
            }

            // The touch effect is attached in the constructor, so sender is this button.
            var button = sender as PgSvgButton;
            var touchEffect = button.Effects.FirstOrDefault(e => e is TouchEffect) as TouchEffect;
            
            var btnRec = button.HasShadow
                ? new Rectangle(ShadowBorder, ShadowBorder, button.Bounds.Width - (ShadowBorder * 2),
                    button.Bounds.Height - (ShadowBorder * 2))
                : new Rectangle(0, 0, button.Bounds.Width, button.Bounds.Height);

            switch (args.Type)
            {
                case TouchActionType.Pressed:
                    // Capture is cleared at the start of every press so state from an earlier
                    // gesture cannot produce a click.
                    touchEffect.Capture = false;
                    // A press outside the hit area neither shrinks the button nor arms Capture, so
                    // its release cannot click.
                    if (!btnRec.Contains(args.Location))
                    {
                        return;
                    }

                    UpdateCanvasWithPressedState(button.PressedScale);
                    touchEffect.Capture = true;
                    break;
                case TouchActionType.Moved:
                    // Dragging out of the hit area while armed restores the size and disarms
                    // Capture. Moving back in does not re-arm it.
                    if (btnRec.Contains(args.Location) || !touchEffect.Capture)
                    {
                        return;
                    }

                    UpdateCanvasWithPressedState();
                    touchEffect.Capture = false;
                    break;
                case TouchActionType.Released:
                    // Full size is restored on every release, whether or not it counts as a click.
                    UpdateCanvasWithPressedState();

                    // check if button press is touching button within the button area
                    if (btnRec.Contains(args.Location) && touchEffect.Capture)
                    {
                        // Order: command first, then Clicked handlers, then analytics.
                        Command?.Execute(CommandParameter);
                        Clicked?.Invoke(sender, EventArgs.Empty);

                        // Analytics are recorded only for buttons given a non-empty TrackingId.
                        if (!string.IsNullOrEmpty(TrackingId))
                        {
                            TrackingAppCenterService.TrackInteractionStatic(GetType().Name, "Button_Clicked", TrackingId);
                        }
                    }

                    break;
                case TouchActionType.Cancelled:
                    UpdateCanvasWithPressedState();
                    break;
            }
        }

        /// <summary>
        /// A null scale means return to full size (1). Any other value animates to that scale over
        /// PressedSpeed milliseconds.
        /// </summary>
        private void UpdateCanvasWithPressedState(double? pressedScale = null)
        {
            if (pressedScale != null)
            {
                CanvasView.ScaleTo((double) pressedScale, PressedSpeed);
                return;
            }

            CanvasView.ScaleTo(1, PressedSpeed);
        }
    }
}
