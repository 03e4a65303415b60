/*
 * Sets the Akavache application name and UTC date handling, then initializes the blob cache.
 */
using Akavache;
using System;

namespace QuaveRa.App.Member.Shared.Helpers
{
	public static class AkavacheInitializer
	{
		public static void Initialize()
		{
			BlobCache.ApplicationName = "QuaveRaMemberApp";
			BlobCache.ForcedDateTimeKind = DateTimeKind.Utc;
			BlobCache.EnsureInitialized();
		}
	}
}
