using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh run of the game: the host cleared, the example's scenes registered and the
/// scripts' shared values as a new run has them.
/// </summary>
public abstract class Run
{
	protected Run()
	{
		Host.Clear();
		Scenes.Register();
		JMenu.bgPlaying = mute.mute1 = newsmoothfollow.showbtns = false;
		charExpression.canMove = charExpression.canMoveOn = charExpression2.canMoveOn = false;
		selectedBikeData.selectedbike = null;
		JControlledCar.camview = JControlledCar.currentlevel = 0;
	}

	protected static GUITexture Gui(string name) { return GameObject.Find(name).guiTexture; }

	// Asks for the scene and runs the frame at whose end it loads.
	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Host.Frame();
	}
}
