/*
 * Supplies IOSFacebook as the loader's implementation, adding the component if none exists yet.
 */
using FB;
using Facebook.MiniJSON;

namespace Facebook
{
	public class IOSFacebookLoader : FB.CompiledFacebookLoader
	{
		public IOSFacebookLoader(){}
		
		protected override IFacebook fb
		{
			get
			{
				return FBComponentFactory.GetComponent<IOSFacebook>(IfNotExist.AddNew);
			}
		}
	}
}
