// Stand-in for the Facebook SDK for Unity: the loader base class, the IFacebook implementation for
// iOS and the component factory. No Facebook service is reached.
using UnityEngine;

namespace Facebook
{
	public interface IFacebook { }

	public class IOSFacebook : MonoBehaviour, IFacebook { }

	public enum IfNotExist { AddNew, ReturnNull }

	public static class FBComponentFactory
	{
		// Finds T on the SDK's own object (made when missing, kept across loads); adds one where
		// there is none and AddNew is asked.
		public static T GetComponent<T>(IfNotExist ifNotExist = IfNotExist.AddNew) where T : MonoBehaviour, new()
		{
			GameObject sdk = GameObject.Find("FacebookSDK");
			if (sdk == null)
			{
				sdk = new GameObject("FacebookSDK");
				Object.DontDestroyOnLoad(sdk);
			}
			T component = sdk.GetComponent<T>();
			if (component == null && ifNotExist == IfNotExist.AddNew) component = sdk.AddComponent<T>();
			return component;
		}
	}
}

namespace Facebook.MiniJSON
{
	public static class Json { }
}

namespace FB
{
	public abstract class CompiledFacebookLoader : MonoBehaviour
	{
		// The SDK's active implementation.
		public static Facebook.IFacebook facebook;

		protected abstract Facebook.IFacebook fb { get; }

		void Start() { facebook = fb; }
	}
}
