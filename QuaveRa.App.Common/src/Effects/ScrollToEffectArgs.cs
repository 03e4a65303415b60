/*
 * A plain data holder for a scroll target: an item plus its item index and group index.
 */
namespace QuaveRa.App.Common.Effects
{
    public class ScrollToEffectArgs
    {
        public object TargetListItem { get; set; }
        public int TargetListItemIndex { get; set; }
        public int TargetGroupIndex { get; set; }
    }
}
