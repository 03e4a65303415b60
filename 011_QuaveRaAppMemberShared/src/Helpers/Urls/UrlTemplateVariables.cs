using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.Helpers.Urls
{
	/// <summary>
	/// Names map to values bound by UriTemplate BindByName.
	/// </summary>
	public sealed class UrlTemplateVariables : Dictionary<string, object>
	{
	}
}
