using QuaveRa.App.Common.Attributes;

namespace QuaveRa.App.Member.Shared.Text
{
    /// <summary>
    /// Texts of the unfreeze dialogs; the view models fill them from the UnfreezeTileText category.
    /// </summary>
    public sealed class UnfreezeMembershipDialogText
    {
        [ResourceString] public string UnfreezeMembershipTitle { get; set; }
        /// <summary>
        /// {0} is the next billing date.
        /// </summary>
        [ResourceString] public string UnfreezeMembershipMessageFormat { get; set; }
        [ResourceString] public string UnfreezeMembershipShortMessage { get; set; }
        [ResourceString] public string RemoveFreeze { get; set; }
        [ResourceString] public string RemoveFreezeMessage { get; set; }
        [ResourceString] public string CannotUnfreezeTitle { get; set; }
        [ResourceString] public string CannotUnfreezeTooSoonMessage { get; set; }
        [ResourceString] public string CannotUnfreezeGenericMessage { get; set; }
        [ResourceString] public string UnfreezeUnconfirmedMessage { get; set; }
        [ResourceString] public string Confirm { get; set; }
        [ResourceString] public string Cancel { get; set; }
        [ResourceString] public string Done { get; set; }
    }
}
