// The start: does Unity's part (scenes, frames, the player's taps) and reads the player's commands from standard input.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Play
{
	/// <summary>
	/// Registers the three scenes and all prefabs first, so the "Menu" name is known when LoadLevel
	/// is called. The single Step then runs one frame, so the menu exists before the first command
	/// is read.
	/// </summary>
	public static void Boot()
	{
		Application.RegisterScene("Menu", MenuScene.BuildMenu);
		Application.RegisterScene("Loading", MenuScene.BuildLoading);
		Application.RegisterScene("Game", GameScene.Build);
		MenuScene.RegisterPrefabs();
		GameScene.RegisterPrefabs();
		Application.LoadLevel("Menu");
		Engine.Step();
	}

	public static void Main(string[] args)
	{
		// UTF8Encoding(false) writes no byte-order mark, so the output begins with the report text
		// itself.
		System.Console.OutputEncoding = new UTF8Encoding(false);
		// Setting the input encoding can throw on some consoles, and the failure is ignored so
		// reading still works with the default encoding.
		try { System.Console.InputEncoding = new UTF8Encoding(false); } catch (System.Exception) { }
		Boot();
		string line;
		// Ends on end of input (ReadLine returns null), once the application is quitting, or after
		// a "quit" line.
		while (!Application.isQuitting && (line = System.Console.ReadLine()) != null)
		{
			string o;
			// Any exception becomes an "error: ..." line, so one bad command does not end the
			// session. For example, "click a b" makes float.Parse throw.
			try { o = Do(line); }
			catch (System.Exception e) { o = "error: " + e; }
			// Empty results print nothing. Trailing newlines are trimmed because WriteLine adds
			// its own.
			if (o.Length > 0) System.Console.WriteLine(o.TrimEnd('\n'));
			if (line.Trim() == "quit") break;
		}
		// Covers leaving the loop at end of input without a quit command.
		if (!Application.isQuitting) Application.Quit();
	}

	/// <summary>
	/// InvariantCulture parses "1.5" the same on every machine locale, and a decimal comma throws.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// Runs one command line and returns what it prints.
	public static string Do(string line)
	{
		// A null separator array splits at any whitespace, and RemoveEmptyEntries drops runs of
		// spaces, so "tap   Play" gives ["tap", "Play"].
		string[] a = line.Trim().Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with "#" count as script comments and print nothing.
		if (a.Length == 0 || a[0].StartsWith("#")) return "";
		string err;
		switch (a[0])
		{
			case "show":
				return Screen();
			case "tap":
			{
				if (a.Length < 2) return "usage: tap NAME";
				// The rest of the line is rejoined with single spaces, so a name containing spaces
				// needs no quotes.
				UIControl c = Find(string.Join(" ", a, 1, a.Length - 1), out err);
				if (c == null) return err;
				c.Tap();
				// The 40 frames after each input let animations and delayed calls settle before
				// the next command or "show".
				Engine.Run(40);
				return "";
			}
			case "hold":
			{
				int n;
				// The frame count is the last word and the name is everything between, so "hold
				// Fire But 30" holds "Fire But" for 30 frames.
				if (a.Length < 3 || !int.TryParse(a[a.Length - 1], out n)) return "usage: hold NAME FRAMES";
				UIControl c = Find(string.Join(" ", a, 1, a.Length - 2), out err);
				if (c == null) return err;
				// Press is sent before each of the n steps and Release once after, so with n = 0
				// the control is only released.
				for (int i = 0; i < n; i++) { c.Press(); Engine.Step(); }
				c.Release();
				Engine.Run(40);
				return "";
			}
			case "click":
			case "drag":
			{
				// click takes X Y (3 words) and drag takes X1 Y1 X2 Y2 (5 words). A click is a
				// drag that ends where it starts.
				int need = a[0] == "click" ? 3 : 5;
				if (a.Length < need) return a[0] == "click" ? "usage: click X Y" : "usage: drag X1 Y1 X2 Y2";
				Vector3 from = new Vector3(F(a[1]), F(a[2]), 0);
				Vector3 to = need == 3 ? from : new Vector3(F(a[3]), F(a[4]), 0);
				// Press and release fall in separate frames, and the 38 frames after make 40 in
				// all, as for the other inputs.
				Input.PressMouse(from);
				Engine.Step();
				Input.ReleaseMouse(to);
				Engine.Step();
				Engine.Run(38);
				return "";
			}
			case "key":
			{
				KeyCode k;
				// Key names match KeyCode members ignoring case, so "escape" and "Escape" both
				// work.
				if (a.Length < 2 || !System.Enum.TryParse(a[1], true, out k)) return "usage: key escape";
				Input.PressKey(k);
				Engine.Run(40);
				return "";
			}
			case "wait":
				if (a.Length < 2) return "usage: wait SECONDS";
				Engine.RunSeconds(F(a[1]));
				return "";
			case "quit":
				if (!Application.isQuitting) Application.Quit();
				return "";
		}
		return "unknown command: " + a[0] + " (tap, hold, click, drag, key, wait, show, quit)";
	}

	// The tappable control of that name ("PARENT/NAME": one with an ancestor of that name).
	static UIControl Find(string spec, out string err)
	{
		string name = spec;
		string[] parents = new string[0];
		int k = spec.LastIndexOf('/');
		// Only the last '/' separates the name: "A/B/C" gives the name "C" and the ancestors "A"
		// and "B". A spec that starts with '/' has k = 0 and is taken whole as the name.
		if (k > 0) { name = spec.Substring(k + 1); parents = spec.Substring(0, k).Split('/'); }
		bool seen = false;
		foreach (GameObject r in Engine.Roots)
			foreach (UIControl c in r.GetComponentsInChildren<UIControl>())
			{
				// Roots and their children are scanned in order, and the first matching control
				// that is tappable wins. Matching but untappable ones only change the error text.
				if (c.name != name || !HasAncestors(c.transform, parents)) continue;
				seen = true;
				if (c.Tappable) { err = null; return c; }
			}
		// Tells a control that exists but cannot be tapped now apart from a name that matches
		// nothing.
		err = seen ? spec + " is not shown or not enabled" : "no control " + spec;
		return null;
	}

	static bool HasAncestors(Transform t, string[] names)
	{
		// Each name is searched on its own, from t's parent upward, so the order of names is not
		// checked: "A/B/X" and "B/A/X" match the same controls. An empty list returns true.
		foreach (string n in names)
		{
			Transform p = t.parent;
			while (p != null && p.name != n) p = p.parent;
			if (p == null) return false;
		}
		return true;
	}

	// ---- the screen ----
	public static string Screen()
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("scene ").Append(Application.loadedLevelName).Append('\n');
		foreach (GameObject r in Engine.Roots) Panels(r.transform, sb);
		foreach (GameObject r in Engine.Roots)
		{
			// Only active roots with an AchSpe, or with both a PopupLife and a SpriteText, are
			// listed here. Other roots appear only through Panels.
			if (!r.activeInHierarchy) continue;
			AchSpe ach = r.GetComponent<AchSpe>();
			if (ach != null)
			{
				Transform t = r.transform;
				// Reports the banner's two texts with its y position and button alpha, both
				// rounded by N.
				sb.Append("AchSpe ").Append(Txt(t.Find("TitleText"))).Append(' ').Append(Txt(t.Find("InforText")))
				  .Append(" at y=").Append(N(t.position.y)).Append(" alpha=").Append(N(r.GetComponent<UIButton>().Color.a)).Append('\n');
			}
			else if (r.GetComponent<PopupLife>() != null && r.GetComponent<SpriteText>() != null)
				sb.Append("popup \"").Append(Clean(r.GetComponent<SpriteText>().Text)).Append("\"\n");
		}
		MainMenu mm = MainMenu.menu;
		if (mm != null && Application.loadedLevelName == "Menu")
		{
			// The arrow is listed only while isStar is set, between Arrow.Star and Arrow.End.
			if (mm.arr != null && mm.arr.isStar)
				sb.Append("arrow at (").Append(N(mm.arr.transform.position.x)).Append(", ").Append(N(mm.arr.transform.position.y)).Append(")\n");
			// An x at or below -1000 counts as moved off screen and is not reported.
			if (mm.Highlight != null && mm.Highlight.transform.position.x > -1000)
				sb.Append("highlight on ").Append(mm.isLastHighlight && mm.LastHighlight != null ? mm.LastHighlight.name : "(nothing)").Append('\n');
		}
		if (Application.loadedLevelName == "Game") GameScene.Show(sb);
		return sb.ToString();
	}

	/// <summary>
	/// Rounds to two decimals with a dot separator, so 12.3456 prints "12.35".
	/// </summary>
	static string N(float f) { return System.Math.Round(f, 2).ToString(CultureInfo.InvariantCulture); }

	static string Txt(Transform t)
	{
		SpriteText s = t != null ? t.GetComponent<SpriteText>() : null;
		return s == null ? "" : "\"" + Clean(s.Text) + "\"";
	}

	static string Clean(string s)
	{
		if (s == null) return "";
		// Removes colour tags like "[#FF0000]", so "[#FF0000]Go" becomes "Go". It also drops
		// backspace characters and turns newlines into spaces, keeping each text on one report
		// line.
		s = System.Text.RegularExpressions.Regex.Replace(s, @"\[#[0-9A-Fa-f]*\]", "");
		return s.Replace("\b", "").Replace("\n", " ").Trim();
	}

	// Each shown panel (and its shown panels within), with its texts and controls.
	static void Panels(Transform t, StringBuilder sb)
	{
		// An inactive object, or a hidden panel, is skipped together with every panel inside it. A
		// shown panel lists its non-panel contents through Collect, and nested panels get their
		// own heading through the recursion below.
		if (!t.gameObject.activeInHierarchy) return;
		UIPanel p = t.GetComponent<UIPanel>();
		if (p != null)
		{
			if (!p.IsShown) return;
			List<string> own = new List<string>();
			List<string> rows = new List<string>();
			for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), own, rows);
			sb.Append(t.name).Append(':').Append('\n');
			if (own.Count > 0) sb.Append("  ").Append(string.Join(" ", own)).Append('\n');
			foreach (string r in rows) sb.Append("  - ").Append(r).Append('\n');
		}
		for (int i = 0; i < t.childCount; i++) Panels(t.GetChild(i), sb);
	}

	static void Collect(Transform t, List<string> own, List<string> rows)
	{
		// Stops at nested panels so their contents appear under their own heading and not the
		// outer one.
		if (!t.gameObject.activeInHierarchy || t.GetComponent<UIPanel>() != null) return;
		// A list item becomes one row. Each child's whole subtree becomes one part, and the parts
		// are joined by " | ".
		if (t.GetComponent<UIListItemContainer>() != null)
		{
			List<string> parts = new List<string>();
			for (int i = 0; i < t.childCount; i++)
			{
				List<string> part = new List<string>();
				Entry(t.GetChild(i), part, true);
				if (part.Count > 0) parts.Add(string.Join(" ", part));
			}
			if (parts.Count > 0) rows.Add(string.Join(" | ", parts));
			return;
		}
		// When Entry returns false (inactive, or a "Stars" group), the children are not visited.
		if (!Entry(t, own, false)) return;
		for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), own, rows);
	}

	// Adds what t shows; inItem: inside a list item (its whole subtree). Returns whether to look at the children.
	static bool Entry(Transform t, List<string> e, bool inItem)
	{
		if (!t.gameObject.activeInHierarchy) return false;
		if (t.name == "Stars")
		{
			int n = 0;
			// Counts only active children, so 3 shown stars out of 5 give "stars:3".
			for (int i = 0; i < t.childCount; i++) if (t.GetChild(i).gameObject.activeInHierarchy) n++;
			e.Add("stars:" + n);
			return false;
		}
		if (t.GetComponent<Stamp>() != null) e.Add("(" + t.name + ")");
		Renderer r = t.GetComponent<Renderer>();
		// A main texture whose name ends in "_l" is reported as "(lit)".
		if (r != null && r.material.mainTexture != null && r.material.mainTexture.name.EndsWith("_l")) e.Add("(lit)");
		BeingModeList bl = t.GetComponent<BeingModeList>();
		if (bl != null) e.Add("front:" + FrontName(bl));
		SpriteText s = t.GetComponent<SpriteText>();
		if (s != null && !string.IsNullOrEmpty(Clean(s.Text))) e.Add("\"" + Clean(s.Text) + "\"");
		UIProgressBar bar = t.GetComponent<UIProgressBar>();
		if (bar != null) e.Add(t.name + "=" + N(bar.Value));
		if (t.name == "Have" && t.GetComponent<SimpleSprite>() != null && t.GetComponent<SimpleSprite>().Color.a > 0.5f) e.Add("(owned)");
		UIControl c = t.GetComponent<UIControl>();
		if (c != null)
		{
			// Builds labels like "Name:2", "Name:on", "Name ★3" or "Name(equipped)". Tappable
			// controls are listed plainly, untappable toggles outside list items are listed in
			// parentheses, and other untappable controls are left out.
			string d = t.name;
			UIStateToggleBtn tog = c as UIStateToggleBtn;
			if (tog != null) d += ":" + tog.StateNum;
			UIRadioBtn rb = c as UIRadioBtn;
			if (rb != null && rb.Value) d += ":on";
			UIPanelTab tab = c as UIPanelTab;
			if (tab != null && tab.Value) d += ":on";
			Star st = t.GetComponent<Star>();
			if (st != null) d += " ★" + st.StarNum;
			Transform mark = t.Find("isTrue");
			if (mark != null && mark.gameObject.activeInHierarchy) d += "(equipped)";
			if (c.Tappable) e.Add(d);
			else if (tog != null && !inItem) e.Add("(" + d + ")");
		}
		// Inside a list item the subtree is walked here, because Collect's item branch does not
		// walk it.
		if (inItem) for (int i = 0; i < t.childCount; i++) Entry(t.GetChild(i), e, true);
		return true;
	}

	static string FrontName(BeingModeList bl)
	{
		GameObject[] b = bl.GetBut();
		int i = bl.GetCurrentIndex();
		// Falls back to the index number when the array is missing, the index is out of range, or
		// the entry is null.
		return b != null && i >= 0 && i < b.Length && b[i] != null ? b[i].name : i.ToString();
	}
}
