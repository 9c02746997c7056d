// The start: does the engine's part. It loads the scenes that Scenes.cs holds, runs frames, presses
// the buttons and prints what the scripts did.
using UnityEngine;

Scenes.Register();

Step("1. Main menu, with 1800 saved");
// This is set before the menu is requested, so the value is already stored when the menu's scripts
// first run.
PlayerPrefs.SetFloat("AllDaysEarning", 1800);
Application.LoadLevel("JMenu");
// At the default step of 1/60 s this is Ceiling(210 - 0.001) = 210 frames. The small subtraction
// keeps float error from adding a 211th.
Host.Run(3.5f);
Vector3 play = Gui("playBtn").transform.position;
Show("play button slid in to " + play.x.ToString("F2") + ", " + play.y.ToString("F2") + "; total score " + globalVar.totalScore);
// A click costs two frames: one with mouse button 0 held over the button's centre, and one with it
// released.
Host.Click(Gui("playBtn"));
Show("play pressed: scene " + Application.loadedLevelName + ", CarNOpen " + PlayerPrefs.GetString("CarNOpen"));
// One more frame, in which the Loading scene's object gets its Start, which asks for the scene
// named by Loading.levelName.
Host.Frame();
Show("scene " + Application.loadedLevelName);

Step("2. Vehicle selection");
Host.Frame();
Host.Click(Gui("right_arrow"));
Host.Click(Gui("buy2"));
Show("bought vehicle 2: money " + PlayerPrefs.GetFloat("AllDaysEarning") + ", carBuy2 " + PlayerPrefs.GetString("carBuy2") + ", equipped " + selectedBikeData.selectedbike);
Host.Click(Gui("right_arrow"));
Host.Click(Gui("buy3"));
Show("tried vehicle 3: money " + PlayerPrefs.GetFloat("AllDaysEarning") + ", carBuy3 " + PlayerPrefs.GetString("carBuy3") + ", equipped " + selectedBikeData.selectedbike);
Host.Click(Gui("continueBtn"));
Show("continue pressed: scene " + Application.loadedLevelName);
Host.Frame();
Show("scene " + Application.loadedLevelName);

Step("3. Level, day 2");
PlayerPrefs.SetString("CurbtnDayText", "Day2");
PlayerPrefs.SetInt("CurbtnDayDay2", 2);
Application.LoadLevel("LEVEL1");
Host.Frame();
Host.Frame();
// Instantiate names a copy after its source plus (Clone), so this is the copy of the Bus2 asset
// that Scenes.Register made.
Transform bus = GameObject.Find("Bus2(Clone)").transform;
Show("spawned " + bus.name + " at " + bus.position + ", start pose " + GameObject.Find("playerPoses2").transform.position);
Show("passengers placed at " + GameObject.Find("passinger1").transform.position + " and " + GameObject.Find("passinger2").transform.position + ", the third left at " + GameObject.Find("passinger3").transform.position);
Host.Run(8.1f);
Transform camera = Camera.main.transform;
// GUI.labels is cleared at the start of each frame, so index 0 is the first label drawn in the
// last frame's OnGUI.
Show("after the intro the camera is " + Vector3.Distance(camera.position, bus.position).ToString("F1") + " from the bus, timer " + GUI.labels[0]);
Host.Run(65.5f);
Show("65.5 s later: timer " + GUI.labels[0]);

static GUITexture Gui(string name) { return GameObject.Find(name).guiTexture; }
static void Step(string text) { System.Console.WriteLine("\n== " + text); }
static void Show(string text) { System.Console.WriteLine("-> " + text); }
