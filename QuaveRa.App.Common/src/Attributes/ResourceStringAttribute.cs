/*
 * Attribute for properties or fields, not inherited, carrying Key, Category, Upper, Voice and
 * Length; the first four match the key, category, forceUpper and voice parameters of
 * ITranslationService.GetTranslation.
 */
using System;

namespace QuaveRa.App.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = false)]
    public class ResourceStringAttribute : Attribute
    {
        public string Key { get; set; }

        public string Category { get; set; }

        public bool Upper { get; set; }

        public bool Voice { get; set; }

        public int Length { get; set; }
    }
}
