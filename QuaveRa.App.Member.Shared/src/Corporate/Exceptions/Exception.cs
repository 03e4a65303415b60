/*
 * Defines the two exceptions the corporate factories throw, each with a fixed message: one for an
 * unknown brand identifier in Brand or Group, and one for a group whose brand and group culture
 * lists are both missing or empty.
 */
using System;

namespace QuaveRa.App.Member.Shared.Corporate.Exceptions
{
    [Serializable]
    public class BrandUndefinedException : Exception
    {
        public const string MESSAGE = "The brand identifier has not been defined";

        public BrandUndefinedException() : base(message: MESSAGE) {}
    }

    [Serializable]
    public class SupportedCulturesMissingException : Exception
    {
        public const string MESSAGE = "Supported cultures are missing for this Group or Brand";

        public SupportedCulturesMissingException() : base(message: MESSAGE) {}
    }
}
