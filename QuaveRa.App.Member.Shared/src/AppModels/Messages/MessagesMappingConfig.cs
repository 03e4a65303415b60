/*
 * Maps message contracts to app messages, renaming the contract's Message to Text and MessageId to
 * Id.
 */
using AutoMapper.Configuration;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.AppModels.Messages
{
    public class MessagesMappingConfig : MapperConfigurationExpression
    {
        public MessagesMappingConfig()
        {
            // Level is nullable in the contract; a null becomes the enum default, the member with
            // value zero, in all three maps.
            CreateMap<MessageData, Message>()
                .ForMember(a => a.Text, b => b.MapFrom(c => c.Message))
                .ForMember(a => a.Level, b => b.MapFrom(c => c.Level ?? default));

            CreateMap<MessageIdData, MessageId>()
                .ForMember(a => a.Id, b => b.MapFrom(c => c.MessageId))
                .ForMember(a => a.Level, b => b.MapFrom(c => c.Level ?? default));

            // Url is mapped explicitly though the names match; Text and Level follow the same
            // rules as in the Message map.
            CreateMap<UrlMessageData, UrlMessage>()
                .ForMember(a => a.Url, b => b.MapFrom(c => c.Url))
                .ForMember(a => a.Text, b => b.MapFrom(c => c.Message))
                .ForMember(a => a.Level, b => b.MapFrom(c => c.Level ?? default));
        }
    }
}
