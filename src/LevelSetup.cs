/*
 * Runs a three-stage wave loop (ship-fight, tower and trench stages) by toggling the level root
 * objects, placing the player, setting the flight bounds and HUD text, and scheduling timers.
 * MoveToNextStage is the hub: the timed stages reach it through TimerUp, and the trench stage
 * reaches it after the exhaust-port fly-out. It picks the next loader from the static currentStage
 * and currentWave. Menu, player and shell events arrive through handlers that OnEnable subscribes
 * and OnDisable removes. DeathStarFlyOut plays a short cinematic, then hands control back through
 * a callback.
 */
using UnityEngine;
using System.Collections;

public class LevelSetup : MonoBehaviour 
{
	/// <summary>
	/// Static, so the wave and stage survive across calls and are reset only by OnRetryLevel and
	/// OnQuitLevel.
	/// </summary>
	public static int currentWave = 0, currentStage = 0, towersLeft = 0;
	public delegate void EventObject();
	public static event EventObject OnLevelLoad;
	public static event EventObject DestroyedAllTowerTops;
		
	/// <summary>
	/// Flight bounds for the current stage, rewritten by each level loader; the ship-fight stage
	/// sets all four to zero.
	/// </summary>
	public static float posXMIN;
    public static float posXMAX;
    public static float posYMIN;
    public static float posYMAX;
			
	private static string[] HudTowerLevel = {"SHOOT TOWERS", "SHOOT FIREBALLS", "SHOOT BUNKERS", "50,000 FOR SHOOTING ALL TOWERS"};
	private static string[] HudTieLevel = {"SHOOT ENEMY FIGHTERS", "SHOOT FIREBALLS"};
	private static string[] HudTrenchLevel = {"SHOOT FIREBALLS", "AVOID CATWALKS", "5,000 FOR USING THE FORCE", "EXHAUST PORT AHEAD"};
	
	public static string[] HudMessage = { string.Empty };
	
	public GameObject starfield, deathStar, deathStarExplosoin, towerLevel, tieLevel, trenchLevel,
		exhaustPort;
	
	public static int enemiesLeft;
		
	public static bool volume = true, usedTheForce = true;
	
	
	/// <summary>
	/// Each entry is an eight-character string of 0s and 1s: ventMasks has 10 entries, turretMasks
	/// 18 and blockMasks 10.
	/// </summary>
	public static string[] ventMasks = { 
		"10001000",
		"01000100",
		"00100010",
		"00010001",
		"01100110",
		"10011001",
		"00110011",
		"11001100",
		"01110111",
		"11111111"
	};
	
	public static string[] turretMasks = { 
		"10000000",
		"01000000",
		"00100000",
		"00010000",
		"00001000",
		"00000100",
		"00000010",
		"10000001",
		
		"10001000",
		"01000100",
		"00100010",
		"00010001",
		"01100110",
		"10011001",
		"00110011",
		"11001100",
		"01110111",
		"11111111"
	};
	
	public static string[] blockMasks = { 
		"10001000",
		"01000100",
		"00100010",
		"00010001",
		"01100110",
		"10011001",
		"00110011",
		"11001100",
		
		"11101110",
		"01110111" 
	};
	
	private GameObject shells;
	private FlightScript flightScript;
	private Transform darthVader;
	
	public AudioClip fireball, iHaveYouNow, imOnTheLeader, imHit, iCantShakeHim,
		increaseThePower, R2D2, red5ImGoingIn, yahooGreatShot, tieMusic, towerMusic, trenchMusic;

	public GameObject cameraFade;
	
	private int extraShield;
	private int bonusShield;
	private LaserControl laserControl;
	
	void Awake(){
		// Both lookups are by scene name, so renaming the Shells or Laser objects breaks
		// DestroyShells and GameOver.
		shells = GameObject.Find("Shells");
		darthVader = tieLevel.transform.FindChild("Boss");
		
		laserControl = GameObject.Find("Laser").GetComponent<LaserControl>();
	}
	
