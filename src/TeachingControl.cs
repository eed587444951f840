/*
 * Shows a tutorial caption on the attached UIPanel with an optional next-page button, and
 * dismisses the panel again.
 */
using UnityEngine;

///教学字幕面板: 显示一段提示, NextBut翻页
public class TeachingControl : MonoBehaviour
{
	public UIButton NextBut;
	public SpriteText Text;

	//isNext: 是否显示下一步按钮
	public void BrTeaching(bool isNext, string text)
	{
		Text.Text = text;
		NextBut.gameObject.active = isNext;
		GetComponent<UIPanel>().BringIn();
	}

	public void DisTeaching()
	{
		GetComponent<UIPanel>().Dismiss();
	}
}
