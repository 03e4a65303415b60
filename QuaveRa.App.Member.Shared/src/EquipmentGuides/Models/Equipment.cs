/*
 * A list of equipment categories forming a whole equipment guide. The second constructor copies
 * the given categories into the list.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace QuaveRa.App.Member.Shared.EquipmentGuides.Models
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class Equipment : List<EquipmentCategory>
    {
        public Equipment()
        {
        }

        public Equipment(IEnumerable<EquipmentCategory> categories)
            : base(categories)
        {
        }
    }
}