	/// <summary>
	/// Stage order traced from a fresh start: stage 0 loads ship-fight and makes wave 1 and stage
	/// 1. Stage 1 at wave 1 goes to the trench (stage 3). Stage 3 loads ship-fight and makes wave
	/// 2. Stage 1 then goes to towers (stage 2), and stage 2 goes back to the trench. Only the
	/// first wave skips the tower stage.
	/// </summary>
	public IEnumerator MoveToNextStage(){
		// Cancels any pending TimerUp or OnActivateVader so that a stale timer cannot start a
		// second transition.
		CancelInvoke();
		GameManager.Instance.Save(UI.use.highscore, currentWave);
		tieLevel.SetActive(false);
		towerLevel.SetActive(false);
		trenchLevel.SetActive(false);
		DestroyShells();
		
		switch(currentStage){
			case 0:
				Instantiate(cameraFade, Vector3.zero, Quaternion.identity);
				yield return new WaitForSeconds(2f);
				// The loader runs before currentWave++, so it still sees the old wave. From a
				// fresh start the header reads "Wave 1", and the currentWave == 0 shield setup
				// runs.
				LoadTieLevel();
				currentWave++;
				currentStage = 1;
			break;
			case 1:
				Instantiate(cameraFade, Vector3.zero, Quaternion.identity);				
				if(currentWave == 1){
					yield return new WaitForSeconds(2f);
					LoadTrenchLevel();
					currentStage = 3;
				}else{
					yield return new WaitForSeconds(2f);
					LoadTowerLevel();
					currentStage = 2;
				}
			break;
			case 2:
				Instantiate(cameraFade, Vector3.zero, Quaternion.identity);				
				yield return new WaitForSeconds(2f);
				LoadTrenchLevel();
				currentStage = 3;
			break;
			case 3:
				Instantiate(cameraFade, Vector3.zero, Quaternion.identity);				
				yield return new WaitForSeconds(2f);
				currentStage = 1;
				LoadTieLevel();
				currentWave++;
			break;
		}
		UI.use.PrintWave();
		// Asks the ad plugin to preload an interstitial, which OnPauseLevel and GameOver show
		// later.
		ChartBoost.CacheInterstitial();
	}
	
	public void LoadTrenchLevel (){
		Manager.playerTransform.collider.enabled = true;
		
		// Reset to true on every trench load, so the force bonus in DeathStarFlyOut is paid unless
		// the flag is cleared during the run.
		usedTheForce = true;
		flightScript = Manager.playerTransform.GetComponent<FlightScript>();		
		flightScript.AmbientSpeed = flightScript.OriginalSpeed;
		flightScript.EnableDots(false);
		
		Manager.playerTransform.gameObject.SetActive(true);
		Manager.playerTransform.position = Vector3.zero;
		Manager.playerTransform.rotation = Quaternion.identity;
		
		posXMIN = -4;
        posXMAX = 4;
        posYMIN = 2;
        posYMAX = 13;
		HudMessage = HudTrenchLevel;
		
		starfield.SetActive(false);
		deathStar.SetActive(true);
		towerLevel.SetActive(false);
        tieLevel.SetActive(false);
		trenchLevel.SetActive(false);
		
		exhaustPort.collider.enabled = true;
		deathStar.transform.position = new Vector3(0f, 3.8f, 75f);
		// The flag is cleared here and the Death Star is hidden again right after, since only the
		// trench is shown for this stage.
		deathStar.GetComponent<DeathStar>().ExhaustPortDestroyed = false;
		
		trenchLevel.SetActive(true);
		deathStar.SetActive(false);
		
		// OnLevelLoad has its subscribers checked here; OnMissedExhaustPort raises it without that
		// check.
		if(OnLevelLoad != null)
			OnLevelLoad();
		Manager.playerTransform.GetComponent<PlayerMove>().enabled = true;
		
		UI.use.ShowHUD(true);
        audio.PlayOneShot(trenchMusic, 0.3f);
		flightScript.cinematic = false;
	}
	
