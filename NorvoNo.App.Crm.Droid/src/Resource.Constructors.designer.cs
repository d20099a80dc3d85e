#pragma warning disable 1591

namespace NorvoNo.App.Crm.Droid {
	
	
	/// <summary>
	///  Повністю автогенерований клас доступу до ресурсів програми. Не змінюйте
	///  Він створюється автоматично, коли файли ресурсів компілюються
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public partial class Resource {
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		private Resource()
		{
		}
		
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
