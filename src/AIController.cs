/*
 * Drives an enemy ship. Start builds its green vector outline, parents it under the VectorLines
 * object and schedules CheckForTarget every raycastFrequency seconds. Update grows timer, and
 * CheckForTarget fires a shell when reloaded, visible, ahead of the player's view, near enough and
 * unblocked. Hit stuns for three seconds, and Respawn resets the spline and health.
 */
using UnityEngine;
using System.Collections;
using Vectrosity;

public class AIController : MonoBehaviour
{
	public enum EnemyType {Fighter, Boss}

	public EnemyType tieType = EnemyType.Fighter;
    public float respawnTime = 2f;
    public int health = 1;
    /// <summary>
    /// Health captured in Start so Respawn can restore it.
    /// </summary>
    private int initialHealth;
    public float raycastFrequency = 0.2f;
	public float shellReloadTime = 1f;
	public float minShotDistance = 500f;
	public GameObject shell;
	public VectorLine line;
	/// <summary>
	/// Seconds since the last shot attempt, compared with shellReloadTime.
	/// </summary>
	private float timer = 0;
	private GameObject shells;
	private GameObject vectorLines;
	private SplineInterpolator splineInt;
	private bool stunned = false;
	private Renderer enemyRenderer;
	
	private void Start()
	{
		if (tieType == EnemyType.Fighter)
		{
			name = "TieFighter";
			line = VectorLine.MakeLine("TieFighter", LineData.use.tieFighter, Color.green);
		}
		else 
		{
			name = "DarthTieBomber";
			line = VectorLine.MakeLine("DarthTieBomber", LineData.use.tieBomberPoints, Color.green);
		}
		VectorManager.ObjectSetup(gameObject, line, Visibility.Dynamic, Brightness.Fog);
		vectorLines = GameObject.Find("VectorLines");
		line.vectorObject.transform.parent = vectorLines.transform;
		
        initialHealth = health;
        InvokeRepeating("CheckForTarget", raycastFrequency, raycastFrequency);
		shells = GameObject.Find("Shells");
		splineInt = GetComponent<SplineInterpolator>();
		AdjustDifficulty();
		enemyRenderer = GetComponent<Renderer>();
    }
	
	private void AdjustDifficulty()
	{
		minShotDistance = 300;
		// Reload shortens by 0.1 s per wave: wave 3 gives 1 - 0.3 = 0.7 s, and wave 10 reaches 0
		// and is clamped to 0.1 s.
		shellReloadTime -= LevelSetup.currentWave * 0.1f;
		if (shellReloadTime < 0.1f)
		{
			shellReloadTime = 0.1f;
		}
	}

    public IEnumerator Respawn()
    {
        splineInt.SetToFirstNode();
        yield return null;
        splineInt.enabled = false;
        yield return new WaitForSeconds(respawnTime);
        splineInt.enabled = true;
        health = initialHealth;
    }

    private void CheckForTarget()
    {
        if (Manager.playerTransform && timer > shellReloadTime && enemyRenderer.isVisible)
        {
            Vector3 ray = (transform.position - Manager.playerTransform.position).normalized;
            Vector3 target = Manager.playerTransform.forward;
            // Dot of the player-to-enemy direction with the player's forward; above 0.95 means the
            // enemy lies within about 18 degrees of where the player faces.
            float check = Vector3.Dot(ray, target);
			
            if (check > 0.95f)
            {
                float distance = Vector3.Distance(Manager.playerTransform.position, transform.position);
                // With minShotDistance at 300, this returns for any distance over 300, so 250
                // fires and 400 does not.
                if (distance > minShotDistance && distance > 100f)
                {
                    return;
                }
				// Reset before the raycast, so a blocked line of sight still spends the reload.
				timer = 0f;
                Vector3 newTarget = (Manager.playerTransform.position - transform.position).normalized;
                Ray downRay = new Ray(transform.position, newTarget);
                RaycastHit downHit;
                if (Physics.Raycast(downRay, out downHit, 1000f))
                {
                    // Fires only if the first collider along the line is the player.
                    if (downHit.collider.name == "Player")
                    {
                        Quaternion pLookRotation = Quaternion.LookRotation(newTarget);

                        GameObject newShell = Instantiate(shell, transform.position, pLookRotation) as GameObject;
						newShell.transform.parent = shells.transform;
                    }
                }
            }
        }
    }
	
	public bool Hit()
	{
		if (!stunned)
		{
			stunned = true;
			StartCoroutine(line.FlashLine(Color.green, Color.grey, 8));
			
			// Further hits return false until NotStunned runs three seconds later.
			Invoke("NotStunned", 3f);
			return true;
		}
		return false;
	}
	
	private void NotStunned()
	{
		stunned = false;
	}

	private void Update()
	{
		timer += Time.deltaTime;
	}

	private void OnDrawGizmos()
	{
		Vector3 forward = transform.TransformDirection(Vector3.forward) * 150;
		Debug.DrawRay(transform.position, forward, Color.red);
	}
}
