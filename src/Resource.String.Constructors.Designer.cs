#pragma warning disable 1591

namespace EvleTix
{
	// Aapt auto-generated file. Changes to this file may cause incorrect behavior and will be lost if the
	// code is regenerated.
	public partial class Resource
	{
		public partial class String
		{
			static String ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}

			private String ()
			{
			}
		}
	}
}
#pragma warning restore 1591
