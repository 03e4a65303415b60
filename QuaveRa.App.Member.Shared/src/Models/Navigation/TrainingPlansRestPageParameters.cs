/*
 * Carries a rest period in seconds and the button label.
 */
namespace QuaveRa.App.Member.Shared.Models.Navigation
{
    public class TrainingPlansRestPageParameters
    {
        public int DurationSecs { get; set; }
        public string ButtonText { get; set; }
    }
}
