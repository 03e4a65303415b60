/*
 * Pairs a Day and a Time string with value equality on both, so equal pairs match in sets and
 * dictionaries.
 */
namespace QuaveRa.App.Member.Shared.Builders.AccessHours
{
    public sealed class AccessTime
    {
        public string Day { get; set; }

        public string Time { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as AccessTime;
            return Equals(other);
        }

        private bool Equals(AccessTime other)
        {
            return other != null && Day == other.Day && Time == other.Time;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying by 397 spreads Day's hash before the XOR, and a null part counts as
                // 0.
                return ((Day != null ? Day.GetHashCode() : 0) * 397) ^ (Time != null ? Time.GetHashCode() : 0);
            }
        }
    }
}
