/*
 * Base for the scenario tests. Each run writes the saved values to a temporary file, builds a Host
 * on that file and hands it text commands, and the helpers find objects in the engine by name.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Starts the host as a player would, with saved values, and reads the screen.
public abstract class Play
{
	protected Host host;

	protected string Start(params string[] saved)
	{
		string file = Path.GetTempFileName();
		File.WriteAllLines(file, saved);
		host = new Host(file);
		return host.Run("wait 2");
	}

	protected string Run(params string[] commands)
	{
		return string.Concat(commands.Select(host.Run));
	}

	protected static GameObject Shown(string name)
	{
		// When several objects share a name, the sort puts active ones last, so the active one is
		// returned.
		return Engine.Objects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy).Last();
	}

	protected static string TextOf(string name)
	{
		return Shown(name).GetComponent<Text>().text;
	}

	protected static string SpriteOf(string name)
	{
		return Shown(name).GetComponent<Image>().sprite.name;
	}

	protected static void AssertScene(int index)
	{
		Assert.Equal(index, Application.loadedLevel);
	}
}
