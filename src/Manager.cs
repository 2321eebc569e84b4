/*
 * Runs the scene-level game flow. Awake sets physics, line-drawing defaults and looks up named
 * scene objects. Start builds an attract loop: a drifting demo camera, obstacles and a blinking
 * prompt. Update waits for a press on the title screen and then calls MainMenu. When the menu
 * calls Do, it either spawns the player tank and resets the counters, or only advances the
 * LevelSetup stage. Static fields share state with other scripts: use, playerTransform, lives and
 * the enemy counters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Vectrosity;

public class Manager : MonoBehaviour
{
	public Material lineMaterial;
	public Material dotMaterial;
	/// <summary>
	/// Set once in Do when the tank is spawned. A non-null value makes later Do calls skip the
	/// spawn, and PlayAudioClip does nothing while it is null.
	/// </summary>
	public static Transform playerTransform;
	public static Collider playerCollider;

	public GameObject menu;

	[HideInInspector]
	public float capLength; // leave this public - it gets set in Awake
	public GameObject obstacleTurret, obstacleTower, obstacleBlock;
	public Transform playerTank;
	public GameObject explosionParticles;
	public Transform vectorPart;
	public Transform demoCam;
	
	private VectorLine gameOverLine;
	private Camera playerCam;
	
	[HideInInspector]
	public List<Transform> objects;
	private GameObject vectorLines;
	private Camera vectorCam;
	private List<GameObject> obstacles;
	/// <summary>
	/// Found under the same name as obstacleGameObjects, so hiding it in MainMenu also hides every
	/// obstacle that MakeObstacles parented there.
	/// </summary>
	private GameObject level1;
	public List<Transform> towerPositions, redblockPositions;
	private GameObject obstacleGameObjects;
	
	/// <summary>
	/// Reset to playerLives in Do and decremented by PlayerHit. It can reach -1, which is the value
	/// that prints GAME OVER.
	/// </summary>
	public static int lives;
	public static int enemyCount;
	public static int currentNumberOfEnemies;
	public static bool playerHit;

	/// <summary>
	/// Time.time of the last counted hit. It starts at 0, so a hit counts only after more than 2
	/// seconds have passed since scene start or since the previous counted hit.
	/// </summary>
	private float stunned;
	public GameObject StarWarsTitle;
	
	public Color normalColor = Color.green;
	public Color uiColor = Color.red;
	public float lineWidth = 12.0f;
	public float playerViewDistance = 500.0f;
	public float fieldSize = 1000f;
	public int cellSize = 125; // fieldSize/cellSize gives size of grid squares
	
	private int originalWidth, originalHeight;
	public float explodeForce = 45f;
	
	public int enemyLimit = 1;
	public int playerLives = 9;
	
	public int uiDepth = 5;
	
	/// <summary>
	/// Set in Awake so other scripts, such as Menu, reach this instance through Manager.use.
	/// </summary>
	public static Manager use;
	private GameObject shells;
	
	// events
	public delegate void ObjectDestroyed();
	/// <summary>
	/// Raised by PlayerHit only for hits outside the stun window. It is null with no subscribers,
	/// hence the check before invoking.
	/// </summary>
	public static event ObjectDestroyed OnPlayerHit;

	
	void Awake ()
	{
		use = this;
		Application.targetFrameRate = 120;
		Physics.gravity = new Vector3 (Physics.gravity.x, -19.81f, Physics.gravity.z); // gravity's slightly stronger than normal
		capLength = lineWidth * 0.05f;
		VectorLine.SetLineParameters (normalColor, lineMaterial, lineWidth, capLength, 0, LineType.Discrete, Joins.None);
		VectorManager.SetBrightnessParameters (playerViewDistance, playerViewDistance / 2.0f, 32, 0.2f, Color.black);
		VectorLine.SetCamera(demoCam.camera);

		originalWidth = 80;
		originalHeight = 48; // Basis for how line widths are scaled (line width will be correct at this screen size)
		
		Screen.showCursor = false; // HIDE THE MOUSE - play game full screen

		// The scene must contain TowerLevel, VectorLines and Shells, because Start, MakeObstacles
		// and the explosion methods use these lookups.
		obstacleGameObjects = GameObject.Find("TowerLevel");

		vectorLines = GameObject.Find("VectorLines");
		level1 = GameObject.Find("TowerLevel");
		shells = GameObject.Find("Shells");
	}

	
	void Update()
	{
		Vector3 mousePos = Input.mousePosition;
		// A Fire press or any touch opens the menu, but only while the title shows and the mouse
		// is strictly inside the screen; edge or outside positions are ignored.
		if (StarWarsTitle.activeSelf) {
			if (Input.GetButtonDown ("Fire") || Input.touches.Length > 0) {
				if (mousePos.x > 0
				    && mousePos.y > 0
				    && mousePos.x < Screen.width
				    && mousePos.y < Screen.height) {
					MainMenu ();
				}
			} 
		}
	}

	void Start ()
	{
		// A two-point line holds the prompt text, placed at 30% across and 80% up the screen. It
		// is drawn once and then hidden until the blinking starts.
		gameOverLine = VectorLine.MakeLine ("GameOver", new Vector2[2]);
		gameOverLine.vectorObject.transform.parent = vectorLines.transform;
		gameOverLine.MakeText ("Touch To Play", new Vector2(Screen.width * 0.3f, Screen.height * 0.8f), Screen.height * 0.05f);
		gameOverLine.Draw ();
		gameOverLine.vectorObject.renderer.enabled = false;

		ShiftVanishingPoint(demoCam.camera, new Vector2(0,-0.015f));
		demoCam.gameObject.SetActive (true);
		VectorLine.SetCamera(demoCam.camera);
		// The chained assignment zeroes both position and rotation. The camera is then moved to
		// (-90, 4, 0) with its yaw kept at 0.
		demoCam.position = demoCam.eulerAngles = Vector3.zero;
		demoCam.position = new Vector3(-90,4,0);
		demoCam.eulerAngles = new Vector3(demoCam.eulerAngles.x,0,demoCam.eulerAngles.z);
		MakeObstacles (2);
		// Started by name so that MainMenu can stop it by name. The prompt first appears after 6
		// seconds and then toggles every half second.
		StartCoroutine ("RotateDemoCam");
		InvokeRepeating ("BlinkGameOver", 6f, 0.5f);
		
		WaitOneFrame();
	}

	/// <summary>
	/// Ends the attract loop and hides the title, prompt and level. The demo camera returns to the
	/// origin and clears to a solid colour while VectorCam is disabled.
	/// </summary>
	public void MainMenu() {
		StopCoroutine ("RotateDemoCam");
		CancelInvoke("BlinkGameOver");
		StarWarsTitle.SetActive (false);
		gameOverLine.vectorObject.renderer.enabled = false;
		level1.SetActive (false);
		
		demoCam.position = Vector3.zero;
		demoCam.transform.rotation = Quaternion.identity;
		menu.SetActive (true);
		GameObject.Find("VectorCam").GetComponent<Camera>().enabled = false;
		demoCam.camera.clearFlags = CameraClearFlags.SolidColor;
	}

	public void Do() {
		// Reverses MainMenu's camera state: the demo camera clears only depth beneath the
		// re-enabled VectorCam.
		demoCam.camera.clearFlags = CameraClearFlags.Depth;
		GameObject.Find ("VectorCam").GetComponent<Camera> ().enabled = true;
		WaitOneSecond();
		if (playerTransform != null) {
			StartCoroutine (GetComponent<LevelSetup> ().MoveToNextStage ());
		}
		 else {
			MakeObstacles (0);
			UI.use.StartUp ();
			UI.use.AddToScore (0, Vector2.zero);
			
			playerTransform = Instantiate (playerTank, Vector3.zero, Quaternion.identity) as Transform;
			// The scene's Ship object is re-parented under the new tank at the world origin until
			// PlacePlayer moves the tank.
			var shipModel = GameObject.Find ("Ship");
			shipModel.transform.parent = playerTransform;
			shipModel.transform.position = Vector3.zero;
			// playerCam must be set before any PlayerHit, which shakes it. Its far clip matches
			// the distance used for line brightness.
			playerCam = playerTransform.GetComponentInChildren<Camera>();
			playerCollider = playerTransform.collider;
			playerCam.farClipPlane = playerViewDistance;
			PlacePlayer ();
			playerHit = false;
			
			UI.use.AddToScore(0, Vector2.zero);
			lives = playerLives;
			enemyCount = 0;
			currentNumberOfEnemies = 0;
			StartCoroutine (GetComponent<LevelSetup> ().MoveToNextStage ());
		}
	}
	
	
	void BlinkGameOver ()
	{
		gameOverLine.vectorObject.renderer.enabled = !gameOverLine.vectorObject.renderer.enabled;
	}
	
	/// <summary>
	/// Slides the demo camera along its local right axis at 8 units per second, once per frame,
	/// until MainMenu stops it.
	/// </summary>
	IEnumerator RotateDemoCam ()
	{
		while (true) {
			demoCam.Translate (Vector3.right * Time.deltaTime *8);
			yield return 0;
		}
	}
	
	/// <summary>
	/// Destroys the previous set, then spawns each tower (shape 0) with a turret (shape 1) parented
	/// at the same pose, and each block (shape 2) unrotated. For example, 3 towers and 2 blocks
	/// give 3 * 2 + 2 = 8 list entries.
	/// </summary>
	void MakeObstacles (int useSeed)
	{
		if (obstacles != null) {
			foreach (GameObject obs in obstacles) {
				Destroy (obs);
			}
		}
	
		obstacles = new List<GameObject> ();
		
		for (int i=0; i<towerPositions.Count; i++) {
			Vector3 pos = towerPositions[i].position;
			Quaternion rot = towerPositions[i].rotation;
			var tower = Instantiate (obstacleTower, pos, rot) as GameObject;
			tower.transform.parent = obstacleGameObjects.transform;
			tower.GetComponent<ObstacleControl>().shapeNumber = 0;
			obstacles.Add (tower);
			var turret = Instantiate (obstacleTurret, pos, rot) as GameObject;
			turret.transform.parent = tower.transform;
			turret.GetComponent<ObstacleControl>().shapeNumber = 1;
			obstacles.Add (turret);
		}
		for (int i=0; i<redblockPositions.Count; i++) {
			Vector3 pos = redblockPositions[i].position;
			Quaternion rot = Quaternion.identity;
			var block = Instantiate(obstacleBlock, pos, rot) as GameObject;
			block.transform.parent = obstacleGameObjects.transform;
			block.GetComponent<ObstacleControl>().shapeNumber = 2;
			obstacles.Add(block);
		}
	}

	/// <summary>
	/// Places three pieces in a temporary shell, pushes each with an impulse of explodeForce ± 4
	/// (radius 10, upward modifier 5) plus a random spin, and then rotates the shell. Detaching
	/// keeps the pieces' world poses, so the shell can be destroyed.
	/// </summary>
	public void MakeVectorExplosion (Vector3 pos, Quaternion rot, Color color)
	{
		Transform shell = new GameObject ().transform;
		shell.parent = shells.transform;
		shell.position = pos;
		// One random offset is shared by all pieces, so they burst from a common point displaced
		// from pos.
		Vector3 lateralForce = new Vector3 (Random.Range (-1.0f, 1.0f), Random.Range (-0.5f, 0.5f), Random.Range (-1.0f, 1.0f));
		for (int i=0; i<3; i++) { // Make 3 parts
			Transform part = Instantiate (vectorPart) as Transform;
			part.parent = shell;
			part.localPosition = LineData.use.partLocations [i];
			part.GetComponent<VectorPart>().line = VectorLine.MakeLine ("VectorPart", LineData.use.partPoints [i], color);
			part.rigidbody.AddExplosionForce (explodeForce + Random.Range (-4.0f, 4.0f), pos + lateralForce, 10.0f, 5.0f, ForceMode.Impulse);
			part.rigidbody.AddTorque (Random.onUnitSphere * 100.0f);
		}
		shell.rotation = rot;
		shell.DetachChildren ();
		Destroy (shell.gameObject);
	}
	
	/// <summary>
	/// Creates one piece per tiePoints entry, so partLocations needs at least that many entries.
	/// The impulse has a fixed force with radius 100, and the spin is twice as strong.
	/// </summary>
	public void MakeFighterExplosion (Vector3 pos, Quaternion rot, Color color)
	{
		Transform shell = new GameObject ().transform;
		shell.position = pos;
		Vector3 lateralForce = new Vector3 (Random.Range (-1.0f, 1.0f), Random.Range (-0.5f, 0.5f), Random.Range (-1.0f, 1.0f));
		for (int i=0; i<LineData.use.tiePoints.Length; i++) {
			Transform part = Instantiate (vectorPart) as Transform;
			part.parent = shell;
			part.localPosition = LineData.use.partLocations [i];
			part.GetComponent<VectorPart>().line = VectorLine.MakeLine ("VectorPart", LineData.use.tiePoints [i], color);
			part.rigidbody.AddExplosionForce (explodeForce, pos + lateralForce, 100.0f, 0.0f, ForceMode.Impulse);
			part.rigidbody.AddTorque (Random.onUnitSphere * 200.0f);
		}
		shell.rotation = rot;
		shell.DetachChildren ();
		Destroy (shell.gameObject);
	}
	
	public void MakeParticleExplosion (Transform thisTransform, string name, Color color)
	{
		GameObject explosion = Instantiate (explosionParticles, thisTransform.position + thisTransform.forward * 0.5f, Quaternion.identity) as GameObject;
		explosion.transform.parent = shells.transform;
		var r = explosion.GetComponent<ParticleRenderer> ();
		// Size scales with line width over screen width: 1 / 1000 * 12 * 5 = 0.06 on a screen 1000
		// pixels wide.
		r.maxParticleSize = 1.0f / Screen.width * lineWidth * 5.0f;
		r.material.SetColor ("_TintColor", color * 0.5f * VectorManager.GetBrightnessValue (thisTransform.position));
		Destroy (r.material, 1.1f);
	}
	
	/// <summary>
	/// Volume comes from MathS.SuperLerp over the distance to the player, from 0 to
	/// playerViewDistance with bounds 1.0 and 0.1. A minDistance of 990 keeps the source's own
	/// rolloff flat inside that range, and the source object is destroyed once the clip's length
	/// has elapsed.
	/// </summary>
	void PlayAudioClip (AudioClip clip, Vector3 position)
	{
		if (!playerTransform)
			return;
		AudioSource newSource = new GameObject ("audio", typeof(AudioSource)).audio;
		newSource.transform.position = position;
		newSource.clip = clip;
		newSource.volume = MathS.SuperLerp (1.0f, 0.1f, 0.0f, playerViewDistance, Vector3.Distance (playerTransform.position, position));
		newSource.minDistance = 990;
		newSource.maxDistance = 1000;
		newSource.Play ();
		Destroy (newSource.gameObject, clip.length);
	}
	
	public void PlayerHit ()
	{
		// With lives at 1, a counted hit gives 0 and prints SHIELD GONE; the next counted hit
		// gives -1 and prints GAME OVER. iTween calls ResetPlayerCamRotation by name after the
		// 2-second shake.
		if (Time.time - stunned > 2.0f) {
			stunned = Time.time;
			UI.use.SetLives (lives = lives - 1);
			UI.use.FlashShield ();
			UI.use.SetReticlePositions (10000f);
			UI.use.SetShieldLines(lives);
			if (lives == 0) {
				UI.use.PrintHeader ("SHIELD GONE");
			} else if (lives == -1) {
				UI.use.PrintHeader ("GAME OVER");
			}
			
			if (OnPlayerHit != null) {
				OnPlayerHit ();
			}

			iTween.ShakeRotation(playerCam.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 2, "islocal", true, "onComplete", "ResetPlayerCamRotation", "onCompleteTarget", this.gameObject));
		}
	}

	void ResetPlayerCamRotation() {
		playerCam.gameObject.transform.localRotation = Quaternion.identity;
	}
	
	void PlacePlayer ()
	{
		Vector3 targetPos = new Vector3 (0, 5, -20.0f);
		playerTransform.position = targetPos;
		playerTransform.eulerAngles = Vector3.zero;
	}
	
	public void ScalePointsToScreen (Vector2[] points)
	{
		// The horizontal factor simplifies to Screen.height / 48, the same as the vertical one. At
		// 1920 by 1080 both factors are 22.5, so the point (10, 4) becomes (225, 90).
		float horizScale = (float)Screen.width / originalWidth * ((float)originalWidth / originalHeight) / ((float)Screen.width / Screen.height);
		float vertScale = (float)Screen.height / originalHeight;
		for (int i=0; i<points.Length; i++) {
			points[i].x *= horizScale;
			points[i].y *= vertScale;
		}
	}

	/// <summary>
	/// Recovers the near-plane size from the projection (m00 = 2n/w, m11 = 2n/h) and slides that
	/// window by the offset in near-plane units. Start's y of -0.015 raises the window by 0.015.
	/// </summary>
	public void ShiftVanishingPoint(Camera cam, Vector2 perspectiveOffset) { 
		var projMatrix = cam.projectionMatrix; 
		float w = 2f * cam.nearClipPlane / projMatrix.m00; 
		float h = 2f * cam.nearClipPlane / projMatrix.m11; 
		var left = -w / 2 - perspectiveOffset.x; 
		var right = left + w; 
		var bottom = -h / 2 - perspectiveOffset.y; 
		var top = bottom + h; 
		cam.projectionMatrix = PerspectiveOffCenter(left, right, bottom, top, cam.nearClipPlane, cam.farClipPlane); 
	} 

	/// <summary>
	/// x and y scale by the window size, a and b shift by its centre, c and d map near-to-far onto
	/// clip depth, and e puts -z into w for the perspective divide.
	/// </summary>
	static Matrix4x4 PerspectiveOffCenter(float left, float right, float bottom, float top, float near, float far) { 
		float x = 2.0F * near / (right - left); 
		float y = 2.0F * near / (top - bottom); 
		float a = (right + left) / (right - left); 
		float b = (top + bottom) / (top - bottom); 
		float c = -(far + near) / (far - near); 
		float d = -(2.0F * far * near) / (far - near); 
		float e = -1.0F; 
		var m = new Matrix4x4(); 
		m[0,0] = x; m[0,1] = 0; m[0,2] = a; m[0,3] = 0; 
		m[1,0] = 0; m[1,1] = y; m[1,2] = b; m[1,3] = 0; 
		m[2,0] = 0; m[2,1] = 0; m[2,2] = c; m[2,3] = d; 
		m[3,0] = 0; m[3,1] = 0; m[3,2] = e; m[3,3] = 0; 
		return m; 
	}

	
	/// <summary>
	/// Yields one frame when started as a coroutine.
	/// </summary>
	IEnumerator WaitOneFrame ()
	{
		yield return 0;
	}
	/// <summary>
	/// Waits 10 seconds when started as a coroutine.
	/// </summary>
	IEnumerator WaitOneSecond ()
	{
		yield return new WaitForSeconds(10.0f);
	}
}
