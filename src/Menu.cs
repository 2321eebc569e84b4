/*
 * Drives the menu screens by switching panels and buttons on and off in response to button
 * callbacks, the Escape key and the sign-in state, which Update polls each frame. Starting play
 * goes through Manager.use.Do. Pause, resume, retry and quit are announced through static events
 * to whatever subscribed. Help steps from flight instructions to scoring instructions and back to
 * the main menu, and the arrow keys jump straight to a stage through LevelSetup.
 */
using UnityEngine;
using Vectrosity;

public class Menu : MonoBehaviour
{
	public GameObject startButton;
	public GameObject helpButton;
	public GameObject moreButton;
	public GameObject rateButton;
	public GameObject flightButton;
	public GameObject scoringButton;
	public GameObject pauseButton;
	public GameObject resumeButton;

	public GameObject startMenu;
	public GameObject pauseMenu;
	public GameObject volumeONButton;
	public GameObject volumeOffButton;
	public GameObject shopMenu;
	public GameObject shareButton;
	public GameObject shopButton;
	public GameObject shoppingCardButton;

	public FaceBook faceBook;

	public GameObject signInButton;
	public GameObject signOutButton;
	public GameObject signInProgress;
	public GameObject leaderBoardButton;
	public GameObject achievementsButton;
	
	private VectorLine flightInstructionScreen;
	private VectorLine scoringInstructionScreen;
	
	public delegate void OnClick ();
	
	public static event OnClick RetryLevel;
	public static event OnClick ResumeLevel;
	public static event OnClick PauseLevel;
	public static event OnClick QuitLevel;

	/// <summary>
	/// True whenever the AutoAuthenticate key exists, whatever its value. When true, Start signs in
	/// without a click.
	/// </summary>
	private static bool sAutoAuthenticate = false;
	
	void Awake ()
	{
	}
	
	void Start ()
	{
		flightButton.SetActive(false);
		scoringButton.SetActive(false);

		sAutoAuthenticate = PlayerPrefs.HasKey("AutoAuthenticate");
		if(sAutoAuthenticate)
		{
			GameManager.Instance.Authenticate();
		}
	}
	
