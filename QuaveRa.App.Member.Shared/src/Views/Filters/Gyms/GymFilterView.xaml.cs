/*
 * Wraps a gym list and an optional info message as one reusable view with four bindable
 * properties. Whichever property changes, through a binding or a setter, the shared callback
 * copies all four current values into the named child elements, so the children always mirror the
 * latest values; the info area is shown only when there is text.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Filters.Gyms
{
    using DataTemplate = Xamarin.Forms.DataTemplate;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(true)]
    public partial class GymFilterView
    {
        /// <summary>
        /// All four properties share one change callback and default to two-way binding.
        /// </summary>
        public static readonly BindableProperty InfoTextProperty = BindableProperty.Create(nameof(InfoText), typeof(string), typeof(GymFilterView), default(string), BindingMode.TwoWay, propertyChanged: PropertiesChanged);
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(GymFilterView), default(IEnumerable), BindingMode.TwoWay, propertyChanged: PropertiesChanged);
        public static readonly BindableProperty ItemTapCommandProperty = BindableProperty.Create(nameof(ItemTapCommand), typeof(ICommand), typeof(GymFilterView), default(ICommand), BindingMode.TwoWay, propertyChanged: PropertiesChanged);
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(GymFilterView), default(DataTemplate), BindingMode.TwoWay, propertyChanged: PropertiesChanged);

        public string InfoText
        {
            get => (string) GetValue(InfoTextProperty);
            // Bindings write through SetValue directly, so this guard and the extra notification
            // apply only when code assigns the property.
            set
            {
                // Ordinal comparison, so "Gym" and "gym" count as different and cause an update.
                if (string.Equals(InfoText, value, StringComparison.Ordinal)) return;
                SetValue(InfoTextProperty, value);
                OnPropertyChanged(nameof(InfoText));
            }
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable) GetValue(ItemsSourceProperty);
            set
            {
                if (Equals(ItemsSource, value)) return;
                SetValue(ItemsSourceProperty, value);
                OnPropertyChanged(nameof(ItemsSource));
            }
        }

        public ICommand ItemTapCommand
        {
            get => (ICommand) GetValue(ItemTapCommandProperty);
            set
            {
                if (Equals(ItemTapCommand, value)) return;
                SetValue(ItemTapCommandProperty, value);
                OnPropertyChanged(nameof(ItemTapCommand));
            }
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate) GetValue(ItemTemplateProperty);
            set
            {
                if (Equals(ItemTemplate, value)) return;
                SetValue(ItemTemplateProperty, value);
                OnPropertyChanged(nameof(ItemTemplate));
            }
        }

        public GymFilterView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs only when a stored value actually changes; assigning the same value again does not
        /// refresh the children.
        /// </summary>
        static void PropertiesChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var control = (GymFilterView) bindable;
            control.UpdateProperties();
        }

        private void UpdateProperties()
        {
            // Copies every property, not just the one that changed, so the order in which
            // properties are assigned does not matter.
            GymList.ItemsSource = ItemsSource;
            GymList.ItemTemplate = ItemTemplate;
            GymList.ItemTapCommand = ItemTapCommand;

            // Null or empty text hides the container; a single space still shows it.
            InfoTextContainer.IsVisible = string.IsNullOrEmpty(InfoText) == false;
            InfoTextLabel.Text = InfoText;
        }
    }
}
