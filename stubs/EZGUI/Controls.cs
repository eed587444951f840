// Stand-in for the EZ GUI library: the tappable controls (button, toggle, radio, panel tab) and their delegates.
using UnityEngine;

/// <summary>
/// Unlike EZ GUI, where a UIManager raycasts touch and mouse input into controls, these controls
/// react only to Press, Release and Tap called from code. Release reaches OnTapped and the
/// value-changed delegate only when the control is enabled, active and under no hidden UIPanel.
/// </summary>
public interface IUIObject
{
	string name { get; }
	Transform transform { get; }
	GameObject gameObject { get; }
}

public struct POINTER_INFO
{
	public IUIObject targetObj;
	public bool active;
}

public delegate void EZValueChangedDelegate(IUIObject obj);
public delegate void EZInputDelegate(ref POINTER_INFO ptr);

public class UIControl : MonoBehaviour, IUIObject
{
	public bool controlIsEnabled = true;
	public Color Color = new Color(1f, 1f, 1f, 1f);
	protected EZValueChangedDelegate changed;
	EZInputDelegate input;
	bool pressed;

	string IUIObject.name { get { return gameObject.name; } }
	Transform IUIObject.transform { get { return transform; } }
	GameObject IUIObject.gameObject { get { return gameObject; } }

	public void SetValueChangedDelegate(EZValueChangedDelegate d) { changed = d; }
	public void RemoveValueChangedDelegate(EZValueChangedDelegate d) { if (changed == d) changed = null; }
	public void SetInputDelegate(EZInputDelegate d) { input = d; }

	public bool Tappable
	{
		get
		{
			if (!controlIsEnabled || !gameObject.activeInHierarchy) return false;
			for (Transform t = transform; t != null; t = t.parent)
			{
				UIPanel p = t.GetComponent<UIPanel>();
				if (p != null && !p.IsShown) return false;
			}
			return true;
		}
	}

	void SendInput(bool active)
	{
		if (input == null) return;
		POINTER_INFO ptr = new POINTER_INFO();
		ptr.targetObj = this;
		ptr.active = active;
		input(ref ptr);
	}

	public void Press()
	{
		if (!Tappable) return;
		pressed = true;
		SendInput(true);
	}

	public void Release()
	{
		bool ok = Tappable;
		if (pressed || ok) SendInput(false);
		pressed = false;
		if (!ok) return;
		OnTapped();
		if (changed != null) changed(this);
	}

	public void Tap() { Press(); Release(); }

	protected virtual void OnTapped() { }

	protected void ClearSiblings<T>() where T : UIControl
	{
		Transform p = transform.parent;
		if (p == null) return;
		for (int i = 0; i < p.childCount; i++)
		{
			T other = p.GetChild(i).GetComponent<T>();
			if (other != null && other != this) other.value = false;
		}
	}

	protected bool value;
}

public class UIButton : UIControl
{
}

public class UIStateToggleBtn : UIControl
{
	public int defaultState;
	public int stateCount = 2;
	int state = -1;

	public int StateNum { get { return state < 0 ? Clamp(defaultState) : state; } }
	public int State { get { return StateNum; } }

	int Clamp(int i) { return i < 0 ? 0 : (i >= stateCount ? System.Math.Max(stateCount - 1, 0) : i); }

	public void SetState(int i) { state = Clamp(i); }

	protected override void OnTapped() { SetState(stateCount > 0 ? (StateNum + 1) % stateCount : 0); }
}

public class UIRadioBtn : UIControl
{
	public bool Value
	{
		get { return value; }
		set
		{
			bool was = this.value;
			this.value = value;
			if (value) ClearSiblings<UIRadioBtn>();
			if (was != value && changed != null) changed(this);
		}
	}

	// 点击时的改变委托由 Release 调用一次
	protected override void OnTapped() { this.value = true; ClearSiblings<UIRadioBtn>(); }
}

public class UIPanelTab : UIControl
{
	public UIPanel panel;
	public UIPanelManager panelManager;

	public bool Value
	{
		get { return value; }
		set { this.value = value; if (value) ClearSiblings<UIPanelTab>(); }
	}

	protected override void OnTapped()
	{
		Value = true;
		if (panelManager != null && panel != null) panelManager.BringIn(panel.name);
	}
}
