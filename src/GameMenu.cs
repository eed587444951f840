/*
 * Runs the in-game pause menu: Start routes every button under the menu, the confirm panel and the
 * warning panel, plus the two reset buttons, to Listener, which branches on the clicked object's
 * name. Shop buttons either take coins from Player and apply the item at once, or, while
 * GlobeLoadData.isBilling is set, pass a fee type to Billing.checkFee, while the public *Billing
 * methods apply items. The confirm panel's Yes and No actions depend on ToMenuWarnType, which
 * BrToMenuWarn records when it shows the panel. A static Menu holds the instance: Start sets it,
 * and GetGameMenu finds it by scene search if asked earlier.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class GameMenu : MonoBehaviour
{
	public static GameMenu Menu;
	
	public UIPanel MenuPanel;
	public UIPanel ToMenuWarnPanel;
	public UIPanel WarnPanel;
	public UIPanelManager GameUIManager;
	public UIPanelManager WarnUIM;
	public UIButton YONYesBut;
	public UIButton YONNoBut;
	
	public GameUIControl GuiC;
	
	public GameObject BirthPointF;
	public GameObject FiringPointF;
	
	/// <summary>
	/// Prices in coins; the shop checks require Money strictly above the price, so 1500 coins
	/// cannot buy a 1500-coin drug pack.
	/// </summary>
	public int DrugMoney = 1500;
	public int GrenadMoney = 350;
	public int AmmunitionMoney = 1000;
	
	public SimpleSprite RoleImage;
	public SpriteText ToMenuWarnTitle;
	public SpriteText ToMenuWarnInfor;
	public SpriteText WarnTitle;
	public SpriteText WarnInfor;
	public GameObject Yuan;
	public SpriteText DrugText;
	public SpriteText GrenadeText;
	public SpriteText AmmunitionText;
	
	public static GameMenu GetGameMenu()
	{
		if (Menu == null)
		{
			Menu = (GameMenu)FindObjectOfType(typeof(GameMenu));
		}	
		
		return Menu;
	}
	
	public Vector3 airV3;
	
	/// <summary>
	/// A button is handled only if its GameObject name matches a case in Listener; other names fall
	/// through the switch and do nothing.
	/// </summary>
	void Start ()
	{
		Menu = this;
		
		{
			UIButton[] UIBs = MenuPanel.GetComponentsInChildren<UIButton>();
			for (int i = 0; i < UIBs.Length; i++)
			{
				UIBs[i].SetValueChangedDelegate(Listener);
			}
		}
		{
			UIButton[] UIBs = ToMenuWarnPanel.GetComponentsInChildren<UIButton>();
			for (int i = 0; i < UIBs.Length; i++)
			{
				UIBs[i].SetValueChangedDelegate(Listener);
			}
		}
		{
			UIButton[] UIBs = WarnPanel.GetComponentsInChildren<UIButton>();
			for (int i = 0; i < UIBs.Length; i++)
			{
				UIBs[i].SetValueChangedDelegate(Listener);
			}
		}
		YONNoBut.SetValueChangedDelegate(Listener);
		YONYesBut.SetValueChangedDelegate(Listener);
		
		// airV3 is reused by BrBG as the image scale vector, so no new vector is built per call.
		airV3 = new Vector3();
	}
	// Update is called once per frame
	void Update ()
	{	
		
	}
	
	 /// <summary>
	 /// Selects what YesBut and NoBut do: 0 leaves for the menu scene, while 1 and 2 each map Yes
	 /// to a different billing fee.
	 /// </summary>
	 int ToMenuWarnType = 0;
	
	void Listener(IUIObject obj)
	{
		switch(obj.name)
		{
			case "ContinueBut":
			{
				MusicManager.Instance.PlaySpe("按键_响应声效");
				ContinueGame();
			}
			break;
			case "BackBut":
			{
				MusicManager.Instance.PlaySpe("按键_错误声效");
				BrToMenuWarn("提示", "\u0008\u0008是否回到主菜单？", 0);
			}
			break;
			case "SiteBut":
			{
				MusicManager.Instance.PlaySpe("按键_响应声效");
				GameUIManager.BringIn("SitePanel");
				
			}
			break;
			case "ShopAmmunitionBut":
			{
				// In billing mode the coin check is bypassed. The purchase is refused only when
				// both rifle and sniper spares sit at their caps; the pistol count is not checked.
				if (Player.GetPlayer().Money > AmmunitionMoney || GlobeLoadData.isBilling)
				{
					if ((Role.GetRole().RifleBullet == Role.GetRole().RifleBullet_up) && (Role.GetRole().SnipeBullet == Role.GetRole().SnipeBullet_up))
					{
						MenuPanel.Dismiss();
						MusicManager.Instance.PlaySpe("按键_错误声效");
						BrWarn("提示", "\u0008\u0008备用弹药以满,无需购买.");
					}
					else 
					{
						MusicManager.Instance.PlaySpe("按键_响应声效");
						if (GlobeLoadData.isBilling)
						{
							Billing.GetBilling().checkFee(global::Billing.Billing_TYPE.FILL_BuyAmmunition);
						}
						else 
						{
							Player.GetPlayer().SetMoney(Player.GetPlayer().Money - AmmunitionMoney);
							AmmunitionBilling();
						}
					}
				}
				else
				{
					MusicManager.Instance.PlaySpe("按键_错误声效");
					MenuPanel.Dismiss();
					BrWarn("提示", "\u0008\u0008金币不足.");
				}
			}
			break;
			case "ShopDrugBut":
			{
				if (Player.GetPlayer().Money > DrugMoney || GlobeLoadData.isBilling)
				{
					// Drug cap: a count of 8 can still buy one more pack, but 9 is refused.
					if (Role.GetRole().Drug < 9)
					{
						MusicManager.Instance.PlaySpe("按键_响应声效");
						if (GlobeLoadData.isBilling)
						{
							Billing.GetBilling().checkFee(global::Billing.Billing_TYPE.FILL_BuyDrug);
						}
						else 
						{
							Player.GetPlayer().SetMoney(Player.GetPlayer().Money - DrugMoney);
							DrugBilling();
						}
					}
					else
					{
						MusicManager.Instance.PlaySpe("按键_错误声效");
						MenuPanel.Dismiss();
						BrWarn("提示", "\u0008\u0008医疗包数量达到上限.");
					}
				}
				else
				{
					MusicManager.Instance.PlaySpe("按键_错误声效");
					MenuPanel.Dismiss();
					BrWarn("提示", "\u0008\u0008金币不足.");
				}
			}
			break;
			case "ShopGrenadeBut":
			{
				// CanBuy counts selected slots (SelectedGrenadeID 1) whose GrenadeNum is under 9,
				// and Grenadem sums Role.Grenade over every slot. Example: two selected slots
				// holding 3 and 9 give CanBuy 1, so the price is 350.
				int CanBuy = 0;
				int Grenadem = 0;
				for (int i = 0; i < Player.GetPlayer().SelectedGrenadeID.Length; i++)
				{
					if (Player.GetPlayer().SelectedGrenadeID[i] == 1)
					{
						if (Player.GetPlayer().GrenadeNum[i] < 9)
						{
							CanBuy++;
						}
					}
					Grenadem += Role.GetRole().Grenade[i];
				}
				if (Player.GetPlayer().Money > (CanBuy * GrenadMoney) || GlobeLoadData.isBilling)
				{
					// In billing mode this branch wins whenever the total is under 27, before
					// CanBuy is looked at.
					if (GlobeLoadData.isBilling && Grenadem < 27)
					{
						MusicManager.Instance.PlaySpe("按键_响应声效");
						Billing.GetBilling().checkFee(global::Billing.Billing_TYPE.FILL_BuyGrenade);
					}
					else if (CanBuy == 0 || Grenadem == 27)
					{
						MusicManager.Instance.PlaySpe("按键_错误声效");
						MenuPanel.Dismiss();
						BrWarn("提示", "\u0008\u0008手雷包数量达到上限或未携带手雷.");
					}
					else 
					{
						MusicManager.Instance.PlaySpe("按键_响应声效");
						// Each eligible slot gets one grenade and is charged GrenadMoney
						// separately, and the HUD count is refreshed after every slot.
						for (int i = 0; i < Player.GetPlayer().SelectedGrenadeID.Length; i++)
						{
							if (Player.GetPlayer().SelectedGrenadeID[i] == 1)
							{
								if (Player.GetPlayer().GrenadeNum[i] < 9)
								{
									Player.GetPlayer().SetGrenadeNum(i, Role.GetRole().Grenade[i] + 1);
									Role.GetRole().Grenade[i] = Role.GetRole().Grenade[i] + 1;
									Player.GetPlayer().SetMoney(Player.GetPlayer().Money - GrenadMoney);
									GuiC.ReGrenadeNum();
								}	
							}
						}
						MenuPanel.Dismiss();
						BrWarn("提示", "\u0008\u0008手雷购买成功.");
					}
					
				}
				else
				{
					MusicManager.Instance.PlaySpe("按键_错误声效");
					MenuPanel.Dismiss();
					BrWarn("提示", "\u0008\u0008金币不足.");
				}
			}
			break;
			case "YesBut":
			{
				switch(ToMenuWarnType)
				{
					case 0:
					{
						MusicManager.Instance.PlaySpe("按键_响应声效");
						// Stores the game actor's kill count on Player before setting the menu
						// globals and loading the menu scene.
						ActorGame p = (ActorGame)EntityManager.Instance().GetEntityFromID((int)ACTOR_ID.ACTOR_ID_GAME);
						Player.GetPlayer().SetAllKillMon(p.AllKillMon);
						GlobeLoadData.BrPanelName = "SectionSelectPanel";
						GlobeLoadData.StarLevel = 0;
						GlobeLoadData.isLifeWin = false;
						GlobeLoadData.LoadToMenu();
					}
					break;
					case 1:
					{
						MusicManager.Instance.PlaySpe("按键_响应声效");
						DismToMenuWarn();
						Billing.GetBilling().checkFee(global::Billing.Billing_TYPE.FILL_BaG_B);
					}
					break;
					case 2:
					{
						MusicManager.Instance.PlaySpe("按键_响应声效");
						DismToMenuWarn();
						Billing.GetBilling().checkFee(global::Billing.Billing_TYPE.FILL_BaG_G);
					}
					break;
				}
			}
			break;
			case "NoBut":
			{
				switch(ToMenuWarnType)
				{
					case 0:
					{
						MusicManager.Instance.PlaySpe("按键_响应声效");
						DismToMenuWarn();
						MenuPanel.BringIn();
					}
					break;
					case 1:
					{
						MusicManager.Instance.PlaySpe("按键_响应声效");
						DismToMenuWarn();
						// Type 1 switches the role to the pistol before resuming, while type 2
						// just resumes.
						ActorRole.acRole.ChangePistol();
						ContinueGame();
					}
					break;
					case 2:
					{
						MusicManager.Instance.PlaySpe("按键_响应声效");
						DismToMenuWarn();
						ContinueGame();
					}
					break;
				}
			}
			break;
			case "WarnYesBut":
			{
				MusicManager.Instance.PlaySpe("按键_响应声效");
				DisWarn();
				MenuPanel.BringIn();
			}
			break;
			
			case "YONYesBut":
			{
				// Keeps isUPBilling across DeleteAll by reading it first and writing it back, so
				// that is the only PlayerPrefs value this code restores before saving.
				int pUpBilling = Player.player.isUPBilling;
				PlayerPrefs.DeleteAll();
				
				Player.player.SetIsUPBilling(pUpBilling);
				PlayerPrefs.Save();
				this.WarnUIM.Dismiss();
				BrWarn("提示", "请重新开始游戏，以完成重置存档！！");
			}
			break;
			case "YONNoBut":
			{
				this.WarnUIM.Dismiss();
			}
			break;
		}
	}
	
	
	public GameObject KeLong(UnityEngine.Object obj)
	{
		
		// The as cast yields null when the clone is not a GameObject.
		return Instantiate(obj) as GameObject;
	}
	
	public IEnumerator LoadAsset(string AssetName, string ObjectName)
	{
		// Builds a jar:file URL into the app's assets folder; AssetName "Map" gives dataPath +
		// "!/assets/Map.assets".
		string assetPath = string.Format("jar:file://{0}{1}{2}{3}", Application.dataPath, "!/assets/", AssetName, ".assets");
		
		Debug.Log("资源包:start");
		
		// Version 1 is passed for caching, so a bundle already cached under that version is reused
		// instead of loaded again.
		WWW www = WWW.LoadFromCacheOrDownload(assetPath, 1);

		while (!www.isDone)
		{
			Debug.Log("资源包:isDone");
		    // Yields one frame per check until the request finishes.
		    yield return 0;
		}
		
		if (string.IsNullOrEmpty(www.error))
		{
			Debug.Log("资源包:Scenes");
			AssetBundle bundle = www.assetBundle;
			
			Debug.Log("资源包:BundleNull" + www.assetBundle.mainAsset.name);
			
		    Instantiate(bundle.Load(ObjectName), Vector3.zero, Quaternion.identity);
		
			// Unload(false) frees the bundle's loaded data but leaves the object just instantiated
			// in the scene.
			www.assetBundle.Unload(false);
			
		}
		else
		{
			Debug.Log("资源包:error");
			Debug.Log(www.error);
		}	
		
		Debug.Log("资源包:End");
		
		www.Dispose();
		www = null;
	}
	
	
	
	//可购买弹药
	public void AmmunitionBilling()
	{
		// Sets the pistol to 999 and the rifle and sniper spares to their caps, then redraws the
		// spare-bullet display.
		Role.GetRole().PistolBullet = 999;
		Role.GetRole().RifleBullet = Role.GetRole().RifleBullet_up;
		Role.GetRole().SnipeBullet = Role.GetRole().SnipeBullet_up;
		GuiC.ReSparebullets();
		MenuPanel.Dismiss();
		BrWarn("提示", "\u0008\u0008弹药购买成功.");
	}
	
	
	//继续游戏
	public void ContinueGame()
	{
		Debug.Log("继续");
		// Clears the stop flag, sends the continue message from the role actor to the game actor
		// with zero delay, then hides the background and the menu.
		ActorRole.acRole.isStop = false;
		MessageDispatcher.Instance().DispatchMessage(0.0f, (int)ACTOR_ID.ACTOR_ID_ROLE, (int)ACTOR_ID.ACTOR_ID_GAME, (int)G_MSG.G_MSG_CONTINUE, this, null);
		DismBG();
		MenuPanel.Dismiss();
	}
	
	//可购买药物
	public void DrugBilling()
	{
		// During play the pack goes to Role and the HUD with a notice; otherwise only Player's
		// stored count rises, with no UI.
		if (GlobeLoadData.isGame)
		{
			Role.GetRole().Drug++;
			GuiC.ReDrugNum();
			MenuPanel.Dismiss();
			BrWarn("提示", "\u0008\u0008医疗包购买成功.");
		}
		else 
		{
			Player.GetPlayer().SetDrugNum(Player.GetPlayer().DrugNum + 1);
		}
	}
	
	//可购买手雷
	public void GrenadeBilling()
	{
		// Fills every slot to 9 and marks every slot as selected, whatever was carried before.
		int gre = 9;
		for (int i = 0; i < Role.role.Grenade.Length; i++)
		{
			Role.role.Grenade[i] = gre;
			Player.player.SetGrenadeNum(i, gre);
			Player.player.SetSEDGrenadeID(i, 1);
		}
		GuiC.ReGrenadeNum();
		MenuPanel.Dismiss();
		BrWarn("提示", "\u0008\u0008手雷购买成功.");
	}
		
	public void BrBG()
	{
		// The integer Range excludes its max, so a is 0 to 3 and picks one of four RoleImage
		// textures. The scale divides the stored size by the sprite size, so a stored width of
		// twice RoleImage.width gives x scale 2.
		int a = UnityEngine.Random.Range(0, 4);
		
		Texture2D tt = Resources.Load("GameMenu/RoleImage_" + a) as Texture2D;
		
		RoleImage.transform.renderer.material.mainTexture = tt;
		airV3.Set(GameGlobalInfor.RoleImageX_Y[a, 0] / RoleImage.width, GameGlobalInfor.RoleImageX_Y[a, 1] / RoleImage.height, 1);
		RoleImage.transform.localScale = airV3;
		GetComponent<UIPanel>().BringIn();
		GameUIManager.BringIn("GameMenu");
	}
	
	public void DismBG()
	{
		GetComponent<UIPanel>().Dismiss();
	}
	
	public void BrToMenuWarn(string Title, string Infor, int Type)
	{
		// Hides the menu before recording the type and showing the confirm panel.
		MenuPanel.Dismiss();
		ToMenuWarnType = Type;
		ToMenuWarnTitle.Text = Title;
		ToMenuWarnInfor.Text = Infor;
		ToMenuWarnPanel.BringIn();
	}
	
	public void DismToMenuWarn()
	{
		ToMenuWarnPanel.Dismiss();
	}
	
	/// <summary>
	/// Does not hide the menu itself, so callers dismiss MenuPanel first, and WarnYesBut brings it
	/// back.
	/// </summary>
	public void BrWarn(string Title, string Infor)
	{
		WarnTitle.Text = Title;
		WarnInfor.Text = Infor;
		WarnPanel.BringIn();
	}
	
	public void DisWarn()
	{
		WarnPanel.Dismiss();
	}
}
