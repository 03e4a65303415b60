/*
 * Ties a regional brand to a group identifier and a list of supported cultures, built through the
 * static factories. Create switches on the same lowercase brand constants as Brand.Create, so both
 * need a new case when a brand is added. GroupIdentifierFor must also agree with the Identifier
 * each Create arm sets. GetSupportedCultures prefers the brand's list over the group's, and
 * BrandOverrideCulture hands culture codes to the brand's override list.
 */
using System.Collections.Immutable;
using System.Linq;
using QuaveRa.App.Member.Shared.Corporate.Exceptions;
using QuaveRa.App.Member.Shared.Helpers.Util.Collections;

namespace QuaveRa.App.Member.Shared.Corporate;

/// <summary>
/// Group is a business entity encapsulating a <see cref="Brand"/>
/// </summary>
public sealed record Group
{ 
    public const string UK = "uk";
    public const string USA = "usa";
    public const string ME = "me";

    /// <summary>
    /// Null only before initialisation; every Create arm assigns it.
    /// </summary>
    public Brand Brand { get; init; } = null!;

    public string Identifier { get; init; } = UK;

    public ImmutableValueArray<string> SupportedCultures { get; init; } = ImmutableArray<string>.Empty.ToImmutableValueArray();

    private Group()
    {
    }

    public static Group CreatePGUK() => Create(Brand.PGUK);

    public static Group CreatePFUS() => Create(Brand.PFUS);

    public static Group CreatePGSA() => Create(Brand.PGSA);

    public static Group CreatePGUAE() => Create(Brand.PGUAE);

    /// <summary>
    /// For example, Create("pguae") yields Identifier ME, a Brand with identifier pguae, and the
    /// cultures en-GB, ar-SA and ar-AE, the same list as pgsa. Unknown or differently cased input
    /// throws BrandUndefinedException.
    /// </summary>
    public static Group Create(string brandIdentifier) =>
        brandIdentifier switch
        {
            Brand.PGUK => new Group
            {
                Identifier = UK,
                Brand = Brand.Create(brandIdentifier),
                SupportedCultures = new[]
                {
                    "en-GB",
                }.ToImmutableValueArray()
            },
            Brand.PFUS => new Group
            {
                Identifier = USA,
                Brand = Brand.Create(brandIdentifier),
                SupportedCultures = new[]
                {
                    "en-US",
                }.ToImmutableValueArray()
            },
            Brand.PGSA => new Group
            {
                Identifier = ME,
                Brand = Brand.Create(brandIdentifier),
                SupportedCultures = new[]
                { 
                    "en-GB",
                    "ar-SA",
                    "ar-AE"
                }.ToImmutableValueArray()
            },
            Brand.PGUAE => new Group
            {
                Identifier = ME,
                Brand = Brand.Create(brandIdentifier),
                SupportedCultures = new[]
                { 
                    "en-GB",
                    "ar-SA",
                    "ar-AE"
                }.ToImmutableValueArray()
            },
            _ => throw new BrandUndefinedException()
        };

    public static string GroupIdentifierFor(string brandIdentifier) =>
        brandIdentifier switch
        {
            Brand.PGUK => UK,
            Brand.PFUS => USA,
            Brand.PGSA => ME,
            Brand.PGUAE => ME,
            _ => throw new BrandUndefinedException()
        };

    /// <summary>
    /// Because Brand.Create leaves SupportedCultures null, groups built by Create return their own
    /// list. The exception is reached only when both lists are null or empty.
    /// </summary>
    public ImmutableArray<string> GetSupportedCultures() =>
        Brand.SupportedCultures is {} && Brand.SupportedCultures.Items.Any() ? Brand.SupportedCultures.Items :
            SupportedCultures is { } && SupportedCultures.Items.Any() ? SupportedCultures.Items :
            throw new SupportedCulturesMissingException();

    public string BrandOverrideCulture(string cultureCode) =>
        Brand.OverrideCulture(cultureCode);
}
