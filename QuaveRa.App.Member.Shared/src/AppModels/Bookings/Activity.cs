/*
 * Holds the descriptive data of a bookable activity: name, description, type, category name and a
 * calorie count, with no behaviour.
 */
using System;
using NodaTime;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.AppModels.Gyms;

namespace QuaveRa.App.Member.Shared.AppModels.Bookings
{
    public class Activity
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public ActivityType Type { get; set; }

        public string CategoryName { get; set; }

        public int Calories { get; set; }
    }
}
