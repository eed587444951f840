/*
 * Runs the loading screen. It shows a random role image, moves a highlight across the LoadingKuai
 * toggles every 0.3 seconds and asynchronously loads the scene named in GlobeLoadData.LoadName.
 * Before loading, it clears the GameInfor instance and unused assets, so the next level builds
 * fresh battle data.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	AsyncOperation async;
	public UIStateToggleBtn[] LoadingKuai;
	public SimpleSprite RoleImage;
	int LoadingIndex=0;
	Vector3 airV3;
	void Start () {
		airV3=new Vector3();
		for(int i=0;i<LoadingKuai.Length;i++){
			LoadingKuai[i].controlIsEnabled=false;
		}
		RandomRoleImage();
		InvokeRepeating("LoadingAnim",0,0.3f);
		StartCoroutine(loadScene());
		Gun.NewGun();//初始化枪支
		Player.GetPlayer().LoadGunBullet();
		Role.NewRole();//初始化英雄
	}
	IEnumerator loadScene(){//载入场景
		GameInfor.SetNull();
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		async = Application.LoadLevelAsync(GlobeLoadData.LoadName);//加载异步场景		
		yield return async;
	}
	void Update () {
	}
	void LoadingAnim(){//动画
		for(int i=0;i<LoadingKuai.Length;i++){
			LoadingKuai[i].SetState(1);
		}
		// Every block goes to state 1 and only the current one to 0. With 4 blocks, the index runs
		// 0, 1, 2, 3, 0.
		LoadingKuai[LoadingIndex].SetState(0);
		LoadingIndex++;
		if(LoadingIndex>=LoadingKuai.Length)
			LoadingIndex=0;
	}
	void RandomRoleImage(){//随机装饰图片
		int ID=Random.Range(0,4);
		Texture2D temp=Resources.Load("GameMenu/RoleImage_"+ID) as Texture2D;
		RoleImage.renderer.material.mainTexture=temp;
		airV3.Set(GameGlobalInfor.RoleImageX_Y[ID,0]/RoleImage.width,GameGlobalInfor.RoleImageX_Y[ID,1]/RoleImage.height,1);
		RoleImage.transform.localScale=airV3;
	}	
}
