/*
 * Name-to-value map that UrlHelper binds into URI templates.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Common.Contracts.Helpers
{
	public sealed class UrlTemplateVariables : Dictionary<string, object>
	{
	}
}
