/*
 * Checks three small scripts: OnCrash forwards a named message only while its trigger touches
 * something, DestroyEffect removes its object after its time, and IOSFacebookLoader gives the
 * Facebook SDK one IOSFacebook.
 */
using Facebook;
using UnityEngine;
using Xunit;

public class PartsTests : Run
{
	class Target : MonoBehaviour
	{
		public int crashes;
		void Crash() { crashes++; }
	}

	[Fact]
	public void CrashRelaySendsOnlyWhenTriggered()
	{
		var target = Scenes.Put<Target>("target", 0f, 0f);
		var relay = Scenes.Put<OnCrash>("bumper", 0f, 0f, 0f);
		relay.messageTo = "target";
		relay.MessageWhat = "Crash";
		relay.gameObject.AddComponent<Collider>().isTrigger = true;
		Host.Frame();
		Assert.Equal(0, target.crashes);

		// The wall's unit box, 0.5 away, overlaps the bumper's because 0.5 is within half their
		// summed sizes, 1; over 0.5 seconds the message arrives once.
		Scenes.Put<Collider>("wall", 0f, 0f, 0.5f);
		Host.Run(0.5f);
		Assert.Equal(1, target.crashes);
	}

	[Fact]
	public void EffectIsRemovedAfterItsTime()
	{
		var effect = Scenes.Put<DestroyEffect>("effect", 0f, 0f);
		effect.times = 2f;
		Host.Run(1.9f);
		Assert.True(effect.gameObject);
		Host.Run(0.2f);
		Assert.False(effect.gameObject);
	}

	[Fact]
	public void FacebookLoaderGivesTheSdkOneIOSFacebook()
	{
		Scenes.Put<IOSFacebookLoader>("loader", 0f, 0f);
		Host.Frame();
		var first = Assert.IsType<IOSFacebook>(FB.CompiledFacebookLoader.facebook);

		Load("settingsnew");
		Scenes.Put<IOSFacebookLoader>("loader", 0f, 0f);
		Host.Frame();
		Assert.Same(first, FB.CompiledFacebookLoader.facebook);
	}
}
