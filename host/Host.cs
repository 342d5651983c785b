// The start: does the engine's part and no more. Builds the scene, runs the frames, passes each tap
// read from standard input (OBJECT METHOD [true|false]) to its handler and prints the screen.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main()
	{
		BuildScene();
		Engine.Run(1);
		Print();
		string line;
		while((line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length > 0 && !Tap(words))
				Console.WriteLine("No such tap: " + line);
			Engine.Run(1);
			Print();
		}
	}

	// The scene as the engine would load it: each public field of a component or object type gets a
	// child object named after it.
	public static void BuildScene()
	{
		Engine.Clear();
		foreach(var type in new[] { typeof(UI), typeof(GameController), typeof(Player), typeof(SoundFx) })
			Make(null, type.Name, type);
		Make(null, "tryChallengesPopup", typeof(UIPopupTryChallenges));
		var ready = MonoSingleton<UI>.Instance.ready;
		ready.guideLine.rectTransform.rect.width = 600;
		ready.guideHand.rectTransform.rect.width = 100;
		MonoSingleton<UI>.Instance.fade.image.color.a = 0;
	}

	static Component Make(Transform parent, string name, Type type)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent);
		if(name == "btnNoAdsInShop")
		{
			Make(go.transform, "Image", typeof(Image));
			Make(go.transform, "Text", typeof(Text));
		}
		// Popups, screens other than the main one, the race info and the tap-to-start panel start hidden.
		go.SetActive(name != "panel" && !new[] { typeof(MsgBox), typeof(UIChallengeMap), typeof(UIChallenge), typeof(UISkin), typeof(UIChallengeReady) }.Any(h => h.IsAssignableFrom(type)));
		if(type == typeof(GameObject))
			return go.transform;
		var c = go.AddComponent(type);
		foreach(var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			var t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if(t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t))
				continue;
			if(!f.FieldType.IsArray)
			{
				f.SetValue(c, Item(Make(go.transform, f.Name, t), t));
				continue;
			}
			// The setting lists hold an anchor and three items; the daily popup, six days.
			var list = Array.CreateInstance(t, f.Name.StartsWith("setting") ? 4 : 6);
			for(int i = 0; i < list.Length; i++)
			{
				var slot = Make(go.transform, f.Name + i, t);
				if(f.Name == "skin")
					Make(slot.transform, "Image", typeof(Image));
				list.SetValue(Item(slot, t), i);
			}
			f.SetValue(c, list);
		}
		return c;
	}

	static object Item(Component c, Type t) => t == typeof(GameObject) ? c.gameObject : c;

	// Calls a public method of a component on the object, with no argument or one bool, as its
	// button or toggle would; a parameter with a default takes it.
	static bool Tap(string[] words)
	{
		var go = Engine.components.Select(c => c.gameObject).FirstOrDefault(g => g.name == words[0]);
		if(go == null || words.Length > 3)
			return false;
		foreach(var c in Engine.components.Where(c => c.gameObject == go))
			foreach(var m in c.GetType().GetMethods().Where(m => m.Name == words[1]))
			{
				var ps = m.GetParameters();
				if(words.Length == 2 && ps.All(p => p.HasDefaultValue))
				{
					m.Invoke(c, ps.Select(p => p.DefaultValue).ToArray());
					return true;
				}
				if(words.Length == 3 && ps.Length == 1 && ps[0].ParameterType == typeof(bool) && bool.TryParse(words[2], out var on))
				{
					m.Invoke(c, new object[] { on });
					return true;
				}
			}
		return false;
	}

	static void Print()
	{
		Console.WriteLine("---");
		foreach(var t in Engine.components.OfType<Transform>().Where(t => t.parent == null).ToList())
			Print(t, 0);
	}

	static void Print(Transform t, int depth)
	{
		var go = t.gameObject;
		if(!go.activeSelf)
			return;
		var line = new string(' ', depth * 2) + go.name;
		if(go.GetComponent<Text>()?.text != null)
			line += " \"" + go.GetComponent<Text>().text.Replace("\n", "\\n") + "\"";
		if(go.GetComponent<Image>()?.sprite != null)
			line += " [" + go.GetComponent<Image>().sprite.name + "]";
		if(go.GetComponent<Graphic>()?.color.a < 1)
			line += " alpha " + go.GetComponent<Graphic>().color.a.ToString("0.##");
		if(go.GetComponent<Toggle>() != null)
			line += go.GetComponent<Toggle>().isOn ? " (on)" : " (off)";
		if(go.GetComponent<Selectable>()?.interactable == false)
			line += " (can't be pressed)";
		Console.WriteLine(line);
		for(int i = 0; i < t.childCount; i++)
			Print(t.GetChild(i), depth + 1);
	}
}
