/*
 * A Xamarin.Forms content view that exposes two bindable strings, Text and EmphasisText, and
 * mirrors them onto the child ItemLabel, which the XAML loaded in the constructor defines. Both
 * properties share one static change callback that forwards to UpdateProperties, which copies both
 * values each time.
 */
using System;
using System.ComponentModel;
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Filters.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class FilterItemViewV2 : ContentView
    {
        /// <summary>
        /// Defaults to one-way binding, while EmphasisText is declared two-way.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string),
                                                typeof(FilterItemViewV2), default(string),
                                                BindingMode.OneWay, propertyChanged: PropertiesChanged);

        public static readonly BindableProperty EmphasisTextProperty = BindableProperty.Create("EmphasisText", typeof(string),
                                                typeof(FilterItemViewV2), default(string),
                                                BindingMode.TwoWay, propertyChanged: PropertiesChanged);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set
            {
                // Bindings write through SetValue directly and skip this setter. So this ordinal
                // equality check and OnPropertyChanged apply only to code assignments. The
                // propertyChanged callback runs on both paths.
                if (string.Equals(Text, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(TextProperty, value);
                OnPropertyChanged();
            }
        }

        public string EmphasisText
        {
            get => (string)GetValue(EmphasisTextProperty);
            set
            {
                if (string.Equals(EmphasisText, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(EmphasisTextProperty, value);
                OnPropertyChanged();
            }
        }

        public FilterItemViewV2()
        {
            InitializeComponent();
        }

        static void PropertiesChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // For any other bindable type the cast yields null, and the call is skipped.
            var control = bindable as FilterItemViewV2;
            control?.UpdateProperties();
        }

        void UpdateProperties()
        {
            // Both values are pushed on every change, so the label always holds the current pair.
            ItemLabel.Text = Text;
            ItemLabel.EmphasisText = EmphasisText;
        }
    }
}
