/*
 * Declares an empty class with no members or behavior.
 */
namespace QuaveRa.App.Member.Contracts.Clients
{
    public class TrainingClient
    {
    }
}
