// Stand-in for ConfigCat's evaluation result: the value, and why it is what it is.
using System;

namespace ConfigCat.Client
{
    public class EvaluationDetails<T>
    {
        public T Value { get; set; }

        /// <summary>True when the caller's default was given because the flag could not be read.</summary>
        public bool IsDefaultValue { get; set; }

        public string ErrorMessage { get; set; }

        public Exception ErrorException { get; set; }

        /// <summary>The targeting rule that gave the value; null, as the flags read from the cache are plain values without rules.</summary>
        public TargetingRule MatchedEvaluationRule { get; set; }
    }

    public class TargetingRule
    {
        public object Value { get; set; }

        public string VariationId { get; set; }

        public string ComparisonAttribute { get; set; }
    }
}