	public void LoadTieLevel(){
		Manager.playerTransform.collider.enabled = true;

		flightScript = Manager.playerTransform.GetComponent<FlightScript>();		
		flightScript.AmbientSpeed = flightScript.OriginalSpeed;
		flightScript.EnableDots(false);
		
		Manager.playerTransform.gameObject.SetActive(true);
		Manager.playerTransform.position = Vector3.zero;
		Manager.playerTransform.rotation = Quaternion.identity;
		
		posXMIN = 0;
        posXMAX = 0;
        posYMIN = 0;
        posYMAX = 0;
		HudMessage = HudTieLevel;
		
		starfield.SetActive(true);
		deathStar.SetActive(false);		
		
		towerLevel.SetActive(false);
        tieLevel.SetActive(true);
		trenchLevel.SetActive(false);
		
		
		// Overrides the OriginalSpeed set a few lines above, so the ship hangs still for this
		// stage.
		flightScript.AmbientSpeed = 0f;		
		darthVader.gameObject.SetActive(false);
		// The coroutine runs to its first wait now and checks the wave only after 2 s. By then
		// MoveToNextStage has already incremented currentWave.
		StartCoroutine(ActivateTieFighters());
				
		
		
		deathStar.GetComponent<DeathStar>().ExhaustPortDestroyed = false;
		Manager.playerTransform.GetComponent<PlayerMove>().enabled = true;
		
		UI.use.ShowHUD(true);
		
		// All fighters and bombers start hidden, and ActivateTieFighters reveals fighters over
		// time; bombers are only hidden here.
		foreach (Transform tieFighter in tieLevel.transform){
			if((tieFighter.tag == "TieFighter") || (tieFighter.tag == "TieBomber")){				
				tieFighter.gameObject.SetActive(false);
			}
		}
		
		
		// Stage lasts 33 s and the boss appears at 20 s. Both are Invoke timers on scaled time, so
		// OnPauseLevel's timeScale 0 stops them.
		Invoke("TimerUp", 33f);
       
		Invoke("OnActivateVader", 20f);
		
		audio.Stop();
		audio.PlayOneShot(tieMusic, 0.3f);

		UI.use.PrintHeader("Wave " + (currentWave+1));
		
		if(currentWave == 0){
			// Extra shields raise starting lives, for example 1+0+2 gives 6+3 = 9. Bonus shields
			// are stored here and paid after the exhaust port is destroyed.
			extraShield = PlayerPrefs.GetInt("retrowars_1extrashield", 0)
				+ PlayerPrefs.GetInt("retrowars_2extrashield", 0)
				+ PlayerPrefs.GetInt("retrowars_3extrashield", 0);
			
			bonusShield = PlayerPrefs.GetInt("retrowars_1bonusshield", 0)
				+ PlayerPrefs.GetInt("retrowars_2bonusshield", 0)
				+ PlayerPrefs.GetInt("retrowars_3bonusshield", 0);
			
			Manager.lives = 6 + extraShield;
			UI.use.SetShieldLines(Manager.lives);
			UI.use.SetLives(Manager.lives);
		}
		
		GameLogger.AddMessage("extrashield=" + extraShield + " bonusshield= " + bonusShield);
		flightScript.cinematic = false;
	}
	
	
	
	
	void TimerUp(){	               
        StartCoroutine("MoveToNextStage");
    }
	
	/// <summary>
	/// Reveals one TieFighter child every 2 s, in child order. It shows the first currentWave+2 and
	/// hides the rest: with currentWave 1, children 0–2 show and the fourth onward stay hidden.
	/// </summary>
	IEnumerator ActivateTieFighters(){
		int tieCount = 0;
		
		foreach (Transform tie in tieLevel.transform){
			if(tie.tag == "TieFighter"){
				yield return new WaitForSeconds(2f);
				
				if(tieCount < currentWave + 2){
					tie.gameObject.SetActive(true);
				}else{
					tie.gameObject.SetActive(false);
				}
				tieCount ++;
			}
		}
	}
		
