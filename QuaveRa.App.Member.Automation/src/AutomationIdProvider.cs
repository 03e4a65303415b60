/*
 * Supplies fixed identifier strings through static, read-only properties, read as
 * AutomationIdProvider.Name, with no shared state and no required order of calls. Most properties
 * return their own name via nameof, so the string and the identifier always match. A few return
 * spaced, human-readable text instead.
 */
namespace QuaveRa.App.Member.Automation.Providers
{
    public class AutomationIdProvider
    {
        /// <summary>
        /// Sets no state. Every value below is static, and C# does not allow reading static
        /// properties through an instance, so creating one gives no access to these strings.
        /// </summary>
        public AutomationIdProvider()
        {
        }

        /// <summary>
        /// nameof is resolved at compile time, so Account returns exactly "Account". Renaming any
        /// nameof-backed property also changes the string it returns, and anything that matches on
        /// the old text must change with it.
        /// </summary>
        public static string Account => nameof(Account);
        public static string Activity => nameof(Activity);
        public static string BillingInformation => nameof(BillingInformation);
        public static string BillingSection => nameof(BillingSection);
        public static string Blog => nameof(Blog);
        public static string Bookings => nameof(Bookings);
        public static string BringABuddy => nameof(BringABuddy);
        public static string ActivityVideoFilterFAB => nameof(ActivityVideoFilterFAB);
        public static string Classes => nameof(Classes);
        public static string DeveloperMenu => nameof(DeveloperMenu);
        public static string EquipmentGuidesCategoryPage => nameof(EquipmentGuidesCategoryPage);
        public static string EquipmentGuidesCategoryPageMachines => nameof(EquipmentGuidesCategoryPageMachines);
        public static string Feedback => nameof(Feedback);
        /// <summary>
        /// Unlike the nameof properties, this returns literal text with a space, "Freeze
        /// Membership", so renaming the property leaves the value unchanged. The same holds for
        /// NavigateToChangeHomeGym, NavigateToGymListPage and UnfreezeButton.
        /// </summary>
        public static string FreezeButton => "Freeze Membership";
        public static string Gyms => nameof(Gyms);
        public static string HelpCentre => nameof(HelpCentre);
        public static string Home => nameof(Home);
        public static string HomeGymSection => nameof(HomeGymSection);
        public static string Inbox => nameof(Inbox);
        public static string KeyFob => nameof(KeyFob);
        public static string LegacyLiveChat => nameof(LegacyLiveChat);
        public static string LiveChat => nameof(LiveChat);
        public static string LogOut => nameof(LogOut);
        public static string MemberBenefits => nameof(MemberBenefits);
        public static string Membership => nameof(Membership);
        public static string MembershipCurrentStatus => nameof(MembershipCurrentStatus);
        public static string MembershipEndDate => nameof(MembershipEndDate);
        public static string MembershipStartDate => nameof(MembershipStartDate);
        public static string MembershipType => nameof(MembershipType);
        public static string MultiGymSection => nameof(MultiGymSection);
        /// <summary>
        /// The value is the wording "Change Home Gym", not the property name, so searching for the
        /// property name will not find the text.
        /// </summary>
        public static string NavigateToChangeHomeGym => "Change Home Gym";
        public static string NavigateToGymListPage => "View Gyms";
        public static string OffPeakHoursSection => nameof(OffPeakHoursSection);
        public static string OnlineShop => nameof(OnlineShop);
        public static string PersonalTrainingPromoBenefitItem => nameof(PersonalTrainingPromoBenefitItem);
        public static string PersonalTrainingPromoBenefitIconView => nameof(PersonalTrainingPromoBenefitIconView);
        public static string PersonalTrainingPromoBenefitTitleLabel => nameof(PersonalTrainingPromoBenefitTitleLabel);
        public static string PersonalTrainingPromoBenefitDescriptionLabel => nameof(PersonalTrainingPromoBenefitDescriptionLabel);
        public static string QrCodeFAB => nameof(QrCodeFAB);
        public static string Settings => nameof(Settings);
        public static string StartDate => nameof(StartDate);
        public static string Training => nameof(Training);
        /// <summary>
        /// Pairs with FreezeButton. The two literal values differ only by the "Un" prefix, so a
        /// match on "Freeze Membership" as a substring would also hit this one.
        /// </summary>
        public static string UnfreezeButton => "Unfreeze Membership";
        public static string WeekDays => nameof(WeekDays);
        public static string Weekends => nameof(Weekends);
        public static string WhatsApp => nameof(WhatsApp);
        public static string Workouts => nameof(Workouts);
        public static string YourGymMembership => nameof(YourGymMembership);
        public static string YourProfile => nameof(YourProfile);
    }
}
