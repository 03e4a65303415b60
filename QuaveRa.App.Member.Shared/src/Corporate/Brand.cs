/*
 * Builds the regional brands from an identifier and rewrites culture codes through each brand's
 * override list. Create maps one of the four lowercase identifier constants to a fully populated
 * Brand and throws BrandUndefinedException for anything else. Group.Create calls it when building
 * a group. OverrideCulture then walks the brand's CultureOverrides in order and returns the first
 * override's result, or the input unchanged.
 */
using System.Collections.Immutable;
using QuaveRa.App.Member.Shared.Corporate.Culture.DataModels;
using QuaveRa.App.Member.Shared.Corporate.Exceptions;
using QuaveRa.App.Member.Shared.Helpers.Util.Collections;

namespace QuaveRa.App.Member.Shared.Corporate;

/// <summary>
/// A regional brand; two identifiers can share one display Name, as PGSA and PGUAE both use
/// QUAVERA.
/// </summary>
public sealed record Brand
{
    public const string PGUK = "pguk";
    public const string PFUS = "pfus";
    public const string PGSA = "pgsa";
    public const string PGUAE = "pguae";

    public const string QUAVERA = "QuaveRa";
    public const string CYNORO = "Northfield Athletics";

    public string Identifier { get; init; } = PGUK;

    public string Name { get; init; } = QUAVERA;

    /// <summary>
    /// Create never sets this, so it stays null for every brand built here, and
    /// Group.GetSupportedCultures falls back to the group's own list.
    /// </summary>
    public ImmutableValueArray<string>? SupportedCultures { get; init; } = null;

    public ImmutableValueArray<CultureOverride> CultureOverrides { get; init; } = ImmutableArray<CultureOverride>.Empty.ToImmutableValueArray();

    internal Brand() {}

    internal static Brand Create(string brandIdentifier)
    {
        // The match is ordinal and case-sensitive, so "PGUK" or "pguk " throws. PGSA and PGUAE
        // differ only in the identifier and in which regional Arabic culture their single override
        // pairs with the neutral "ar" culture.
        return brandIdentifier switch
        {
            PGUK => new Brand
            {
                Identifier = PGUK,
                Name = QUAVERA,
                CultureOverrides = ImmutableArray<CultureOverride>.Empty.ToImmutableValueArray()
            },
            PFUS => new Brand
            {
                Identifier = PFUS,
                Name = CYNORO,
                CultureOverrides = ImmutableArray<CultureOverride>.Empty.ToImmutableValueArray()
            },
            PGSA => new Brand
            {
                Identifier = PGSA,
                Name = QUAVERA,
                CultureOverrides = new[]
                {
                    new CultureOverride(
                        ReferenceCulture: new System.Globalization.CultureInfo("ar"),
                        OverrideCulture: new System.Globalization.CultureInfo("ar-SA"))
                }.ToImmutableValueArray()
            },
            PGUAE => new Brand
            {
                Identifier = PGUAE,
                Name = QUAVERA,
                CultureOverrides = new[]
                {
                    new CultureOverride(
                        ReferenceCulture: new System.Globalization.CultureInfo("ar"),
                        OverrideCulture: new System.Globalization.CultureInfo("ar-AE"))
                }.ToImmutableValueArray()
            },
            _ => throw new BrandUndefinedException()
        };
    }

    /// <summary>
    /// The first override whose TryOverride succeeds supplies the result, so earlier entries win
    /// when two would match. PGUK and PFUS have no overrides, so they return the input as given.
    /// </summary>
    internal string OverrideCulture(string cultureCode)
    {
        foreach (var @override in CultureOverrides.Items)
        {
            if (@override.TryOverride(cultureCode, out var culture))
            {
                return culture;
            }
        }

        return cultureCode;
    }
    
}
