/*
 * Shows one shared panel as either the About page or the Help page. Start registers the instance,
 * routes every child button to Listener and loads both fixed texts into their list items.
 * BrA_and_H later picks a random role image, sets the title state, puts only the chosen item in
 * the scroll list and swaps the menu panel to it.
 */
using UnityEngine;

public class About_and_Help : MonoBehaviour
{
	public static About_and_Help about_and_help;
	public UIPanelManager MenuUIManager;
	public SimpleSprite RoleImg;
	public UIStateToggleBtn Title;
	public UIListItemContainer AboutItem;//About
	public UIListItemContainer HelpItem;//Help
	public UIScrollList List;
	public bool isType;//true为About
	public GameObject unLoad;
	
	public const string AboutText = "[#ffff00]公司名称:[#]星河互动工作室\n[#ffff00]客服电话:[#]00000000000\n[#ffff00]客服邮箱:[#]service@studio.example\n\u0008\u0008星河互动工作室\n为暴走的萌妹游戏的软件著作权人.\n星河互动工作室授权示例运营伙伴\n在中国大陆从事本游戏的商业运营.\n星河互动工作室同时负责处理本游戏\n运营的相关客户服务及技术支持.";
	public static string HelpText = "[#ffff00]1.[#]瞄准敌方目标时,可将准星位置移\n至其行进路径的下一步位置,进行预\n判射击.\n[#ffff00]2.[#]不同的枪支类型,在射击时所造成\n的射击后坐力也不相同,手枪的后坐\n力较小;冲锋步枪的后坐力较大;狙击\n步枪则无法进行快速的连续射击.\n[#ffff00]3.[#]适时的使用闪光弹及烟雾弹,可干\n扰敌方部队的进攻.\n[#ffff00]4.[#]枪支的星级越高,就代表其性能越\n好.相对的,它的价格方面可能也就\n越贵.\n[#ffff00]5.[#]装备防弹衣可增加护甲值,极大的\n提升了在战场上的生存能力.\n[#ffff00]6.[#]防雾面罩-装备后,便不会受到烟\n雾弹的干扰.\n[#ffff00]7.[#]护目镜-装备后,便不会受到闪光\n弹的干扰.\n[#ffff00]8.[#]战斗中,可购买急救箱进行生命恢\n复.当生命危机时,就不要吝惜你的\n金钱啦!\n[#ffff00]9.[#]战场上,敌方目标可能会随即性掉\n落稀缺装备.这些装备可是商店中买\n不到的哦!\n[#ffff00]10.[#]做为一名优秀的战斗人员,你需\n要的不是最好的装备!带着烂枪去战\n斗吧!组织相信你!!";
	
	public Vector3 airV3;
	public static About_and_Help getA_and_H(){
		if(about_and_help==null){
			about_and_help=new About_and_Help();
		}
		return about_and_help;
	}
	void Start ()
	{
		about_and_help=this;
		airV3=new Vector3();
		UIButton[]button=GetComponentsInChildren<UIButton>();	
		// Input is disabled, so taps never flip the title; only BrA_and_H sets its state, 0 for
		// About and 1 for Help.
		Title.controlIsEnabled=false;
		for(int i=0;i<button.Length;i++){
			button[i].SetValueChangedDelegate(Listener);	
		}
		AboutItem.GetComponentInChildren<SpriteText>().Text=AboutText;
		HelpItem.GetComponentInChildren<SpriteText>().Text=HelpText;
		// Hides the panel right after setup when the panel is set to deactivate on dismiss.
		if(GetComponent<UIPanel>().deactivateAllOnDismiss==true)
			gameObject.active=false;
	}
	void Update ()
	{
	}
	void Listener(IUIObject obj){
			// The click sound plays for every button, but only BackBut has an action.
			MusicManager.Instance.PlaySpe("按键_响应声效");
		switch(obj.name){
				case "BackBut":
				MainMenu.getMainMenu().BrMainMenu();
					break;
		}
	}
	void RandomRoleImage(){
		int ID=Random.Range(0,4);
		Texture2D temp=Resources.Load("GameMenu/RoleImage_"+ID) as Texture2D;
		RoleImg.renderer.material.mainTexture=temp;
		temp=null;
		Resources.UnloadAsset(temp);
		// The scale is the table size over the sprite size: a table entry of 200 with a width of
		// 100 gives an x scale of 2.
		airV3.Set(GameGlobalInfor.RoleImageX_Y[ID,0]/RoleImg.width,GameGlobalInfor.RoleImageX_Y[ID,1]/RoleImg.height,1);
		RoleImg.transform.localScale=airV3;		
	}
	public void BrA_and_H(bool Type){		
		RandomRoleImage();
		if(Type){
			Title.SetState(0);
			// The list is cleared before each add, so it holds only the page just chosen.
			List.ClearList(false);
			List.AddItem(AboutItem);
		}
		else{
			Title.SetState(1);
			List.ClearList(false);
			List.AddItem(HelpItem);
		}
		MenuUIManager.Dismiss();
		MenuUIManager.BringIn("About&HelpPanel");	
	}
}
