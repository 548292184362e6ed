using UnityEngine;

public class DestoryZoneControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Flags are reset and overlays destroyed before the tile is queued, because the queue hands
	/// back tiles that are reused as they are.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.GetComponent<BlockControl>()) {
			for (int i = 0; i < other.transform.childCount; i++)
				Destroy(other.transform.GetChild(i).gameObject);
			other.GetComponent<BlockControl>().StartBlock=false;
			other.GetComponent<BlockControl>().EndBlock=false;
			other.GetComponent<BlockControl>().ShuangjiBlock=false;
			other.gameObject.SetActive(false);
			GameSceneManager.Instance.RecycleBlocks.Enqueue(other.gameObject);
		}
	}
}
