// The build's scene list: not a scene file but the engine's part, as code that creates each scene's
// objects and sets what the inspector sets. Reference fields left unset get fresh objects named after them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Add(0, "FirstScene", FirstScene);
		Add(1, "MainScreen", MainScreen);
		Add(2, "Carselection", Carselection);
		Add(3, "LevelScene", LevelSelection);
		Add(4, "GamePlay", () => {});
		Add(5, "PlayerName", () => Fill(Make("NameSceneController").AddComponent<NameSceneController>()));
		Add(6, "Splash", () => Fill(Make("SplashLoader").AddComponent<SplashLoader>()));
		Add(7, "Leaderboard", Leaderboard);
	}

	static void Add(int index, string name, Action build)
	{
		Engine.Scenes[index] = new KeyValuePair<string, Action>(name, build);
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float z = 0)
	{
		GameObject made = new GameObject(name);
		made.transform.parent = parent;
		made.transform.position = new Vector3(x, 0, z);
		return made;
	}

	// What the inspector leaves unset: a fresh object named after the field, a child of the owner.
	static T Fill<T>(T owner) where T : Component
	{
		for (Type type = owner.GetType(); type != typeof(MonoBehaviour) && type != null; type = type.BaseType)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(owner) == null))
			{
				if (field.FieldType == typeof(string))
					field.SetValue(owner, "");
				else if (field.FieldType == typeof(GameObject))
					field.SetValue(owner, Make(field.Name, owner.transform));
				else if (field.FieldType == typeof(Transform))
					field.SetValue(owner, Make(field.Name, owner.transform).transform);
				else if (typeof(Component).IsAssignableFrom(field.FieldType))
					field.SetValue(owner, Make(field.Name, owner.transform).AddComponent(field.FieldType));
				else if (typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType))
					field.SetValue(owner, Placeholder(field.FieldType, field.Name));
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
		first.OtherCarMaxSpeed = Enumerable.Range(0, 9).Select(i => 120f + i * 10).ToList();
		first.OtherCarMinSpeed = Enumerable.Range(0, 9).Select(i => 60f + i * 5).ToList();
		Fill(first);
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
		shop.StartPos = Make("StartPos", shop.transform, -10).transform;
		shop.MidPos = Make("MidPos", shop.transform).transform;
		shop.EndPos = Make("EndPos", shop.transform, 10).transform;
		shop.Cars = Entries<GameObject>("Cars", 5, shop.transform);
		shop.Cars.ForEach(car => car.transform.position = shop.StartPos.position);
		shop.BtnNext = Make("BtnNext", shop.transform);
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
		level.LevelBitScreen.SetActive(false);
		level.RequirementScreen.SetActive(false);
		Fill(Make("LevelScript").AddComponent<LevelScript>());
	}

	static void Leaderboard()
	{
		Fill(Make("GUIManager").AddComponent<GUIManager>()).leaderboardName = "Race";
	}
}
