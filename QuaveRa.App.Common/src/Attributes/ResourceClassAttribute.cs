/*
 * Attribute allowed on classes only and not inherited by subclasses; it carries a category string
 * and two flags, AutoProperty and AutoField.
 */
using System;

namespace QuaveRa.App.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class ResourceClassAttribute : Attribute
    {
        public string Category { get; set; }

        public bool AutoProperty { get; set; }

        public bool AutoField { get; set; }
    }
}
