#pragma warning disable 1591

namespace BELVEVAN {
	
	
	/// <summary>
	///  A class that holds identifiers for the resources in the main project of this Android app.
	/// </summary>
	public class Resource : _Microsoft.Android.Resource.Designer.ResourceConstant {
		public Resource() {
		}
	}
}
#pragma warning restore 1591
