/*
 * Spawns copies of theObject at this transform, first after startDelay and then every inBetween
 * seconds. Each Spawn starts a new coroutine for the next spawn instead of looping.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnObjects : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (StartSpawning());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public GameObject theObject;
	public float inBetween;
	public float startDelay;

	IEnumerator StartSpawning()
	{
		yield return new WaitForSeconds (startDelay);
		StartCoroutine (Spawn());
	}

	IEnumerator Spawn()
	{
		Instantiate(theObject, transform.position, transform.rotation); 
		yield return new WaitForSeconds(inBetween);
		StartCoroutine (Spawn());
	}
}
