/*
 * A routing effect that resolves by name to the platform effect registered as
 * QuaveRa.GroupedListViewScrollToEffect. It is paired with an attached ScrollToEffectArgs
 * property, which can be placed on any bindable object to carry scroll-target data.
 */
using Xamarin.Forms;

//
// Artificial property used to call functionality on Grouped List View - such 
// as scroll effect
//
namespace QuaveRa.App.Common.Effects
{
    public class GroupedListViewScrollToEffect : RoutingEffect
    {
        public static readonly BindableProperty ScrollToEffectArgsProperty =
           BindableProperty.CreateAttached("ScrollToEffectArgs",
               typeof(ScrollToEffectArgs), typeof(GroupedListViewScrollToEffect), null,
               BindingMode.OneWay);
        
        public static ScrollToEffectArgs GetScrollToEffectArgs(BindableObject view)
        {
           // The as cast yields null when the property is unset or holds a value of another type.
           return view.GetValue(ScrollToEffectArgsProperty) as ScrollToEffectArgs;
        }

        public static void SetScrollToEffectArgs(BindableObject view, object scrollToEffectArgs)
        {
            view.SetValue(ScrollToEffectArgsProperty, scrollToEffectArgs);
        }

        public GroupedListViewScrollToEffect() : base($"{nameof(QuaveRa)}.{nameof(GroupedListViewScrollToEffect)}")
        {
        }
    }
}
