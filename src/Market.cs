/*
 * Builds and refreshes a shop screen of four scroll lists (pistols plus grenades, armor, SMG-type
 * guns, props) from gun data, inspector arrays and player state, and turns shop button presses
 * into purchase or notice dialogs. ReList rebuilds every list: each one is cleared, then filled
 * two items per row by instantiating the MarketItem prefab and filling its Item_00 and Item_01
 * halves, with a transparent texture blanking an unused right half. Each shop button is renamed to
 * a key (gun ID, grenade name or armor index), and the listeners read that name back to decide
 * what is being bought. Start must load the prefab before ReList runs, and it stores a static
 * reference that other code reaches through GetMarket. The back button returns to the main menu or
 * the level select screen depending on BackType, and may continue a first-game tutorial.
 */
using UnityEngine;
using System.Collections;

public class Market : MonoBehaviour {
		/// <summary>
		/// Static handle assigned in Start and looked up lazily by GetMarket.
		/// </summary>
		public static Market market;
		/// <summary>
		/// Read only by Listener when the back button is pressed; any value other than 0 goes to
		/// the level select screen.
		/// </summary>
		public int BackType; // 类型 0 = 主菜单 ； 1 = 选关界面
		/// <summary>
		/// Scratch vector reused for the armor image scale, so each row does not allocate a new
		/// Vector3.
		/// </summary>
		Vector3 airV3 = new Vector3();

		public UIButton Back;
		
		public SpriteText MoneyText;
		
		public UIPanelManager MenuUIManager;
		public UIPanelManager MarketUIManager;

		public UIScrollList ArmorList;
		public UIScrollList PistolList;
		public UIScrollList SMGList;
		public UIScrollList PropsList;

		/// <summary>
		/// Filled by ReLoadPistol with GunInfor entries followed by grenade name strings; the two
		/// element types are told apart with an is check.
		/// </summary>
		ArrayList PistolName = new ArrayList();
		/// <summary>
		/// Listener_Pistol reads indexes 0, 1 and 2 of GrenadeName and GrenadeM, so the three
		/// grenade buttons map to those slots; the names also become button names and image paths.
		/// </summary>
		public string[] GrenadeName;
		public int[] GrenadeM;

		/// <summary>
		/// Parallel arrays sharing one index: ReLoadArmor reads name and star, and Listener_Armor
		/// reads money and ArmorNameUse with the index parsed from the button name.
		/// </summary>
		public string[] ArmorName;
		public int[] ArmorStar;
		public int[] ArmorMoney;
		/// <summary>
		/// Default to empty arrays so ReLoadProps builds zero rows when the inspector leaves them
		/// unset.
		/// </summary>
		public string[] PropsName = new string[0];
		public int[] PropsStar = new int[0];
		public int[] PropsMoney = new int[0];
		
		/// <summary>
		/// Filled by ReLoadSMG; every entry is later cast to GunInfor.
		/// </summary>
		ArrayList SMGName = new ArrayList();

		public UIPanelTab[] TabGroup;
		Texture2D image;
	
		/// <summary>
		/// Row prefab loaded in Start; each row holds two item slots, Item_00 on the left and
		/// Item_01 on the right.
		/// </summary>
		GameObject MarketItem;
		
		/// <summary>
		/// Returns the cached instance, or searches the scene when Start has not run yet;
		/// FindObjectOfType yields null if no Market exists.
		/// </summary>
		public static Market GetMarket(){
			if(market == null)
			{
				market = (Market)FindObjectOfType(typeof(Market));
			}
			return market;
		}
		// Use this for initialization
		void Start () {
			// Set here so later GetMarket calls skip the scene search.
			market = this;
			// Must be loaded before ReList, because every row of every list is instantiated from
			// this prefab.
			MarketItem = (GameObject)Resources.Load("Prefab/MarketItem");
			ReList ();
			Back.SetValueChangedDelegate(Listener);
			// When the panel deactivates everything on dismiss, the object starts hidden, but its
			// lists have already been built by this point.
			if(GetComponent<UIPanel>().deactivateAllOnDismiss){
				gameObject.active = false;
			}
		}
		
		// Update is called once per frame
		void Update () {
		
		}

		/// <summary>
		/// Money text first, then each list; every loader clears its list before adding rows, so
		/// calling this again does not duplicate items.
		/// </summary>
		public void ReList(){
			ReMoney ();
			ReLoadPistol ();
			ReLoadArmor();
			ReLoadSMG ();
			ReLoadProps();
		}

