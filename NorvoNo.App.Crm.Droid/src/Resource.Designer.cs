#pragma warning disable 1591

namespace NorvoNo.App.Crm.Droid {
	
	
	/// <summary>
	///  Wrapper class for Xamarin.Android.Resource.Designer.cs
	///  Automatically generated from resources in Resources/Values/*.xml
	/// </summary>
	public partial class Resource {
    }
}
#pragma warning restore 1591
