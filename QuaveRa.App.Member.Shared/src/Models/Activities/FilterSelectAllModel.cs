/*
 * Adds no members; only its type sets it apart from FilterSelectionModel.
 */
namespace QuaveRa.App.Member.Shared.Models.Activities
{
    public class FilterSelectAllModel : FilterSelectionModel
    {
    }
}
