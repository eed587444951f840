// Stand-in for the EZ GUI library: panels and panel managers (BringIn/Dismiss by name).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public bool deactivateAllOnDismiss;
	public bool startShown = true;
	public bool IsShown = true;
	bool settled;

	void Update()
	{
		if (settled) return;
		settled = true;
		Transform p = transform.parent;
		if (!startShown && (p == null || p.GetComponent<UIPanelManager>() == null)) Dismiss();
	}

	/// <summary>
	/// Shows the panel instantly with no transition animation, unlike EZ GUI, whose panels play
	/// their bring-in transitions.
	/// </summary>
	public void BringIn()
	{
		settled = true;
		gameObject.active = true;
		IsShown = true;
	}

	public void Dismiss()
	{
		settled = true;
		IsShown = false;
		if (deactivateAllOnDismiss) gameObject.active = false;
	}
}

public class UIPanelManager : MonoBehaviour
{
	public UIPanel initialPanel;
	public UIPanel CurrentPanel;
	bool settled;

	void Update() { Settle(); }

	void Settle()
	{
		if (settled) return;
		settled = true;
		for (int i = 0; i < transform.childCount; i++)
		{
			UIPanel p = transform.GetChild(i).GetComponent<UIPanel>();
			if (p != null && p != initialPanel) p.Dismiss();
		}
		CurrentPanel = null;
		if (initialPanel != null)
		{
			initialPanel.BringIn();
			CurrentPanel = initialPanel;
		}
	}

	public void BringIn(string panelName)
	{
		Settle();
		UIPanel next = null;
		for (int i = 0; i < transform.childCount && next == null; i++)
		{
			Transform c = transform.GetChild(i);
			if (c.name == panelName) next = c.GetComponent<UIPanel>();
		}
		if (next == null)
		{
			Debug.LogError("UIPanelManager " + name + ": no panel named " + panelName);
			return;
		}
		if (CurrentPanel != null && CurrentPanel != next) CurrentPanel.Dismiss();
		next.BringIn();
		CurrentPanel = next;
	}

	public void Dismiss()
	{
		Settle();
		if (CurrentPanel != null) CurrentPanel.Dismiss();
		CurrentPanel = null;
	}
}
