/*
 * Three list filter modes; Default is zero, the enum's default value.
 */
namespace QuaveRa.App.Member.Shared.Enums
{
    public enum ListFilterType
    {
        Default,
        Any,
        None
    }
}
