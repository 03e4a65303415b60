/*
 * Tappable container that runs a bound command and raises Clicked, ignoring repeat taps within one
 * second and logging each accepted tap for tracking. The parameterless constructor resolves its
 * accessibility and translation services from the app container and wires a tap gesture. When a
 * screen reader is on, added children supply the accessible name from the first label text found,
 * plus a translated help text. Dispose detaches the gesture handler.
 */
using Xamarin.Forms;
using System.Windows.Input;
using QuaveRa.App.Common.Services;
using Prism.Ioc;
using QuaveRa.App.Common.Ioc;
using System;
using System.ComponentModel;
using System.Reactive.PlatformServices;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class PgLink : ContentView, IDisposable
    {
        public event EventHandler Clicked;
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(PgLink), null, BindingMode.OneWay);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create("CommandParameter", typeof(object), typeof(PgLink), null, BindingMode.OneWay);
        public static readonly BindableProperty TrackingIdProperty = BindableProperty.Create("TrackingId", typeof(string), typeof(PgLink), null, BindingMode.OneWay);
        private readonly TapGestureRecognizer _singleTap;
        private DateTimeOffset _lastClickTime = DateTimeOffset.MinValue;
        private readonly IAccessibilityService _accessibilityService;
        private readonly ITranslationService _translationService;

        /// <summary>
        /// Only stores the services; it creates no tap gesture, so _singleTap stays null and taps
        /// are not handled unless the parameterless constructor is used.
        /// </summary>
        public PgLink(IAccessibilityService accessibilityService, ITranslationService translationService)
        {
            _accessibilityService = accessibilityService;
            _translationService = translationService;
        }

        public PgLink()
            : this(ContainerProvider.Container.Resolve<IAccessibilityService>(),
                ContainerProvider.Container.Resolve<ITranslationService>())
        {
            Padding = 0;
            Margin = 0;

            BackgroundColor = Color.Transparent;

            _singleTap = new TapGestureRecognizer();
            GestureRecognizers.Add(_singleTap);

            _singleTap.Tapped += Link_Clicked;
            AutomationProperties.SetIsInAccessibleTree(this, true);
        }
        protected override void OnChildAdded(Element child)
        {
            base.OnChildAdded(child);
            // Checked per child as it is added, so the name is only derived if the reader is on
            // when content is attached.
            if (_accessibilityService?.IsVoiceOverEnabled() == true)
                SetAccessibilityFromChildren(child);
        }

        /// <summary>
        /// Depth-first search returning the Text of the first Label whose text is non-null,
        /// descending only into Layouts; other element types yield null.
        /// </summary>
        private string FindLabelControl(Element element)
        {
            if (element is Label lbl)
                return lbl.Text;
            if (element is Layout layout)
            {
                foreach (var child in layout.Children)
                {
                    string text = FindLabelControl(child);
                    if (text != null)
                        return text;
                }
            }
            return null;
        }

        private void SetAccessibilityFromChildren(Element child)
        {
            // Existing values are kept, so the first child that yields a label text fixes the name
            // and later children do not replace it.
            if (AutomationProperties.GetName(this) == null)
            {
                string text = FindLabelControl(child);
                if (text != null)
                    AutomationProperties.SetName(this, text);
            }
            if (AutomationProperties.GetHelpText(this) == null)
                AutomationProperties.SetHelpText(this, _translationService.GetTranslation("ButtonTitle", "PgLinkText", false, false, false));
        }

        public string TrackingId
        {
            get => (string)GetValue(TrackingIdProperty);
            set
            {
                if (string.Equals(TrackingId, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(TrackingIdProperty, value);
                OnPropertyChanged();
            }
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set
            {
                if (Equals(Command, value))
                {
                    return;
                }

                SetValue(CommandProperty, value);
                OnPropertyChanged();
            }
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set
            {
                if (Equals(CommandParameter, value))
                {
                    return;
                }

                SetValue(CommandParameterProperty, value);
                OnPropertyChanged();
            }
        }

        private void Link_Clicked(object sender, EventArgs e)
        {

            // Debounce: after a handled tap at 0 s, a tap at 0.6 s is ignored and one at 1.2 s
            // runs, since only handled taps move _lastClickTime.
            if (SystemClock.UtcNow.Subtract(_lastClickTime).TotalSeconds < 1)
                return;

            _lastClickTime = SystemClock.UtcNow;

            var element = sender as Element;
            // Falls back from the explicit TrackingId to the sender's AutomationId and then its
            // accessible name.
            var trackingId = TrackingId ?? element?.AutomationId ?? AutomationProperties.GetName(element);
            TrackingAppCenterService.TrackInteractionStatic(GetType().Name, nameof(Link_Clicked), trackingId);

            if (Command != null && Command.CanExecute(CommandParameter))
                Command.Execute(CommandParameter);

            // Clicked fires whether or not a command ran or could execute.
            Clicked?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void Dispose(bool disposing)
        {
            // _singleTap is null for instances built with the two-argument constructor, so there
            // is nothing to detach then.
            if (disposing && _singleTap != null)
            {
                GestureRecognizers.Remove(_singleTap);
                _singleTap.Tapped -= Link_Clicked;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
