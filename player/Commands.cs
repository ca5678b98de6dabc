// The player's commands: each drives the stand-in as a person at the device would.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
	/// <summary>
	/// Text from the first '#' on is dropped, and the rest is split on any whitespace with empty
	/// entries removed. So "tap PlayButton  # go" becomes ["tap", "PlayButton"], and a blank or
	/// comment-only line does nothing.
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		try
		{
			Execute(words);
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			// A missing argument shows up as IndexOutOfRangeException from w[n], an unparsable
			// number as FormatException and an unknown enum name as ArgumentException; each is
			// reported with the trimmed line.
			Host.Write("bad command: " + line.Trim());
		}
		catch (Exception e)
		{
			// Any other exception is only logged, so Program's loop still reads the next line.
			Debug.LogError(e.GetType().Name + ": " + e.Message);
		}
	}

	/// <summary>
	/// Each recognised verb returns from its case, so falling out of the switch means no verb
	/// matched. Find and OnScreen write their own messages, which is why a failed lookup just
	/// returns.
	/// </summary>
	static void Execute(string[] w)
	{
		GameObject target;
		Vector3 point;
		switch (w[0])
		{
			case "wait":
				Host.Run(Number(w[1]));
				return;
			case "tap":
				// The || chain stops at the first failure, so ScreenPoint never sees a missing
				// object. A tap spans three steps: arrive, press, release in place.
				if (!Find(w[1], out target) || !OnScreen(w[1], point = ScreenPoint(target))) return;
				Press(point);
				Host.SetMouse(point, false);
				Host.Step();
				return;
			case "drag":
				GameObject to;
				// An optional fourth word is the hold in seconds, 0 when absent; only the start
				// point is tested against the screen.
				if (!Find(w[1], out target) || !Find(w[2], out to) || !OnScreen(w[1], point = ScreenPoint(target))) return;
				Move(point, ScreenPoint(to), w.Length > 3 ? Number(w[3]) : 0);
				return;
			case "swipe":
				Vector3 centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
				// Offsets are pixels from the screen centre: on a 1920x1080 screen, "swipe -300 0"
				// drags from (960, 540) to (660, 540).
				Move(centre, centre + new Vector3(Number(w[1]), Number(w[2]), 0), 0);
				return;
			case "click":
				if (!Find(w[1], out target)) return;
				Button button = target.GetComponent<Button>();
				if (button == null) Host.Write("no button on " + w[1]);
				else if (!button.isActiveAndEnabled) Host.Write(w[1] + " is hidden");
				else if (OnScreen(w[1], ScreenPoint(target)))
				{
					button.onClick.Invoke();
					Host.Step();
				}
				return;
			case "send":
				if (!Find(w[1], out target)) return;
				// Words after the method name are joined with single spaces into one argument, so
				// "send GateCanvas Answer 42" calls Answer("42"); with none, null is passed.
				target.SendMessage(w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null);
				Host.Step();
				return;
			case "key":
				KeyCode key;
				// This TryParse overload is case-sensitive and also accepts numbers, so "key 32"
				// parses as KeyCode value 32; other words go to PressButton.
				if (Enum.TryParse(w[1], out key)) Host.PressKey(key);
				else Host.PressButton(w[1]);
				Host.Step();
				return;
			case "set":
				if (!Find(w[1], out target)) return;
				Set(target, w[2], string.Join(" ", w.Skip(3)));
				Host.Step();
				return;
			case "show":
				if (Find(w[1], out target)) Show(target);
				return;
		}
		Host.Write("unknown command: " + w[0]);
	}

	/// <summary>
	/// Parsing is culture-invariant: "0.5" works on any machine, and "0,5" throws FormatException,
	/// reported as a bad command.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static bool Find(string name, out GameObject found)
	{
		found = Host.Find(name);
		if (found == null) Host.Write("no object named " + name);
		return found != null;
	}

	static bool OnScreen(string name, Vector3 point)
	{
		bool on = point.x >= 0 && point.x <= Screen.width && point.y >= 0 && point.y <= Screen.height;
		if (!on) Host.Write(name + " is off screen");
		return on;
	}

	/// <summary>
	/// Aims at the BoxCollider's centre in world space when there is one, else at the pivot. With
	/// no rotation or scale, centre (0, 1, 0) on an object at (2, 0, 0) gives (2, 1, 0). z is
	/// cleared to leave a pixel point.
	/// </summary>
	static Vector3 ScreenPoint(GameObject go)
	{
		BoxCollider box = go.GetComponent<BoxCollider>();
		Vector3 p = Camera.main.WorldToScreenPoint(box != null ? go.transform.TransformPoint(box.center) : go.transform.position);
		return new Vector3(p.x, p.y, 0);
	}

	// The pointer arrives and rests a frame before it presses, as a finger or a mouse does.
	static void Press(Vector3 point)
	{
		Host.SetMouse(point, false);
		Host.Step();
		Host.SetMouse(point, true);
		Host.Step();
	}

	// Press at from, move to to over 10 frames, hold for some seconds, release.
	static void Move(Vector3 from, Vector3 to, float hold)
	{
		Press(from);
		for (int i = 1; i <= 10; i++)
		{
			// i runs 1..10, so the last frame lands exactly on to: from (0, 0) to (100, 0) passes
			// 10, 20, ... 100.
			Host.SetMouse(from + (to - from) * (i / 10f), true);
			Host.Step();
		}
		Host.Run(hold);
		Host.SetMouse(to, false);
		Host.Step();
	}

	static void Show(GameObject go)
	{
		Host.Write(go.name + ": active=" + go.activeSelf + " inHierarchy=" + go.activeInHierarchy + " position=" + go.transform.position.ToString("F4"));
		foreach (Component c in go.GetComponents<Component>())
		{
			// Public instance fields and readable non-indexed properties are listed, minus those
			// declared on UnityEngine.Object or Component and those Simple rejects; values are
			// read only when string.Join walks them.
			var values = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => new { f.Name, Type = f.FieldType, Get = (Func<object>)(() => f.GetValue(c)), f.DeclaringType })
				.Concat(c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
					.Select(p => new { p.Name, Type = p.PropertyType, Get = (Func<object>)(() => p.GetValue(c)), p.DeclaringType }))
				.Where(v => v.DeclaringType != typeof(UnityEngine.Object) && v.DeclaringType != typeof(Component) && Simple(v.Type))
				.Select(v => v.Name + "=" + Text(v.Get()));
			Host.Write("  " + c.GetType().Name + ": " + string.Join(", ", values.Concat(Drawn(c))));
		}
	}

	// An animation curve's write: the first component with a public field or property of that name takes the value.
	static void Set(GameObject go, string member, string value)
	{
		foreach (Component c in go.GetComponents<Component>())
		{
			// The field wins over a property, and a property counts only with a setter. The first
			// component in GetComponents order that matches takes the value; later ones are
			// untouched.
			FieldInfo field = c.GetType().GetField(member, BindingFlags.Public | BindingFlags.Instance);
			PropertyInfo property = c.GetType().GetProperty(member, BindingFlags.Public | BindingFlags.Instance);
			Type type = field != null ? field.FieldType : property != null && property.CanWrite ? property.PropertyType : null;
			if (type == null) continue;
			// Enum names parse case-sensitively, and an unknown one is reported as a bad command.
			// Other types use Convert.ChangeType invariantly, so "set Toothbrush m_BrushTime 3.5"
			// stores 3.5f.
			object converted = type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			if (field != null) field.SetValue(c, converted);
			else property.SetValue(c, converted);
			return;
		}
		Host.Write("no field " + member + " on " + go.name);
	}

	// What a renderer, a mesh or an image would draw.
	static string[] Drawn(Component c)
	{
		if (c is Renderer) return new[] { "material.color=" + ((Renderer)c).material.color };
		if (c is MeshFilter) return new[] { "mesh.bounds.center=" + Text(((MeshFilter)c).mesh.bounds.center), "mesh.bounds.size=" + Text(((MeshFilter)c).mesh.bounds.size) };
		Image image = c as Image;
		if (image != null && image.sprite) return new[] { "sprite=" + Text(image.sprite.rect.width) + "x" + Text(image.sprite.rect.height) };
		return new string[0];
	}

	static string Text(object value)
	{
		if (value is Vector3) return ((Vector3)value).ToString("F4");
		if (value is Vector2) return ((Vector2)value).ToString("F4");
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	static bool Simple(Type t)
	{
		return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Color);
	}
}
