/*
 * One equipment category as shown in the app, with its text, image and machines.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace QuaveRa.App.Member.Shared.EquipmentGuides.Models
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class EquipmentCategory
    {
        [UsedImplicitly]
        public string Description { get; set; }

        [UsedImplicitly]
        public string Title { get; set; }

        [UsedImplicitly]
        public IList<EquipmentMachine> Machines { get; set; }

        [UsedImplicitly]
        public string Image { get; set; }

        /// <summary>
        /// For example, a title of Cardio gives EquipmentCategory-Cardio, and a null title gives
        /// EquipmentCategory-.
        /// </summary>
        public string TrackingId => $"EquipmentCategory-{Title}";
    }
}
