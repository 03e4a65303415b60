/*
 * Validity flag, with a validate call and explicit invalidation that carries an error.
 */
namespace QuaveRa.App.Member.Shared.Validation
{
    public interface IValidity
    {
        bool IsValid { get; set; }

        bool Validate();

        void Invalidate(string error);
    }
}
