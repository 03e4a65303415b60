namespace QuaveRa.App.Member.Shared.Views.ContentViews;

using System;
using Xamarin.Forms;

/// <summary>
/// Class TabItem.
/// </summary>
/// <seealso cref="BindableObject" />
public class TabItem : BindableObject
{
    /// <summary>
    /// The title property
    /// </summary>
    public static readonly BindableProperty TitleProperty =
        BindableProperty.Create(nameof(Title), typeof(string), typeof(TabItem));

    /// <summary>
    /// The content property
    /// </summary>
    public static readonly BindableProperty ContentProperty =
        BindableProperty.Create(nameof(Content), typeof(ContentView), typeof(TabItem));

    /// <summary>
    /// The view model property
    /// </summary>
    public static readonly BindableProperty ViewModelProperty =
        BindableProperty.Create(nameof(ViewModel), typeof(Type), typeof(TabItem));

    /// <summary>
    /// The deep link identifier property
    /// </summary>
    public static readonly BindableProperty DeepLinkIdProperty =
        BindableProperty.Create(nameof(DeepLinkId), typeof(string), typeof(TabItem));

    /// <summary>
    /// The view model instance
    /// </summary>
    private ViewModelBase viewModelInstance;

    /// <summary>
    /// Gets or sets the title.
    /// </summary>
    /// <value>The title.</value>
    public string Title
    {
        get => (string)this.GetValue(TitleProperty);
        set
        {
            // Ordinal comparison means titles differing only in case count as changes and are
            // stored.
            if (string.Equals(this.Title, value, StringComparison.Ordinal))
            {
                return;
            }

            this.SetValue(TitleProperty, value);
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Gets or sets the content.
    /// </summary>
    /// <value>The content.</value>
    public ContentView Content
    {
        // Content is a single view instance. It is reused every time this tab is shown, so its
        // state persists across switches.
        get => (ContentView)this.GetValue(ContentProperty);
        set
        {
            if (Equals(this.Content, value))
            {
                return;
            }

            this.SetValue(ContentProperty, value);
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Gets or sets the type of the view model.
    /// </summary>
    /// <value>The type of the view model.</value>
    public Type ViewModel
    {
        // This must be a type the container can resolve to a SubTabViewModel. Otherwise the cast
        // in PgTabControl yields null and building the tabs fails.
        get => (Type)this.GetValue(ViewModelProperty);
        set
        {
            if (this.ViewModel == value)
            {
                return;
            }

            this.SetValue(ViewModelProperty, value);
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Gets or sets the deep link identifier.
    /// </summary>
    /// <value>The deep link identifier.</value>
    public string DeepLinkId
    {
        // This is the key that links a tab to deep links, selection events and TabChanged ids. It
        // should be unique among the configured tabs, because lookups take the first match.
        get => (string)this.GetValue(DeepLinkIdProperty);
        set
        {
            if (string.Equals(this.DeepLinkId, value, StringComparison.Ordinal))
            {
                return;
            }

            this.SetValue(DeepLinkIdProperty, value);
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Sets the view model instance.
    /// </summary>
    /// <param name="vm">The vm.</param>
    public void SetViewModelInstance(ViewModelBase vm)
    {
        // This is set by PgTabControl only when the tab's feature switch is on. Tabs that are
        // switched off keep whatever was stored before, or null.
        this.viewModelInstance = vm;
    }

    /// <summary>
    /// Gets the view model instance.
    /// </summary>
    /// <returns>ViewModelBase.</returns>
    public ViewModelBase GetViewModelInstance()
    {
        return this.viewModelInstance;
    }
}
