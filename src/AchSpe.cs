/*
 * Shows one achievement popup. SetInfor fills it in and Begin starts it. Update then slides it
 * toward a fixed point while raising its alpha, holds it for a second, fades it out and destroys
 * it. Before it is destroyed, whether by fading out or by a click, it calls
 * Achievement.ContinuePlayAchSpe so the next queued popup can start.
 */
using UnityEngine;

public class AchSpe : MonoBehaviour
{
	private SimpleSprite Image;
	
	private SpriteText TitleGob;	
	
	private SpriteText InforGob;
	private bool 		isBegin = false;
	private bool isFade = false;
	private Vector3 airV3;

	void Start()
	{
		GetComponent<UIButton>().SetValueChangedDelegate(Listener);
		airV3 = new Vector3();
	}
	
	void Update()
	{	
		if(isBegin)
		{
			// Each frame moves 5% of the remaining gap toward (0,100,-70). From the spawn point
			// (0,300,-70) that Achievement uses, the gap goes 200, 190, 180.5 and so on, so the
			// popup eases in instead of moving at a constant speed.
			airV3.Set(0,100,-70);
			transform.position = Vector3.Lerp(transform.position,airV3,.05f);
			// Alpha rises by 0.02 per frame, and the three child parts copy the button colour so
			// the whole popup fades as one.
			GetComponent<UIButton>().Color = new Color(1,1,1,GetComponent<UIButton>().Color.a + .02f);
			Image.Color = GetComponent<UIButton>().Color;
			TitleGob.Color = GetComponent<UIButton>().Color;
			InforGob.Color = GetComponent<UIButton>().Color;
			if(Vector3.Distance(transform.position,airV3) < 0.2f)
			{					
				isBegin = false;
				
				// Keeps the popup still on screen for one second before fading starts.
				Invoke("Fade",1);
			}
		}
		
		if(isFade)
		{			
			GetComponent<UIButton>().Color = new Color(1,1,1,
                  GetComponent<UIButton>().Color.a - 0.02f);
			Image.Color = GetComponent<UIButton>().Color;
			TitleGob.Color = GetComponent<UIButton>().Color;
			InforGob.Color = GetComponent<UIButton>().Color;
			
			if(GetComponent<UIButton>().Color.a < 0.03f)
			{
				isFade = false;			
				
				Achievement.ContinuePlayAchSpe();
				Destroy(this.gameObject);
			}
		}
	}

	/// <summary>
	/// Must run before Begin, because Update writes to Image, TitleGob and InforGob, and they are
	/// only looked up here. Everything starts at alpha 0, and the texture path is built from ID.
	/// </summary>
	public void SetInfor(int ID,string Title,string Infor)
	{		
		GetComponent<UIButton>().Color = new Color(1, 1, 1, 0);

		Image = GetComponentInChildren<SimpleSprite>();
		Texture2D tur = Resources.Load("资料库&成就/成就/Ach_" + ID + "_l") as Texture2D;
		Image.renderer.material.mainTexture = tur;
		tur = null;
		Resources.UnloadAsset(tur);
		TitleGob = this.transform.Find("TitleText").GetComponent<SpriteText>();
		TitleGob.Text = Title;
		InforGob = this.transform.Find("InforText").GetComponent<SpriteText>();
		InforGob.Text = Infor;

		Image.Color = GetComponent<UIButton>().Color;
		TitleGob.Color = GetComponent<UIButton>().Color;
		InforGob.Color = GetComponent<UIButton>().Color;
	}
	
	public void Begin()
	{
		isBegin = true;
	}

	public void Fade()
	{
		isFade = true;
	}
	
	void Listener(IUIObject obj)
	{
			Achievement.ContinuePlayAchSpe();
			Destroy(this.gameObject);
	}

}
