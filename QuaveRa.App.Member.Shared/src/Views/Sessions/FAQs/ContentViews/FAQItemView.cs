/*
 * Displays one FAQ entry with an optional divider line, exposing the entry and the divider flag as
 * bindable properties that a parent page can bind. The inner content binds to the view itself, so
 * its XAML reads these two properties directly.
 */
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Sessions.FAQs.ContentViews
{
    public partial class FAQItemView : ContentView
    {
        public static readonly BindableProperty FAQProperty = BindableProperty.Create(nameof(FAQ), typeof(FAQItem), typeof(FAQItemView), default(FAQItem));
        /// <summary>
        /// The divider is shown unless a parent turns it off.
        /// </summary>
        public static readonly BindableProperty IsDividerLineVisibleProperty = BindableProperty.Create(nameof(IsDividerLineVisible), typeof(bool), typeof(FAQItemView), true);

        public FAQItem FAQ
        {
            get => (FAQItem)GetValue(FAQProperty);
            set
            {
                // FAQItem does not override Equals, so this is a reference check; assigning the
                // same instance again raises no change event.
                if (Equals(FAQ, value))
                {
                    return;
                }
                
                SetValue(FAQProperty, value);
                // With no argument, the change event carries the calling property's name, FAQ.
                OnPropertyChanged();
            }
        }

        public bool IsDividerLineVisible
        {
            get => (bool)GetValue(IsDividerLineVisibleProperty);
            set
            {
                if (Equals(IsDividerLineVisible, value) == true)
                {
                    return;
                }
                
                SetValue(IsDividerLineVisibleProperty, value);
                OnPropertyChanged();
            }
        }

        public FAQItemView()
        {
            InitializeComponent();
            // Only the inner content gets this binding context, so bindings set on the view by its
            // parent keep resolving against the parent's context.
            Content.BindingContext = this;
        }
    }
}
