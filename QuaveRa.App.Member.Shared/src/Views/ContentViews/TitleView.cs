using System.Windows.Input;
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    /// <summary>
    /// The large title at the top of a page's content: the view model's PageTitle unless
    /// PageTitleOverride is set, and a close button when CloseCommand is set. PgContentPage shows
    /// the title in the navigation bar once this view has scrolled out of sight.
    /// </summary>
    public class TitleView : ContentView
    {
        public static readonly BindableProperty PageTitleOverrideProperty =
            BindableProperty.Create(nameof(PageTitleOverride), typeof(string), typeof(TitleView), null, BindingMode.OneWay,
                propertyChanged: PageTitleOverridePropertyChanged);

        public static readonly BindableProperty CloseCommandProperty =
            BindableProperty.Create(nameof(CloseCommand), typeof(ICommand), typeof(TitleView), null, BindingMode.OneWay,
                propertyChanged: CloseCommandPropertyChanged);

        private readonly PgLabel _titleLabel;
        private readonly PgGrid _grid;
        private CloseButtonToolbarView _closeButton;

        public TitleView()
        {
            _titleLabel = new PgLabel
            {
                Margin = new Thickness(16, 8, 56, 16),
                LineBreakMode = LineBreakMode.WordWrap
            };
            _titleLabel.SetDynamicResource(StyleProperty, "HeaderXLWhite");
            _titleLabel.SetBinding(Label.TextProperty, nameof(ViewModelBase.PageTitle));

            _grid = new PgGrid();
            _grid.Children.Add(_titleLabel);
            Content = _grid;
        }

        public string PageTitleOverride
        {
            get => (string)GetValue(PageTitleOverrideProperty);
            set => SetValue(PageTitleOverrideProperty, value);
        }

        public ICommand CloseCommand
        {
            get => (ICommand)GetValue(CloseCommandProperty);
            set => SetValue(CloseCommandProperty, value);
        }

        /// <summary>
        /// The title as shown.
        /// </summary>
        public string Text => _titleLabel.Text;

        private static void PageTitleOverridePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (TitleView)bindable;
            if (newValue is string title)
            {
                view._titleLabel.Text = title;
            }
            else
            {
                view._titleLabel.SetBinding(Label.TextProperty, nameof(ViewModelBase.PageTitle));
            }
        }

        private static void CloseCommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (TitleView)bindable;
            if (view._closeButton == null)
            {
                // Made only when a page asks for it, so pages without one need no close style.
                view._closeButton = new CloseButtonToolbarView
                {
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Start,
                    Margin = new Thickness(8)
                };
                view._grid.Children.Add(view._closeButton);
            }

            view._closeButton.Command = newValue as ICommand;
            view._closeButton.IsVisible = newValue != null;
        }
    }
}
