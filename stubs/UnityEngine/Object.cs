// Stand-in for the Unity engine: the base object, the attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Component> found = Host.Objects.Where(go => go.activeInHierarchy)
				.SelectMany(go => go.Components).Where(type.IsInstanceOfType).ToList();
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
			{
				result.SetValue(found[i], i);
			}
			return (Object[])result;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			// Nothing is unloaded here, so every object outlives a load.
		}

		public override string ToString()
		{
			// Gives only the name, unlike Unity, whose ToString adds the type in parentheses after
			// it.
			return name;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type[] Types;

		public RequireComponent(params Type[] types)
		{
			Types = types;
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
