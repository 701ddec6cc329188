// The build's scene list: not a scene file but the engine's part, as code that creates each scene's
// objects and sets what the inspector sets. Reference fields left unset get fresh objects named after them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registers one builder per build index. Each builder makes its scene's objects, sets the values
/// an inspector would, and lets Fill supply fresh objects for references still null.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// The indices are the ones passed to LoadLevel, so index 1 is what the name scene loads
		// after saving a name.
		Add(0, "FirstScene", FirstScene);
		Add(1, "MainScreen", MainScreen);
		Add(2, "Carselection", Carselection);
		Add(3, "LevelScene", LevelSelection);
		Add(4, "GamePlay", GamePlay);
		Add(5, "PlayerName", () => Fill(Make("NameSceneController").AddComponent<NameSceneController>()));
		Add(6, "Splash", () => Fill(Make("SplashLoader").AddComponent<SplashLoader>()));
		Add(7, "Leaderboard", Leaderboard);
	}

	static void Add(int index, string name, Action build)
	{
		// Adding the same index again replaces the earlier builder.
		Engine.Scenes[index] = new KeyValuePair<string, Action>(name, build);
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float z = 0)
	{
		GameObject made = new GameObject(name);
		// The parent is set before the position, and positions are world positions at height 0,
		// not offsets from the parent.
		made.transform.parent = parent;
		made.transform.position = new Vector3(x, 0, z);
		return made;
	}

	// What the inspector leaves unset: a fresh object named after the field, a child of the owner.
	static T Fill<T>(T owner) where T : Component
	{
		// The walk goes from the owner's class up through its base classes and stops before
		// MonoBehaviour, so engine fields are not touched; DeclaredOnly keeps any field from being
		// seen twice.
		for (Type type = owner.GetType(); type != typeof(MonoBehaviour) && type != null; type = type.BaseType)
		{
			// Only public or SerializeField fields that are still null are filled, so anything set
			// before Fill is kept. Value types, and null lists or other plain classes, match no
			// branch and stay as they are.
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(owner) == null))
			{
				if (field.FieldType == typeof(string))
				{
					// Strings become empty, not the field name.
					field.SetValue(owner, "");
				}
				else if (field.FieldType == typeof(GameObject))
				{
					field.SetValue(owner, Make(field.Name, owner.transform));
				}
				else if (field.FieldType == typeof(Transform))
				{
					// This case must come before the general Component case: the new object
					// already has its transform, and AddComponent would give it a second one.
					field.SetValue(owner, Make(field.Name, owner.transform).transform);
				}
				else if (typeof(Component).IsAssignableFrom(field.FieldType))
				{
					// Any other component type gets a child named after the field that carries
					// that component; a Text field NameText gets a child NameText with a Text.
					field.SetValue(owner, Make(field.Name, owner.transform).AddComponent(field.FieldType));
				}
				else if (typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType))
				{
					// Other engine assets, such as sprites or materials, are created bare and only
					// named, with no object in the scene.
					field.SetValue(owner, Placeholder(field.FieldType, field.Name));
				}
			}
		}
		return owner;
	}

	static UnityEngine.Object Placeholder(Type type, string name)
	{
		UnityEngine.Object placeholder = (UnityEngine.Object)Activator.CreateInstance(type);
		placeholder.name = name;
		return placeholder;
	}

	// A list's entries, named after the field and index.
	static List<T> Entries<T>(string field, int count, Transform parent = null)
	{
		// Entry names count from field+0, so Entries<Text>("CS_Names", 5) gives CS_Names0 to
		// CS_Names4. GameObjects and components become children of parent; other types become
		// unparented placeholders.
		return Enumerable.Range(0, count).Select(i => typeof(T) == typeof(GameObject) ? (T)(object)Make(field + i, parent)
			: typeof(Component).IsAssignableFrom(typeof(T)) ? (T)(object)Make(field + i, parent).AddComponent(typeof(T))
			: (T)(object)Placeholder(typeof(T), field + i)).ToList();
	}

	static void FirstScene()
	{
		GameObject kept = Make("FirstScene");
		FirstScene first = kept.AddComponent<FirstScene>();
		Fill(kept.AddComponent<SoundScripts>());
		kept.AddComponent<AllAdsScript>();
		// Nine level prices from 100 to 900, then five entries in each car stat list.
		first.LevelCoinsList = Enumerable.Range(1, 9).Select(i => i * 100).ToList();
		first.CarNameCategory = new List<string> { "Sports car", "Muscle car", "Super car", "Rally car", "Formula car" };
		first.CarPower = new List<float> { 300, 400, 500, 600, 700 };
		first.CarGearbox = new List<float> { 5, 6, 6, 7, 8 };
		first.CarWeight = new List<float> { 1200, 1300, 1400, 1500, 1600 };
		first.CarTopSpeed = new List<float> { 180, 200, 220, 240, 260 };
		first.CarAcceleration = new List<float> { 6, 7, 8, 9, 10 };
		first.CarNitro = new List<float> { 40, 50, 60, 70, 80 };
		first.CarGrip = new List<float> { 5000, 6000, 7000, 8000, 9000 };
		first.CS_CarNameList = Entries<Sprite>("CS_CarNameList", 5);
		// Nine entries each: top speeds run from 120 to 200 in steps of 10, and low speeds from 60
		// to 100 in steps of 5.
		first.OtherCarMaxSpeed = Enumerable.Range(0, 9).Select(i => 120f + i * 10).ToList();
		first.OtherCarMinSpeed = Enumerable.Range(0, 9).Select(i => 60f + i * 5).ToList();
		Fill(first);
		// These screens exist only once Fill has made them, so hiding them must follow Fill.
		first.StoreScreen.SetActive(false);
		first.NotEnoughCoinsScreen.SetActive(false);
	}

	static void MainScreen()
	{
		Fill(Make("MainSceneController").AddComponent<MainSceneController>());
		Make("Line", null, 500).AddComponent<LineAnimScripts>();
	}

	static void Carselection()
	{
		Shop shop = Make("Shop").AddComponent<Shop>();
		// Three stops at x -10, 0 and 10 under the shop; all five cars start at the first.
		shop.StartPos = Make("StartPos", shop.transform, -10).transform;
		shop.MidPos = Make("MidPos", shop.transform).transform;
		shop.EndPos = Make("EndPos", shop.transform, 10).transform;
		shop.Cars = Entries<GameObject>("Cars", 5, shop.transform);
		shop.Cars.ForEach(car => car.transform.position = shop.StartPos.position);
		shop.BtnNext = Make("BtnNext", shop.transform);
		// Buttons get their Button before Fill, so Fill leaves them as they are.
		shop.BtnNext.AddComponent<Button>();
		shop.BtnPre = Make("BtnPre", shop.transform);
		shop.BtnPre.AddComponent<Button>();
		Fill(shop);
		Make("Turntable").AddComponent<Rotate>().speed = new Vector3(0, 1, 0);
	}

	static void LevelSelection()
	{
		LevelScene level = Make("LevelScene").AddComponent<LevelScene>();
		level.LevelStarSprites = Entries<Sprite>("LevelStarSprites", 6);
		Fill(level);
		// As in scene 0, these screens are hidden only after Fill creates them.
		level.LevelBitScreen.SetActive(false);
		level.RequirementScreen.SetActive(false);
		Fill(Make("LevelScript").AddComponent<LevelScript>());
	}

	static void Leaderboard()
	{
		// Fill returns the owner with its own type, so the name can be set in one statement.
		Fill(Make("GUIManager").AddComponent<GUIManager>()).leaderboardName = "Race";
	}

	static GameObject Box(string name, string tag, float x, float z, Vector3 size)
	{
		GameObject box = Make(name, null, x, z);
		box.tag = tag;
		box.AddComponent<Collider>().size = size;
		return box;
	}

	static void Field(object owner, string name, object value)
	{
		// Reaches public fields by name, for per-group fields such as PlayerCar01 that a loop can
		// only spell as text; a wrong name makes GetField return null and the call throw.
		owner.GetType().GetField(name).SetValue(owner, value);
	}

	static IList ListOf(object owner, string name)
	{
		// Returns the list the field already holds; nothing here creates it.
		return (IList)owner.GetType().GetField(name).GetValue(owner);
	}

	// The race: a road along +z between two walls, four waypoints, two boosters and five car groups.
	static void GamePlay()
	{
		PlaySceneController play = Make("PlaySceneController").AddComponent<PlaySceneController>();
		// Waypoints span 20 across, 10 high and 2 deep, at z 0, 200, 400 and 600. Each wall is 1
		// wide, centred on x ±10.5, so the inner faces at ±10 bound a road as wide as the
		// waypoints. The walls are 1400 long about z 300, running from z -400 to 1000.
		Vector3 line = new Vector3(20, 10, 2);
		Transform start = Box("StartWaypointCollider", "WaypointCollider", 0, 0, line).transform;
		Box("Waypoint1", "WaypointCollider", 0, 200, line);
		Box("Waypoint2", "WaypointCollider", 0, 400, line);
		Box("EndWaypointCollider", "WaypointCollider", 0, 600, line);
		Box("Col_Left", "Untagged", -10.5f, 300, new Vector3(1, 10, 1400));
		Box("Col_Right", "Untagged", 10.5f, 300, new Vector3(1, 10, 1400));
		// Two 2-unit boosters sit on the centre line at z 100 and 300.
		play.AllBoosterObjs = new List<GameObject> { Box("Booster1", "BOOSTER", 0, 100, Vector3.one * 2), Box("Booster2", "BOOSTER", 0, 300, Vector3.one * 2) };
		play.AllBoosterObjs.ForEach(booster => booster.AddComponent<PopUp>());
		play.AllPlayersNamesStore = new List<string> { "Ayrton Senna", "Mario Andretti", "A J Foyt", "Mark Donohue" };
		// One suffix per place, 1st to 5th.
		play.RankNoLastString = new List<string> { "st", "nd", "rd", "th", "th" };
		play.SelectColor = new Color(1, 0.8f, 0);
		play.DeselectColor = new Color(1, 1, 1, 0.5f);
		play.MapPoint = Entries<MiniMapCarsArrow>("MapPoint", 5, play.transform);
		play.GP_TMPRankNameList = Entries<Text>("GP_TMPRankNameList", 5, play.transform);
		play.GP_TMPRankTextList = Entries<Text>("GP_TMPRankTextList", 5, play.transform);
		play.GP_RankBGList = Entries<Image>("GP_RankBGList", 5, play.transform);
		play.CS_Names = Entries<Text>("CS_Names", 5, play.transform);
		play.CS_Icons = Entries<Image>("CS_Icons", 5, play.transform);
		play.CS_Times = Entries<Text>("CS_Times", 5, play.transform);
		play.CS_RankBG = Entries<Image>("CS_RankBG", 5, play.transform);
		play.CS_IconSprites = Entries<Sprite>("CS_IconSprites", 5);
		play.LevelStarSprites = Entries<Sprite>("LevelStarSprites", 6);
		play.TrackSelect = Entries<GameObject>("TrackSelect", 3, play.transform);
		play.MSkybox = Entries<Material>("MSkybox", 3);
		play.RCC_MobileButtonsIn = Make("RCC_MobileButtonsIn", play.transform).AddComponent<RCC_MobileButtons>();
		// One slot, left null.
		play.RCC_MobileButtonsIn.carControllers = new RCC_CarControllerV3[1];
		// All groups are built before Fill, so the per-group fields they set survive it.
		for (int group = 1; group <= 5; group++)
		{
			CarGroup(play, group, start);
		}
		Fill(play);
		Fill(Make("MainEntryPoint").AddComponent<MainEntryPoint>());
	}

	// Car group N: the player's racer and four AI racers side by side behind the start line, hidden at load.
	static void CarGroup(PlaySceneController play, int group, Transform start)
	{
		// Group 3 gives the root Car03Main, which goes into MainCarsObjs and the field of the same
		// name.
		GameObject main = Make("Car0" + group + "Main");
		play.MainCarsObjs.Add(main);
		Field(play, "Car0" + group + "Main", main.transform);
		List<Car> cars = new List<Car>();
		for (int index = 0; index < 5; index++)
		{
			// Racers stand at x -8, -4.5, -1, 2.5 and 6 (index × 3.5 − 8) and at z -5, five units
			// behind the start box and inside the road's ±10.
			GameObject racer = Make("Racer" + index, main.transform, index * 3.5f - 8, -5);
			Car car = racer.AddComponent<Car>();
			car.PlaySceneControllerIn = play;
			car.CarLogoVal = index;
			car.lastWaypoint = start;
			cars.Add(car);
			// Racer 0 is the player's. Its driver script gets the car controller and rigidbody,
			// which also go into the group's numbered player fields.
			if (index == 0)
			{
				LewisHamilton driver = racer.AddComponent<LewisHamilton>();
				driver.CarIn = car;
				driver.CPlaySceneC = play;
				driver.RCC_CarControllerV3In = racer.AddComponent<RCC_CarControllerV3>();
				driver.PlayerRigi = racer.AddComponent<Rigidbody>();
				Field(play, "PlayerCar0" + group, driver.RCC_CarControllerV3In);
				Field(play, "PlayerCarRigidBody0" + group, driver.PlayerRigi);
				ListOf(play, "MuteCars0" + group + "Sounds").Add(driver.RCC_CarControllerV3In);
				Fill(driver);
			}
			else
			{
				// The AI script points at racer 0, which exists because index 0 is built first.
				// Each group list gets the controllers and rigidbodies in index order; the mute
				// list has the player's first.
				AyrtonSenna ai = racer.AddComponent<AyrtonSenna>();
				ai.PlayerCar = cars[0];
				ai.CarIn = car;
				ListOf(play, "MuteCars0" + group + "Sounds").Add(racer.AddComponent<RCC_CarControllerV3>());
				ai.RCC_AICarControllerIn = racer.AddComponent<RCC_AICarController>();
				ListOf(play, "OtherAllPlayer0" + group).Add(ai.RCC_AICarControllerIn);
				ListOf(play, "OtherAllPlayerRigidBody0" + group).Add(racer.AddComponent<Rigidbody>());
			}
			racer.AddComponent<Collider>().size = new Vector3(2, 1, 4);
			if (index == 0)
			{
				Fill(racer.AddComponent<CarsLight>());
			}
		}
		// allCars keeps index order, the order Host's racer numbers use. The group is hidden only
		// after all its racers are made.
		RaceManager race = main.AddComponent<RaceManager>();
		race.PlaySceneControllerIn = play;
		race.allCars = cars;
		main.SetActive(false);
	}
}
