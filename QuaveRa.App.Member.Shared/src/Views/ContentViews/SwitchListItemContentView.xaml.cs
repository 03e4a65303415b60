/*
 * Gives this list-item view a bindable SwitchAutomationId and forwards each non-null value to the
 * AutomationId of the SwitchContainer element defined in its XAML.
 */
using System;
using System.ComponentModel;
using QuaveRa.App.Member.Shared.Models.ListItems;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class SwitchListItemContentView
    {
        /// <summary>
        /// The change callback also runs when a binding sets the value through SetValue directly,
        /// which skips the CLR setter below.
        /// </summary>
        public static readonly BindableProperty SwitchAutomationIdProperty =
            BindableProperty.Create(nameof(SwitchAutomationId), typeof(string), typeof(SwitchListItemContentView), propertyChanged: SwitchAutomationIdPropertyChanged);

        public string SwitchAutomationId
        {
            get => (string)GetValue(SwitchAutomationIdProperty);
            set
            {
                // An ordinal-equal value returns early, with no SetValue and no extra
                // PropertyChanged.
                if (string.Equals(SwitchAutomationId, value, StringComparison.Ordinal)) return;
                SetValue(SwitchAutomationIdProperty, value);
                OnPropertyChanged(nameof(SwitchAutomationId));
            }
        }

        public SwitchListItemContentView()
        {
            InitializeComponent();
        }

        private static void SwitchAutomationIdPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (SwitchListItemContentView)bindable;
            var automationId = newValue as string;
            // A null value leaves the container's previous AutomationId in place.
            if (automationId != null)
            {
                view.SwitchContainer.AutomationId = automationId;
            }
        }
    }
}
