/*
 * Turns each typed line into one action: `wait` advances the host by whole frames, `key` queues a
 * key press, and `show` prints either the visible panels or one object's state. Any other line is
 * read as an object name, a method name and arguments. Send finds that method on the object's
 * scripts by reflection, and Bind and Convert turn the remaining words into the method's parameter
 * values. Send refuses the listed purchase methods on the object that carries GameManager, and it
 * routes a one-argument OnCollisionEnter through Host.Collide. Objects are found only while
 * active, except by `show <name>`.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The typed commands: a message to a named object's scripts, as a button or another script would
/// send it, waiting, a key press, and what the scene shows.
/// </summary>
public static class Commands
{
	// What only a purchase would call; this project has none.
	static readonly string[] purchases = { "SaveGameUnlockedOwned", "SaveCharacterOwned", "SaveLevelOwned" };

	public static void Run(string line)
	{
		// Empty entries are dropped, so repeated spaces do not make empty words, and a blank line
		// gives zero words and does nothing.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		KeyCode key;
		if (words.Length == 0)
		{
			return;
		}
		if (words[0] == "wait")
		{
			// The invariant culture makes "0.5" parse the same on every machine; `wait 1` runs
			// Math.Round(1 / 0.02) = 50 frames.
			if (words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			{
				Host.Run(seconds);
			}
			else
			{
				Console.WriteLine("wait takes a number of seconds");
			}
		}
		else if (words[0] == "key")
		{
			// This overload of Enum.TryParse is case-sensitive, so "J" is accepted and "j" is
			// rejected; the pressed key is seen by Input.GetKeyDown only during the next frame.
			if (words.Length == 2 && Enum.TryParse(words[1], out key))
			{
				Host.Press(key);
			}
			else
			{
				Console.WriteLine("key takes a KeyCode, such as J");
			}
		}
		else if (words[0] == "show")
		{
			if (words.Length == 1)
			{
				ShowPanels();
			}
			else
			{
				// Words after the object name are ignored.
				ShowObject(words[1]);
			}
		}
		else if (words.Length < 2)
		{
			// A single word that is not wait, key or show lands here.
			Console.WriteLine("A command is <object> <method> [arguments], wait, key or show");
		}
		else
		{
			Send(words[0], words[1], words.Skip(2).ToArray());
		}
	}

	static void Send(string objectName, string method, string[] args)
	{
		GameObject go = GameObject.Find(objectName);
		if (go == null)
		{
			Console.WriteLine("No active object named " + objectName);
			return;
		}
		// The refusal applies only when the target carries a GameManager, so a method with the
		// same name on any other object is still called.
		if (go.GetComponent<GameManager>() != null && purchases.Contains(method))
		{
			Console.WriteLine(method + " is refused: only a purchase calls it");
			return;
		}
		// Only the one-argument form goes through physics; OnCollisionEnter with any other number
		// of words is called directly like other methods.
		if (method == "OnCollisionEnter" && args.Length == 1)
		{
			// Collisions come from physics, and only to enabled colliders.
			GameObject other = GameObject.Find(args[0]);
			if (other == null || !Host.Collide(go, other))
			{
				Console.WriteLine("No collision between " + objectName + " and " + args[0]);
			}
			return;
		}
		bool found = false;
		// The snapshot keeps the loop valid if the called method adds components to the object.
		foreach (MonoBehaviour script in go.Components.OfType<MonoBehaviour>().ToList())
		{
			// Every overload with this name is tried, including private and static ones. The first
			// overload whose parameter count fits is invoked, and `break` limits each script to
			// one call, but every script on the object that has a fitting method is called.
			foreach (MethodInfo m in script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.Name == method))
			{
				object[] values;
				try
				{
					// A word that cannot be converted aborts the whole command rather than moving
					// on to the next overload; for example, "abc" for an int parameter raises a
					// FormatException.
					values = Bind(m.GetParameters(), args);
				}
				catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException || e is OverflowException)
				{
					Console.WriteLine("Bad argument for " + method + ": " + e.Message);
					return;
				}
				// Null means the number of words does not fit this overload, so the next overload
				// is tried.
				if (values == null)
				{
					continue;
				}
				found = true;
				try
				{
					object result = m.Invoke(script, values);
					// The routine is started on the script itself, so it stops when that object is
					// deactivated.
					if (result is IEnumerator routine)
					{
						script.StartCoroutine(routine);
					}
					else if (result != null)
					{
						Console.WriteLine(method + " returns " + result);
					}
				}
				catch (TargetInvocationException e)
				{
					// Reflection wraps exceptions thrown inside the method, so the inner exception
					// is logged instead.
					Debug.LogException(e.InnerException);
				}
				break;
			}
		}
		// `found` counts only overloads whose parameter count fitted.
		if (!found)
		{
			Console.WriteLine("No method " + method + " on " + objectName + " taking " + args.Length + " arguments");
		}
	}

	// The words converted to the parameters; null when their count does not fit.
	static object[] Bind(ParameterInfo[] parameters, string[] args)
	{
		List<object> values = new List<object>();
		// Words are matched to parameters by position.
		for (int i = 0; i < parameters.Length; i++)
		{
			Type type = parameters[i].ParameterType;
			// A params array takes all remaining words. For params int[] as the second parameter
			// and the words "a 2 3", it gets {2, 3}; with fewer words, Math.Max gives an empty
			// array.
			if (parameters[i].IsDefined(typeof(ParamArrayAttribute)))
			{
				Array rest = Array.CreateInstance(type.GetElementType(), Math.Max(0, args.Length - i));
				for (int j = 0; j < rest.Length; j++)
				{
					rest.SetValue(Convert(args[i + j], type.GetElementType()), j);
				}
				values.Add(rest);
				return values.ToArray();
			}
			if (i < args.Length)
			{
				values.Add(Convert(args[i], type));
			}
			else if (parameters[i].HasDefaultValue)
			{
				values.Add(parameters[i].DefaultValue);
			}
			else
			{
				return null;
			}
		}
		// Leftover words also make the overload unfit; for example, M(int) given "1 2" returns
		// null.
		return args.Length > parameters.Length ? null : values.ToArray();
	}

	static object Convert(string word, Type type)
	{
		// GameObject and component parameters take the name of an active object; a component
		// parameter gets the first component of that type on the object.
		if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
		{
			GameObject go = GameObject.Find(word);
			object value = go == null ? null : type == typeof(GameObject) ? go : go.GetComponent(type);
			if (value == null)
			{
				throw new FormatException("no active object " + word + " with a " + type.Name);
			}
			return value;
		}
		if (type.IsEnum)
		{
			// Enum names are matched case-insensitively here, unlike in the key command.
			return Enum.Parse(type, word, true);
		}
		// Types that ChangeType cannot produce throw InvalidCastException, which Send reports as a
		// bad argument.
		return System.Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
	}

	// Every PanelTween that is visible with its widget enabled, and its active labels.
	static void ShowPanels()
	{
		foreach (PanelTween panel in UnityEngine.Object.FindObjectsOfType(typeof(PanelTween)).Cast<PanelTween>())
		{
			// A panel is listed only if it is visible and its widget is enabled.
			// GetComponentsInChildren skips inactive children, so hidden labels such as
			// LevelLocked are not printed.
			if (panel.IsVisible && panel.GetComponent<UIWidget>().enabled)
			{
				Console.WriteLine("panel " + panel.name + string.Concat(panel.GetComponentsInChildren<UILabel>().Select(l => " [" + l.name + ": " + l.text + "]")));
			}
		}
	}

	static void ShowObject(string name)
	{
		// This searches every object rather than calling Find, so inactive objects can be shown
		// too; the first object with the name wins.
		GameObject go = Host.Objects.FirstOrDefault(o => o.name == name);
		if (go == null)
		{
			Console.WriteLine("No object named " + name);
			return;
		}
		Console.WriteLine(go.name + (go.activeInHierarchy ? " active" : " inactive"));
		foreach (Component c in go.Components)
		{
			// Only public fields and properties of value or string type are printed; indexers and
			// `name` are skipped, and a property whose getter throws prints "?".
			IEnumerable<string> values = c.GetType().GetFields().Where(f => Simple(f.FieldType)).Select(f => f.Name + "=" + f.GetValue(c))
				.Concat(c.GetType().GetProperties().Where(p => Simple(p.PropertyType) && p.GetIndexParameters().Length == 0 && p.Name != "name").Select(p => p.Name + "=" + Read(p, c)));
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", values));
		}
		Console.WriteLine("  children: " + string.Join(", ", go.transform.Children.Select(t => t.name)));
	}

	static bool Simple(Type type)
	{
		return type.IsValueType || type == typeof(string);
	}

	static object Read(PropertyInfo property, Component c)
	{
		try
		{
			// Reflection wraps an exception from the getter in a TargetInvocationException.
			return property.GetValue(c);
		}
		catch (TargetInvocationException)
		{
			return "?";
		}
	}
}
