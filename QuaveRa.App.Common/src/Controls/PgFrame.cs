/*
 * Extends Frame with tap handling. OnFrameTapped, which is called from outside this class, allows
 * at most one tap per second. It reports the interaction to a tracking service, runs Command with
 * CommandParameter, and then raises Clicked. The class also sets its height from a width and
 * WidthAspectRatio. It stores TapAnimationScale and ButtonStateChangedCommand for other code but
 * does not use them itself.
 */
using System;
using System.ComponentModel;
using System.Reactive.PlatformServices;
using System.Windows.Input;

using QuaveRa.App.Common.Accessors;
using QuaveRa.App.Common.Services;

using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class PgFrame : Frame , IDisposable
    {
        /// <summary>
        /// Nullable with a default of null, which turns off aspect-based sizing in
        /// SetImageAspectHeightFromWidth.
        /// </summary>
        public static readonly BindableProperty WidthAspectRatioProperty =
            BindableProperty.Create("WidthAspectRatio", typeof(double?), typeof(PgFrame));

        /// <summary>
        /// Defaults to 0.97. This class only stores the value.
        /// </summary>
        public static readonly BindableProperty TapAnimationScaleProperty =
            BindableProperty.Create("TapAnimationScale", typeof(double), typeof(PgFrame), 0.97);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(PgFrame));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(PgFrame));

        /// <summary>
        /// Preferred label for interaction tracking. When it is null, the tapped view's
        /// AutomationId is used instead.
        /// </summary>
        public static readonly BindableProperty TrackingIdProperty =
            BindableProperty.Create(nameof(TrackingId), typeof(string), typeof(PgFrame));

        public static readonly BindableProperty ButtonStateChangedCommandProperty =
            BindableProperty.Create(nameof(ButtonStateChangedCommand), typeof(ICommand), typeof(PgFrame));

        /// <summary>
        /// Holds the time of the last accepted tap for the one-second throttle in OnFrameTapped.
        /// </summary>
        private DateTimeOffset _lastClickTime;

        public double? WidthAspectRatio
        {
            get => (double?)GetValue(WidthAspectRatioProperty);
            set
            {
                if (Equals(WidthAspectRatio, value))
                    return;
                SetValue(WidthAspectRatioProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Sets the height from a width and WidthAspectRatio (height = width x ratio); does nothing
        /// without a ratio or a finite width.
        /// </summary>
        public void SetImageAspectHeightFromWidth(double width)
        {
            // For example, width 200 with ratio 0.5 sets HeightRequest to 100. A width of 0, a
            // negative width or an infinite width leaves the height unchanged.
            if (WidthAspectRatio.HasValue && width > 0 && !double.IsInfinity(width))
                HeightRequest = width * WidthAspectRatio.Value;
        }

        /// <summary>
        /// Raised after Command on every accepted tap, whether or not Command ran.
        /// </summary>
        public event EventHandler Clicked;

        public string TrackingId
        {
            get => (string)GetValue(TrackingIdProperty);
            set
            {
                if (string.Equals(TrackingId, value, StringComparison.Ordinal))
                    return;
                SetValue(TrackingIdProperty, value);
                OnPropertyChanged();
            }
        }

        public double TapAnimationScale
        {
            get => (double)GetValue(TapAnimationScaleProperty);
            set
            {
                if (TapAnimationScale == value)
                    return;
                SetValue(TapAnimationScaleProperty, value);
                OnPropertyChanged();
            }
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set
            {
                if (Equals(Command, value))
                    return;
                SetValue(CommandProperty, value);
                OnPropertyChanged();
            }
        }

        public ICommand ButtonStateChangedCommand
        {
            get => (ICommand)GetValue(ButtonStateChangedCommandProperty);
            set
            {
                if (Equals(ButtonStateChangedCommand, value))
                    return;
                SetValue(ButtonStateChangedCommandProperty, value);
                OnPropertyChanged();
            }
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set
            {
                if (Equals(CommandParameter, value))
                    return;
                SetValue(CommandParameterProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The sender may be an Element or an IElementAccessor that exposes one. It is used only to
        /// find an AutomationId for tracking.
        /// </summary>
        public void OnFrameTapped(object sender)
        {
            // ignore double taps
            if (SystemClock.UtcNow.Subtract(_lastClickTime).TotalSeconds < 1)
                return;

            // The time is stored before any work, so a second tap within one second is ignored
            // even if this one throws.
            _lastClickTime = SystemClock.UtcNow;

            Element view = sender as Element ?? (sender as IElementAccessor)?.ElementAccess;
            // Tracking happens before Command runs, with a label taken from TrackingId, then the
            // view's AutomationId, and otherwise null.
            TrackingAppCenterService.TrackInteractionStatic(GetType().Name, "OnFrameTapped", TrackingId ?? view?.AutomationId);

            // Command receives CommandParameter, not the sender. A command that cannot execute is
            // skipped, but Clicked is still raised.
            if (Command != null && Command.CanExecute(CommandParameter))
            {
                Command.Execute(CommandParameter);
            }

            Clicked?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Standard disposal hook. Nothing is released here, so subclasses can override it to free
        /// their own resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
