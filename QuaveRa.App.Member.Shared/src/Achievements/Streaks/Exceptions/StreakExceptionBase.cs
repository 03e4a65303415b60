/*
 * Shared base for streak exceptions; its protected constructor lets only subclasses create
 * instances.
 */
using System;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Exceptions
{
    public class StreakExceptionBase : Exception
    {
        protected StreakExceptionBase(string message) : base(message) {}
    }
}
