/*
 * Names one privilege and the privilege set it belongs to.
 */
namespace QuaveRa.App.Member.Shared.AppModels.Member
{
    public sealed class Privilege
    {
        public string PrivilegeSetName { get; set; }

        public string PrivilegeName { get; set; }
    }
}