	public void LoadTowerLevel (){		
		Manager.playerTransform.collider.enabled = true;
		
		flightScript = Manager.playerTransform.GetComponent<FlightScript>();		
		flightScript.AmbientSpeed = flightScript.OriginalSpeed * 2f;
		flightScript.EnableDots(false);
		
		posXMIN = -150;
        posXMAX = 150;
        posYMIN = 4;
        posYMAX = 35;
		HudMessage = HudTowerLevel;
		
		starfield.SetActive(false);
		deathStar.SetActive(true);
		towerLevel.SetActive(false);
        tieLevel.SetActive(false);
		trenchLevel.SetActive(false);
		
		Manager.playerTransform.gameObject.SetActive(true);
		Manager.playerTransform.rotation = Quaternion.identity;
		
		// Clamped to 16–32: wave 2 gives 15, raised to 16; wave 5 gives 18; wave 19 and later give
		// 32.
		towersLeft = Mathf.Clamp(currentWave + 13, 16, 32);
		
		deathStar.GetComponent<DeathStar>().ExhaustPortDestroyed = false;
		
		UI.use.PrintTowers();
		
		Manager.playerTransform.GetComponent<PlayerMove>().enabled = true;
        audio.PlayOneShot(red5ImGoingIn);
		
		// Parked below the origin for one frame; DeathStarFlyOut moves the player back to the
		// origin straight away.
		Manager.playerTransform.position = new Vector3(0f, -2.5f, 0f);
		
		// Started by name with a boxed Action. After the 4 s fly-out, the callback shows the tower
		// field, sets the player at z -200, and quadruples the speed.
		StartCoroutine("DeathStarFlyOut", (System.Action)delegate {
			Manager.playerTransform.position = new Vector3(0f, 0f, -200f);           
            towerLevel.SetActive(true);           
            deathStar.SetActive(false);
			flightScript.EnableDots(true);                    
            flightScript.AmbientSpeed = flightScript.OriginalSpeed * 4;
			flightScript.cinematic = false;
        });
								
		UI.use.ShowHUD(true);
		
		int towerCount = 0;
		
		foreach (Transform towerBase in towerLevel.transform){
			if(towerBase.tag == "ObstacleTower" || towerBase.tag == "ObstacleTurret" || towerBase.tag == "ObstacleBlock"){
				towerBase.GetComponent<Collider>().enabled = true;				
				towerBase.GetComponent<Renderer>().enabled = true;		
				
				// Below wave 3, towers are hidden, while turrets and blocks keep their current
				// active state. From wave 3, the first towersLeft children of any of the three
				// tags are shown, counted in child order, and the rest are hidden.
				if(towerBase.tag == "ObstacleTower" && currentWave < 3){
					towerBase.gameObject.SetActive(false);
				}else if(currentWave >= 3){
					if(towerCount < towersLeft){
						towerBase.gameObject.SetActive(true);
						// The first child of each shown obstacle has its collider and renderer
						// enabled again.
						towerBase.transform.GetChild(0).GetComponent<Collider>().enabled = true;
						towerBase.transform.GetChild(0).GetComponent<Renderer>().enabled = true;
						
						towerCount++;
					}else{
						towerBase.gameObject.SetActive(false);
					}
				}
			}
		}
        Invoke("TimerUp", 33f);		
        audio.PlayOneShot(towerMusic, 0.3f);
	}
    
    public void OnActivateVader()
    {        
        darthVader.gameObject.SetActive(true);
        Invoke("PlayVaderSound", 2f);
    }
    
    private void PlayVaderSound()
    {
        // Int Range excludes its maximum, so r is 0 or 1.
        int r = Random.Range(0, 2);
        if(r == 0){
            audio.PlayOneShot(imOnTheLeader);
        }else{
            audio.PlayOneShot(iHaveYouNow);
        }
    }
    
