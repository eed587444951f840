/*
 * Drives a weapon and equipment selection panel. A category radio button calls setR1, which loads
 * that category's items into CurrentName (GunInfor objects for guns, name strings for grenades and
 * armor), builds the scrolling list with SetGunList, and shows the chosen item's details with
 * ReGunImage. The list-item and Outfit toggle listeners write equip choices straight into Player.
 * BrSetionGun must run each time the panel is shown: it sets the map image, the difficulty toggles
 * and the SMG category. A buy button refills ammo or grenades, or repairs armor, according to BST,
 * and Update pulses text colours as feedback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SetionGun : MonoBehaviour {

	/// <summary>
	/// Assigned in Start; GetSetionGun hands it out.
	/// </summary>
	public static SetionGun setionGun;

	public SpriteText MapInfor;
	
	public UIPanelManager MenuUIManager;
	
	/// <summary>
	/// Scratch vector reused for every localScale assignment, so no new Vector3 is made per item.
	/// </summary>
	private Vector3 airV3 = new Vector3 ();
	/// <summary>
	/// One object per category; setR1 leaves active only the entry whose index equals the category
	/// index it receives.
	/// </summary>
	public GameObject[] R1;
	/// <summary>
	/// Forced on in Start and BrSetionGun so the radio group shows the SMG category that setR1(0)
	/// loads.
	/// </summary>
	public UIRadioBtn R0z0;
	public UIStateToggleBtn TogbutSelected;
	/// <summary>
	/// Indexed by difficulty 0..2. State 1 marks the current choice, state 0 an allowed choice, and
	/// state 2 a choice beyond TaskDifficultyUp outside MODE_BEING.
	/// </summary>
	public UIStateToggleBtn[] TogDifficulty;
	/// <summary>
	/// Every entry routes to Listener; the entry named "StartBut" also sets StartID for the
	/// tutorial arrow.
	/// </summary>
	public UIButton[] back_and_startBut;
	
	public GameObject GunImage;
	
	public GameObject[] ListGunImage;
	
	public SpriteText AmmunitionUPText;
	public SpriteText AttackText;
	public SpriteText RecoilText;
	public SpriteText RelationText;
	public SpriteText SpeedText;
	
	public UIStateToggleBtn AttackTog;
	
	/// <summary>
	/// SetGunLevel turns on the first Level entries of this array.
	/// </summary>
	public GameObject[] GunLevel;
	
	public SimpleSprite GunInfoTitle;
	
	public UIStateToggleBtn MapImage;
	
	/// <summary>
	/// Set only in setR1 and Start; nearly every method branches on it to interpret CurrentName.
	/// </summary>
	private EQUIP_TYPE CurrentEquip;
	
	
    private ArrayList HaveSMG;
	private ArrayList HavePistol;
	private ArrayList HaveSnipe;
	private ArrayList HaveGrenad;
	private ArrayList HaveArmor;
	
	/// <summary>
	/// Points at one of the Have lists. It holds GunInfor objects for pistol, SMG and sniper, and
	/// strings for armor and grenades, which is why readers test the element type before casting.
	/// </summary>
	private ArrayList CurrentName;
	
	public BeingModeList List;
	
	/// <summary>
	/// Difficulty currently shown as chosen, 0..2; mirrored into GlobeLoadData.Difficulty when
	/// accepted.
	/// </summary>
	private int CurTaskDifficulty;
	
	/// <summary>
	/// Number of difficulties allowed outside MODE_BEING, computed in BrSetionGun as LevelDif + 1;
	/// for example, LevelDif 1 gives 2, allowing Easy and Ordinary.
	/// </summary>
	private int TaskDifficultyUp;
	
	private Texture2D image;
	/// <summary>
	/// Stays 0 if no button is named "StartBut".
	/// </summary>
	private int StartID;
	
	
    public GameObject buybutArray;
	public GameObject BuyWarn;
	public UIButton BuyBut;
	public UIStateToggleBtn BuyTogBut;
	public SpriteText BuyText;
	/// <summary>
	/// Each value's integer is both the BuyTogBut state and, for the first three, the BuyMoney
	/// index used in SetBuyType.
	/// </summary>
	public enum BUY_SG_TYPE
	{
		BUY_SG_TYPE_BULLET=0,
		BUY_SG_TYPE_GRENADE,
		BUY_SG_TYPE_ARMOR,
		BUY_SG_TYPE_NULL
	}
	
	public BUY_SG_TYPE BST;
	/// <summary>
	/// BuyMoney is indexed 0 bullets, 1 grenade, 2 armor. BuyValue is indexed by gun type 0..2 for
	/// bullets, 3 for grenades and 4 for armor repair, so it needs at least five entries.
	/// </summary>
	public int[] BuyMoney;
	public int[] BuyValue;
	
	/// <summary>
	/// Amount added to or taken from colour channels each frame while a pulse runs.
	/// </summary>
	public float TextSpeed;
	/// <summary>
	/// Number of peaks the ammunition text pulse reaches before it stops; PlayBTMax plays the same
	/// role for BuyText.
	/// </summary>
	public int PlayAUPTMax;
	private int PlayAUPTCur;
	private bool PlayAUPTType;
	private bool isPlayAUPT;
	/// <summary>
	/// Object whose material the ammunition pulse currently animates; PlayAmmunitionUPText swaps
	/// it.
	/// </summary>
	private GameObject LangSe;
	public int PlayBTMax;
	private int PlayBTCur;
	private bool PlayBTType;
	private bool isPlayBT;


	/// <summary>
	/// Returns the instance registered in Start.
	/// </summary>
	public static SetionGun GetSetionGun()
	{
		if(setionGun == null)
		{
			setionGun = new SetionGun ();
		}
		return setionGun;
	}
	
	// Use this for initialization
    void Start () {
        // One-time setup. It hides every category panel, wires the radio, back/start and Outfit
        // delegates, builds the SMG list, hides the object if the panel dismisses its children,
        // then prepares the buy button.
        airV3 = new Vector3();
		setionGun = this;
        MapImage.controlIsEnabled =false;
		for(int i=0;i<R1.Length;i++)
		{
			R1[i].active = false;
		}
		
		UIRadioBtn[] UIRad = GetComponentsInChildren<UIRadioBtn>();

        R0z0.Value = true;
		for (int i =0; i< UIRad.Length;i++)
		{
			// Removing before adding keeps ListenerRadio from being registered twice on a button.
			UIRad[i].RemoveValueChangedDelegate(ListenerRadio);
			UIRad[i].SetValueChangedDelegate(ListenerRadio);
		}
		
		for (int i =0 ;i<back_and_startBut.Length;i++)
		{
			if(back_and_startBut[i].name == "StartBut")
			{
				StartID = i;
			}
			back_and_startBut[i].SetValueChangedDelegate(Listener);
		}
		
		TogbutSelected.SetState(TogbutSelected.defaultState);
		TogbutSelected.SetValueChangedDelegate(ListenerTog);
		
        R1[0].active = true;
		CurrentEquip = EQUIP_TYPE.EQUIP_TYPE_SMG;

		
		// Gun type 1 matches the SMG code used in Listener_SGBuy (pistol 0, SMG 1, sniper 2).
		HaveSMG = LoadGunInfor.GetSelectGunListID(1,1,-1);
		CurrentName = HaveSMG;
        ReGunImage(0);
		SetGunList();
        // The list is built before hiding, so BrSetionGun only has to refresh it when the panel is
        // brought in.
        if (GetComponent<UIPanel>().deactivateAllOnDismiss)
        {
            gameObject.active = false;

        }
		AttackTog.controlIsEnabled = false;
		
		Init_SGBuy();
    }
	
	void Update()
	{
		// Ammunition-text pulse. In the rising phase red and green climb and blue falls until red
		// reaches 0.5, which counts one peak; in the falling phase it goes back until red hits 0.
		// With TextSpeed 0.05 from (0,0,1), a peak arrives after 10 frames at about (0.5,0.5,0.5).
		// After PlayAUPTMax peaks it stops there.
		if(isPlayAUPT)
		{
			if(PlayAUPTType)
			{
				LangSe.renderer.material.color = new Color(LangSe.renderer.material.color.r + TextSpeed,
															LangSe.renderer.material.color.g + TextSpeed,
															LangSe.renderer.material.color.b - TextSpeed,
															1);
				if(LangSe.renderer.material.color.r >= 0.5f)
				{
					PlayAUPTType = false;
					PlayAUPTCur ++ ;
					if(PlayAUPTCur >= PlayAUPTMax)
					{
						PlayAUPTCur = 0 ;
						PlayAUPTType = true;
						isPlayAUPT = false;
					}
					
				}
			}
			else
			{
				LangSe.renderer.material.color = new Color(LangSe.renderer.material.color.r - TextSpeed,
															LangSe.renderer.material.color.g - TextSpeed,
															LangSe.renderer.material.color.b + TextSpeed,
															1);
				if(LangSe.renderer.material.color.r <= 0)
				{
					PlayAUPTType = true;
				}
			}
		}
		// Price-text pulse, mirrored from the ammunition pulse. Starting from red (1,0,0), green
		// and blue rise and red falls until green reaches 0.5, one counted peak; then it drifts
		// back toward red until green is 0. It stops after PlayBTMax peaks.
		if(isPlayBT)
		{
			if(PlayBTType)
			{
				BuyText.renderer.material.color = new Color(BuyText.renderer.material.color.r - TextSpeed,
															BuyText.renderer.material.color.g + TextSpeed,
															BuyText.renderer.material.color.b + TextSpeed,
															1);
				if(BuyText.renderer.material.color.g >= 0.5f)
				{
					PlayBTType = false;
					PlayBTCur ++ ;
					if(PlayBTCur >= PlayBTMax)
					{
						PlayBTCur = 0 ;
						PlayBTType = true;
						isPlayBT = false;
					}
					
				}
			}
			else
			{
				BuyText.renderer.material.color = new Color(BuyText.renderer.material.color.r + TextSpeed,
															BuyText.renderer.material.color.g - TextSpeed,
															BuyText.renderer.material.color.b - TextSpeed,
															1);
				if(BuyText.renderer.material.color.g <= 0)
				{
					PlayBTType = true;
				}
			}
		}
	}
	
	private void Listener( IUIObject obj )
	{
		// Each back/start press plays the click sound before the action.
		MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");
		switch(obj.name)
		{
		case "BackBut":
			
			// Back returns to the section-mode screen using that screen's current mode.
			SetionSelect.GetSetion().BrSetionMode(SetionSelect.GetSetion().mode);
			
			break;
		case "StartBut":
			// Any tutorial highlight and arrow are cleared before either branch, so they are gone
			// even if the billing check opens instead of the game.
			MainMenu.getMainMenu().DisHighlight();
			MainMenu.getMainMenu().arr.End();

			// 如果没有激活, 并且研发进度> 3  则打开激活界面
			if(Player.GetPlayer().isUPBilling == 0 && GlobeLoadData.isBilling && GlobeLoadData.LevelID > 3 )
			{
				Billing.GetBilling().checkFee(Billing.Billing_TYPE.JIHUO);
			}
			else
			{
				UnityEngine.Debug.Log("我操，这块该进loading了！！");
				// The loading scene target and flags are set before Application.LoadLevel, which
				// replaces this scene.
				GlobeLoadData.LoadName = "Game";
				MonoSingletonDontDestroy<MusicManager>.Instance.StopMusic();
				GlobeLoadData.isGame = true;
			
				Application.LoadLevel("Loading");
			}
			
			break;
		}
	}
	
	/// <summary>
	/// Only a button whose Value is true switches category. Grenade and armor pick their own buy
	/// type; the three gun categories share the bullet purchase.
	/// </summary>
	private void ListenerRadio(IUIObject obj)
	{
		MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");
		UIRadioBtn uirb = (UIRadioBtn)obj;
		
		if(uirb.Value == true)
		{
			switch(uirb.name)
			{
			case "R0_SMGBut":
				
                setR1(0);
				SetBuyType(BUY_SG_TYPE.BUY_SG_TYPE_BULLET);
				break;
			case "R0_PistolBut":

                setR1(1);
				SetBuyType(BUY_SG_TYPE.BUY_SG_TYPE_BULLET);
				break;
			case "R0_GrenadeBut":
				
                setR1(2);
				SetBuyType(BUY_SG_TYPE.BUY_SG_TYPE_GRENADE);
				break;
            case "R0_SnipeBut":

                setR1(3);
				SetBuyType(BUY_SG_TYPE.BUY_SG_TYPE_BULLET);
                break;
			case "R0_ArmorBut":
				
				setR1(4);
				SetBuyType(BUY_SG_TYPE.BUY_SG_TYPE_ARMOR);
				break;
			}
		}
	}
	
	private void ListenerListItem(IUIObject obj)
	{
		// List items are named by their index in SetGunList, so this acts only on a tap on the
		// item already at the list's current index.
		if(int.Parse(obj.name) == List.GetCurrentIndex())
		{
			MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_纸质声音");
			GameObject[] array = List.GetBut();
			
            // Grenades toggle independently by index, so several can be marked at once.
            if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_GRENADE)
			{
				if(obj.transform.Find("isTrue").gameObject.active)
				{
					obj.transform.Find("isTrue").gameObject.active = false;
                    Player.GetPlayer().SetSEDGrenadeID(int.Parse(obj.name), 0);
					TogbutSelected.SetState(0);
				}
				else
				{

				    obj.transform.Find("isTrue").gameObject.active = true;
                    Player.GetPlayer().SetSEDGrenadeID(int.Parse(obj.name), 1);
					TogbutSelected.SetState(1);
				}
			}
			else if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_ARMOR)
			{
				if(obj.transform.Find("isTrue").gameObject.active)
				{
					obj.transform.Find("isTrue").gameObject.active = false;
					Player.GetPlayer().SetSEDArmorID(string.Empty);
					TogbutSelected.SetState(0);
				}
				else
				{
					
				    obj.transform.Find("isTrue").gameObject.active = true;
					Player.GetPlayer().SetSEDArmorID((string)CurrentName[List.GetCurrentIndex()]);
					TogbutSelected.SetState(1);
				}
                for(int i = 0;i < array.Length;i++)
                {
					if(i != List.GetCurrentIndex())
					{
                    	array[i].transform.Find("isTrue").gameObject.active = false;
					}
                }
			}
			else
			{
				
				// Guns are exclusive and can't be unequipped here: all marks are cleared, the
				// tapped one is set, and its GunInfor.ID is saved.
				for(int i=0;i<array.Length;i++)
                {
                    array[i].transform.Find("isTrue").gameObject.active = false;
                }
				obj.transform.Find("isTrue").gameObject.active = true;
				
                switch(CurrentEquip)
                {
                case EQUIP_TYPE.EQUIP_TYPE_SNIPE:
					TogbutSelected.SetState(1);
                    Player.GetPlayer().SetSEDSnipeID(((GunInfor)CurrentName[List.GetCurrentIndex()]).ID);
                    break;
                case EQUIP_TYPE.EQUIP_TYPE_SMG:
					TogbutSelected.SetState(1);
                    Player.GetPlayer().SetSEDSMGID(((GunInfor)CurrentName[List.GetCurrentIndex()]).ID);
                    break;
                case EQUIP_TYPE.EQUIP_TYPE_PISTOL:
					TogbutSelected.SetState(1);
                    Player.GetPlayer().SetSEDPistolID(((GunInfor)CurrentName[List.GetCurrentIndex()]).ID);
                    break;
                }
				
			}
		}
	}
	
	private void ListenerTog(IUIObject obj)
	{
		MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");
		switch(obj.name)
		{
		// Applies the Outfit toggle to the list's current index, with the same per-category rules
		// as a direct tap on the item.
		case "OutfitBut":
			
			GameObject[] array = List.GetBut();
			if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_PISTOL 
				|| CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_SMG 
				|| CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_SNIPE)
			{
				for(int i=0;i<array.Length;i++)
                {
                    array[i].transform.Find("isTrue").gameObject.active = false;
                }
                TogbutSelected.SetState(1);
                array[List.GetCurrentIndex()].transform.Find("isTrue").gameObject.active = true;
				
				if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_SNIPE)
				{
					Player.GetPlayer().SetSEDSnipeID(((GunInfor)CurrentName[List.GetCurrentIndex()]).ID);
				}
				else if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_SMG)
				{
					Player.GetPlayer().SetSEDSMGID(((GunInfor)CurrentName[List.GetCurrentIndex()]).ID);
				}
				else if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_PISTOL)
				{
					Player.GetPlayer().SetSEDPistolID(((GunInfor)CurrentName[List.GetCurrentIndex()]).ID);
				}
			}
			else if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_ARMOR)
			{
				// With no owned armor there is nothing to store, so the toggle and mark are simply
				// forced off.
				if(CurrentName.Count != 0)
				{
					if(array[List.GetCurrentIndex()].transform.Find("isTrue").gameObject.active)
					{
						TogbutSelected.SetState(0);
						array[List.GetCurrentIndex()].transform.Find("isTrue").gameObject.active = false;
						Player.GetPlayer().SetSEDArmorID(string.Empty);
					}
					else
					{
						for(int i=0;i<array.Length;i++)
	                    {
	                        array[i].transform.Find("isTrue").gameObject.active = false;
	                    }
						
						TogbutSelected.SetState(1);
						array[List.GetCurrentIndex()].transform.Find("isTrue").gameObject.active = true;
						
						Player.GetPlayer().SetSEDArmorID((string)CurrentName[List.GetCurrentIndex()]);
					}
				}
				else
				{
					TogbutSelected.SetState(0);
					array[List.GetCurrentIndex()].transform.Find("isTrue").gameObject.active = false;
				}
			}
			else if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_GRENADE)
			{
				if(array[List.GetCurrentIndex()].transform.Find("isTrue").gameObject.active)
				{
					TogbutSelected.SetState(0);
					array[List.GetCurrentIndex()].transform.Find("isTrue").gameObject.active = false;
					// Grenade selection is stored by list position, which equals the index in
					// Market.GrenadeName because the grenade list holds every name in order.
					Player.GetPlayer().SetSEDGrenadeID(List.GetCurrentIndex(),0);
				}
				else
				{
					TogbutSelected.SetState(1);
					array[List.GetCurrentIndex()].transform.Find("isTrue").gameObject.active = true;
					Player.GetPlayer().SetSEDGrenadeID(List.GetCurrentIndex(),1);
				}
                
			}
			
			
			break;
		case "EasyBut":
			// MODE_BEING accepts any difficulty. Otherwise Easy needs TaskDifficultyUp ≥ 1; if it
			// is lower, CurTaskDifficulty stays as it was.
			if(GlobeLoadData.GameMode == MODE.MODE_BEING)
			{
				CurTaskDifficulty = 0;
				GlobeLoadData.Difficulty = 0;
			}		
			else
			{
				if(TaskDifficultyUp >= 1)
				{	
					CurTaskDifficulty = 0;
					GlobeLoadData.Difficulty = 0;
				}			
			}
			// Redraws all toggles so a rejected press shows the previous choice again. For
			// example, with TaskDifficultyUp 1 the states are 1, 2 and 2.
			for(int i = 0;i < TogDifficulty.Length;i++)
			{
				if(i == CurTaskDifficulty)
				{
					TogDifficulty[i].SetState(1);
				}
				else if(i < TaskDifficultyUp || GlobeLoadData.GameMode == MODE.MODE_BEING)
				{
					TogDifficulty[i].SetState(0);
				}
				else
				{					
					TogDifficulty[i].SetState(2);
				}
			}
				break;
		case "OrdinaryBut":
			if(GlobeLoadData.GameMode == MODE.MODE_BEING)
			{
				CurTaskDifficulty = 1;
				GlobeLoadData.Difficulty = 1;
			}
			else
			{
				// Ordinary is index 1, so it needs two allowed difficulties outside MODE_BEING.
				if(TaskDifficultyUp >= 2)
				{
					CurTaskDifficulty = 1;
					GlobeLoadData.Difficulty = 1;
				}
			}
			for(int i = 0;i < TogDifficulty.Length;i++)
				{
					if(i == CurTaskDifficulty)
					{
						TogDifficulty[i].SetState(1);
					}
					else if(i < TaskDifficultyUp || GlobeLoadData.GameMode == MODE.MODE_BEING)
					{
						TogDifficulty[i].SetState(0);
					}
					else
					{					
						TogDifficulty[i].SetState(2);
					}
				}
			break;
		case "DifficultBut":
			
			if(GlobeLoadData.GameMode == MODE.MODE_BEING)
			{
				CurTaskDifficulty = 2;
				GlobeLoadData.Difficulty = 2;
			}
			else
			{
				// Difficult is index 2 and needs all three allowed.
				if(TaskDifficultyUp >= 3)
				{
					CurTaskDifficulty = 2;
					GlobeLoadData.Difficulty = 2;
				}
			}
			for(int i = 0;i < TogDifficulty.Length;i++)
			{
				if(i == CurTaskDifficulty)
				{
					TogDifficulty[i].SetState(1);
				}
				else if(i < TaskDifficultyUp || GlobeLoadData.GameMode == MODE.MODE_BEING)
				{
					TogDifficulty[i].SetState(0);
				}
				else
				{					
					TogDifficulty[i].SetState(2);
				}
			}
			break;
		}
	}
	
	private void setR1(int a)
	{
        // Shows only the panel at index a.
        for(int i = 0;i < R1.Length;i++)
        {
            if(i == a)
            {
                R1[i].active = true;
            }
            else
            {
                R1[i].active = false;
            }
        }
		// The index is cast straight to EQUIP_TYPE, so the radio handlers' 0..4 must line up with
		// the enum's values and the R1 order.
		CurrentEquip = (EQUIP_TYPE)a;
        switch((EQUIP_TYPE)a)
        {
        case EQUIP_TYPE.EQUIP_TYPE_SMG:
			
			// The list is reloaded on each switch, so newly owned guns appear.
			HaveSMG = LoadGunInfor.GetSelectGunListID(1,1,-1);
			CurrentName = HaveSMG;

			// The detail view opens on the saved selection. SetGunList ends by resetting the list
			// index to 0, so the index is set again after it.
			ReGunImage(TraversalCurrentName(Player.player.SelectedSMGID));
			
			SetGunList();
			
			List.SetCurrentIndex(TraversalCurrentName(Player.player.SelectedSMGID));
			
            break;
        case EQUIP_TYPE.EQUIP_TYPE_SNIPE:
			HaveSnipe = LoadGunInfor.GetSelectGunListID(2,1,-1);
			CurrentName = HaveSnipe;
			
			ReGunImage(TraversalCurrentName(Player.player.SelectedSnipeID));
			
			SetGunList();
			List.SetCurrentIndex(TraversalCurrentName(Player.player.SelectedSnipeID));
			
            break;
        case EQUIP_TYPE.EQUIP_TYPE_PISTOL:
			
			HavePistol = LoadGunInfor.GetSelectGunListID(0,1,-1);
			CurrentName = HavePistol;
			
			ReGunImage(TraversalCurrentName(Player.player.SelectedPistolID));
			
			SetGunList();
			
			List.SetCurrentIndex(TraversalCurrentName(Player.player.SelectedPistolID));
			
            break;
		case EQUIP_TYPE.EQUIP_TYPE_ARMOR:
			if(HaveArmor == null)
			{
				HaveArmor = new ArrayList();
			}
			else
			{
				if(HaveArmor.Count != 0)
				{
					HaveArmor.Clear();
				}
			}
			
			// Only owned armor is listed, testing ArmorIsHave at each name's index; the loop stops
			// two short of ArmorName.Length, so the last two names are never listed.
			for(int i = 0;i < Market.GetMarket().ArmorName.Length - 2;i ++)
			{
				if(Player.GetPlayer().ArmorIsHave[i] == 1)
				{
					HaveArmor.Add(Market.GetMarket().ArmorName[i]);
				}
			}
			CurrentName = HaveArmor;
			Debug.Log("当前选中 == " + Player.player.SelectedArmorID);
			ReGunImage(TraversalCurrentName(Player.player.SelectedArmorID));
			SetGunList();
			List.SetCurrentIndex(TraversalCurrentName(Player.player.SelectedArmorID));
			
			break;
		case EQUIP_TYPE.EQUIP_TYPE_GRENADE:
			if(HaveGrenad == null)
			{
				HaveGrenad = new ArrayList();
			}
			else
			{
				if(HaveGrenad.Count != 0 )
				{
					HaveGrenad.Clear();
				}
			}
			// Every grenade name is listed whether or not any are held, keeping list positions
			// equal to GrenadeName indices. The list index is left at 0, matching ReGunImage(0).
			for(int i = 0;i < Market.GetMarket().GrenadeName.Length;i++)
			{
				HaveGrenad.Add(Market.GetMarket().GrenadeName[i]);
			}
			CurrentName = HaveGrenad;
			ReGunImage(0);
			SetGunList();
			break;
        }
		
	}
	
	/// <summary>
	/// Returns the position of the last GunInfor whose ID matches, or 0 when none matches or the
	/// list is empty. For IDs [3,7,9], id 7 gives 1 and id 5 gives 0. String entries only log an
	/// error.
	/// </summary>
	public int TraversalCurrentName(int id)
	{
		
		int a = 0;
		
		for(int i = 0;i < CurrentName.Count;i++)
		{
			
			if(CurrentName[i].GetType() == typeof(GunInfor))
			{
				
				if(((GunInfor)CurrentName[i]).ID == id)
				{
					a = i;
				}
			}
			else if(CurrentName[i].GetType() == typeof(string))
			{
				Debug.LogError("类型错误");
			}
		}
		return a;
	}
	
	/// <summary>
	/// Same search by string equality for armor and grenade names; 0 when nothing matches.
	/// </summary>
	public int TraversalCurrentName(string id)
	{
		int a = 0;
		
		for(int i = 0;i < CurrentName.Count;i++)
		{
			
			if(CurrentName[i].GetType() == typeof(GunInfor))
			{
				Debug.LogError("类型错误");
			}
			else if(CurrentName[i].GetType() == typeof(string))
			{
				if((string)CurrentName[i] == id)
				{
					a = i;
				}
			}
		}
		return a;
	}
	
	/// <summary>
	/// Position in the whole Market.ArmorName array, not in the owned-only CurrentName. That is how
	/// ArmorCurV and ArmorV_Up are indexed in ReGunImage and Listener_SGBuy.
	/// </summary>
	public int TraversalArmorName(string id)
	{
		int a = 0;
		
		for(int i = 0;i < Market.GetMarket().ArmorName.Length;i++)
		{
			if(Market.GetMarket().ArmorName[i] == id)
			{
				a = i;
			}
		}
		return a;
	}
	
	private void SetGunList()
	{
		// At least six slots are made so the list looks full; for example, two owned armors give
		// six items, four of them blank.
		GameObject[] array = new GameObject[CurrentName.Count < 6 ? 6 : CurrentName.Count];
		GameObject go = Resources.Load("Prefab/GunListItem") as GameObject;
		
		for(int i = 0;i < array.Length;i++)
		{
			string str = string.Empty;
			
			array[i] = Instantiate(go,transform.localPosition,Quaternion.identity) as GameObject;
			
			// Padding slots get the transparent texture, no check mark and no click delegate, so
			// tapping them does nothing.
			if(i >= CurrentName.Count)
			{
				image = Resources.Load("touming") as Texture2D;
				array[i].transform.Find("isTrue").gameObject.active = false;
			}
			else
			{
				if(CurrentName[i] is GunInfor)
				{
					str = ((GunInfor)CurrentName[i]).Name;
				}
				else
				{
					str = (string)CurrentName[i];
				}
				// The icon is looked up by item name under a fixed folder; a missing file gives a
				// null texture.
				image = Resources.Load("GunImage/枪图标/"+ str) as Texture2D;
				
				UIButton a = array[i].GetComponent<UIButton>();
				a.SetValueChangedDelegate(ListenerListItem);
				
				// The check mark reflects what Player already has equipped for this category.
				if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_PISTOL 
					|| CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_SMG 
					|| CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_SNIPE)
				{
					int gID = -1;
					if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_PISTOL)
					{
						gID = Player.GetPlayer().SelectedPistolID;
					}
					else if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_SMG)
					{
						gID = Player.GetPlayer().SelectedSMGID;
					}
					else if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_SNIPE)
					{
						gID = Player.GetPlayer().SelectedSnipeID;
					}
					if(((GunInfor)CurrentName[i]).ID == gID)
					{
						array[i].transform.Find("isTrue").gameObject.active = true;
					}
					else
					{
						array[i].transform.Find("isTrue").gameObject.active = false;
					}
				
				
				}
				else if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_ARMOR)
				{
					if(CurrentName.Count != 0)
					{
						if(CurrentName[i].ToString() == Player.GetPlayer().SelectedArmorID)
						{
							array[i].transform.Find("isTrue").gameObject.active = true;
						}
						else
						{
							array[i].transform.Find("isTrue").gameObject.active = false;
						}
					}
					else
					{
						array[i].transform.Find("isTrue").gameObject.active = false;
					}
				}
				else if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_GRENADE)
				{
					// SelectedGrenadeID is read by list position; this matches because grenade
					// positions equal GrenadeName indices.
					if(Player.GetPlayer().SelectedGrenadeID[i] == 1)
					{
						array[i].transform.Find("isTrue").gameObject.active = true;
					}
					else
					{
						array[i].transform.Find("isTrue").gameObject.active = false;
					}
				}
				
			}
			
			// The index is stored as the name; ListenerListItem parses it back with int.Parse.
			array[i].transform.name = i.ToString();
			array[i].transform.Find("Image").renderer.material.mainTexture = image;
			array[i].transform.parent = List.transform;
			
			
			if(i >= CurrentName.Count)
			{
				// A second texture, the name graphic, is loaded from a different folder using the
				// same name.
				image = Resources.Load("touming") as Texture2D;
			}
			else
			{
				image = Resources.Load("GunImage/枪名图_选枪/"+ str) as Texture2D;
			}
			
			array[i].transform.Find("GunNameImage").renderer.material.mainTexture = image;
			// Grenade and armor icons are squeezed to these scales; gun items keep the prefab
			// scale.
			if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_GRENADE)
			{
				airV3.Set(0.4f, 0.8f, 1);
				array[i].transform.Find("Image").transform.localScale = airV3;
			}
			else if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_ARMOR)
			{
				airV3.Set(0.7f, 1, 1);
				array[i].transform.Find("Image").transform.localScale = airV3;
			}
		}
		// Resets the list to the first item before handing over the new buttons; callers that want
		// another item set the index afterwards.
		List.SetCurrentIndex(0);
		List.SetBut(array);
	}
	
	
	
	
	/// <summary>
	/// Fills the detail view for item id of the current category, then syncs the Outfit toggle with
	/// Player's saved choice. Ids past the list get a transparent icon.
	/// </summary>
	public void ReGunImage(int id)
	{
		if(id < CurrentName.Count)
		{
			string str;
			if(CurrentName[id] is GunInfor)
			{
				str = ((GunInfor)CurrentName[id]).Name;
			}
			else
			{
				str = (string)CurrentName[id];
			}
			image = Resources.Load("GunImage/枪图标/"+ str) as Texture2D;
			GunImage.renderer.material.mainTexture = image;
			
			image = Resources.Load("GunImage/枪名图_信息标题/"+ str) as Texture2D;
            GunInfoTitle.renderer.material.mainTexture = image;
			 if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_GRENADE)
			{
				airV3.Set(0.4f, 0.8f, 1);
				GunImage.transform.localScale = airV3;
				// Only the grenade with this exact name shows an attack value; the others show a
				// dash.
				if(str == "高爆手雷")
				{
					AttackText.Text = "300";
				}
				else
				{
					AttackText.Text = " - ";
				}
				
				AttackTog.SetState(0);
				// The held count is shown against the shared cap Player.GrenadeUp, read by list
				// position.
				AmmunitionUPText.Text = Player.GetPlayer().GrenadeNum[id] + "/" + Player.GrenadeUp;
				RecoilText.Text = " - ";
				SpeedText.Text = " - ";
				SetGunLevel(0);
				RelationText.Text = " - ";
			}
			else if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_ARMOR)
			{
				airV3.Set(0.7f, 1, 1);
				GunImage.transform.localScale = airV3;
				AttackTog.SetState(1);
				// For armor, AttackText shows current durability over maximum; the two arrays are
				// looked up through the full ArmorName index.
				AttackText.Text = Player.GetPlayer().ArmorCurV[TraversalArmorName(str)] +"/"+  Player.GetPlayer().ArmorV_Up[TraversalArmorName(str)];
				AmmunitionUPText.Text = " - ";
				RecoilText.Text = " - ";
				SpeedText.Text = " - ";
				SetGunLevel(0);
				RelationText.Text = " - ";
			}
			else
			{
				airV3.Set(1, 1, 1);
				GunImage.transform.localScale = airV3;
				AttackTog.SetState(0);
				AttackText.Text = ((GunInfor)CurrentName[id]).Damage.ToString();
				// Shows loaded bullets over backup bullets, as read from Player for this gun.
				AmmunitionUPText.Text = Player.player.GetGunBullet((GunInfor)CurrentName[id])+"/"+Player.player.GetGunBackUpBullet((GunInfor)CurrentName[id]);
				RecoilText.Text = ((GunInfor)CurrentName[id]).Recoil.ToString();
				SpeedText.Text = ((GunInfor)CurrentName[id]).MoveSpeed.ToString();
				SetGunLevel(((GunInfor)CurrentName[id]).Level);
				RelationText.Text = string.Empty;
			}
            
            
            
        }
        else
        {
            image = Resources.Load("touming") as Texture2D;
            GunImage.renderer.material.mainTexture = image;
        }
		
		// Lit when this item is the saved selection: a matching ID for guns, a matching name for
		// armor, a flag of 1 for grenades.
		if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_PISTOL 
				|| CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_SMG 
				|| CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_SNIPE)
		{
			int gID = -1;
			if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_PISTOL)
			{
				gID = Player.GetPlayer().SelectedPistolID;
			}
			else if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_SMG)
			{
				gID = Player.GetPlayer().SelectedSMGID;
			}
			else if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_SNIPE)
			{
				gID = Player.GetPlayer().SelectedSnipeID;
			}
			if(((GunInfor)CurrentName[id]).ID == gID)
			{
				TogbutSelected.SetState(1);
			}
			else
			{
				TogbutSelected.SetState(0);
			}
				
		}
		else if(CurrentEquip == EQUIP_TYPE.EQUIP_TYPE_ARMOR)
		{
			if(CurrentName.Count != 0)
			{
				if(CurrentName[id].ToString() == Player.GetPlayer().SelectedArmorID)
				{
					TogbutSelected.SetState(1);
				}
				else
				{
					TogbutSelected.SetState(0);
				}
			}
			else
			{
				TogbutSelected.SetState(0);
			}
		}
		else
		{
			if(Player.GetPlayer().SelectedGrenadeID[id] == 1)
			{
				TogbutSelected.SetState(1);
			}
			else
			{
				TogbutSelected.SetState(0);
			}
		}
		
	}
	
	/// <summary>
	/// Wraps an index that went out of range. A negative id goes to the last item (0 when the list
	/// has at most one item), and id ≥ Count goes to 0. With Count 4, -1 gives 3 and 4 gives 0.
	/// In-range ids leave the list untouched.
	/// </summary>
	public void ReintId(int id)
	{
		if(id < 0)
		{
			if(CurrentName.Count - 1 > 0)
			{
				List.SetCurrentIndex(CurrentName.Count - 1) ;
			}
			else
			{
				List.SetCurrentIndex(0);
			}
		}
		else if(id >= CurrentName.Count)
		{
			List.SetCurrentIndex(0);
		}
	}
	
	/// <summary>
	/// Prepares and shows the panel. It runs any first-time tutorial step, resets difficulty to 0,
	/// picks the map image, rebuilds the difficulty toggles, switches to SMG and brings the panel
	/// in.
	/// </summary>
	public void BrSetionGun()
	{
		if(Player.GetPlayer().isFirstSelectGun)
		{
			Player.GetPlayer().SetFirstSelectGun(false);
			// The first-visit flag is cleared at once, and the arrow to the start button is placed
			// 0.2 s later by FirstSelectGun.
			Invoke("FirstSelectGun",0.2f);
		}
		else if(GlobeLoadData.LevelID == 3 && Player.GetPlayer().isFirstBuyBullet)
		{
			MainMenu.getMainMenu().JustHighlight();
			MainMenu.getMainMenu().TC.BrTeaching(true, "我的特种兵，你的子弹数量不足哦，点击购买子弹按键，购买一些子弹吧！！");
			MainMenu.getMainMenu().TC.NextBut.SetValueChangedDelegate(Listener_FirstBuyBullet);
		}
		MonoSingletonDontDestroy<MusicManager>.Instance.PlayBG("首屏_背景音乐");
		GlobeLoadData.Difficulty = 0;
		// Levels 0 and 1 use their own ID as the map state and share the first info entry.
		if(GlobeLoadData.LevelID < 2)
		{
			MapImage.SetState(GlobeLoadData.LevelID);
			MapInfor.Text = ""+ SetionSelect.MapInforV[0];
			
		}
		else
		{
			// From level 2 on, each run of five levels shares a map. For example, LevelID 2..6
			// gives state 2 with MapInforV[1], and LevelID 7 gives state 3 with MapInforV[2].
			int a = (GlobeLoadData.LevelID - 2) / 5 + 2;
			MapImage.SetState(a);
			MapInfor.Text = ""+ SetionSelect.MapInforV[a - 1];
		}

		CurTaskDifficulty = 0;
		// LevelDif for this level plus one is how many difficulties outside MODE_BEING are
		// selectable.
		TaskDifficultyUp = Player.GetPlayer().LevelDif[GlobeLoadData.LevelID] + 1;
		for(int i = 0;i < TogDifficulty.Length;i++)
		{
			// Each toggle starts from its default state; in MODE_BEING only the current one is
			// changed afterwards.
			TogDifficulty[i].SetState(TogDifficulty[i].defaultState);
			
			if(GlobeLoadData.GameMode == MODE.MODE_BEING)
			{
				if(i == CurTaskDifficulty)
				{
					TogDifficulty[i].SetState(1);
				}
			}
			else
			{
				if(i == CurTaskDifficulty)
				{
					TogDifficulty[i].SetState(1);
				}
				else if(i < TaskDifficultyUp)
				{
					TogDifficulty[i].SetState(0);
				}
				else
				{					
					TogDifficulty[i].SetState(2);
				}
			}
				
			TogDifficulty[i].SetValueChangedDelegate(ListenerTog);
		}
		
		R0z0.Value = true;
		// Resets to the SMG category so the list and details match R0z0.
		setR1(0);
		MenuUIManager.BringIn("SectionGunPanel");	
	}
	
	private void FirstSelectGun()
	{
		// The arrow is placed up-left of the start button by 60 units on each axis, and the start
		// button itself is highlighted.
		MainMenu.getMainMenu().arr.MaxNum = -1;
		MainMenu.getMainMenu().arr.Star(new Vector3(back_and_startBut[StartID].transform.position.x - 60,
													back_and_startBut[StartID].transform.position.y + 60,
													-64),
										false,ARROW_DIR.RIGHT_DWON);
		MainMenu.getMainMenu().BrHighlight(back_and_startBut[StartID].gameObject);
	
	}
	
	private void Listener_FirstBuyBullet(IUIObject obj)
	{
		// The delegate removes itself so a later press of NextBut doesn't restart this step. The
		// highlight and arrow then move to the buy area, down-right by 60.
		MainMenu.getMainMenu().TC.DisTeaching();
		MainMenu.getMainMenu().TC.NextBut.RemoveValueChangedDelegate(Listener_FirstBuyBullet);
		MainMenu.getMainMenu().BrHighlight(buybutArray);
		MainMenu.getMainMenu().arr.MaxNum = -1;
		MainMenu.getMainMenu().arr.Star(new Vector3(buybutArray.transform.position.x + 60,
													buybutArray.transform.position.y - 60,
													-64),
										false,ARROW_DIR.LEFT_UP);
	}
	
	/// <summary>
	/// Activates the first num entries. For num 3 with five entries, entries 0..2 are on; num ≤ 0
	/// turns all off, and num ≥ Length turns all on.
	/// </summary>
	public void SetGunLevel(int num)
	{
		for(int i = 0;i < GunLevel.Length;i++)
		{
			if(num > i)
			{
				GunLevel[i].active = true;
			}
			else
			{
				GunLevel[i].active = false;
			}
		}
		
	}
	
	private void Init_SGBuy()
	{
		BuyBut.SetValueChangedDelegate(Listener_SGBuy);
		// BuyTogBut only displays the purchase kind; it is disabled so it can't be pressed.
		BuyTogBut.controlIsEnabled = false;
		SetBuyType(BUY_SG_TYPE.BUY_SG_TYPE_BULLET);
	}
	
	public void SetBuyType(BUY_SG_TYPE bst)
	{
		BST = bst;
		
		// Each kind shows its price from BuyMoney and the toggle state equal to its enum value;
		// NULL hides the button.
		switch(BST)
		{
		case BUY_SG_TYPE.BUY_SG_TYPE_BULLET:
			BuyBut.gameObject.active = true;
			BuyText.Text = BuyMoney[0].ToString() + "$";
			BuyTogBut.SetState(0);
			break;
		case BUY_SG_TYPE.BUY_SG_TYPE_GRENADE:
			BuyBut.gameObject.active = true;
			BuyText.Text = BuyMoney[1].ToString() + "$";
			BuyTogBut.SetState(1);
			break;
		case BUY_SG_TYPE.BUY_SG_TYPE_ARMOR:
			BuyBut.gameObject.active = true;
			BuyText.Text = BuyMoney[2].ToString() + "$";
			BuyTogBut.SetState(2);
			break;
		case BUY_SG_TYPE.BUY_SG_TYPE_NULL:
			BuyBut.gameObject.active = false;
			BuyText.Text =string.Empty;
			BuyTogBut.SetState(3);
			break;
		}
	}
	
	private void Listener_SGBuy(IUIObject obj)
	{
		// The first purchase ends the buy-bullet tutorial, but only while its arrow is showing.
		if(Player.GetPlayer().isFirstBuyBullet && MainMenu.getMainMenu().arr.isStar)
		{
			Player.GetPlayer().SetFirstBuyBullet(false);
			MainMenu.getMainMenu().DisHighlight();
			MainMenu.getMainMenu().arr.End();
		}
		switch(BST)
		{
		case BUY_SG_TYPE.BUY_SG_TYPE_BULLET:
			
			int gunType = 0;
			// Maps the category to the gun type used for BuyValue; the value stays 0 for any other
			// category.
			switch(CurrentEquip)
			{
			case EQUIP_TYPE.EQUIP_TYPE_PISTOL:
				gunType = 0;
				break;
			case EQUIP_TYPE.EQUIP_TYPE_SMG:
				gunType = 1;
				break;
			case EQUIP_TYPE.EQUIP_TYPE_SNIPE:
				gunType = 2;
				break;
			}
			// A full backup stock (at or above MC_spare_up) blocks the purchase and pulses the
			// ammunition text instead.
			if(Player.player.GetGunBackUpBullet((GunInfor)CurrentName[List.GetCurrentIndex()]) >= ((GunInfor)CurrentName[List.GetCurrentIndex()]).MC_spare_up)
			{
				// Every outcome spawns the BuyWarn prefab at z -58 with a message, rather than
				// changing a fixed label.
				GameObject go = (GameObject)Instantiate(BuyWarn,new Vector3(0,0,-58),Quaternion.identity);
				go.GetComponent<SpriteText>().Text = "子弹已满";
				PlayAmmunitionUPText(AmmunitionUPText.gameObject);
				
			}
			else
			{
				if(Player.GetPlayer().Money >= BuyMoney[0])
				{
					GameObject go = (GameObject)Instantiate(BuyWarn,new Vector3(0,0,-58),Quaternion.identity);
					go.GetComponent<SpriteText>().Text = "购买成功";
					// Adds BuyValue for the gun type and charges BuyMoney[0]. For example, backup
					// 30 with BuyValue[1] = 60 becomes 90.
					Player.GetPlayer().SetGunBackUpBullet((GunInfor)CurrentName[List.GetCurrentIndex()],
					                                      Player.player.GetGunBackUpBullet((GunInfor)CurrentName[List.GetCurrentIndex()]) + BuyValue[gunType]);
					Player.GetPlayer().SetMoney(Player.GetPlayer().Money - BuyMoney[0]);
				}
				else
				{
					GameObject go = (GameObject)Instantiate(BuyWarn,new Vector3(0,0,-58),Quaternion.identity);
					go.GetComponent<SpriteText>().Text = "金币不足";
					// Too little money pulses the price text red.
					PlayBuyText();
					
				}
			}
			// Refreshes the detail view so the ammo line shows the new count.
			ReGunImage(List.GetCurrentIndex());
			break;
		case BUY_SG_TYPE.BUY_SG_TYPE_GRENADE:
			
			// The grenade index comes from a name search in CurrentName, which equals the current
			// position because each name is listed once.
			if(Player.GetPlayer().GrenadeNum[TraversalCurrentName((string)CurrentName[List.GetCurrentIndex()])] >= Player.GrenadeUp)
			{
				GameObject go = (GameObject)Instantiate(BuyWarn,new Vector3(0,0,-58),Quaternion.identity);
				go.GetComponent<SpriteText>().Text = "手雷已满";
				PlayAmmunitionUPText(AmmunitionUPText.gameObject);
			}
			else
			{
				if(Player.GetPlayer().Money >= BuyMoney[1])
				{
					GameObject go = (GameObject)Instantiate(BuyWarn,new Vector3(0,0,-58),Quaternion.identity);
					go.GetComponent<SpriteText>().Text = "购买成功";
					Player.GetPlayer().SetGrenadeNum(TraversalCurrentName((string)CurrentName[List.GetCurrentIndex()]),
					                                      Player.GetPlayer().GrenadeNum[TraversalCurrentName((string)CurrentName[List.GetCurrentIndex()])] + BuyValue[3]);
					Player.GetPlayer().SetMoney(Player.GetPlayer().Money - BuyMoney[1]);
				}
				else
				{
					GameObject go = (GameObject)Instantiate(BuyWarn,new Vector3(0,0,-58),Quaternion.identity);
					go.GetComponent<SpriteText>().Text = "金币不足";
					PlayBuyText();
					
				}
			}
			
				ReGunImage(List.GetCurrentIndex());
			break;
		case BUY_SG_TYPE.BUY_SG_TYPE_ARMOR:
			
			Debug.Log("name == " + CurrentName[List.GetCurrentIndex()]);
			// Armor can be repaired while its durability is below its maximum; the full case
			// pulses AttackText because armor durability is shown there.
			if(Player.GetPlayer().ArmorCurV[TraversalArmorName((string)CurrentName[List.GetCurrentIndex()])] >= Player.GetPlayer().ArmorV_Up[TraversalArmorName((string)CurrentName[List.GetCurrentIndex()])])
			{
				GameObject go = (GameObject)Instantiate(BuyWarn,new Vector3(0,0,-58),Quaternion.identity);
				go.GetComponent<SpriteText>().Text = "达到修理上限";
				PlayAmmunitionUPText(AttackText.gameObject);
			}
			else
			{
				if(Player.GetPlayer().Money >= BuyMoney[2])
				{
					GameObject go = (GameObject)Instantiate(BuyWarn,new Vector3(0,0,-58),Quaternion.identity);
					go.GetComponent<SpriteText>().Text = "修理成功";
					// Adds BuyValue[4] durability and charges BuyMoney[2].
					Player.GetPlayer().SetArmorCurV(TraversalArmorName((string)CurrentName[List.GetCurrentIndex()]),
					                                      Player.GetPlayer().ArmorCurV[TraversalArmorName((string)CurrentName[List.GetCurrentIndex()])] + BuyValue[4]);
					Player.GetPlayer().SetMoney(Player.GetPlayer().Money - BuyMoney[2]);
				}
				else
				{
					GameObject go = (GameObject)Instantiate(BuyWarn,new Vector3(0,0,-58),Quaternion.identity);
					go.GetComponent<SpriteText>().Text = "金币不足";
					PlayBuyText();
					
				}
			}
				ReGunImage(List.GetCurrentIndex());
			break;
		case BUY_SG_TYPE.BUY_SG_TYPE_NULL:
			
			break;
		}
	}
	public void PlayAmmunitionUPText(GameObject gob)
	{
		// Restarts the pulse from its first phase and resets the peak count.
		isPlayAUPT = true;
		PlayAUPTType = true;
		PlayAUPTCur = 0;
		// The previous target is set back to grey (0.5) so it doesn't keep a mid-pulse colour when
		// the pulse moves to a new object.
		if(LangSe != null)
		{
			LangSe.renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1);
		}
		LangSe = gob;
		// The new target starts at pure blue, the low point that Update raises toward grey.
		LangSe.renderer.material.color = new Color(0, 0, 1, 1);
	}
	public void PlayBuyText()
	{
		isPlayBT = true;
		PlayBTType = true;
		PlayBTCur = 0;
		
		// Starts from pure red, the low point of the price pulse in Update.
		BuyText.renderer.material.color = new Color(1, 0, 0, 1);
	}
	
}
