namespace QuaveRa.App.Member.Shared.Developer.Diagnostics
{
    /// <summary>
    /// Names of the bindable properties of HeadersTestPageViewModel, raised in their setters.
    /// </summary>
    internal static class PropertyNames
    {
        public const string CultureIdentifiedByCapi = nameof(HeadersTestPageViewModel.CultureIdentifiedByCapi);
        public const string BrandIdentifiedByCapi = nameof(HeadersTestPageViewModel.BrandIdentifiedByCapi);
        public const string IsCapiRequestActive = nameof(HeadersTestPageViewModel.IsCapiRequestActive);
    }
}
