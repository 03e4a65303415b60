/*
 * Registers AutoMapper maps from the API's gym session contracts to the app models. Contract
 * durations arrive as minute counts and become NodaTime Durations. Members the app computes
 * itself, or leaves unset, are ignored so configuration validation does not demand a source for
 * them.
 */
using AutoMapper.Configuration;
using NodaTime;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.Extensions;

namespace QuaveRa.App.Member.Shared.AppModels.GymSessions
{
    public sealed class GymSessionsMappingConfig : MapperConfigurationExpression
    {
        public GymSessionsMappingConfig()
        {
            // AverageDuration and TotalActivitiesWithoutGymSlots are read-only values computed
            // from Visits and Activities, so they have no source to map.
            CreateMap<MemberGymSessionsData, MemberGymSessions>()
                .ForMember(a => a.AverageDuration, b => b.Ignore())
                .ForMember(a => a.TotalActivitiesWithoutGymSlots, b => b.Ignore());

            // EndTime is skipped; a contract Duration of 45 becomes Duration.FromMinutes(45), that
            // is 45 minutes.
            CreateMap<GymVisitSessionData, GymVisitSession>()
                .ForMember(a => a.EndTime, b => b.Ignore())
                .ForMember(a => a.Duration, b => b.MapFrom(c => Duration.FromMinutes(c.Duration)));

            CreateMap<GymActivitySessionData, GymActivitySession>()
                .ForMember(a => a.EndTime, b => b.Ignore())
                .ForMember(a => a.Duration, b => b.MapFrom(c => Duration.FromMinutes(c.Duration)));

            CreateMap<GymSessionsSummaryData, GymSessionsSummary>();

            CreateMap<SessionsSummaryData, SessionsSummary>()
                .ForMember(a => a.Duration, b => b.MapFrom(c => Duration.FromMinutes(c.Duration)));

            // LastRefreshed goes through the ToLocalDateTime extension to fit the LocalDateTime
            // property.
            CreateMap<PeopleInGymData, PeopleInGym>()
                .ForMember(a => a.LastRefreshed, b => b.MapFrom(c => c.LastRefreshed.ToLocalDateTime()));

            CreateMap<GymWeeklySessionData, GymWeeklySession>();

            CreateMap<GymDailySessionsData, GymDailySessions>();
        }
    }
}