		public void ReMoney(){
			// Shows the player's money as a plain integer; BrMarket also calls this each time the
			// panel is shown.
			MoneyText.Text = Player.GetPlayer().Money.ToString ();
		}
		/// <summary>
		/// Display names handed to the armor purchase dialog, indexed like ArmorMoney.
		/// </summary>
		public string[] ArmorNameUse;
		
		void ReLoadPistol(){
			PistolList.ClearList(true);
			// Gun entries come from LoadGunInfor with arguments (0, -1, 1), and grenade names are
			// appended after them, so grenades always follow the guns.
			PistolName = LoadGunInfor.GetSelectGunListID (0, -1, 1);
			for(int i=0; i<GrenadeName.Length;i++)
			{
				PistolName.Add(GrenadeName[i]);
			}
			// Row count is the item count rounded up to an even number and then halved: 5 items
			// become 6, giving 3 rows whose last row holds only a left item.
			int number = PistolName.Count % 2 == 0 ? PistolName.Count:PistolName.Count+1;
			number = number/2;
			GameObject[] temp = new GameObject[number] ;
			for(int i=0;i<number;i++)
			{
				temp[i] = (GameObject)Instantiate(MarketItem) ;
				temp[i].transform.parent = PistolList.transform;
				
				// The left slot always shows item i*2, which exists in every row because of the
				// rounding above.
				temp[i].transform.Find("Item_00").FindChild("ShopBut").GetComponent<UIButton>().SetValueChangedDelegate(Listener_Pistol);
				// Gun entries show the owned marker from isHave, use toggle state 0, show the
				// level as "X" plus Level, and rename the button to the gun ID so the default case
				// of Listener_Pistol can parse it.
				if(PistolName[i*2] is GunInfor){
					GunInfor tempG = (GunInfor)PistolName[i*2];
					image = Resources.Load("GunImage/枪图标/"+tempG.Name) as Texture2D;
					temp[i].transform.Find("Item_00").Find("MarketImage").renderer.material.mainTexture = image;
					if(tempG.isHave==0){
						temp[i].transform.Find("Item_00").FindChild("Have").GetComponent<SimpleSprite>().Color = new Color(1, 1, 1, 0);
					}else{
						temp[i].transform.Find("Item_00").FindChild("Have").GetComponent<SimpleSprite>().Color = new Color(1, 1, 1, 1);
					}
					temp[i].transform.Find("Item_00").GetComponentInChildren<UIStateToggleBtn>().SetState(0);
					image = Resources.Load("GunImage/枪名图_商店/"+tempG.Name) as Texture2D;
					temp[i].transform.Find("Item_00").FindChild("NameImage").renderer.material.mainTexture = image;
					temp[i].transform.Find("Item_00").FindChild("StarText").GetComponent<SpriteText>().Text = "X"+tempG.Level;
					temp[i].transform.Find("Item_00").FindChild("ShopBut").transform.name = tempG.ID.ToString();
				}else{
					string tempG = PistolName[i*2].ToString();
					image = Resources.Load("GunImage/枪图标/"+tempG) as Texture2D;
					temp[i].transform.Find("Item_00").Find("MarketImage").renderer.material.mainTexture = image;
					temp[i].transform.Find("Item_00").Find("MarketImage").GetComponent<SimpleSprite>().width = 100;
					temp[i].transform.Find("Item_00").Find("MarketImage").GetComponent<SimpleSprite>().height = 100;
					temp[i].transform.Find("Item_00").FindChild("Have").GetComponent<SimpleSprite>().Color = new Color(1, 1, 1, 0);
					temp[i].transform.Find("Item_00").GetComponentInChildren<UIStateToggleBtn>().SetState(3);
					image = Resources.Load("GunImage/枪名图_商店/"+tempG) as Texture2D;
					temp[i].transform.Find("Item_00").FindChild("NameImage").renderer.material.mainTexture = image;
					temp[i].transform.Find("Item_00").FindChild("StarText").GetComponent<SpriteText>().Text = "X"+0;
					temp[i].transform.Find("Item_00").FindChild("ShopBut").transform.name = tempG;
				}
				// The right slot is filled only when item i*2+1 exists; with an odd count the last
				// row takes the blanking branch.
				if(i*2+1 < PistolName.Count)
				{
					temp[i].transform.Find("Item_01").FindChild("ShopBut").GetComponent<UIButton>().SetValueChangedDelegate(Listener_Pistol);
					if(PistolName[i*2+1] is GunInfor){
						GunInfor tempG = (GunInfor)PistolName[i*2+1];
						image = Resources.Load("GunImage/枪图标/"+tempG.Name) as Texture2D;
						temp[i].transform.Find("Item_01").Find("MarketImage").renderer.material.mainTexture = image;
						temp[i].transform.Find("Item_01").GetComponentInChildren<UIStateToggleBtn>().SetState(0);
						image = Resources.Load("GunImage/枪名图_商店/"+tempG.Name) as Texture2D;
						temp[i].transform.Find("Item_01").FindChild("NameImage").renderer.material.mainTexture = image;
						if(tempG.isHave==0){
							temp[i].transform.Find("Item_01").FindChild("Have").GetComponent<SimpleSprite>().Color = new Color(1, 1, 1, 0);
						}else{
							temp[i].transform.Find("Item_01").FindChild("Have").GetComponent<SimpleSprite>().Color = new Color(1, 1, 1, 1);
						}
						temp[i].transform.Find("Item_01").FindChild("StarText").GetComponent<SpriteText>().Text = "X"+tempG.Level;
						temp[i].transform.Find("Item_01").FindChild("ShopBut").transform.name = tempG.ID.ToString();
					}else{
						string tempG = PistolName[i*2+1].ToString();
						image = Resources.Load("GunImage/枪图标/"+tempG) as Texture2D;
						temp[i].transform.Find("Item_01").Find("MarketImage").renderer.material.mainTexture = image;
						temp[i].transform.Find("Item_01").transform.Find("MarketImage").GetComponent<SimpleSprite>().width = 100;
						temp[i].transform.Find("Item_01").transform.Find("MarketImage").GetComponent<SimpleSprite>().height = 100;
						temp[i].transform.Find("Item_01").GetComponentInChildren<UIStateToggleBtn>().SetState(3);
						temp[i].transform.Find("Item_01").FindChild("Have").GetComponent<SimpleSprite>().Color = new Color(1, 1, 1, 0);
						image = Resources.Load("GunImage/枪名图_商店/"+tempG) as Texture2D;
						temp[i].transform.Find("Item_01").FindChild("NameImage").renderer.material.mainTexture = image;
						temp[i].transform.Find("Item_01").FindChild("StarText").GetComponent<SpriteText>().Text = "X"+0;
						temp[i].transform.Find("Item_01").FindChild("ShopBut").transform.name = tempG;
					}
				}else{
					// Blank right slot: transparent texture over the images, toggle and owned
					// marker faded to zero alpha; no listener is attached to its button.
					image = Resources.Load("touming") as Texture2D;
					temp[i].transform.Find("Item_01").transform.Find("MarketImage").renderer.material.mainTexture = image;
					temp[i].transform.Find("Item_01").FindChild("NameImage").renderer.material.mainTexture = image;
					temp[i].transform.Find("Item_01").GetComponentInChildren<UIStateToggleBtn>().Color = new Color(1, 1, 1, 0);
					temp[i].transform.Find("Item_01").FindChild("Have").GetComponent<SimpleSprite>().Color = new Color(1, 1, 1, 0);
					temp[i].transform.Find("Item_01").FindChild("StarText").renderer.material.mainTexture = image;
					temp[i].transform.Find("Item_01").FindChild("Star").renderer.material.mainTexture = image;
				}
				PistolList.AddItem(temp[i]);
			}
		}
		void ReLoadArmor(){
			ArmorList.ClearList(true);
			
			// Same rounding as the pistol list: 7 armor names give 8, then 4 rows.
			int number = ArmorName.Length  % 2 == 0 ? ArmorName.Length:ArmorName.Length+1;
			number = number/2;
			GameObject[] temp = new GameObject[number] ;
			for(int i=0;i<number;i++)
			{
				temp[i] = (GameObject)Instantiate(MarketItem) ;
				temp[i].transform.parent = PistolList.transform;
				
				temp[i].transform.Find("Item_00").FindChild("ShopBut").GetComponent<UIButton>().SetValueChangedDelegate(Listener_Armor);
				// Every armor item uses toggle state 4.
				temp[i].transform.Find("Item_00").GetComponentInChildren<UIStateToggleBtn>().SetState (4);
				image = Resources.Load("GunImage/枪图标/"+ArmorName[i*2]) as Texture2D;
				temp[i].transform.Find("Item_00").Find("MarketImage").renderer.material.mainTexture = image;
				// Owned marker: indexes below 5 stay hidden, index 5 shows when isLens is 1, index
				// 6 shows when isGoggle is 1, and any other index stays hidden; && binds tighter
				// than ||, so the condition reads as (5 and lens) or (6 and goggle).
				if(i*2 < 5){
					temp[i].transform.Find("Item_00").FindChild("Have").GetComponent<SimpleSprite>().Color = new Color(1, 1, 1, 0);
				}else if(i*2 == 5 && Player.player.isLens == 1 || i*2 == 6 && Player.player.isGoggle == 1){
					temp[i].transform.Find("Item_00").FindChild("Have").GetComponent<SimpleSprite>().Color = new Color(1, 1, 1, 1);
				}else{
					temp[i].transform.Find("Item_00").FindChild("Have").GetComponent<SimpleSprite>().Color = new Color(1, 1, 1, 0);
				}
				// Shrinks x scale to 0.7; the left slot applies it to the first SimpleSprite found
				// under Item_00, the right slot to MarketImage by name.
				airV3.Set(0.7f,1,1);
				temp[i].transform.Find("Item_00").transform.GetComponentInChildren<SimpleSprite>().transform.localScale = airV3;
				image = Resources.Load("GunImage/枪名图_商店/"+ArmorName[i*2]) as Texture2D;
				temp[i].transform.Find("Item_00").FindChild("NameImage").renderer.material.mainTexture = image;
				temp[i].transform.Find("Item_00").FindChild("StarText").GetComponent<SpriteText>().Text = "X"+ArmorStar[i*2];
				// Button named by the armor index, which Listener_Armor parses to pick price and
				// name.
				temp[i].transform.Find("Item_00").FindChild("ShopBut").transform.name = (i*2).ToString();

				if(i*2+1 < ArmorName.Length)
				{
					temp[i].transform.Find("Item_01").FindChild("ShopBut").GetComponent<UIButton>().SetValueChangedDelegate(Listener_Armor);
					image = Resources.Load("GunImage/枪图标/"+ArmorName[i*2+1]) as Texture2D;
					temp[i].transform.Find("Item_01").Find("MarketImage").renderer.material.mainTexture = image;
					if(i*2+1 < 5){
						temp[i].transform.Find("Item_01").FindChild("Have").GetComponent<SimpleSprite>().Color = new Color(1, 1, 1, 0);
					}else if(i*2+1 == 5 && Player.player.isLens == 1 || i*2+1 == 6 && Player.player.isGoggle == 1){
						temp[i].transform.Find("Item_01").FindChild("Have").GetComponent<SimpleSprite>().Color = new Color(1, 1, 1, 1);
					}else{
						temp[i].transform.Find("Item_01").FindChild("Have").GetComponent<SimpleSprite>().Color = new Color(1, 1, 1, 0);
					}
					airV3.Set(0.7f,1,1);
					temp[i].transform.Find("Item_01").transform.Find("MarketImage").transform.localScale = airV3;
					temp[i].transform.Find("Item_01").GetComponentInChildren<UIStateToggleBtn>().SetState (4);
					image = Resources.Load("GunImage/枪名图_商店/"+ArmorName[i*2+1]) as Texture2D;
					temp[i].transform.Find("Item_01").FindChild("NameImage").renderer.material.mainTexture = image;
					temp[i].transform.Find("Item_01").FindChild("StarText").GetComponent<SpriteText>().Text = "X"+ArmorStar[i*2+1];
					temp[i].transform.Find("Item_01").FindChild("ShopBut").transform.name = (i*2+1).ToString();
				}else{
					image = Resources.Load("touming") as Texture2D;
					temp[i].transform.Find("Item_01").Find("MarketImage").renderer.material.mainTexture = image;
					temp[i].transform.Find("Item_01").GetComponentInChildren<UIStateToggleBtn>().Color = new Color(1, 1, 1, 0);
					temp[i].transform.Find("Item_01").FindChild("NameImage").renderer.material.mainTexture = image;
					temp[i].transform.Find("Item_01").FindChild("Have").GetComponent<SimpleSprite>().Color = new Color(1, 1, 1, 0);
					temp[i].transform.Find("Item_01").FindChild("StarText").renderer.material.mainTexture = image;
					temp[i].transform.Find("Item_01").FindChild("Star").renderer.material.mainTexture = image;
				}
				ArmorList.AddItem(temp[i]);
			}
		}
		void ReLoadSMG(){
			SMGList.ClearList(true);
			// Joins gun types 1 and 2 from LoadGunInfor, type 1 first, into one list.
			SMGName = LoadGunInfor.GetSelectGunListID (1, -1, 1);
			ArrayList tempList = LoadGunInfor.GetSelectGunListID (2, -1, 1);
			for(int i=0; i<tempList.Count;i++)
			{
				SMGName.Add(tempList[i]);
			}
			int number = SMGName.Count % 2 == 0 ? SMGName.Count:SMGName.Count+1;
			number = number/2;
			GameObject[] temp = new GameObject[number] ;
			for(int i=0;i<number;i++)
			{
				temp[i] = (GameObject)Instantiate(MarketItem) ;
				temp[i].transform.parent = PistolList.transform;
				
				temp[i].transform.Find("Item_00").FindChild("ShopBut").GetComponent<UIButton>().SetValueChangedDelegate(Listener_SMG);
				// Every entry is cast to GunInfor; toggle state is 1 for Type 1 and 2 for any
				// other type.
				GunInfor tempG = (GunInfor)SMGName[i*2];
				image = Resources.Load("GunImage/枪图标/"+tempG.Name) as Texture2D;
				temp[i].transform.Find("Item_00").Find("MarketImage").renderer.material.mainTexture = image;
				if(tempG.isHave==0){
					temp[i].transform.Find("Item_00").FindChild("Have").GetComponent<SimpleSprite>().Color = new Color(1, 1, 1, 0);
				}else{
					temp[i].transform.Find("Item_00").FindChild("Have").GetComponent<SimpleSprite>().Color = new Color(1, 1, 1, 1);
				}
				temp[i].transform.Find("Item_00").GetComponentInChildren<UIStateToggleBtn>().SetState (tempG.Type==1?1:2);
				image = Resources.Load("GunImage/枪名图_商店/"+tempG.Name) as Texture2D;
				temp[i].transform.Find("Item_00").FindChild("NameImage").renderer.material.mainTexture = image;
				temp[i].transform.Find("Item_00").FindChild("StarText").GetComponent<SpriteText>().Text = "X"+tempG.Level;
				temp[i].transform.Find("Item_00").FindChild("ShopBut").transform.name = tempG.ID.ToString();
				if(i*2+1 < SMGName.Count)
				{
					temp[i].transform.Find("Item_01").FindChild("ShopBut").GetComponent<UIButton>().SetValueChangedDelegate(Listener_SMG);
					tempG = (GunInfor)SMGName[i*2+1];
					image = Resources.Load("GunImage/枪图标/"+tempG.Name) as Texture2D;
					temp[i].transform.Find("Item_01").Find("MarketImage").renderer.material.mainTexture = image;
					if(tempG.isHave==0){
						temp[i].transform.Find("Item_01").FindChild("Have").GetComponent<SimpleSprite>().Color = new Color(1, 1, 1, 0);
					}else{
						temp[i].transform.Find("Item_01").FindChild("Have").GetComponent<SimpleSprite>().Color = new Color(1, 1, 1, 1);
					}
					temp[i].transform.Find("Item_01").GetComponentInChildren<UIStateToggleBtn>().SetState (tempG.Type==1?1:2);
					image = Resources.Load("GunImage/枪名图_商店/"+tempG.Name) as Texture2D;
					temp[i].transform.Find("Item_01").FindChild("NameImage").renderer.material.mainTexture = image;
					temp[i].transform.Find("Item_01").FindChild("StarText").GetComponent<SpriteText>().Text = "X"+tempG.Level;
					temp[i].transform.Find("Item_01").FindChild("ShopBut").transform.name = tempG.ID.ToString();
				}else{
					image = Resources.Load("touming") as Texture2D;
					temp[i].transform.Find("Item_01").Find("MarketImage").renderer.material.mainTexture = image;
					temp[i].transform.Find("Item_01").GetComponentInChildren<UIStateToggleBtn>().Color = new Color(1, 1, 1, 0);
					temp[i].transform.Find("Item_01").FindChild("Have").GetComponent<SimpleSprite>().Color = new Color(1, 1, 1, 0);
					temp[i].transform.Find("Item_01").FindChild("NameImage").renderer.material.mainTexture = image;
					temp[i].transform.Find("Item_01").FindChild("StarText").renderer.material.mainTexture = image;
					temp[i].transform.Find("Item_01").FindChild("Star").renderer.material.mainTexture = image;
				}
				SMGList.AddItem(temp[i]);
			}
		}
		void ReLoadProps(){
			PropsList.ClearList(true);
			
			// Props rows only receive images: no listeners, names, markers or star text are set.
			int number = PropsName.Length  % 2 == 0 ? PropsName.Length:PropsName.Length+1;
			number = number/2;
			GameObject[] temp = new GameObject[number] ;
			for(int i=0;i<number;i++)
			{
				temp[i] = (GameObject)Instantiate(MarketItem) ;
				temp[i].transform.parent = PistolList.transform;
				
				image = Resources.Load("GunImage/枪图标/"+PropsName[i*2]) as Texture2D;
				temp[i].transform.Find("Item_00").Find("MarketImage").renderer.material.mainTexture = image;
				if(i*2+1 < PropsName.Length)
				{
					image = Resources.Load("GunImage/枪图标/"+PropsName[i*2+1]) as Texture2D;
					temp[i].transform.Find("Item_01").Find("MarketImage").renderer.material.mainTexture = image;
				}else{
					image = Resources.Load("touming") as Texture2D;
					temp[i].transform.Find("Item_01").Find("MarketImage").renderer.material.mainTexture = image;
				}
				PropsList.AddItem(temp[i]);
			}
		}
		/// <summary>
		/// Only the button named "BackBut" is handled; any other name falls through without action.
		/// </summary>
		void Listener(IUIObject obj){
			switch(obj.name){
			case "BackBut":
				if(BackType == 0)
				{
					MainMenu.getMainMenu().BrMainMenu();
				}else{
					SetionSelect.GetSetion().BrSetionMode(GlobeLoadData.GameMode);
				}
				// Tutorial step: when the main menu reports its last highlight and the arrow is
				// active, the arrow is ended, the highlight is reset, a teaching message is shown,
				// and its Next button is hooked to Listener_FirstGame.
				if(MainMenu.getMainMenu().isLastHighlight && MainMenu.getMainMenu().arr.isStar == true){
					MainMenu.getMainMenu().arr.End();
					MainMenu.getMainMenu().DisHighlight();

					MainMenu.getMainMenu().JustHighlight();
					MainMenu.getMainMenu().TC.BrTeaching(true, "好的，武器我已经为您装备，接下来就开始我们的战斗之旅吧！");
					MainMenu.getMainMenu().TC.NextBut.SetValueChangedDelegate(Listener_FirstGame);
				}
				break;
			}
		}
		/// <summary>
		/// Shows MarketPanel through MenuUIManager and refreshes only the money; the lists are not
		/// rebuilt here, so ownership changes appear only after ReList runs.
		/// </summary>
		public void BrMarket(){
			MenuUIManager.BringIn ("MarketPanel");
			ReMoney();
		}
		/// <summary>
		/// Removes itself from NextBut so a later press does not run this step again, then starts
		/// the pointing step.
		/// </summary>
		void Listener_FirstGame(IUIObject obj){
			MainMenu.getMainMenu().TC.DisTeaching();
			MainMenu.getMainMenu().DisHighlight();
			MainMenu.getMainMenu().TC.NextBut.RemoveValueChangedDelegate(Listener_FirstGame);
			MainMenu.getMainMenu().PointingStart();
		}
		/// <summary>
		/// Grenade buttons are matched by name, and each grenade's count in its GrenadeNum slot is
		/// checked against Player.GrenadeUp before the buy dialog opens with that name, price and
		/// slot; a full slot plays the error sound and shows a notice instead.
		/// </summary>
		void Listener_Pistol(IUIObject obj){
			switch(obj.name){
			case "高爆手雷":
				if(Player.GetPlayer().GrenadeNum[0] < Player.GrenadeUp){
					MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");
					Warning.GetWarning().BrBuyGrenade(GrenadeName[0], GrenadeM[0],0);
				}else
				{
					MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_错误声效");
					Warning.GetWarning().BrNotice("提示", "\u0008\u0008高爆手雷数量已到达上限！！");
				}
				break;
			case "烟雾弹":
				if(Player.GetPlayer().GrenadeNum[1] < Player.GrenadeUp){
					MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");
					Warning.GetWarning().BrBuyGrenade(GrenadeName[1], GrenadeM[1],1);
				}else
				{
					MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_错误声效");
					Warning.GetWarning().BrNotice("提示", "\u0008\u0008烟雾弹数量已到达上限！！");
				}
				break;
			case "闪光弹":
				if(Player.GetPlayer().GrenadeNum[2] < Player.GrenadeUp){
					MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");
					Warning.GetWarning().BrBuyGrenade(GrenadeName[2], GrenadeM[2],2);
				}else
				{
					MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_错误声效");
					Warning.GetWarning().BrNotice("提示", "\u0008\u0008闪光弹数量已到达上限！！");
				}
				break;
			default:
				// Any other button name must be a numeric gun ID, or int.Parse throws; the ID
				// indexes GetAllGun directly, so IDs must equal list positions.
				int id = int.Parse(obj.name);
				GunInfor tempG = (GunInfor)(LoadGunInfor.GetAllGun())[id];
				if(tempG.isHave == 0){
					MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");
					// Fire rate is scaled by 10 and truncated, so 0.75 becomes 7; the item's Have
					// sprite is passed along with the gun ID.
					Warning.GetWarning().BrBuyGun(tempG.Level, tempG.Damage, (int)(tempG.RateOfFire*10), tempG.Recoil, tempG.MC_up, tempG.MC_spare_up, tempG.Name, tempG.Money, id, obj.transform.parent.FindChild("Have").GetComponent<SimpleSprite>());
				}else{
					MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_错误声效");
					Warning.GetWarning().BrNotice("提示", "\u0008\u0008不可重复购买枪支！！");
				}
				break;
			}
		}
		void Listener_SMG(IUIObject obj){
			int id = int.Parse(obj.name);
			GunInfor tempG = (GunInfor)(LoadGunInfor.GetAllGun())[id];
			// During the first game the list control is enabled, the buy confirmation's parent is
			// highlighted, and Arr_Yes is scheduled 0.1 s later through Invoke by method name, so
			// renaming Arr_Yes breaks the call without a compile error; the normal buy logic below
			// still runs afterward.
			if(Player.GetPlayer().isFirstGame)
			{
				SMGList.controlIsEnabled = true;
				MainMenu.getMainMenu().BrHighlight(Warning.GetWarning().BuyYes.transform.parent.gameObject);
				Invoke("Arr_Yes", 0.1f);
			}
			// Unowned guns open the buy dialog; owned guns play the error sound and show a notice.
			if(tempG.isHave == 0){
				MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");
				Warning.GetWarning().BrBuyGun(tempG.Level, tempG.Damage, (int)(tempG.RateOfFire*10), tempG.Recoil, tempG.MC_up, tempG.MC_spare_up, tempG.Name, tempG.Money, id, obj.transform.parent.FindChild("Have").GetComponent<SimpleSprite>());
			}else{
				MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_错误声效");
				Warning.GetWarning().BrNotice("提示", "\u0008\u0008不可重复购买枪支！！");
			}
		}
		private void Arr_Yes()
		{
			// Places the tutorial arrow 50 units right of and 50 units below the confirm button at
			// z -64, pointing up and to the left.
			MainMenu.getMainMenu().arr.Star(new Vector3(Warning.GetWarning().BuyYes.transform.position.x+50,Warning.GetWarning().BuyYes.transform.position.y-50,-64), false, ARROW_DIR.LEFT_UP);
		}
		void Listener_Armor(IUIObject obj){
			int id = int.Parse(obj.name);
			// Indexes below 5 cost the full ArmorMoney when not yet owned and a quarter when
			// owned, using integer division: 250 becomes 62.
			if(id < 5){
				MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");
				Warning.GetWarning().BrBuyArmor(ArmorNameUse[id], Player.player.ArmorIsHave[id]==0?ArmorMoney[id]:ArmorMoney[id]/4, id, obj.transform.parent.FindChild("Have").GetComponent<SimpleSprite>());
			}else if(id == 5) {
				MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_响应声效");
				Warning.GetWarning().BrBuyArmor(ArmorNameUse[id], ArmorMoney[id], id, obj.transform.parent.FindChild("Have").GetComponent<SimpleSprite>());
			}else{
				MonoSingletonDontDestroy<MusicManager>.Instance.PlaySpe("按键_错误声效");
				Warning.GetWarning().BrNotice("提示", "\u0008\u0008不可重复购买"+ArmorName[id]+"！！");
			}
		}
		
}
