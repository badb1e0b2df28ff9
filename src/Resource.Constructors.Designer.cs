#pragma warning disable 1591

namespace EvleTix {
	
	
	/// <summary>
	///  Resource class. Contains all resources that have
	/// been designtime added and can be resolved to runtime int references.
	/// This class should not be edited, to add new resources
	/// please see the Resources folder.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		private Resource() {
		}
		
		public partial class Color {
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
	}
}
#pragma warning restore 1591