    public void OnTowerDestroyed()
    {
        // The bonus fires only when the count reaches exactly zero; later decrements go negative
        // without scoring again.
        towersLeft--;
        
        if(towersLeft == 0){
			UI.use.AddToScore(50000, new Vector2(Screen.width/2, Screen.height/2));
            if(DestroyedAllTowerTops != null)
                DestroyedAllTowerTops();
        }
    }
	
	
	void OnExhaustPortDestroyed(){		
		audio.PlayOneShot(yahooGreatShot);
		
		trenchLevel.SetActive(false);
		DestroyShells();
		deathStar.transform.position = new Vector3(0f, 3.8f, 0f);
		
		// Negative speed marks this fly-out as the victory path, which DeathStarFlyOut checks
		// after its 4 s wait.
		flightScript.AmbientSpeed = -50;
		
		StartCoroutine("DeathStarFlyOut", (System.Action)delegate{
			
			// MoveToNextStage from stage 3 loads the ship-fight stage, and that loader sets
			// AmbientSpeed again.
			StartCoroutine(MoveToNextStage());
		});
	}

	void OnRetryLevel(){
        audio.PlayOneShot(R2D2);
        Time.timeScale = 1;
		
		DestroyShells();
        currentWave = 0;
        currentStage = 0;
        UI.use.highscore = 0;
        UI.use.AddToScore(0, Vector3.zero);
        // With the wave and stage at 0, this replays the first transition, including the shield
        // setup.
        StartCoroutine(MoveToNextStage());
	}
	
	void OnMissedExhaustPort(){
		DestroyShells();
		OnLevelLoad();
		Manager.playerTransform.position = Vector3.zero;
	}

	
	void OnResumeLevel(){
        PlayVaderSound();
		Time.timeScale = 1;
	}
	
	void OnPauseLevel(){
		// A scale of 0 also freezes WaitForSeconds, so running coroutines wait until OnResumeLevel
		// sets the scale back to 1.
		Time.timeScale = 0;
		GameManager.Instance.Save(UI.use.highscore, currentWave);        
		ChartBoost.ShowInterstitial();
	}
	
	void OnQuitLevel(){
		Time.timeScale = 1;
		DestroyShells();
		towerLevel.SetActive(false);
		tieLevel.SetActive(false);
		trenchLevel.SetActive(false);
		// Stops the fly-out and the fighter reveal, and CancelInvoke drops the stage timers, so
		// nothing advances after quitting.
		StopAllCoroutines();
		CancelInvoke();
		currentWave = 0;
		currentStage = 0;
		UI.use.highscore = 0;
		UI.use.AddToScore(0, Vector3.zero);
		flightScript.cinematic = true;
		UI.use.SetShieldLines(0);
	}
	
	void OnPlayerHit(){
		// Only exactly -1 lives ends the game; any other value plays one of four hit sounds,
		// picked by Range(0, 4) = 0–3.
		if(Manager.lives == -1){
			// The stage timer is cancelled so that MoveToNextStage cannot run during the 2 s
			// game-over delay.
			CancelInvoke("TimerUp");
			StartCoroutine(GameOver());
		}else{
			int r = Random.Range(0, 4);
			if(r == 0){
				audio.PlayOneShot(imHit);
			}else if(r == 1){
				audio.PlayOneShot(iCantShakeHim);
			}else if(r == 2){
				audio.PlayOneShot(increaseThePower);
			}else{
				audio.PlayOneShot(R2D2);
			}
		}
	}
	
	IEnumerator GameOver(){
		Manager.playerTransform.GetComponent<PlayerMove>().enabled = false;
		Manager.playerTransform.GetComponent<FlightScript>().AmbientSpeed = 0f;
		DestroyShells();
		laserControl.SetForwardDir(Vector3.zero);
		tieLevel.SetActive(false);

		GameManager.Instance.Save(UI.use.highscore, currentWave);
		
		yield return new WaitForSeconds(2f);
		
		UI.use.highscore = 0;
		// Looked up by the exact object name, including its leading space.
		GameObject.Find(" UI").GetComponent<Menu>().OnGameOver();
		ChartBoost.ShowInterstitial();
	}
	
	void DestroyShells(){
		if(shells.transform != null){
			// Only clones named Shell(Clone) are destroyed; other children of Shells are left
			// alone.
			foreach(Transform shell in shells.transform){
				if(shell.name == "Shell(Clone)"){
					shell.GetComponent<ShellControl>().DestroySelf();
				}
			}
		}
	}
	
