// Stand-in for FFImageLoading.Forms.CachedImage: the Xamarin.Forms image element the XAML binds to.
using System;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    /// <summary>No platform renderer: the element holds Source (from Image) and how long its download stays cached.</summary>
    public class CachedImage : Image
    {
        public static readonly BindableProperty CacheDurationProperty =
            BindableProperty.Create(nameof(CacheDuration), typeof(TimeSpan?), typeof(CachedImage), null);

        public TimeSpan? CacheDuration
        {
            get => (TimeSpan?)GetValue(CacheDurationProperty);
            set => SetValue(CacheDurationProperty, value);
        }
    }
}
