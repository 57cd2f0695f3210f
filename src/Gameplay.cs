/*
 * Runs one driving level in three modes, chosen by the PlayerPrefs flags "ChekMode" == 1,
 * "PoliceMode" == 2 and "FreeMode" == 3, which are tested in that order. Awake and Start turn on
 * the level object, put the chosen vehicle on that level's first child and aim the follow camera
 * at it. A countdown coroutine chain then hands over control. The setCount handlers take a tag
 * string, hide the HUD canvas, mute every AudioSource and, after timed delays, show a complete or
 * failed dialog and raise a per-mode unlock counter. Button handlers show a loading panel and
 * chain Invoke or coroutine delays before loading a scene, and all progress is kept in PlayerPrefs
 * keys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;


public class Gameplay : MonoBehaviour {
	public GameObject levels;
	public GameObject levels2;
	public	GameObject _transform;
	public GameObject levels3;
	/// <summary>
	/// Static, so the value survives scene reloads within a session; Start sets it back to 0 on
	/// every load of this scene.
	/// </summary>
	static int coincollect;
	static  int totalcoin;
	public Text Coinshow;
	public Text earncoins;
	public Text totalcoins;
	public Text totalcoins1;
	public TimeCounter _time;
	/// <summary>
	/// Update reads the pressing flag of entries 0 and 1 only, so this array needs at least two
	/// elements.
	/// </summary>
	public RCC_UIController[]  _btns;
	public GameObject levelcomplete, LoadingImage, dummyloading, PauseDialog, levelfailddlg,checkfailddlg,firstfaildlevel;
	public GameObject levelcomplete2, levelcomplete3,completeloading;
	/// <summary>
	/// Indexed by the "VehicleNumber" pref, as is _standingcars; both arrays must be longer than
	/// the largest stored vehicle number.
	/// </summary>
	public GameObject[] vehicles;
	public GameObject maincamera;
	/// <summary>
	/// Static like coincollect; Start sets it to 1 on each load.
	/// </summary>
	static int camcheck;


	private SmoothFollow smoothfollow;
	private AudioSource[] audioSources;
	/// <summary>
	/// Two-state toggle for steercotntorls: 0 means the next call turns the steering wheel off, 1
	/// means it turns it on.
	/// </summary>
	int	controlsvalue;
	/// <summary>
	/// Check-mode opponents, three per level: level n uses indices 3n-3 to 3n-1, so levels 1 to 10
	/// need 30 entries.
	/// </summary>
	public GameObject[] _vehicles;
	public GameObject _waypoints;
	/// <summary>
	/// Police-mode opponents laid out the same way as _vehicles, three per level, 30 entries for
	/// ten levels.
	/// </summary>
	public GameObject[] _vehicles2;
	/// <summary>
	/// One hood camera per player vehicle index; camchange reads only the first eight.
	/// </summary>
	public GameObject[] _hoodcam;
	public GameObject carcanvas;
	public GameObject checkpoints;
	public GameObject numbering;
	public GameObject stunts;
	public GameObject rankingdlg;
	public GameObject levelfaild2;
	public GameObject rateusdlg;
	public GameObject canvass;
	public GameObject failloading;
	public GameObject[] _standingcars;
	public GameObject _policaction;
	public GameObject fadepannel;
	public GameObject pauseloading;
	public GameObject[] _policecars;

	/// <summary>
	/// Runs before Start, so the level object is already active when Start reads its spawn child.
	/// </summary>
	void Awake () {
		Time.timeScale = 1;
		int levelno = PlayerPrefs.GetInt ("LeveNo");
		int levelno1 = PlayerPrefs.GetInt ("LeveNo1");
		// Levels 6 to 9 in either the check or the police numbering run without the waypoint
		// object.
		if (PlayerPrefs.GetInt ("LeveNo") == 6 || PlayerPrefs.GetInt ("LeveNo") == 7 || PlayerPrefs.GetInt ("LeveNo") == 8 || PlayerPrefs.GetInt ("LeveNo") == 9) {
			_waypoints.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("LeveNo1") == 6 || PlayerPrefs.GetInt ("LeveNo1") == 7 || PlayerPrefs.GetInt ("LeveNo1") == 8 || PlayerPrefs.GetInt ("LeveNo1") == 9) {
			_waypoints.SetActive (false);
		}
		// Level numbers are one-based: "LeveNo" 3 turns on child 2. If both mode flags are set,
		// check mode wins.
		if (PlayerPrefs.GetInt ("ChekMode") == 1) {
			levels.transform.GetChild (levelno - 1).gameObject.SetActive (true);
		} else if (PlayerPrefs.GetInt ("PoliceMode") == 2) {
			levels2.transform.GetChild (levelno1 - 1).gameObject.SetActive (true);

		}
	}

	/// <summary>
	/// Places the player for the active mode. Check and police modes start a countdown before the
	/// controller is enabled, while free mode enables it right away and starts the level timer.
	/// </summary>
	void Start () {

		AllSoundON ();
		SoundManager.Instance.StoppoliceSound ();
		int vehiclenumber = PlayerPrefs.GetInt ("VehicleNumber");

		int levelno = PlayerPrefs.GetInt ("LeveNo");
		int levelno1 = PlayerPrefs.GetInt ("LeveNo1");
		int levelno2 = PlayerPrefs.GetInt ("LeveNo2");

		_standingcars [vehiclenumber].SetActive (true);
		vehicles [vehiclenumber].SetActive (true);
		if (PlayerPrefs.GetInt ("ChekMode") == 1) {
			// Child 0 of each level object is the spawn point, and its position and rotation are
			// copied onto the car.
			vehicles [vehiclenumber].transform.position = levels.transform.GetChild (levelno - 1).transform.GetChild (0).position;
			vehicles [vehiclenumber].transform.rotation = levels.transform.GetChild (levelno - 1).transform.GetChild (0).rotation;
			// Turns off a component found by the name "playerdamage" through reflection, so the
			// vehicle must carry a component with that name or GetComponent returns null and the
			// call throws.
			vehicles [vehiclenumber].GetComponent ("playerdamage").GetType ().GetProperty ("enabled").SetValue (vehicles [vehiclenumber].GetComponent ("playerdamage"), false, null);
			carcanvas.SetActive (false);
			smoothfollow = maincamera.GetComponent ("SmoothFollow") as SmoothFollow; 
			smoothfollow.target = vehicles [vehiclenumber].transform;
			_time.gameObject.SetActive (false);
			vehicetransform ();
			// The car controller stays disabled here; checkmodestart enables it when the countdown
			// ends.
			StartCoroutine (checkmodethree ());
		} else if (PlayerPrefs.GetInt ("PoliceMode") == 2) {
			vehicles [vehiclenumber].transform.position = levels2.transform.GetChild (levelno1 - 1).transform.GetChild (0).position;
			vehicles [vehiclenumber].transform.rotation = levels2.transform.GetChild (levelno1 - 1).transform.GetChild (0).rotation;
			smoothfollow = maincamera.GetComponent ("SmoothFollow") as SmoothFollow; 
			smoothfollow.target = vehicles [vehiclenumber].transform;
			_time.gameObject.SetActive (false);
			vehicetransform2 ();
			numbering.SetActive (false);
			StartCoroutine (policemodethree ());

		} else if (PlayerPrefs.GetInt ("FreeMode") == 3) {
			// Free mode turns on its level here in Start, not in Awake as the other two modes do.
			levels3.transform.GetChild (levelno2 - 1).gameObject.SetActive (true);
			vehicles [vehiclenumber].transform.position = levels3.transform.GetChild (levelno2 - 1).transform.GetChild (0).position;
			vehicles [vehiclenumber].transform.rotation = levels3.transform.GetChild (levelno2 - 1).transform.GetChild (0).rotation;
			smoothfollow = maincamera.GetComponent ("SmoothFollow") as SmoothFollow; 
			smoothfollow.target = vehicles [vehiclenumber].transform;
			// leveltime runs after StartTime and writes the Minutes and Seconds fields for the
			// current "LeveNo2" level.
			_time.check = true;
			_time.StartTime ();
			leveltime ();
			_time.gameObject.SetActive (false);
			vehicles [vehiclenumber].GetComponent<RCC_CarControllerV3> ().enabled = true;

			carcanvas.SetActive (false);
			numbering.SetActive (false);
			stunts.SetActive (true);
		} 
		// Setting 0 before the call makes steercotntorls take its first branch, so each load
		// starts with the wheel and accelerometer off and controlsvalue at 1.
		controlsvalue = 0;
		steercotntorls ();
		coincollect=0;
		camcheck = 1;
		PlayerPrefs.SetInt ("setcoin", 0);
		// A stored "sound" of 0 mutes only the camera's own source; AllSoundON, which ran earlier
		// in Start, had enabled it.
		if (PlayerPrefs.GetInt ("sound") == 0) {
			maincamera.GetComponent<AudioSource> ().enabled = false;
			} else {
			maincamera.GetComponent<AudioSource> ().enabled = true;
		}
	}

	/// <summary>
	/// First step of the check-mode countdown. Delays are 2 + 2 + 1.5 + 1.5 + 0.5, so the car gets
	/// control 7.5 seconds after Start.
	/// </summary>
	IEnumerator checkmodethree () {
		yield return new WaitForSeconds(2f);
		SoundManager.Instance.threeSound ();
		StartCoroutine (checkmodetwo ());

	}
	IEnumerator checkmodetwo () {
		yield return new WaitForSeconds (2f);
		SoundManager.Instance.twoSound ();
		StartCoroutine (checkmodeone ());

	}
	IEnumerator checkmodeone () {
		yield return new WaitForSeconds(1.5f);
		SoundManager.Instance.oneSound ();
		StartCoroutine (checkmodego ());
	}

	IEnumerator checkmodego () {
		yield return new WaitForSeconds(1.5f);
		SoundManager.Instance.goSound ();
		StartCoroutine (checkmodestart ());
	}
	IEnumerator checkmodestart () {
		yield return new WaitForSeconds(0.5f);
		int vehiclenumber = PlayerPrefs.GetInt("VehicleNumber");
		SoundManager.Instance.StartSecondGamePlaySound();
		vehicles [vehiclenumber].GetComponent<RCC_CarControllerV3> ().enabled = true;
		// Opponent cars may drive only from this point, so they and the player start together.
		for (int i = 0; i < _vehicles.Length; i++) {
			_vehicles[i].GetComponent<RCC_CarControllerV3>().canControl = true;
		}
	}
	/// <summary>
	/// Police-mode countdown. Its third delay is 1 second instead of 1.5, so control comes 7
	/// seconds after Start.
	/// </summary>
	IEnumerator policemodethree () {
		yield return new WaitForSeconds(2f);
		SoundManager.Instance.threeSound ();
		StartCoroutine (policemodetwo ());

	}
	IEnumerator policemodetwo () {
		yield return new WaitForSeconds (2f);
		SoundManager.Instance.twoSound ();
		StartCoroutine (policemodeone ());

	}
	IEnumerator policemodeone () {
		yield return new WaitForSeconds(1f);
		SoundManager.Instance.oneSound ();
		StartCoroutine (policemodego ());
	}

	IEnumerator policemodego () {
		yield return new WaitForSeconds(1.5f);
		SoundManager.Instance.goSound ();
		StartCoroutine (policemodestart ());
	}
	IEnumerator policemodestart () {
		yield return new WaitForSeconds(0.5f);
		int vehiclenumber = PlayerPrefs.GetInt("VehicleNumber");
		SoundManager.Instance.StartSecondGamePlaySound();
		vehicles [vehiclenumber].GetComponent<RCC_CarControllerV3> ().enabled = true;
		// Only _vehicles2 are released here; _policecars are not touched.
		for (int i = 0; i < _vehicles2.Length; i++) {
			_vehicles2[i].GetComponent<RCC_CarControllerV3>().canControl = true;
		}
	}

	// Update is called once per frame
	void Update () {
		// Every frame the player's "Smoke" child follows whether button 0 or 1 is held, so that
		// child must exist or Find returns null.
		for (int i = 0; i < _btns.Length; i++) {
			if (_btns [0].pressing == true || _btns [1].pressing == true) {
				int vehiclenumber1 = PlayerPrefs.GetInt ("VehicleNumber");
				vehicles [vehiclenumber1].transform.Find ("Smoke").gameObject.SetActive (true);
		} else {
				int vehiclenumber1 = PlayerPrefs.GetInt ("VehicleNumber");
				vehicles [vehiclenumber1].transform.Find ("Smoke").gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Time.timeScale is left at 1, so the WaitForSeconds in pausewait still runs its full second.
	/// </summary>
	public void OnPause(){
		SDKManager.GetInstance().ShowAdvertising(ShowAdvertisingCode._CHAPING,"3","游戏界面点击暂停按钮点击事件");
		pauseloading.SetActive (true);
		SoundManager.Instance.ButtonSound ();
		AllSoundOFF ();
		StartCoroutine (pausewait());

	}
	IEnumerator pausewait()
	{
		yield return new WaitForSeconds(1);
		PauseDialog.SetActive (true);
		pauseloading.SetActive (false);
	}
	/// <summary>
	/// FindObjectsOfType returns sources on active objects only, so a source whose object is
	/// inactive now keeps its own enabled state.
	/// </summary>
	public void AllSoundON(){
		if (PlayerPrefs.GetInt ("FreeMode") == 2) {
			SoundManager.Instance.StoppoliceSound ();
		}
		if (PlayerPrefs.GetInt ("ChekMode") == 1) {
			SoundManager.Instance.StoppoliceSound ();
		}
		// Gameplay music is restarted before the scene sources are switched back on.
		SoundManager.Instance.StartSecondGamePlaySound ();
		audioSources = (AudioSource[])Object.FindObjectsOfType(typeof(AudioSource));
		if (audioSources != null) {
			for (int i = 0; i < audioSources.Length; i++) {
				audioSources [i].enabled = true;

			}
		}
	}
	/// <summary>
	/// Mirror of AllSoundON, and shared by pause and the end-of-level paths: stops the music and
	/// disables every source on active objects.
	/// </summary>
	public void AllSoundOFF(){
		SoundManager.Instance.StopGamePlaySound ();
		audioSources = (AudioSource[])Object.FindObjectsOfType(typeof(AudioSource));
		if (audioSources != null) {
			for (int i = 0; i < audioSources.Length; i++) {
				audioSources [i].enabled = false;

			}
		}
	}
	/// <summary>
	/// Invoke calls resumwait by its name string, so renaming that method breaks the resume.
	/// </summary>
	public void OnResume(){
		SDKManager.GetInstance().ShowAdvertising(ShowAdvertisingCode._CHAPING,"3","游戏界面点击恢复");
		dummyloading.SetActive (true);
		PauseDialog.SetActive (false);
		if (PlayerPrefs.GetInt ("sound") != 0) {
			SoundManager.Instance.ButtonSound ();
		}
		Time.timeScale = 1;
			// The loading panel stays up 0.5 seconds, and sound returns only when resumwait runs.
			Invoke ("resumwait",0.5f);

	}
	public void resumwait()
	{
		dummyloading.SetActive (false);
		AllSoundON ();
	}
	/// <summary>
	/// Restart path: LoadingImage for 0.2 seconds, then dummyloading for 0.2 seconds in waitNew,
	/// then waitNew1 reloads "Gameplay1".
	/// </summary>
	public void OnRestart(){
		SDKManager.GetInstance().ShowAdvertising(ShowAdvertisingCode._CHAPING,"3","游戏界面点击重玩");
		Time.timeScale = 1;
		SoundManager.Instance.ButtonSound ();
		SoundManager.Instance.StoppoliceSound ();
		LoadingImage.SetActive (true);
			Invoke ("waitNew", 0.2f);

	}
	IEnumerator waitrestart()
	{
		Time.timeScale = 1;
		yield return new WaitForSeconds(2);
		dummyloading.SetActive (true);
		LoadingImage.SetActive (false);
		StartCoroutine (waitrestart1());

	}
	public void waitNew()
	{
		Time.timeScale = 1;
		dummyloading.SetActive (true);
		LoadingImage.SetActive (false);
		Invoke ("waitNew1", 0.2f);
	}
	public void waitNew1()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene ("Gameplay1");
	}
	IEnumerator waitrestart1()
	{
		Time.timeScale = 1;
		yield return new WaitForSeconds(1);
		SceneManager.LoadScene ("Gameplay1");
	}
	/// <summary>
	/// Same target as OnRestart but with no delays, no button sound and no ad call.
	/// </summary>
	public void OnRestart1(){
		Time.timeScale = 1;

		SoundManager.Instance.StoppoliceSound ();
		LoadingImage.SetActive (true);

		SceneManager.LoadScene ("Gameplay1");
	}
	/// <summary>
	/// The police source's volume is set to 0 before it is stopped, then waithome and waithome1
	/// wait 2 + 2 seconds before "MainMenu" loads.
	/// </summary>
	public void OnHome(){
		SDKManager.GetInstance().ShowAdvertising(ShowAdvertisingCode._CHAPING,"3","游戏界面点击菜单按钮");
		SoundManager.Instance._policeaudiosource.volume = 0;
		SoundManager.Instance.ButtonSound ();
		SoundManager.Instance.StoppoliceSound ();
		Time.timeScale = 1;
		LoadingImage.SetActive (true);
		StartCoroutine (waithome());
	}
	IEnumerator waithome()
	{
		yield return new WaitForSeconds(2);
		dummyloading.SetActive (true);
		LoadingImage.SetActive (false);
		StartCoroutine (waithome1());

	}
	IEnumerator waithome1()
	{
		yield return new WaitForSeconds(2);
		SceneManager.LoadScene ("MainMenu");
	}
	/// <summary>
	/// Check-mode next level: 0.2 seconds, then 0.1 seconds through waitnext, then waitnext1.
	/// </summary>
	public void OnNext(){
		SDKManager.GetInstance().ShowAdvertising(ShowAdvertisingCode._CHAPING,"3","游戏界面点击下一关");
		Time.timeScale = 1;
		SoundManager.Instance.ButtonSound ();
		LoadingImage.SetActive (true);
			Invoke ("waitnext",0.2f);
	}
	public void waitnext()
	{
		Time.timeScale = 1;
		dummyloading.SetActive (true);
		LoadingImage.SetActive (false);
		Invoke ("waitnext1", 0.1f);
	}
	/// <summary>
	/// Raises "LeveNo" by one up to a cap of 10, so 4 becomes 5 and 10 stays 10. Both branches open
	/// the same selection scene.
	/// </summary>
	public void waitnext1()
	{
		Time.timeScale = 1;
		int ch = PlayerPrefs.GetInt ("LeveNo");
		if (ch < 10) {
			PlayerPrefs.SetInt ("LeveNo", ch + 1);
			SceneManager.LoadScene ("Levelselection");
		} else if (ch >= 10) {
			SceneManager.LoadScene ("Levelselection");
		}
	}
	public void OnNextpolice(){
		SDKManager.GetInstance().ShowAdvertising(ShowAdvertisingCode._CHAPING,"3","游戏界面点击下一关");
		Time.timeScale = 1;
		SoundManager.Instance.ButtonSound ();
		LoadingImage.SetActive (true);
		Invoke ("waitnextpolice",0.2f);
	}
	public void waitnextpolice()
	{
		Time.timeScale = 1;
		dummyloading.SetActive (true);
		LoadingImage.SetActive (false);
		Invoke ("waitnextpolice1", 0.1f);
	}
	/// <summary>
	/// Police-mode copy of waitnext1, using the "LeveNo1" key and the "LevelSelection1" scene.
	/// </summary>
	public void waitnextpolice1()
	{
		Time.timeScale = 1;
		int ch = PlayerPrefs.GetInt ("LeveNo1");
		if (ch < 10) {
			PlayerPrefs.SetInt ("LeveNo1", ch + 1);
			SceneManager.LoadScene ("LevelSelection1");
		} else  if (ch >= 10) {
			SceneManager.LoadScene ("LevelSelection1");
		}
	}
	public void OnNextfree(){
		SDKManager.GetInstance().ShowAdvertising(ShowAdvertisingCode._CHAPING,"3","游戏界面点击下一关");
		Time.timeScale = 1;
		SoundManager.Instance.ButtonSound ();
		LoadingImage.SetActive (true);
		Invoke ("waitnextfree",0.2f);
	}
	public void waitnextfree()
	{
		Time.timeScale = 1;
		dummyloading.SetActive (true);
		LoadingImage.SetActive (false);
		Invoke ("waitnextfree1", 0.1f);
	}
	/// <summary>
	/// Free-mode copy, using the "LeveNo2" key and the "LevelSelection2" scene; it is the same key
	/// leveltime reads.
	/// </summary>
	public void waitnextfree1()
	{
		Time.timeScale = 1;
		int ch = PlayerPrefs.GetInt ("LeveNo2");
		if (ch < 10) {
			PlayerPrefs.SetInt ("LeveNo2", ch + 1);
			SceneManager.LoadScene ("LevelSelection2");
		} else  if (ch >= 10) {
			SceneManager.LoadScene ("LevelSelection2");
		}
	}

	//check mode
	public void setCount(string Mytag){
		if (Mytag == "Finish1") {
			canvass.SetActive (false);
			StartCoroutine (finish1wait());
	
		} else if (Mytag == "Player") {

			canvass.SetActive (false);
			StartCoroutine (playerfinishwait ());
		}
	}
	/// <summary>
	/// Free-mode completion, which reacts only to the "Player" tag.
	/// </summary>
	public void setCount4(string Mytag){
		if (Mytag == "Player") {

			canvass.SetActive (false);
			StartCoroutine (playerfinishwait2 ());
		}
	}
	/// <summary>
	/// Check-mode win. After 5 seconds the loading panel shows, and Completdawait brings up the
	/// dialog 2 seconds later, 7 seconds after the trigger.
	/// </summary>
	IEnumerator finish1wait()
	{
		yield return new WaitForSeconds(5);
		completeloading.SetActive (true);
		StartCoroutine (Completdawait());
		int levelno = PlayerPrefs.GetInt ("LeveNo");
		int unlock = PlayerPrefs.GetInt ("UnlockLevels");
		// Unlocks only when the level just played is the newest unlocked one, capped at 10:
		// playing level 3 with "UnlockLevels" 3 stores 4, and replaying level 2 changes nothing.
		if (levelno == unlock) {
			if (unlock < 10) {
				PlayerPrefs.SetInt ("UnlockLevels", unlock + 1);
			}
		}
		audioSources = (AudioSource[])Object.FindObjectsOfType(typeof(AudioSource));
		if (audioSources != null) {
			for (int i = 0; i < audioSources.Length; i++) {
				audioSources [i].enabled = false;

			}
		}
		SoundManager.Instance.StopGamePlaySound ();
	}
	/// <summary>
	/// Police-mode win. Opponents and police cars are turned off, and "UnlockLevels1" goes up under
	/// the same rule as check mode.
	/// </summary>
	IEnumerator playerfinishwait()
	{
		yield return new WaitForSeconds(1.5f);
		completeloading.SetActive (true);
		for (int i = 0; i < _vehicles2.Length; i++) {
			_vehicles2 [i].SetActive (false);
		}
		for (int i = 0; i < _policecars.Length; i++) {
			_policecars[i].SetActive(false);
		}
		StartCoroutine (Completdawait1());
		int levelno1 = PlayerPrefs.GetInt ("LeveNo1");
		int unlock1 = PlayerPrefs.GetInt ("UnlockLevels1");
		if (levelno1 == unlock1) {
			if (unlock1 < 10) {
				PlayerPrefs.SetInt ("UnlockLevels1", unlock1 + 1);
			}
		}
		audioSources = (AudioSource[])Object.FindObjectsOfType(typeof(AudioSource));
		if (audioSources != null) {
			for (int i = 0; i < audioSources.Length; i++) {
				audioSources [i].enabled = false;
			}
		}
		SoundManager.Instance.StopGamePlaySound ();
	}
	/// <summary>
	/// Free-mode win, with the same unlock rule applied to "UnlockLevels2".
	/// </summary>
	IEnumerator playerfinishwait2()
	{
		yield return new WaitForSeconds(1.5f);
		completeloading.SetActive (true);
		StartCoroutine (Completdawait2());
		int levelno2 = PlayerPrefs.GetInt ("LeveNo2");
		int unlock2 = PlayerPrefs.GetInt ("UnlockLevels2");
		if (levelno2 == unlock2) {
			if (unlock2 < 10) {
				PlayerPrefs.SetInt ("UnlockLevels2", unlock2 + 1);
			}
		}
		audioSources = (AudioSource[])Object.FindObjectsOfType(typeof(AudioSource));
		if (audioSources != null) {
			for (int i = 0; i < audioSources.Length; i++) {
				audioSources [i].enabled = false;
			}
		}
		Time.timeScale = 1;
		SoundManager.Instance.StopGamePlaySound ();
	}
	IEnumerator Completdawait()
	{
		yield return new WaitForSeconds(2);
		rankingdlg.SetActive (true);
		levelcomplete.SetActive (true);
	}
	/// <summary>
	/// Two waits in a row give 3 seconds, so levelcomplete2 shows 4.5 seconds after the trigger.
	/// </summary>
	IEnumerator Completdawait1()
	{
		yield return new WaitForSeconds(2);
		yield return new WaitForSeconds(1);
		levelcomplete2.SetActive (true);
	}
	IEnumerator Completdawait2()
	{
		yield return new WaitForSeconds(2);
		yield return new WaitForSeconds(1);
		levelcomplete3.SetActive (true);
	}
	//police mode
	public void  setCount1(string Mytag){

		if (Mytag == "Player") {
			// Turns on the police action object and fade panel while the main camera is off;
			// _policeactionwait waits 9 seconds before the fail sequence.
			_policaction.SetActive (true);
			fadepannel.SetActive (true);
			maincamera.SetActive (false);
			canvass.SetActive (false);
			StartCoroutine (_policeactionwait());


		}
		if (Mytag == "Finish1") {
			canvass.SetActive (false);
			StartCoroutine (waitcount1faildFinish1 ());

		} 
	}
	IEnumerator _policeactionwait()
	{
		yield return new WaitForSeconds(9);
		StartCoroutine (waitcount1faildplayer());
	}
	/// <summary>
	/// Restores the main camera and hides the action objects, then faildawait shows levelfaild2 2
	/// seconds later, 12.5 seconds after the trigger.
	/// </summary>
	IEnumerator waitcount1faildplayer()
	{
		yield return new WaitForSeconds(1.5f);
		failloading.SetActive (true);
		Invoke ("faildawait", 2);
		fadepannel.SetActive (false);
		_policaction.SetActive (false);
		maincamera.SetActive (true);
		audioSources = (AudioSource[])Object.FindObjectsOfType(typeof(AudioSource));
		if (audioSources != null) {
			for (int i = 0; i < audioSources.Length; i++) {
				audioSources [i].enabled = false;
			}
		}
		SoundManager.Instance.StopGamePlaySound ();
	}
	void faildawait()
	{
		levelfaild2.SetActive (true);
	}
	/// <summary>
	/// Police-mode "Finish1" loss: after 1.5 seconds the ranking dialog shows, and 1 second later
	/// faildawait1 shows levelfailddlg.
	/// </summary>
	IEnumerator waitcount1faildFinish1()
	{
		yield return new WaitForSeconds(1.5f);
		failloading.SetActive (true);
		Invoke ("faildawait1", 1);
		rankingdlg.SetActive (true);

		audioSources = (AudioSource[])Object.FindObjectsOfType(typeof(AudioSource));
		if (audioSources != null) {
			for (int i = 0; i < audioSources.Length; i++) {
				audioSources [i].enabled = false;
			}
		}
		SoundManager.Instance.StopGamePlaySound ();
	}

	//free mode

	public void  setCount2(string Mytag){
		
		if (Mytag == "Player") {
			canvass.SetActive (false);
			failloading.SetActive (true);
			Invoke ("faildawait1", 2);
			audioSources = (AudioSource[])Object.FindObjectsOfType(typeof(AudioSource));
			if (audioSources != null) {
				for (int i = 0; i < audioSources.Length; i++) {
					audioSources [i].enabled = false;
				}
			}
			SoundManager.Instance.StopGamePlaySound ();
		} 
		if (Mytag == "Finish1") {
			canvass.SetActive (false);
			StartCoroutine (waitcount2finish1 ());
		}
		if (Mytag == "Finish") {
			canvass.SetActive (false);
			StartCoroutine (waitcount2finish ());

		} 
	}
	void faildawait1()
	{
		levelfailddlg.SetActive (true);
	}
	/// <summary>
	/// "Finish1" waits 1.5 seconds and "Finish" waits 1 second; each then shows the loading panel
	/// and calls fawait1 2 seconds later.
	/// </summary>
	IEnumerator waitcount2finish1()
	{
		yield return new WaitForSeconds(1.5f);
		failloading.SetActive (true);
		Invoke ("fawait1", 2);
		audioSources = (AudioSource[])Object.FindObjectsOfType(typeof(AudioSource));
		if (audioSources != null) {
			for (int i = 0; i < audioSources.Length; i++) {
				audioSources [i].enabled = false;
			}
		}

	
	}
	IEnumerator waitcount2finish()
	{
		yield return new WaitForSeconds(1);
		failloading.SetActive (true);
		Invoke ("fawait1", 2);
		audioSources = (AudioSource[])Object.FindObjectsOfType(typeof(AudioSource));
		if (audioSources != null) {
			for (int i = 0; i < audioSources.Length; i++) {
				audioSources [i].enabled = false;
			}
		}


	}
	void fawait1()
	{
		rankingdlg.SetActive (true);
		checkfailddlg.SetActive (true);
	}

	//stunt mode

	public void  setCount3(string Mytag){

		if (Mytag == "Player") {
			canvass.SetActive (false);
			failloading.SetActive (true);
			Invoke ("fadawait", 2);
			rankingdlg.SetActive (true);
			audioSources = (AudioSource[])Object.FindObjectsOfType(typeof(AudioSource));
			if (audioSources != null) {
				for (int i = 0; i < audioSources.Length; i++) {
					audioSources [i].enabled = false;
				}
			}
			SoundManager.Instance.StopGamePlaySound ();
		} if (Mytag == "Finish1") {
			canvass.SetActive (false);
			StartCoroutine (waitcount3faildfinish1 ());
		}
	}
	IEnumerator waitcount3faildfinish1()
	{
		yield return new WaitForSeconds(1.5f);
		failloading.SetActive (true);
		Invoke ("fadawait", 2);
		audioSources = (AudioSource[])Object.FindObjectsOfType(typeof(AudioSource));
		if (audioSources != null) {
			for (int i = 0; i < audioSources.Length; i++) {
				audioSources [i].enabled = false;
			}
		}
	}
	void fadawait()
	{
		rankingdlg.SetActive (true);
		firstfaildlevel.SetActive (true);
	}
	/// <summary>
	/// Application.Quit has no effect inside the editor, only in a built player.
	/// </summary>
	public void OnExit()
	{
		SoundManager.Instance.ButtonSound ();
		Application.Quit ();
	}
	public void showADS()
	{
		SDKManager.GetInstance().ShowAdvertising(ShowAdvertisingCode._CHAPING,"3","游戏界面方向盘按钮点击事件");
	}
	/// <summary>
	/// Toggle between two steering setups. Both leave the accelerometer off; only the
	/// steering-wheel flag changes from call to call.
	/// </summary>
	public void steercotntorls()
	{
		if (controlsvalue == 0) {
			RCC_Settings.instance.useSteeringWheelForSteering = false;
			RCC_Settings.instance.useAccelerometerForSteering = false;
			controlsvalue = controlsvalue + 1;
		} else if (controlsvalue == 1) {
			RCC_Settings.instance.useSteeringWheelForSteering = true;
			RCC_Settings.instance.useAccelerometerForSteering = false;
			controlsvalue = 0;
		}
	}
	/// <summary>
	/// Sets the free-mode time limit by "LeveNo2": level 2 gives 1:16 and level 5 gives 0:55. A
	/// field a level does not set keeps the value TimeCounter already holds, and numbers outside 1
	/// to 10 set nothing.
	/// </summary>
	void leveltime()
	{
		if (PlayerPrefs.GetInt ("LeveNo2") == 1) {
			_time.Seconds = 50;
		}
		if (PlayerPrefs.GetInt ("LeveNo2") == 2) {
			_time.Minutes = 1;
			_time.Seconds = 16;
		}
		if (PlayerPrefs.GetInt ("LeveNo2") == 3) {
			_time.Minutes = 1;
		}
		if (PlayerPrefs.GetInt ("LeveNo2") == 4) {
			_time.Minutes = 1;
			_time.Seconds = 10;
		}
		if (PlayerPrefs.GetInt ("LeveNo2") == 5) {
			_time.Seconds = 55;
		}
		if (PlayerPrefs.GetInt ("LeveNo2") == 6) {
			_time.Minutes = 1;
		}
		if (PlayerPrefs.GetInt ("LeveNo2") == 7) {
			_time.Minutes = 1;
			_time.Seconds = 10;
		}
		if (PlayerPrefs.GetInt ("LeveNo2") == 8) {
			_time.Minutes = 1;
			_time.Seconds = 10;
		}
		if (PlayerPrefs.GetInt ("LeveNo2") == 9) {
			_time.Minutes = 1;
			_time.Seconds = 20;
		}
		if (PlayerPrefs.GetInt ("LeveNo2") == 10) {
			_time.Minutes = 1;
			_time.Seconds = 40;
		}
	}
	/// <summary>
	/// Turns on the three check-mode opponents for "LeveNo": level 4 turns on indices 9, 10 and 11.
	/// A number outside 1 to 10 turns on none.
	/// </summary>
	public void vehicetransform()
	{
		if (PlayerPrefs.GetInt ("LeveNo") == 1) {
			_vehicles [0].SetActive (true);
			_vehicles [1].SetActive (true);
			_vehicles [2].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LeveNo") == 2) {
			_vehicles [3].SetActive (true);
			_vehicles [4].SetActive (true);
			_vehicles [5].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LeveNo") == 3) {
			_vehicles [6].SetActive (true);
			_vehicles [7].SetActive (true);
			_vehicles [8].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LeveNo") == 4) {
			_vehicles [9].SetActive (true);
			_vehicles [10].SetActive (true);
			_vehicles [11].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LeveNo") == 5) {
			_vehicles [12].SetActive (true);
			_vehicles [13].SetActive (true);
			_vehicles [14].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LeveNo") == 6) {
			_vehicles [15].SetActive (true);
			_vehicles [16].SetActive (true);
			_vehicles [17].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LeveNo") == 7) {
			_vehicles [18].SetActive (true);
			_vehicles [19].SetActive (true);
			_vehicles [20].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LeveNo") == 8) {
			_vehicles [21].SetActive (true);
			_vehicles [22].SetActive (true);
			_vehicles [23].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LeveNo") == 9) {
			_vehicles [24].SetActive (true);
			_vehicles [25].SetActive (true);
			_vehicles [26].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LeveNo") == 10) {
			_vehicles [27].SetActive (true);
			_vehicles [28].SetActive (true);
			_vehicles [29].SetActive (true);
		}
	}
	/// <summary>
	/// Same three-per-level layout for police mode, keyed by "LeveNo1".
	/// </summary>
	public void vehicetransform2()
	{
		if (PlayerPrefs.GetInt ("LeveNo1") == 1) {
			_vehicles2 [0].SetActive (true);
			_vehicles2 [1].SetActive (true);
			_vehicles2 [2].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LeveNo1") == 2) {
			_vehicles2 [3].SetActive (true);
			_vehicles2 [4].SetActive (true);
			_vehicles2[5].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LeveNo1") == 3) {
			_vehicles2 [6].SetActive (true);
			_vehicles2 [7].SetActive (true);
			_vehicles2 [8].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LeveNo1") == 4) {
			_vehicles2 [9].SetActive (true);
			_vehicles2 [10].SetActive (true);
			_vehicles2 [11].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LeveNo1") == 5) {
			_vehicles2 [12].SetActive (true);
			_vehicles2 [13].SetActive (true);
			_vehicles2 [14].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LeveNo1") == 6) {
			_vehicles2 [15].SetActive (true);
			_vehicles2 [16].SetActive (true);
			_vehicles2 [17].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LeveNo1") == 7) {
			_vehicles2 [18].SetActive (true);
			_vehicles2 [19].SetActive (true);
			_vehicles2 [20].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LeveNo1") == 8) {
			_vehicles2 [21].SetActive (true);
			_vehicles2 [22].SetActive (true);
			_vehicles2 [23].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LeveNo1") == 9) {
			_vehicles2 [24].SetActive (true);
			_vehicles2 [25].SetActive (true);
			_vehicles2 [26].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LeveNo1") == 10) {
			_vehicles2 [27].SetActive (true);
			_vehicles2 [28].SetActive (true);
			_vehicles2 [29].SetActive (true);
		}
	}
	//--1
	public void camchange()
	{
		SDKManager.GetInstance().ShowAdvertising(ShowAdvertisingCode._CHAPING,"3","游戏界面点击摄像机按钮点击事件");
		// If the main camera is on, the hood camera takes over; if the hood camera is on, the main
		// camera comes back. If neither is on, nothing changes.
		if (vehicles [0].activeSelf == true) {
			if (maincamera.activeSelf == true) {
				_hoodcam [0].SetActive (true);
				maincamera.SetActive (false);
			} else if (_hoodcam [0].activeSelf == true) {
				maincamera.SetActive (true);
				_hoodcam [0].SetActive (false);
			} 
		}

		//--2
		if (vehicles [1].activeSelf == true) {
			if (maincamera.activeSelf == true) {
				_hoodcam [1].SetActive (true);
				maincamera.SetActive (false);
			} else if (_hoodcam [1].activeSelf == true) {
				maincamera.SetActive (true);
				_hoodcam [1].SetActive (false);
			} 
		}

		//--3
		if (vehicles [2].activeSelf == true) {
			if (maincamera.activeSelf == true) {
				_hoodcam [2].SetActive (true);
				maincamera.SetActive (false);
			} else if (_hoodcam [2].activeSelf == true) {
				maincamera.SetActive (true);
				_hoodcam [2].SetActive (false);
			} 
		}

		//--4
		if (vehicles [3].activeSelf == true) {
			if (maincamera.activeSelf == true) {
				_hoodcam [3].SetActive (true);
				maincamera.SetActive (false);
			} else if (_hoodcam [3].activeSelf == true) {
				maincamera.SetActive (true);
				_hoodcam [3].SetActive (false);
			} 
		}

		//--5
		if (vehicles [4].activeSelf == true) {
			if (maincamera.activeSelf == true) {
				_hoodcam [4].SetActive (true);
				maincamera.SetActive (false);
			} else if (_hoodcam [4].activeSelf == true) {
				maincamera.SetActive (true);
				_hoodcam [4].SetActive (false);
			} 
		}

		//--6
		if (vehicles [5].activeSelf == true) {
			if (maincamera.activeSelf == true) {
				_hoodcam [5].SetActive (true);
				maincamera.SetActive (false);
			} else if (_hoodcam [5].activeSelf == true) {
				maincamera.SetActive (true);
				_hoodcam [5].SetActive (false);
			} 
		}

		//--7
		if (vehicles [6].activeSelf == true) {
			if (maincamera.activeSelf == true) {
				_hoodcam [6].SetActive (true);
				maincamera.SetActive (false);
			} else if (_hoodcam [6].activeSelf == true) {
				maincamera.SetActive (true);
				_hoodcam [6].SetActive (false);
			} 
		}

		//--8
		if (vehicles [7].activeSelf == true) {
			if (maincamera.activeSelf == true) {
				_hoodcam [7].SetActive (true);
				maincamera.SetActive (false);
			} else if (_hoodcam [7].activeSelf == true) {
				maincamera.SetActive (true);
				_hoodcam [7].SetActive (false);
			} 
		}
	
	}
	/// <summary>
	/// Opens a fixed store page through Application.OpenURL.
	/// </summary>
	public void OnRateUs(){
		SoundManager.Instance.ButtonSound ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dordavia.monster.truck.game.free");
	}
	/// <summary>
	/// Closes the rating dialog without opening any page.
	/// </summary>
	public void later(){
		SoundManager.Instance.ButtonSound ();
		rateusdlg.SetActive (false);
	}
	/// <summary>
	/// Each of these three opens one fixed store page through Application.OpenURL.
	/// </summary>
	public void Fotbal(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dortania.football.league.games.free");
	}
	public void Parkin(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dordavia.carparking.games.driving.free");
	}
	public void Rick(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dordavia.tuktuk.game.offroadrickshaw");
	}
}
