/*
 * Registers AutoMapper maps from the training gateway's offering and trainer profile types to the
 * app's personal training models, so one configuration converts both promo content and trainer
 * profiles. No map adds custom member rules, so each one relies on AutoMapper's default matching
 * of members by name.
 */
namespace QuaveRa.App.Member.Shared.PersonalTraining.Models
{
    using AutoMapper.Configuration;
    using QuaveRa.Training.Api.Gateway;

    public class PersonalTrainingMappingConfig : MapperConfigurationExpression
    {
        public PersonalTrainingMappingConfig()
        {
            CreateMap<OfferingTile, PersonalTrainingPromoTileContent>();
            CreateMap<OfferingPage, PersonalTrainingPromoPageContent>();
            CreateMap<OfferingMemberStory, PersonalTrainingPromoMemberStory>();
            CreateMap<OfferingBenefit, PersonalTrainingPromoBenefit>();
            CreateMap<OfferingPackage, PersonalTrainingPromoPackage>();
            CreateMap<OfferingAttribute, PersonalTrainingPromoOfferingAttribute>();
            CreateMap<OfferingBenefitsData, PersonalTrainingOfferingBenefits>();
            CreateMap<OfferingMemberStoryData, PersonalTrainingOfferingMemberStory>();
            CreateMap<OfferingPackageData, PersonalTrainingOfferingPackage>();
            // Offering is the root map, and its nested tile and page members can use the maps
            // registered above.
            CreateMap<Offering, PersonalTrainingOffering>();
            CreateMap<PersonalTrainerProfileData, PersonalTrainingTrainerProfileData>();
        }
    }
}
