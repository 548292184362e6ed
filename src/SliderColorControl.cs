/*
 * Colors the three parts of a slider, one setter per part. Each setter reads a different tk2d
 * sprite type, so each object must carry that exact component.
 */
using UnityEngine;

public class SliderColorControl : MonoBehaviour
{
	// 设置背景色块样式
	public GameObject BackGround;
	// 设置高亮色块样式
	public GameObject HighLight;
	// 设置滑动按钮样式
	public GameObject ThumbButton;
	
	// 设置背景色块颜色
	public void SetBackGroundColor (Color BackgroundColor)
	{
		BackGround.GetComponent<tk2dSprite> ().color = BackgroundColor;
	}
	
	// 设置高亮色块颜色
	public void SetHighLightColor (Color HighLightColor)
	{
		HighLight.GetComponent<tk2dClippedSprite> ().color = HighLightColor;
	}
	
	// 设置滑动按钮颜色
	public void SetThumbButtonColor (Color ThumbButtonColor)
	{
		ThumbButton.GetComponent<tk2dSlicedSprite> ().color = ThumbButtonColor;
	}
}
