/*
 * Passes when CompareTo of the value against Criteria returns -1. A null value fails.
 */
using System;

namespace QuaveRa.App.Member.Shared.Validation.Rules
{
    public class IsLessThanRule<T> : IValidationRule<T> where T : IComparable
    {
        public string ValidationMessage { get; set; }

        public T Criteria { get; set; }

        public bool Check(T value)
        {
            if (value == null)
            {
                return false;
            }

            // E.g. 2 against Criteria 3 gives -1 and passes, while equal values give 0 and fail.
            return value.CompareTo(Criteria) == -1;
        }
    }
}
