/*
 * Defines the app-side model of a personal training promotion as a tile plus a detail page. The
 * page groups benefits, member stories and packages, each under its own header. The AutoMapper
 * maps from the gateway types fill these instances. Member stories derive tracking and automation
 * identifiers from their Order, so repeated UI elements can be told apart.
 */
namespace QuaveRa.App.Member.Shared.PersonalTraining.Models
{
    using System.Collections.Generic;

    public class PersonalTrainingOffering
    {
        /// <summary>
        /// The tile and the page start as empty instances, so a new offering never has a null
        /// section.
        /// </summary>
        public PersonalTrainingPromoTileContent TrainerTile { get; set; } = new PersonalTrainingPromoTileContent();

        public PersonalTrainingPromoPageContent TrainerPage { get; set; } = new PersonalTrainingPromoPageContent();
    }

    public class PersonalTrainingOfferingBenefits
    {
        public string Header { get; set; }

        /// <summary>
        /// Benefits starts as an empty list, unlike MemberStories and Packages below, which stay
        /// null until they are assigned.
        /// </summary>
        public List<PersonalTrainingPromoBenefit> Benefits { get; set; } = new List<PersonalTrainingPromoBenefit>();
    }

    public class PersonalTrainingOfferingMemberStory
    {
        public string Header { get; set; }

        public List<PersonalTrainingPromoMemberStory> MemberStories { get; set; }
    }

    public class PersonalTrainingOfferingPackage
    {
        public string Header { get; set; }

        public List<PersonalTrainingPromoPackage> Packages { get; set; }
    }

    public class PersonalTrainingPromoBenefit
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public string FeatureImageUrl { get; set; }
    }

    public class PersonalTrainingPromoMemberStory
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public string AuthorMeta { get; set; }

        public string VideoThumbnailImageUrl { get; set; }

        public string VideoUrl { get; set; }

        /// <summary>
        /// Position of the story; it prefixes every identifier below, so two stories with the same
        /// Order get the same automation identifiers.
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Combines Order and Title. For example, Order 2 and Title "Getting started" give
        /// "2_Getting started_MemberStoryClicked".
        /// </summary>
        public string TrackingId => $"{Order}_{Title}_MemberStoryClicked";

        /// <summary>
        /// Automation ids use only Order, not Title, so they stay fixed when the story text
        /// changes.
        /// </summary>
        public string ItemGroupAutomationId => $"{Order}_PG_MemberStoryItemGroup";

        public string TitleLabelAutomationId => $"{Order}_PG_MemberStoryTitleLabel";

        public string DescriptionLabelAutomationId => $"{Order}_PG_MemberStoryDescriptionLabel";

        public string AuthorMetaLabelAutomationId => $"{Order}_PG_MemberStoryAuthorMetaLabel";

        public string VideoThumbnailImageViewAutomationId => $"{Order}_PG_MemberStoryVideoThumbnailImageView";
    }

    public class PersonalTrainingPromoOfferingAttribute
    {
        public string Text { get; set; }

        public string ImageUrl { get; set; }
    }

    public class PersonalTrainingPromoPackage
    {
        public string Heading { get; set; }

        public string Description { get; set; }

        public string Tag { get; set; }

        public List<PersonalTrainingPromoOfferingAttribute> Attributes { get; set; }
    }

    public class PersonalTrainingPromoPageContent
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public string FeatureImageUrl { get; set; }

        /// <summary>
        /// All three page sections start non-null, though the lists inside the stories and packages
        /// sections do not.
        /// </summary>
        public PersonalTrainingOfferingBenefits TrainerBenefits { get; set; } = new PersonalTrainingOfferingBenefits();

        public PersonalTrainingOfferingMemberStory MemberStories { get; set; } = new PersonalTrainingOfferingMemberStory();

        public PersonalTrainingOfferingPackage Packages { get; set; } = new PersonalTrainingOfferingPackage();
    }

    public class PersonalTrainingPromoTileContent
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public string FeatureImageUrl { get; set; }
    }
}
