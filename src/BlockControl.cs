using UnityEngine;
using System.Collections;

/// <summary>
/// Tile state for one grid cell. Start, Shuangji and End flags are cleared when the tile is
/// recycled, so a reused tile never carries them over.
/// </summary>
public class BlockControl : MonoBehaviour {
	public int Row;
	public int Column;
	public bool GoodToTouch;
	public bool StartBlock;
	public bool ShuangjiBlock;
	public bool EndBlock;

	public Transform m_Transform;

	public delegate void WrongAniEndEventHanlder(GameObject Block);	// define the delegate type
	public event WrongAniEndEventHanlder WrongAniEnd;

	void Awake () {
		m_Transform = transform;
	}

	public void InitWith(int row,int column,bool goodtotouch){
		Row = row;
		Column = column;
		GoodToTouch = goodtotouch;
	}


	public void OnClickRight(){
		// The overlay is a clone of this tile, parented under it so it moves with the tile. Its
		// collider is removed, so it is never hit or recycled as a tile; DestoryZoneControl
		// destroys it when the tile is recycled.
		GameObject mMask = Instantiate (gameObject) as GameObject;
		Destroy (mMask.GetComponent<BoxCollider> ());
		mMask.transform.parent = m_Transform;
		mMask.transform.localPosition = new Vector3 (0, 0, -0.1f);
		// Starts at zero scale and grows to full size over half a second.
		mMask.transform.localScale = new Vector3 (0,0,0);
		mMask.GetComponent<tk2dSlicedSprite> ().color = ThemeManager.Instance.CurrentBadColor;
		iTween.ScaleTo(mMask,Vector3.one,0.5f);
	}

	public void OnClickWrong(){
		StartCoroutine(WrongBlockAni ());
	}

	/// <summary>
	/// Flashes red twice (0.2s red, 0.1s original) and then stays red; listeners are told only
	/// after the final red, about 0.6s after the tap.
	/// </summary>
	IEnumerator WrongBlockAni(){
		tk2dSlicedSprite mSlicedSprite=gameObject.GetComponent<tk2dSlicedSprite> ();
		Color OrignalColor = mSlicedSprite.color;
		mSlicedSprite.color = Color.red;
		yield return new WaitForSeconds(0.2f);
		mSlicedSprite.color = OrignalColor;
		yield return new WaitForSeconds(0.1f);
		mSlicedSprite.color = Color.red;
		yield return new WaitForSeconds(0.2f);
		mSlicedSprite.color = OrignalColor;
		yield return new WaitForSeconds(0.1f);
		mSlicedSprite.color = Color.red;
		if (WrongAniEnd != null)
			WrongAniEnd (gameObject);
	}
}
