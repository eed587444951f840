// Stand-in for the EZ GUI library: the scroll list, its item container, the progress bar and the interactive panel.
using UnityEngine;

public class UIListItemContainer : MonoBehaviour
{
}

public class UIScrollList : MonoBehaviour
{
	public float spacing;
	public bool controlIsEnabled = true;
	System.Collections.Generic.List<UIListItemContainer> items = new System.Collections.Generic.List<UIListItemContainer>();

	public int Count { get { return items.Count; } }

	public UIListItemContainer GetItem(int i) { return items[i]; }

	public void AddItem(GameObject go)
	{
		UIListItemContainer c = go.GetComponent<UIListItemContainer>();
		if (c == null) c = go.AddComponent<UIListItemContainer>();
		AddItem(c);
	}

	public void AddItem(UIListItemContainer item)
	{
		item.transform.parent = transform;
		item.gameObject.active = true;
		item.transform.localPosition = new Vector3(0f, -items.Count * spacing, 0f);
		items.Add(item);
	}

	public void ClearList(bool destroy)
	{
		foreach (UIListItemContainer item in items)
		{
			if (item == null) continue;
			item.gameObject.active = false;
			if (destroy) Destroy(item.gameObject);
			else item.transform.parent = null;
		}
		items.Clear();
	}
}

public class UIProgressBar : MonoBehaviour
{
	public float Value;
}

public class UIInteractivePanel : MonoBehaviour
{
	public Vector3 dragBoundaryMin;
	public Vector3 dragBoundaryMax;
}
