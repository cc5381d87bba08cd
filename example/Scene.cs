// The engine's scene loader: builds the objects the game's scene holds and fills their serialized fields.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Each of these types gets a root object of its own; Make returns null for fields of these
	/// types, so it never builds a second copy of a root.
	/// </summary>
	static readonly Type[] Roots = { typeof(NMenuManager), typeof(AudioManager), typeof(GamePlayer), typeof(UIRoot), typeof(PetMeshManager), typeof(AGDailyEvents) };
	/// <summary>
	/// Types counted as not the game's own by Own, so their fields are never filled, even when they
	/// share the game's assembly.
	/// </summary>
	static readonly Type[] Ngui = { typeof(UILabel), typeof(UISprite), typeof(UITexture), typeof(UIImageButton), typeof(UIRoot), typeof(TweenPosition), typeof(TweenScale) };
	/// <summary>
	/// Fill returns at once beyond this depth, which bounds the recursion when types hold fields of
	/// one another's types.
	/// </summary>
	const int MaxDepth = 6;

	public static void Load()
	{
		var roots = new List<GameObject>();
		foreach (Type t in Roots)
		{
			var go = new GameObject(t.Name);
			// Roots are built inactive and activated together afterwards, so Awake runs only once
			// every root exists and all their fields are filled.
			go.SetActive(false);
			Component c = go.AddComponent(t);
			if (Own(t))
				Fill(c, go.transform, 0);
			roots.Add(go);
		}
		foreach (GameObject go in roots)
			go.SetActive(true);
	}

	static bool Own(Type t)
	{
		// A type is the game's own when it lives in the assembly that defines IMenu and is not one
		// of the Ngui types.
		return t.Assembly == typeof(IMenu).Assembly && Array.IndexOf(Ngui, t) < 0;
	}

	static GameObject Child(Transform parent, string name)
	{
		var go = new GameObject(name);
		// Parenting puts each created object under the field's owner, so it is active only once
		// that owner is.
		go.transform.parent = parent;
		return go;
	}

	static void Fill(object target, Transform parent, int depth)
	{
		if (depth > MaxDepth)
			return;
		// Walks from the runtime type up through its base classes, stopping before MonoBehaviour
		// or object; DeclaredOnly reads each level's fields exactly once.
		for (Type t = target.GetType(); t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				// Follows the engine's serialization rules: a field must be public or carry
				// [SerializeField], must not be readonly or [NonSerialized], and must still be
				// null, so initialisers keep their values and value-type fields are never touched.
				if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || f.GetValue(target) != null)
					continue;
				object v = Make(f, parent, depth);
				if (v != null)
					f.SetValue(target, v);
			}
	}

	static object Make(FieldInfo f, Transform parent, int depth)
	{
		Type ft = f.FieldType;
		if (f.DeclaringType == typeof(MenuDeath) && f.Name == "costumeNames")
			return Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", "CostumeDeath"), "*.prefab").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n).ToArray();
		if (ft == typeof(string))
			return "";
		if (ft.IsArray)
			return Array.CreateInstance(ft.GetElementType(), 0);
		if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
			return Activator.CreateInstance(ft);
		if (ft == typeof(GameObject))
			return Child(parent, f.Name);
		if (ft == typeof(Transform))
			return Child(parent, f.Name).transform;
		if (typeof(Component).IsAssignableFrom(ft))
		{
			// Abstract types cannot be added as components, and root types are left null rather
			// than duplicated.
			if (ft.IsAbstract || Array.IndexOf(Roots, ft) >= 0)
				return null;
			GameObject go = Child(parent, f.Name);
			Component c = go.AddComponent(ft);
			// A button gets a UIImageButton and a "Background" child with a UISprite instead of
			// having its own fields filled.
			if (ft == typeof(ButtonEventHandler))
			{
				go.AddComponent(typeof(UIImageButton));
				Child(go.transform, "Background").AddComponent(typeof(UISprite));
			}
			else if (Own(ft))
				Fill(c, go.transform, depth + 1);
			return c;
		}
		// Plain [Serializable] classes of the game with a parameterless constructor are created
		// and filled in turn, each with a child object to hold what it needs; DayPromoData and
		// MenuHouseAd are handled this way.
		if (Own(ft) && ft.IsClass && ft.IsDefined(typeof(SerializableAttribute), false) && !ft.IsAbstract && ft.GetConstructor(Type.EmptyTypes) != null)
		{
			object o = Activator.CreateInstance(ft);
			Fill(o, Child(parent, f.Name).transform, depth + 1);
			return o;
		}
		// Numbers, enums, structs and every other type keep their default values.
		return null;
	}
}
