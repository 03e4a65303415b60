/*
 * Finds which compiled .resources set, and in which assembly, holds the strings for a translation
 * category. It scans the manifest resource names of this assembly and the one holding PgLinkText
 * once, strips the extension to get each base name, and then matches a category against the end of
 * those names.
 */
using System.Linq;
using QuaveRa.App.Common.Providers;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Reflection;
using QuaveRa.App.Member.Shared.Brand.Resources.Text;

namespace QuaveRa.App.Member.Shared.Corporate.Culture.Providers
{
    public class TranslationResourceInformationProvider : ITranslationResourceInformationProvider
    {
        private const string ResourceExtension = ".resources";
        /// <summary>
        /// Filled on first access through ResourceNamespaces and reused afterwards.
        /// </summary>
        private List<ResourceNamespace> _resourceNamespaces;

        private readonly Dictionary<string, ResourceNamespace> _categoryNamespaces = new Dictionary<string, ResourceNamespace>();

        private List<ResourceNamespace> ResourceNamespaces
        {
            get
            {
                if (_resourceNamespaces == null)
                {
                    _resourceNamespaces = GetResourceAssemblies.SelectMany(a =>
                        a.GetManifestResourceNames()
                            .Where(n => n.EndsWith(ResourceExtension))
                            .Select(n => new ResourceNamespace
                            {
                                Assembly = a,
                                Namespace = RemoveEnding(n)
                            })).ToList();
                }

                return _resourceNamespaces;
            }
        }

        private Assembly[] GetResourceAssemblies =>
            new []
            {
                typeof(TranslationResourceInformationProvider).GetTypeInfo().Assembly, 
                typeof(PgLinkText).Assembly, 
            };
        

        /// <summary>
        /// The leading dot makes the match cover a whole name segment, so category Home matches a
        /// base name ending in .Home but not one ending in .MyHome.
        /// </summary>
        public ResourceNamespace GetResourceNamespace(string category) => GetResourceNamespaceInternal("." + category);

        [SuppressMessage("ReSharper", "ImplicitlyCapturedClosure")]
        private ResourceNamespace GetResourceNamespaceInternal(string category) =>
            ResourceNamespaces.Find(t => t.Namespace.EndsWith(category, StringComparison.InvariantCultureIgnoreCase));

        /// <summary>
        /// Relies on the name ending in .resources, which the filter ensures; X.Home.resources
        /// becomes X.Home.
        /// </summary>
        internal static string RemoveEnding(string s) => s.Substring(0, s.Length - ResourceExtension.Length);
    }
}
