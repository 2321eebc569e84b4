/*
 * Moves a projectile each frame in one of two modes, chosen by whether torpedoTarget is non-zero.
 * A torpedo flies forward until its z passes the target's z, then sinks along its local down axis
 * and is destroyed below y -1; the one named torpedo1 raises OnExhaustPortDestroyed first. Without
 * a target, the shell turns toward Manager.playerTransform while it is still ahead of it in z,
 * spins as it flies, and destroys itself once behind the player. Start scales speed by stage and
 * wave, and touching an object named Player reports a hit.
 */
using System.Collections;
using UnityEngine;

public class ShellControl : MonoBehaviour
{
    public float shellForce = 5f;
    public float rayCastFrequency = 0.5f;
    public Vector3 torpedoTarget = Vector3.zero;
    public delegate void ObjectDestroyed();
    public static event ObjectDestroyed OnExhaustPortDestroyed;
    private void CheckForTarget()
    {
        // A zero vector means no torpedo target, so the shell falls back to aiming at the player.
        if (torpedoTarget != Vector3.zero)
        {
            transform.LookAt(torpedoTarget);
        }
        else if (Manager.playerTransform)
        {
            // Aims only while the shell is farther along z than the player, so it stops turning
            // once level with or behind them.
            if (transform.position.z > Manager.playerTransform.position.z)
            {
                transform.LookAt(Manager.playerTransform);
            }
        }
    }

    private void Update()
    {
        if (torpedoTarget != Vector3.zero)
        {
            if (transform.position.y < -1f && name == "torpedo1")
            {
                // Checks for subscribers first, since raising an event with none throws.
                if (OnExhaustPortDestroyed != null) OnExhaustPortDestroyed();
                DestroySelf();
            }

            if (transform.position.y < -1f && name == "torpedo2")
            {
                DestroySelf();
            }
            else if (transform.position.z < torpedoTarget.z)
            {
                transform.position += transform.forward * shellForce * Time.deltaTime;
            }
            else if (transform.position.z > torpedoTarget.z)
            {
                // Past the target's z the torpedo moves along its local down axis.
                transform.position += -transform.up * shellForce * Time.deltaTime;
            }
        }
        else
        {
            if (Manager.playerTransform != null)
            {
                // A shell behind the player in z has missed.
                if (transform.position.z < Manager.playerTransform.position.z)
                {
                    DestroySelf();
                }
            }

            CheckForTarget();

            transform.position += transform.forward * shellForce * Time.deltaTime;
            transform.Rotate(-1f * Vector3.forward, 120f * Time.deltaTime);
        }
    }

    private void Start()
  {
    AdjustDifficulty();
  }

  private void AdjustDifficulty()
  {
    // For example, with stage 1 and wave 3, shellForce goes from 5 to 5*2+3 = 13; stage 2 gives
    // 5*3+3 = 18; any other stage gives 5 plus the wave.
    if(LevelSetup.currentStage == 1)
    {
      shellForce *= 2;
    }

    if(LevelSetup.currentStage == 2)
    {
      shellForce *= 3;
    }

    shellForce += LevelSetup.currentWave;
  }

    void OnTriggerEnter(Collider collider)
    {
        var col = collider.gameObject.name;
        string enterObject = "";

        // Only an exact name match of "Player" counts; any other collider falls through to default
        // and is ignored.
        if (col == "Player") { enterObject = "Player"; }

        switch (enterObject)
        {
            case "Player":
                Manager.use.MakeParticleExplosion(transform, enterObject, Color.red);
                Manager.use.PlayerHit();
                DestroySelf();
                break;
            default:
                break;
        }
    }

    public void DestroySelf()
    {
        Destroy(gameObject);
    }

    IEnumerator WaitSeconds(float time)
    {
        yield return new WaitForSeconds(time);
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        // Draws a 25-unit red ray along the shell's forward in the editor.
        Vector3 direction = transform.TransformDirection(Vector3.forward) * 25;
        Gizmos.DrawRay(transform.position, direction);
    }
}
