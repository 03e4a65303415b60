/*
 * Configures AutoMapper maps from the training gateway's equipment types to the app models.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Gateway = QuaveRa.Training.Api.Gateway;

namespace QuaveRa.App.Member.Shared.EquipmentGuides.Models
{
    public class EquipmentGuidesMappingConfig : MapperConfigurationExpression
    {
        public EquipmentGuidesMappingConfig()
        {
            // Title and Image have different names from DisplayName and PrimaryImageUrl, so they
            // are mapped explicitly.
            CreateMap<Gateway.EquipmentCategory, EquipmentCategory>()
               .ForMember(cat => cat.Title, opt => opt.MapFrom(from => from.DisplayName))
               .ForMember(cat => cat.Image, opt => opt.MapFrom(from => from.PrimaryImageUrl));

            // This map lets a category's Machines be converted element by element.
            CreateMap<Gateway.EquipmentMachine, EquipmentMachine>();
        }
    }
}