	IEnumerator DeathStarFlyOut(System.Action act){
		
		flightScript.cinematic = true;
		
		// The speed is saved here and restored at the end. That includes -50 on the victory path,
		// so the next stage loader must set the speed itself.
		float originalSpeed = flightScript.AmbientSpeed;
		
		deathStar.SetActive(true);
		Manager.playerTransform.rotation = Quaternion.identity;
		Manager.playerTransform.position = Vector3.zero;
		yield return new WaitForSeconds(4f);
		deathStar.SetActive(false);
		// OnExhaustPortDestroyed sets AmbientSpeed to -50 before starting this coroutine; the
		// tower intro leaves it positive, so it skips this block.
		if(flightScript.AmbientSpeed < 0){
			flightScript.AmbientSpeed = 0f;
			GameObject explosion = (GameObject) Instantiate(deathStarExplosoin, Manager.playerTransform.position + new Vector3(0, 0, 100), Quaternion.identity);
			Destroy(explosion, 6f);
			yield return new WaitForSeconds(3f);
			
			string deathStarDestroyed = "BATTLE STATION DESTROYED\n\n";
			// Uses lives before the bonus shield is added; with 4 lives the score line below adds
			// 25000 + 20000 + forceBonus.
			string remainingEnergy = "BONUS FOR REMAINING ENERGY\n      5,000 X " + Manager.lives;
			
			// The bonus shield is shown here and added to Manager.lives once the remaining energy
			// has been scored.
			UI.use.SetLives(Manager.lives + bonusShield);
			
			string shieldAtFullStrength = string.Empty;
			if(bonusShield > 0){
				shieldAtFullStrength += "\n\n" + bonusShield + " ADDED TO DEFLECTOR SHIELD";
			}
			if(Manager.lives == 9){
				shieldAtFullStrength += "\n\nSHIELD AT FULL STRENGTH";
			}
			
			int forceBonus = 0;
			string strForceBonus = string.Empty;
			if(usedTheForce){
				forceBonus = UI.use.GetForceBonus();
				strForceBonus = forceBonus + " For Using the Force\n\n";
			}
			UI.use.PrintGameMessage(deathStarDestroyed + strForceBonus + remainingEnergy + shieldAtFullStrength);
			UI.use.AddToScore(25000 + 5000 * Manager.lives + forceBonus, new Vector2 (-1000,-1000));
			Manager.lives += bonusShield;
			UI.use.SetShieldLines(Manager.lives);
			
			yield return new WaitForSeconds(5f);
		}
		
		Manager.playerTransform.rotation = Quaternion.identity;
		Manager.playerTransform.position = Vector3.zero;
		flightScript.AmbientSpeed = originalSpeed;
		deathStar.transform.position = new Vector3(0f, 0f, 200f);
		
		// Runs the caller's continuation last, after the player and the Death Star have been reset
		// to their rest positions.
		act();
	}
	
	/// <summary>
	/// The events are static, so every handler added here must be removed in OnDisable, or a
	/// disabled instance would still react.
	/// </summary>
	void OnEnable(){
		PlayerMove.OnTowerDestroyed += OnTowerDestroyed;
		ShellControl.OnExhaustPortDestroyed += OnExhaustPortDestroyed;
		PlayerMove.OnExhaustPortMissed += OnMissedExhaustPort;
		Manager.OnPlayerHit += OnPlayerHit;
		
		Menu.RetryLevel += OnRetryLevel;
		Menu.ResumeLevel += OnResumeLevel;
		Menu.PauseLevel += OnPauseLevel;
		Menu.QuitLevel += OnQuitLevel;
	}
	
	void OnDisable(){
        PlayerMove.OnTowerDestroyed -= OnTowerDestroyed;
		ShellControl.OnExhaustPortDestroyed -= OnExhaustPortDestroyed;
		PlayerMove.OnExhaustPortMissed -= OnMissedExhaustPort;
		Manager.OnPlayerHit -= OnPlayerHit;
		
		Menu.RetryLevel -= OnRetryLevel;
		Menu.ResumeLevel -= OnResumeLevel;
		Menu.PauseLevel -= OnPauseLevel;
		Menu.QuitLevel -= OnQuitLevel;
	}
}
