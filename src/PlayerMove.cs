using UnityEngine;
using Vectrosity;

public class PlayerMove : MonoBehaviour
{
	public const int fighterPoints = 1000;
	public const int bossPoints = 2000;
	public const int fireballPoints = 33;
	public const int towerTopPoints = 200;
	public const int bunkerPoints = 100;
	public const int trenchTurretPoints = 100;

	public GameObject shell;
	public float torpedoRange = 100f;
	public float torpedoSpeed = 60f;
	// Half the width of the exhaust port's opening: a torpedo launched this close to its line goes in.
	public float portHalfWidth = 2.5f;

	public delegate void PlayerEvent ();
	public static event PlayerEvent OnTowerDestroyed;
	public static event PlayerEvent OnExhaustPortMissed;

	private Camera playerCam;
	private LaserControl laserControl;
	private LevelSetup levelSetup;
	private bool torpedoLaunched, passedPort;

	void Awake ()
	{
		// AIController's raycast and ShellControl's trigger know the player by this name.
		name = Tags.player;
	}

	void Start ()
	{
		playerCam = GetComponentInChildren<Camera> ();
		// From here on the lines are seen through the player's camera.
		VectorLine.SetCamera (playerCam);
		laserControl = GameObject.Find ("Laser").GetComponent<LaserControl> ();
		levelSetup = GameObject.Find ("_Manager").GetComponent<LevelSetup> ();
	}

	void OnEnable ()
	{
		LevelSetup.OnLevelLoad += ResetRun;
	}

	void OnDisable ()
	{
		LevelSetup.OnLevelLoad -= ResetRun;
	}

	// A new or restarted trench run.
	void ResetRun ()
	{
		torpedoLaunched = false;
		passedPort = false;
		LevelSetup.usedTheForce = true;
	}

	void Update ()
	{
		if (levelSetup.trenchLevel.activeSelf && !passedPort && transform.position.z > levelSetup.exhaustPort.transform.position.z + 10f) {
			passedPort = true;
			if (OnExhaustPortMissed != null)
				OnExhaustPortMissed ();
		}
		if (Input.GetButtonDown ("Fire")) {
			Fire ();
		}
	}

	void Fire ()
	{
		if (levelSetup.trenchLevel.activeSelf) {
			Vector3 toPort = levelSetup.exhaustPort.transform.position - transform.position;
			if (!torpedoLaunched && toPort.z > 0 && toPort.z <= torpedoRange) {
				LaunchTorpedo (Mathf.Abs (toPort.x) <= portHalfWidth);
				return;
			}
			// Any other shot in the trench loses the force bonus.
			LevelSetup.usedTheForce = false;
		}

		Ray ray = playerCam.ScreenPointToRay (Input.mousePosition);
		laserControl.SetForwardDir (ray.direction);
		RaycastHit hit;
		if (!Physics.Raycast (ray, out hit, playerCam.farClipPlane)) {
			return;
		}
		Transform target = hit.transform;
		Vector2 screenPos = playerCam.WorldToScreenPoint (target.position);
		AIController enemy = target.GetComponent<AIController> ();
		if (enemy != null) {
			// A stunned enemy shrugs the shot off.
			if (enemy.Hit () && --enemy.health <= 0) {
				Manager.use.MakeFighterExplosion (target.position, target.rotation, Manager.use.normalColor);
				UI.use.AddToScore (enemy.tieType == AIController.EnemyType.Boss ? bossPoints : fighterPoints, screenPos);
				enemy.StartCoroutine (enemy.Respawn ());
			}
		} else if (target.tag == "Shell") {
			Manager.use.MakeParticleExplosion (target, target.name, Color.red);
			target.GetComponent<ShellControl> ().DestroySelf ();
			UI.use.AddToScore (fireballPoints, screenPos);
		} else if (target.tag == "ObstacleTurret" || target.tag == "ObstacleBlock" || target.tag == "TrenchTurret") {
			// Knocked out the way LoadTowerLevel and Trench turn it back on.
			hit.collider.enabled = false;
			target.GetComponent<Renderer> ().enabled = false;
			Manager.use.MakeVectorExplosion (target.position, target.rotation, Manager.use.normalColor);
			if (target.tag == "ObstacleTurret") {
				UI.use.AddToScore (towerTopPoints, screenPos);
				if (OnTowerDestroyed != null)
					OnTowerDestroyed ();
				UI.use.PrintTowers ();
			} else {
				UI.use.AddToScore (target.tag == "ObstacleBlock" ? bunkerPoints : trenchTurretPoints, screenPos);
			}
		}
	}

	// A clone of the shell prefab that flies to the port and drops in; ShellControl reads its name.
	void LaunchTorpedo (bool linedUp)
	{
		torpedoLaunched = true;
		GameObject torpedo = Instantiate (shell, transform.position, transform.rotation) as GameObject;
		torpedo.name = linedUp ? "torpedo1" : "torpedo2";
		torpedo.collider.enabled = false;
		ShellControl control = torpedo.GetComponent<ShellControl> ();
		control.torpedoTarget = levelSetup.exhaustPort.transform.position;
		control.shellForce = torpedoSpeed;
	}

	void OnTriggerEnter (Collider other)
	{
		// Catwalks and blocks in the trench.
		if (other.tag == "TrenchBlock") {
			Manager.use.PlayerHit ();
		}
	}
}
