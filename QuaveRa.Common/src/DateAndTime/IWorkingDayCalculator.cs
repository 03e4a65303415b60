/*
 * Adds or subtracts working days from a date, and tests whether dates are public holidays or
 * working days.
 */
namespace QuaveRa.Common.DateAndTime
{
    using NodaTime;

    public interface IWorkingDayCalculator
    {
        LocalDate AddWorkDays(LocalDate originalDate, int workDays);
        LocalDate MinusWorkDays(LocalDate originalDate, int workDays);
        bool IsPublicHoliday(LocalDate originalDate);
        bool IsWorkingDay(LocalDate date);
    }
}
