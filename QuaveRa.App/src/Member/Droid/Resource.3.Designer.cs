#pragma warning disable 1591

namespace QuaveRa.App.Member.Droid
{
	/// <summary>
	/// Resource class.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public partial class Resource
	{
		/// <summary>
		/// Style resource class.
		/// </summary>
		public partial class Style
		{
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Style()
			{
			}
		}
	}
}
#pragma warning restore 1591
