/*
 * Drives a panel of five level buttons. Only the button that matches the list's current index
 * reacts: it sets GlobeLoadData.LevelID, locks the list and starts that slot's begin stamp. On
 * Start it hides the begin stamps and shows a completion stamp for each slot that Player marks in
 * isLifeComplete.
 */
using UnityEngine;

public class BeingMode : MonoBehaviour {
	
	public static BeingMode BMode;
	public UIPanelManager MenuUIManager;
	public BeingModeList list;

	/// <summary>
	/// Parallel arrays indexed by slot. SetisLifeComplete loops over BeginStamp's length, so
	/// CompleteStamp and Player.isLifeComplete need at least that many entries.
	/// </summary>
	public Stamp[] BeginStamp;
	public Stamp[] CompleteStamp;
	
	public static BeingMode GetBM()
	{
		if(BMode == null)
		{
			BMode = (BeingMode)FindObjectOfType(typeof(BeingMode));
		}
		return BMode;
	}
	
	// Use this for initialization
	void Start ()
	{
		BMode = this;
		UIButton[] Objs = GetComponentsInChildren<UIButton>();
		foreach( UIButton obj in Objs )
		{
			obj.SetValueChangedDelegate(Listener);
		}
		
		SetisLifeComplete();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}



	public void SetisLifeComplete()
	{
		for(int i = 0 ; i < BeginStamp.Length ; i ++)
		{
			BeginStamp[i].gameObject.active = false;

			if(Player.GetPlayer().isLifeComplete[i] == true)
			{	
				CompleteStamp[i].gameObject.active = true;
			}
			else
			{
				CompleteStamp[i].gameObject.active = false;
			}
		}
	}

	void Listener(IUIObject obj)
	{
		switch(obj.name)
		{
			case "沙漠":
				// A tap on a button that is not the list's current item does nothing.
				if(list.GetCurrentIndex() == 0)
				{
					GlobeLoadData.LevelID		= 2;
					
					list.isLocking = true;
					BeginStamp[0].Begin();
				}
				break;
			case "火车":
				if(list.GetCurrentIndex() == 1)
				{
					GlobeLoadData.LevelID		=  7;
					
					list.isLocking = true;
					BeginStamp[1].Begin();
				}
				break;
			case "海岸":
				if(list.GetCurrentIndex() == 2)
				{
					GlobeLoadData.LevelID		=  12;
					
					list.isLocking = true;
					BeginStamp[2].Begin();
				}
				break;
			case "工厂":
				if(list.GetCurrentIndex() == 3)
				{
					GlobeLoadData.LevelID		= 17;
					
					list.isLocking = true;
					BeginStamp[3].Begin();
				}
				break;
			case "都市":
				if(list.GetCurrentIndex() == 4)
				{
					GlobeLoadData.LevelID		= 22;
					
					list.isLocking = true;
					BeginStamp[4].Begin();
				}
				break;
		}
	}

	/// <summary>
	/// Brings in gun selection and unlocks the list that a level button locked, so the list can
	/// scroll again.
	/// </summary>
	public void ListenerBack(string name)
	{
		SetionGun.GetSetionGun().BrSetionGun();
		list.isLocking = false;
	}
}
