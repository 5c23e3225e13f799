using UnityEngine;

public class GemDisplay : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Refreshed every physics step, so gem changes show without any explicit update call.
	/// </summary>
	void FixedUpdate () {
		GetComponent<TextMesh>().text = Utils.Shop.Gems.ToString();
	}
}
