/*
 * Runs the level-select screen. Start reads the unlocked count and coins from PlayerPrefs and
 * clears the gate child on unlocked buttons. OnLevelSelect checks that gate, tints the button and
 * hands its number to OnPlay. OnPlay saves the number and chains two coroutines that swap Loading
 * for dummyloading and then load the next scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
	/// <summary>
	/// One-based number of the picked level; 0 means none, and OnPlay then does nothing.
	/// </summary>
	int lastno=0;
    public GameObject Levels,Loading,dummyloading;
    public Text totalcoins;

    void Start()
    {
		lastno=0;
        int total = PlayerPrefs.GetInt("UnlockLevels");
		
		// total stays 0 after this write, so on a first run the loop below clears nothing.
		if(total==0)
		{
		PlayerPrefs.SetInt("UnlockLevels", 1);
		}
		
       for (int i = 1; i < total; i++)
       {
           Levels.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
       }
        totalcoins.text = PlayerPrefs.GetInt("coins").ToString();
    }

   

    public void OnLevelSelect(int no)
    {
        
        // A level is accepted only when its button's first child is inactive; no is one-based, so
        // level 1 is child 0.
        if (Levels.transform.GetChild(no-1).transform.GetChild(0).gameObject.activeInHierarchy == false)
        {
			SDKManager.GetInstance ().ShowAdvertising (ShowAdvertisingCode._CHAPING, "3", "选择关卡按钮点击事件");

			// Turns the previous pick into a child index: lastno 4 whitens child 3, and with no
			// pick child 0 is whitened.
			if (lastno != 0) {
				lastno--;
			}
			Levels.transform.GetChild(lastno).gameObject.GetComponent<Image> ().color=Color.white;
			Levels.transform.GetChild(no-1).gameObject.GetComponent<Image> ().color=Color.gray;

			lastno =no;
			OnPlay ();
        }
    }

    public void OnPlay()
    {
        if (lastno != 0)
        {
			SoundManager.Instance.ButtonSound ();
			Loading.SetActive(true);
		    PlayerPrefs.SetInt("LeveNo", lastno);
            SoundManager.Instance.StopGamePlaySound();
            StartCoroutine(wait());
        }
    }
    IEnumerator wait()
    {
        // Loading shows for 3 s, then dummyloading for 1 s before the scene loads.
        yield return new WaitForSeconds(3);
        dummyloading.SetActive(true);
        Loading.SetActive(false);
        StartCoroutine(wait1());
       
    }
    IEnumerator wait1()
    {
        yield return new WaitForSeconds(1);
        Application.LoadLevel("Gameplay1");
    }
	public void OnBack()
	{
		SoundManager.Instance.ButtonSound ();
		Loading.SetActive (true);
		SDKManager.GetInstance ().ShowAdvertising (ShowAdvertisingCode._CHAPING, "3", "选择关卡返回按钮点击事件");
		StartCoroutine (loadingwait ());
	}
	IEnumerator loadingwait()
	{
		yield return new WaitForSeconds (2);
		dummyloading.SetActive (true);
		Loading.SetActive (false);
		StartCoroutine (loadingwait1 ());
	}
	IEnumerator loadingwait1()
	{
		yield return new WaitForSeconds (2);
		Application.LoadLevel ("GunSelection");
	}

	public void OnMoreApps()
	{
		SoundManager.Instance.ButtonSound();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
}
