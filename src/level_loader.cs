/*
 * Loads a named scene after firing the animator's "Start" trigger and waiting transitionTime
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class level_loader : MonoBehaviour
{
	public Animator transition;
	public float transitionTime = 1f;

	public string s;

	// Update is called once per frame
	void Update()
	{
		Input.GetMouseButtonDown(0);
	}

	public void Zaladuj_level(string st)
	{
		// Returns at once; the load happens later in the coroutine.
		StartCoroutine(laduj_Level(st));
	}

	IEnumerator laduj_Level(string level)
	{
		transition.SetTrigger("Start");
		yield return new WaitForSeconds(transitionTime);

		SceneManager.LoadScene(level);
	}
}
