/*
 * Holds two settable labels, Call and Email.
 */
namespace QuaveRa.App.Member.Contracts.Text
{
    public interface IBrowserAddViewRuleText
    {
        string Call { get; set; }

        string Email { get; set; }
    }
}
