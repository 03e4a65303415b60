/*
 * Builds a row of icon buttons, one per item in the bound Brands collection, with divider views
 * between them. Changing Brands runs a static callback that clears the container and rebuilds it,
 * copying the current ButtonStyle, DividerStyle and Command onto the new children. Set those three
 * before Brands, because changing them later does not update buttons that already exist.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Common.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Welcome.BrandSelectorPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BrandButtonsView : ContentView
    {
        /// <summary>
        /// Only this property has a change callback, so only a new Brands value triggers a rebuild.
        /// </summary>
        public static readonly BindableProperty BrandsProperty = BindableProperty.Create(nameof(Brands), typeof(IEnumerable<BrandButton>), typeof(BrandButtonsView), propertyChanged: BrandsPropertyChanged);
        public static readonly BindableProperty ButtonStyleProperty = BindableProperty.Create(nameof(ButtonStyle), typeof(Style), typeof(BrandButtonsView));
        public static readonly BindableProperty DividerStyleProperty = BindableProperty.Create(nameof(DividerStyle), typeof(Style), typeof(BrandButtonsView));
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(BrandButtonsView));

        public IEnumerable<BrandButton> Brands
        {
            get => (IEnumerable<BrandButton>) GetValue(BrandsProperty);
            set
            {
                // Returns early when the value is unchanged, so assigning the same collection
                // again does not rebuild the buttons.
                if (Equals(Brands, value))
                    return;

                SetValue(BrandsProperty, value);
                OnPropertyChanged();
            }
        }

        public Style ButtonStyle
        {
            get => (Style) GetValue(ButtonStyleProperty);
            set
            {
                if (Equals(ButtonStyle, value))
                    return;

                SetValue(ButtonStyleProperty, value);
                OnPropertyChanged();
            }
        }

        public Style DividerStyle
        {
            get => (Style) GetValue(DividerStyleProperty);
            set
            {
                if (Equals(DividerStyle, value))
                    return;

                SetValue(DividerStyleProperty, value);
                OnPropertyChanged();
            }
        }

        public ICommand Command
        {
            get => (ICommand) GetValue(CommandProperty);
            set
            {
                if (Equals(Command, value))
                    return;
                                
                SetValue(CommandProperty, value);
                OnPropertyChanged();
            }
        }

        public BrandButtonsView()
        {
            InitializeComponent();
        }

        static void BrandsPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var control = (BrandButtonsView) bindable;

            // Clearing first means a null or empty Brands leaves the container empty.
            control.ButtonsContainer.Children.Clear();
            
            if (control.Brands is null || !control.Brands.Any())
                return;

            foreach (var brand in control.Brands)
            {
                // The container starts empty, so a divider goes before every button except the
                // first. For example, 3 brands give button, divider, button, divider, button: 5
                // children.
                if (control.ButtonsContainer.Children.Count > 0)
                {
                    control.ButtonsContainer.Children.Add(new PgBoxView
                    {
                        Style = control.DividerStyle
                    });
                }
                        
                // Each button passes its brand value to the shared command as the parameter. Its
                // TrackingId is "BrandButton" followed by that brand value.
                var button = new PgIconButton
                {
                    Text = brand.Text,
                    Source = brand.Icon,
                    Style = control.ButtonStyle,
                    SelectedCommand = control.Command,
                    CommandParameter = brand.Brand,
                    TrackingId = "BrandButton" + brand.Brand
                };

                control.ButtonsContainer.Children.Add(button);
            }
        }
    }
}
