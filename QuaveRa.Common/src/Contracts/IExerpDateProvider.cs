/*
 * Provides two fixed DateTime values, named a minimum and a null date.
 */
namespace QuaveRa.Common.Contracts
{
    using System;

    public interface IExerpDateProvider
    {
        DateTime GetExerpMinValue();
        DateTime GetExerpNullDateValue();
    }
}
