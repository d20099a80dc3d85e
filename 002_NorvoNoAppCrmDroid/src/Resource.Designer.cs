#pragma warning disable 1591

namespace NorvoNo.App.Crm.Droid {
	
	
	/// <summary>
	///  Wrapper class for Xamarin.Android.Resource.Designer.cs
	///  Automatically generated from resources in Resources/Values/*.xml
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public partial class Resource {
        static Resource() {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
    }
}
#pragma warning restore 1591
