/*
 * One machine within a category, with its name, image and video link.
 */
using JetBrains.Annotations;

namespace QuaveRa.App.Member.Shared.EquipmentGuides.Models
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class EquipmentMachine
    {
        [UsedImplicitly]
        public string DisplayName { get; set; }

        [UsedImplicitly]
        public string PrimaryImageUrl { get; set; }

        [UsedImplicitly]
        public string VideoUrl { get; set; }

        /// <summary>
        /// For example, Rower gives EquipmentMachine-Rower.
        /// </summary>
        public string TrackingId => $"EquipmentMachine-{DisplayName}";
    }
}
