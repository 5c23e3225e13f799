/*
 * Keeps its object across scene loads and sets the global premium flag on each Update while alive.
 * Start queues that object for destruction in every case.
 */
using UnityEngine;
using UnityEngine.UI;

public class DEBUG : MonoBehaviour {
	
	
	private int m_frameCounter = 0;
	private float m_timeCounter = 0.0f;
	private float m_lastFramerate = 0.0f;
	public float m_refreshTime = 0.5f;
	
	void Start(){
		DontDestroyOnLoad(gameObject);
		GameObject[] objs = GameObject.FindGameObjectsWithTag("DebugText");
		if (objs.Length > 1) {
			Destroy (this.gameObject);
		}
		
		Destroy(this.gameObject);
	}
	
	
	void Update()
	{
		Utils.premiumVersion = true;
	}

}
