/*
 * Acts as a toggle switch: each new stickman, bubble, ball or physics box entering the trigger
 * flips isTriggered, plays the press or release sound and restarts an animation timer. Update
 * advances the timer, and MovePos slides the button between its start position and a point 0.3
 * units lower over stampTime seconds.
 */
using UnityEngine;

public class ButtonTrigger : MonoBehaviour {

	public bool isTriggered = false;
	public bool triggerPossible = true;
	
	private float currTime=.1f;
	private float stampTime=.1f;

	private Vector3 startPos;

	//so if it got pressed and the body stays...
	private GameObject lastBodyTriggered;

	private InLevelSoundHandler soundHandler;

	// Use this for initialization
	void Start () {
	
		startPos = transform.localPosition;


		soundHandler = Camera.main.transform.FindChild("ContinuedIngameUI").transform.FindChild("SoundHandler").GetComponent<InLevelSoundHandler>();
	}
	

	void Update () {
	
		currTime+=Time.deltaTime;

		MovePos();
	}

	void OnTriggerEnter2D(Collider2D collided)
	{
		if(collided.tag =="Stickman" ||collided.tag =="Bubble" ||collided.tag =="BouncyBall" ||collided.tag == "NormalBall" ||collided.tag =="PhysicBox")
		{
			// A stickman is tracked by its parent object, so its several colliders count as one
			// body, and the same body entering twice in a row does not toggle again.
			if(collided.tag == "Stickman")
			{
				if(lastBodyTriggered == collided.transform.parent.gameObject)
				{
					return;
				}
				
			}
			else
			{
				if(lastBodyTriggered  == collided.gameObject)
				{
					return;
				}
			}
			if(collided.tag == "Stickman")
			{
				lastBodyTriggered = collided.transform.parent.gameObject;
			}
			else
			{
				lastBodyTriggered = collided.gameObject;
			}

			if(isTriggered)
			{
				isTriggered = false;
				currTime=0;

				soundHandler.PlaySound(IngameSounds.buttonRelease);
			}
			else
			{
				isTriggered = true;
				currTime=0;

				soundHandler.PlaySound(IngameSounds.buttonPress);
			}	
		}
	}

	void MovePos()
	{
		//set start
		if(isTriggered)
		{
			// With stampTime 0.1, at currTime 0.05 the button sits 0.15 below its start.
			transform.localPosition = new Vector3(startPos.x, startPos.y - 0.3f * Mathf.Clamp(currTime/stampTime,0,1),startPos.z);
		}
		else
		{
			transform.localPosition = new Vector3(startPos.x,startPos.y -.3f + 0.3f*Mathf.Clamp(currTime/stampTime,0,1),startPos.z);
		}
	}


}
