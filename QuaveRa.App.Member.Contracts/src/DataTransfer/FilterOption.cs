/*
 * Pairs a numeric id with a display name for one filter choice.
 */
namespace QuaveRa.App.Member.Contracts.DataTransfer
{
    public class FilterOption
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
