/*
 * Runs once when the finish screen starts and marks the game finished. If the goal star was
 * collected, it scores the level and plays the star-drawing coroutine. It then grants gems, keeps
 * the best saved score and updates the per-level stats table. The total star count is then summed
 * from that table.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class FinishgameHandler : MonoBehaviour {

	public GameObject[] Stars; //Because prefab has issue in Animator that turns invisible.. set it visible from here..
	public GameObject[] Buttons;

	public AnimationClip showStarAnim;

	private InLevelSoundHandler soundHandler; 
	
	public Sprite finishedStar;

	public WinScreenGems winScreenGems;


	// Use this for initialization
	void Start () {
		soundHandler = Camera.main.transform.FindChild("ContinuedIngameUI").transform.FindChild("SoundHandler").GetComponent<InLevelSoundHandler>();
		Utils.Ingame.gameFinished = true;
		if(Utils.Ingame.collectedGoalStar)
		{
			if(GameObject.Find("PauseMenuActiveHandler") != null)
			{
				GameObject.Find("PauseMenuActiveHandler").SetActive(false);
			}
		
		
		

			// The goal star gives 1, and each optional star adds 1. For example, only star2 gives
			// 2, and both give 3.
			int starScore = 1;
			if(Utils.Ingame.collectedStar1)
			{
				starScore = 2;
				if(Utils.Ingame.collectedStar2)
				{
					starScore = 3;
				}
			}else if(Utils.Ingame.collectedStar2)
			{
				starScore = 2;
			}

			print("" + starScore);
		
			StartCoroutine(ShowButtons());
			StartCoroutine(ShowStars(starScore));

			float gemsToGive = 0;
			// The product starScore*displayID is an int divided by 3f. For example, score 3 on
			// level 4 gives 4 gems, or about 1.33 without premium.
			if(Utils.premiumVersion){gemsToGive = Mathf.Clamp(starScore*Levels.current.displayID/3f,1,100);}else{gemsToGive = Mathf.Clamp(starScore*Levels.current.displayID/3f,1,100f)/3f;} //Gems from starscore.. and add some more based on levelnumber so it gets harder further on in the game..
		
			winScreenGems.GiveGems(gemsToGive);

			// Only a higher score is saved, so replaying worse never lowers the record.
			if(Levels.GetLevelScore(Levels.current.sceneID) < starScore)
			{
				Levels.SaveLevelScore(Levels.current.sceneID,starScore);
			}

			// levelStats is indexed from 0 while displayID starts at 1. This entry is overwritten
			// even when the new score is lower.
			Utils.Global.levelStats[Levels.current.displayID-1] = starScore;


		}



		// The total is rebuilt even when the goal star was not collected.
		int count = 0;
		for(int i = 0; i < Utils.Global.levelStats.Length;i++)
		{
			count += Utils.Global.levelStats[i];
		}

		Utils.Global.currentStars = count;
		
	}
	
	private IEnumerator ShowButtons()
	{
		yield return null;
	}

	/// <summary>
	/// Each extra star waits one clip length, so stars appear one after another.
	/// </summary>
	private IEnumerator ShowStars(int starScore)
	{
		Stars[0].SetActive(true);
		Stars[0].GetComponent<Animator>().SetTrigger("DrawStar");
		soundHandler.PlaySound(IngameSounds.drawStar);

		if(starScore >= 2)
		{
			yield return new WaitForSeconds(showStarAnim.length);

			Stars[1].SetActive(true);
			Stars[1].GetComponent<Animator>().SetTrigger("DrawStar");
			soundHandler.PlaySound(IngameSounds.drawStar);

			if(starScore >= 3)
			{
				yield return new WaitForSeconds(showStarAnim.length);
			
				Stars[2].SetActive(true);
				Stars[2].GetComponent<Animator>().SetTrigger("DrawStar");	
				soundHandler.PlaySound(IngameSounds.drawStar);
			}
		}


		yield return null;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
