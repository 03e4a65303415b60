/*
 * Reduces a URI host to its last two dot-separated labels, so "a.b.c" gives "b.c"; a host with no
 * dot is returned whole.
 */
using System;
using System.Linq;

namespace QuaveRa.App.Member.Shared.Extensions
{
    public static class UriExtensions
    {
        public static string GetDomain(this Uri uri)
        {
            if (!uri.Host.Contains("."))
            {
                return uri.Host;
            }

            var parts = uri.Host.Split('.').ToList();
            parts.Reverse();

            return $"{parts[1]}.{parts[0]}";
        }
    }
}
