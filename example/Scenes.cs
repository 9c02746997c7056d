/*
 * Builds the game's scenes for the host: Register binds a builder to each of four scene names,
 * which Host runs when that level loads, after the old objects are cleared. It also registers six
 * bus prefabs and an effect object as assets, which takes them out of the live object list, so
 * GameObject.Find never sees them and only copies appear in a scene. Builders make every object
 * with Put and write straight into the scripts' fields. Register must run before any level is
 * loaded.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The scenes and assets as the engine's scene files would hold them: the objects that the scripts
/// find by name, with blank placeholders for art. GUI elements stand at screen fractions.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.Scene("JMenu", () =>
		{
			JMenu menu = Put<JMenu>("Main Camera", 0.5f, 1f, -10f);
			menu.tag = "MainCamera";
			menu.gameObject.AddComponent<Camera>();
			menu.taxi = Put<Transform>("taxi", 0f, 0f, 0f).gameObject;
			menu.crazy = Put<Transform>("crazy", 0f, 5f, 0f).gameObject;
			menu.city = Put<Transform>("city", 0f, -5f, 0f).gameObject;
			menu.ttaxi = Put<GUITexture>("ttaxi", 0.3f, 0.8f).gameObject;
			menu.titleboard = Put<GUITexture>("titleboard", 0.3f, 0.6f).gameObject;
			menu.smooth = 1f;
			// x 1.2 lies past the right edge of a screen measured in fractions from 0 to 1, so the
			// button starts off screen.
			Put<GUITexture>("playBtn", 1.2f, 0.25f);
			Put<GUITexture>("settingsBtn", 1.2f, 0.11f);
			Put<Transform>("pose1", 0f, 1f, -10f);
			Put<Transform>("pose2", 5f, 1f, -10f);
		});

		Host.Scene("Loading", () => Put<Loading>("Loading", 0f, 0f));

		Host.Scene("TruckSelection", () =>
		{
			car_selection selection = Put<car_selection>("Main Camera", 39f, 20f, -12f);
			selection.tag = "MainCamera";
			selection.gameObject.AddComponent<Camera>();
			selection.guiskin = new GUISkin();
			Put<GUITexture>("homeBtn", 0.01f, 0.85f);
			Put<GUITexture>("money_box", 0.75f, 0.85f);
			Put<GUITexture>("left_arrow", 0.02f, 0.45f);
			Put<GUITexture>("right_arrow", 0.88f, 0.45f);
			Put<GUITexture>("continueBtn", 0.83f, 0.02f);
			Put<GUITexture>("_bar", 0f, 0f);
			Put<GUIText>("moneyTxt", 0.8f, 0.95f);
			for (int n = 1; n <= 6; n++)
			{
				Put<GUIText>("R" + n, 0.4f, 0.7f);
				Put<GUITexture>("cab" + n, 0.33f, 0.6f);
				Put<Transform>("B" + n, 0f, 17f, 0f);
				Transform group = Put<Transform>("buyB_" + n, 0f, 0f);
				// Vehicle 1 gets only equip1 and equiped1, while vehicles 2 to 6 also get buyN.
				// Each group buyB_N sits at the origin, so local and world positions of its
				// buttons agree.
				foreach (string button in n == 1 ? new[] { "equip", "equiped" } : new[] { "buy", "equip", "equiped" })
					Put<GUITexture>(button + n, 0.44f, 0.02f, 0f, group);
			}
		});

		Host.Scene("LEVEL1", () =>
		{
			newsmoothfollow follow = Put<newsmoothfollow>("Main Camera", 0f, 10f, -30f);
			follow.tag = "MainCamera";
			follow.gameObject.AddComponent<Camera>();
			// Each point array gets six entries named after it with their index, along x.
			float z = 0f;
			// z rises by 20 for every public field, arrays or not, so each field's objects get
			// their own z: if the third field is an array named p, it gets p0 to p5 at x 0 to 50,
			// z 60.
			foreach (var field in typeof(newsmoothfollow).GetFields())
			{
				z += 20f;
				if (field.FieldType == typeof(GameObject[]))
					field.SetValue(follow, Enumerable.Range(0, 6).Select(i => Put<Transform>(field.Name + i, i * 10f, 0f, z).gameObject).ToArray());
				else if (field.FieldType == typeof(GameObject))
					field.SetValue(follow, Put<Transform>(field.Name, 0f, 0f, z).gameObject);
			}
			foreach (string point in new[] { "Introcam", "Driverposition1", "Camview2pos", "Driverposition", "cam1" })
				Put<Transform>(point, 5f, 3f, 0f);
			Put<GUITexture>("driver", 0f, 0f);
			JControlledCar.HelpPop = Put<GUITexture>("HelpPop", 0.3f, 0.5f);
			JControlledCar.instructions = Put<GUITexture>("instructions", 0.3f, 0.3f);
			multitouch touch = Put<multitouch>("Controls", 0f, 0f);
			Transform buttons = Put<Transform>("NewPlayareabtns", 0f, 0f);
			touch.GDrivee = Put<GUITexture>("drive", 0.85f, 0.05f, 0f, buttons);
			touch.Gbrake = Put<GUITexture>("brake", 0.05f, 0.05f, 0f, buttons);
		});

		// Each bus has a child named truck one unit up. Asset unlists both, so an Instantiate copy
		// such as Bus2(Clone) is the only one in the scene.
		for (int n = 1; n <= 6; n++)
		{
			Transform bus = Put<Transform>("Bus" + n, 0f, 0f);
			Put<Transform>("truck", 0f, 1f, 0f, bus);
			Host.Asset("Bus" + n, bus.gameObject);
		}
		Host.Asset("effectCar_sel", new GameObject("effectCar_sel"));
	}

	/// <summary>
	/// A new object of the scene at x, y, z, under parent, with a T (its Transform when T is one).
	/// </summary>
	public static T Put<T>(string name, float x, float y, float z = 0f, Transform parent = null) where T : Component, new()
	{
		// The constructor gives the object its Transform and lists it in the scene. x, y, z end up
		// as world coordinates. GetComponent returns that Transform when T is Transform, and any
		// other T is added.
		var go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, z);
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}
}