	void Update ()
	{

		// Checked in order: during play (pause button visible) Escape pauses, in the shop it goes
		// back, and anywhere else it quits the application.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (pauseButton.activeSelf) {
				OnPause();
			} else if (shopMenu.activeSelf){
				 OnShopMenuBack();
			} else {
				Application.Quit();
			}
		}
		
		// Right, left and up select stage 2, 3 and 1. Each also advances the wave and starts
		// MoveToNextStage by name on the LevelSetup of the object named _Manager.
		if (Input.GetKeyDown ("right")) {
			LevelSetup.currentStage = 2;
			LevelSetup.currentWave ++;
			LevelSetup levelSetup = GameObject.Find ("_Manager").GetComponent<LevelSetup> ();
			levelSetup.StartCoroutine("MoveToNextStage");
		}
		if (Input.GetKeyDown ("left")) {
			LevelSetup.currentStage = 3;
			LevelSetup.currentWave ++;
			LevelSetup levelSetup = GameObject.Find ("_Manager").GetComponent<LevelSetup> ();
			levelSetup.StartCoroutine("MoveToNextStage");
		}
		if (Input.GetKeyDown ("up")) {
			LevelSetup.currentStage = 1;
			LevelSetup.currentWave ++;
			LevelSetup levelSetup = GameObject.Find ("_Manager").GetComponent<LevelSetup> ();
			levelSetup.StartCoroutine("MoveToNextStage");
		}


		// Three states. While authenticating, only the progress indicator shows. When
		// authenticated on the main menu, sign out, leaderboard and achievements show. Otherwise
		// all are hidden, and sign in returns only if the start button is visible, so these
		// buttons stay hidden during play.
		if (GameManager.Instance.Authenticating == true){
			signInProgress.SetActive (true);
			signInButton.SetActive(false);
			signOutButton.SetActive(false);
		}else if (GameManager.Instance.Authenticated == true && startButton.activeSelf == true){
			signInProgress.SetActive (false);
			signInButton.SetActive(false);
			signOutButton.SetActive(true);
			leaderBoardButton.SetActive (true);
			achievementsButton.SetActive (true);
		}else {
			signInProgress.SetActive (false);
			signInButton.SetActive(false);
			signOutButton.SetActive (false);
			leaderBoardButton.SetActive (false);
			achievementsButton.SetActive (false);
			//only show signInButon in the main menu.
			if (startButton.activeSelf == true){
				signInButton.SetActive (true);
			}
		}
	}
	
	/// <summary>
	/// Hides both menus and shows the in-play pause button before Manager.Do, which spawns the
	/// player on first play.
	/// </summary>
	public void OnStart ()
	{
		audio.Play ();
		pauseButton.SetActive (true);
		pauseMenu.SetActive (false);
		startMenu.SetActive (false);
		Manager.use.Do ();
	}
	
	/// <summary>
	/// First help step: enables VectorCam and the flight instructions and hides the main-menu
	/// buttons. flightButton then leads to OnFlight.
	/// </summary>
	public void OnHelp ()
	{
		audio.Play ();
		GameObject.Find ("VectorCam").GetComponent<Camera>().enabled = true;

		var flightInstructionLine = GameObject.Find ("FlightInstructionsScreen").GetComponent<FlightInstructions>().line;
		var scoringInstructionLine = GameObject.Find ("ScoringInstructionsScreen").GetComponent<FlightInstructions>().line;
		flightInstructionLine.vectorObject.SetActive (true);
		scoringInstructionLine.vectorObject.SetActive (false);

		helpButton.SetActive (false);
		startButton.SetActive (false);
		moreButton.SetActive (false);
		rateButton.SetActive (false);
		volumeONButton.SetActive (false);
		volumeOffButton.SetActive (false);
		shoppingCardButton.SetActive (false);
		flightButton.SetActive (true);
	}

	/// <summary>
	/// Second step: swaps to the scoring instructions, and scoringButton leads to OnScoring.
	/// </summary>
	public void OnFlight ()
	{
		var flightInstructionLine = GameObject.Find ("FlightInstructionsScreen").GetComponent<FlightInstructions>().line;
		var scoringInstructionLine = GameObject.Find ("ScoringInstructionsScreen").GetComponent<FlightInstructions>().line;
		flightInstructionLine.vectorObject.SetActive (false);
		scoringInstructionLine.vectorObject.SetActive (true);

		flightButton.SetActive (false);
		scoringButton.SetActive (true);
	}

	/// <summary>
	/// Last step, undoing OnHelp: hides both instruction lines, restores the main-menu buttons and
	/// disables VectorCam again.
	/// </summary>
	public void OnScoring ()
	{
		var flightInstructionLine = GameObject.Find ("FlightInstructionsScreen").GetComponent<FlightInstructions>().line;
		var scoringInstructionLine = GameObject.Find ("ScoringInstructionsScreen").GetComponent<FlightInstructions>().line;
		flightInstructionLine.vectorObject.SetActive (false);
		scoringInstructionLine.vectorObject.SetActive (false);

		flightButton.SetActive (false);
		scoringButton.SetActive (false);
		helpButton.SetActive (true);
		startButton.SetActive (true);
		moreButton.SetActive (true);
		rateButton.SetActive (true);
		// Only exactly 1.0 counts as sound on; the volume handlers set only 0 and 1.
		if (AudioListener.volume == 1.0f) {
			volumeONButton.SetActive (true);
		} else {
			volumeOffButton.SetActive (true);
		}
		shoppingCardButton.SetActive (true);
		GameObject.Find ("VectorCam").GetComponent<Camera>().enabled = false;
	}
	
	
	public void OnMore ()
	{
		audio.Play ();
		ChartBoost.ShowMoreApps();
		ChartBoost.CacheMoreApps();
	}
	
	public void OnRate ()
	{
		audio.Play ();
		Application.OpenURL (Settings.googlePlayMarketProductDetails);
	}

	/// <summary>
	/// Pause shows resume but not share or shop, at x 0 where OnGameOver uses x 5. The event is
	/// raised only if subscribed, because invoking a null event throws.
	/// </summary>
	public void OnPause ()
	{
		audio.Play ();
		pauseButton.SetActive (false);
		pauseMenu.SetActive (true);
		resumeButton.SetActive (true);
		shareButton.SetActive (false);
		shopButton.SetActive (false);
		pauseMenu.transform.position = new Vector3 (0, 0, 25);
		if (PauseLevel != null)
			PauseLevel ();
	}
	
	/// <summary>
	/// Reuses the pause menu for game over, with no resume, no click sound and no event.
	/// </summary>
	public void OnGameOver ()
	{
		pauseButton.SetActive (false);
		pauseMenu.SetActive (true);
		resumeButton.SetActive (false);
		shareButton.SetActive (true);
		shopButton.SetActive (true);
		pauseMenu.transform.position = new Vector3 (5, 0, 25);
	}
	
	public void OnResume ()
	{
		audio.Play ();
		pauseButton.SetActive (true);
		pauseMenu.SetActive (false);
		if (ResumeLevel != null)
			ResumeLevel ();
	}
	
	public void OnRetry ()
	{
		audio.Play ();
		pauseButton.SetActive (true);
		pauseMenu.SetActive (false);
		if (RetryLevel != null)
			RetryLevel ();
	}
	
	/// <summary>
	/// The HUD is hidden and the start menu shown before QuitLevel subscribers run.
	/// </summary>
	public void OnQuit ()
	{
		audio.Play ();
		UI.use.ShowHUD (false);
		pauseButton.SetActive (false);
		pauseMenu.SetActive (false);
		startMenu.SetActive (true);
		if (QuitLevel != null)
			QuitLevel ();
	}

	/// <summary>
	/// volumeONButton shows while sound is on, so clicking it mutes and swaps to the off button;
	/// OnVolumeOff does the reverse.
	/// </summary>
	public void OnVolumeOn ()
	{
		audio.Play ();
		volumeONButton.SetActive (false);
		volumeOffButton.SetActive (true);
		AudioListener.volume = 0.0f;
	}

	public void OnVolumeOff ()
	{
		audio.Play ();
		volumeONButton.SetActive (true);
		volumeOffButton.SetActive (false);
		AudioListener.volume = 1.0f;
	}

	public void OnShopMenuBack ()
	{
		audio.Play ();
		shopMenu.SetActive (false);
		startMenu.SetActive (true);
	}

	/// <summary>
	/// Opens from either the start or pause menu, but OnShopMenuBack always returns to the start
	/// menu.
	/// </summary>
	public void OnShopMenu ()
	{
		audio.Play ();
		pauseMenu.SetActive (false);
		shopMenu.SetActive (true);
		startMenu.SetActive (false);
	}

	public void OnFacebookShare ()
	{
		faceBook.onBragClicked();
	}

	public void OnFacebookInvite ()
	{
		faceBook.onChallengeClicked();
	}
	
	public void OnSignIn ()
	{
		GameManager.Instance.Authenticate();
	}
	
	public void OnSignOut ()
	{
		GameManager.Instance.SignOut();
	}

	public void OnLeaderBoard ()
	{
		GameManager.Instance.ShowLeaderboardUI();
	}

	public void OnAchievements ()
	{
		GameManager.Instance.ShowAchievementsUI();
	}
	
	void OnEnable ()
	{
	}
	
}
