/*
 * Fills one trench segment with obstacles each time it is enabled. getTrenchType picks one of four
 * kinds, empty, vents, turrets or blocks, using weights set by the segment's z position and the
 * current wave. InitTrench then picks a random binary-string mask from LevelSetup for the chosen
 * kind. ToggleChildren switches on the children of that list whose bits are set and switches off
 * every other child.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Trench : MonoBehaviour
{
    private GameObject tm;
    /// <summary>
    /// Each list is ordered: the child at position i is switched by bit i of a mask, counting from
    /// the least significant bit.
    /// </summary>
    public List<Transform> vents = new List<Transform>();
    public List<Transform> turrets = new List<Transform>();
    public List<Transform> blocks = new List<Transform>();

    /// <summary>
    /// The values double as indexes into the probabilities array and as the result compared in
    /// InitTrench.
    /// </summary>
    private enum TrenchType
    {
        EMPTY = 0,
        VENT = 1,
        TURRET = 2,
        BLOCK = 3
    }

    /// <summary>
    /// A mask of 0 deactivates every child in the list, which is how InitTrench clears the kinds it
    /// did not choose.
    /// </summary>
    private void ToggleChildren(List<Transform> children, int trenchMask)
    {
        int index = 0;
        foreach (Transform child in children)
        {
            if (IsBitSet(trenchMask, index))
            {
                child.gameObject.SetActive(true);
                // Activated turrets also get their collider and, if they have one, their renderer
                // switched back on, since activating the object alone does not re-enable those
                // components.
                if (child.tag == "TrenchTurret")
                {
                    Renderer renderer = child.GetComponent<Renderer>();
                    Collider collider = child.GetComponent<Collider>();
                    collider.enabled = true;
                    if(renderer!= null)
                    {
                        renderer.enabled = true;
                    }
                }
            }
            else
            {
                child.gameObject.SetActive(false);
            }
            index++;
        }
    }

    private bool IsBitSet(int b, int pos)
    {
        // For b = 5 (binary 101) and pos = 2, 5 & 4 is 4, so the result is true; with pos = 1, 5 &
        // 2 is 0, so it is false.
        return (b & (1 << pos)) != 0;
    }

    //Gets the trench type based on the level
    private int getTrenchType()
    {
        float[] probabilities = new float[4];
        // Near either end of the trench only empty or vent segments can appear, whatever the wave
        // is.
        if(transform.position.z <= 60 || transform.position.z >= 740)
        {
            probabilities[(int)TrenchType.EMPTY] = 0.5f;
            probabilities[(int)TrenchType.VENT] = 0.5f;
            probabilities[(int)TrenchType.TURRET] = 0.0f;
            probabilities[(int)TrenchType.BLOCK] = 0.0f; 
        }
        else if (LevelSetup.currentWave <= 1)
        {
            // This branch is reached for any wave of 1 or less, including 0.
            probabilities[(int)TrenchType.EMPTY] = 0.25f;
            probabilities[(int)TrenchType.VENT] = 0.25f;
            probabilities[(int)TrenchType.TURRET] = 0.5f;
            probabilities[(int)TrenchType.BLOCK] = 0f;
        }
        else if (LevelSetup.currentWave == 2)
        {
            probabilities[(int)TrenchType.EMPTY] = 0.25f;
            probabilities[(int)TrenchType.VENT] = 0.25f;
            probabilities[(int)TrenchType.TURRET] = 0.25f;
            probabilities[(int)TrenchType.BLOCK] = 0.25f;
        }
        else if (LevelSetup.currentWave == 3)
        {
            probabilities[(int)TrenchType.EMPTY] = 0.25f;
            probabilities[(int)TrenchType.VENT] = 0.25f;
            probabilities[(int)TrenchType.TURRET] = 0.25f;
            probabilities[(int)TrenchType.BLOCK] = 0.25f;
        }
        else if (LevelSetup.currentWave == 4)
        {
            probabilities[(int)TrenchType.EMPTY] = 0.2f;
            probabilities[(int)TrenchType.VENT] = 0.2f;
            probabilities[(int)TrenchType.TURRET] = 0.3f;
            probabilities[(int)TrenchType.BLOCK] = 0.3f;
        }
        else if (LevelSetup.currentWave == 5)
        {
            probabilities[(int)TrenchType.EMPTY] = 0.15f;
            probabilities[(int)TrenchType.VENT] = 0.15f;
            probabilities[(int)TrenchType.TURRET] = 0.35f;
            probabilities[(int)TrenchType.BLOCK] = 0.35f;
        }
        else if (LevelSetup.currentWave == 6)
        {
            probabilities[(int)TrenchType.EMPTY] = 0.1f;
            probabilities[(int)TrenchType.VENT] = 0.1f;
            probabilities[(int)TrenchType.TURRET] = 0.4f;
            probabilities[(int)TrenchType.BLOCK] = 0.4f;
        }
        else if (LevelSetup.currentWave == 7)
        {
            probabilities[(int)TrenchType.EMPTY] = 0.05f;
            probabilities[(int)TrenchType.VENT] = 0.05f;
            probabilities[(int)TrenchType.TURRET] = 0.45f;
            probabilities[(int)TrenchType.BLOCK] = 0.45f;
        }
        else if (LevelSetup.currentWave >= 8)
        {
            // From wave 8 on, vents never appear; each weight row above sums to 1.
            probabilities[(int)TrenchType.EMPTY] = 0.05f;
            probabilities[(int)TrenchType.VENT] = 0.0f;
            probabilities[(int)TrenchType.TURRET] = 0.5f;
            probabilities[(int)TrenchType.BLOCK] = 0.45f;
        }
        //Randomly choose from the list of probabilities
        return Probabilities.GetRandomFromList(probabilities);
    }

	void InitTrench()
	{
		int randomTrench = getTrenchType();
		// All three lists are cleared first, so the chosen branch starts from a trench with every
		// child inactive.
		ToggleChildren(vents,0);
		ToggleChildren(turrets,0);
		ToggleChildren(blocks,0);

		if (randomTrench == (int)TrenchType.EMPTY)
		{
            ToggleChildren(vents, 0);
            ToggleChildren(turrets, 0);
            ToggleChildren(blocks, 0);
		}
		else if (randomTrench == (int)TrenchType.VENT)
		{	
			// The integer Random.Range excludes its maximum, so the index stays within the array,
			// but the array must be non-empty.
			int ventMaskIndex = UnityEngine.Random.Range(0, LevelSetup.ventMasks.Length);
			// Parses the string as base 2: for example, "0110" becomes 6, which activates children
			// 1 and 2; any character other than 0 or 1 makes the conversion throw.
			int ventMask = Convert.ToInt32(LevelSetup.ventMasks[ventMaskIndex], 2);
			ToggleChildren(vents, ventMask);
			ToggleChildren(turrets, 0);
			ToggleChildren(blocks, 0);
		}
		else if (randomTrench == (int)TrenchType.TURRET)
		{	
			int turretMaskIndex = UnityEngine.Random.Range(0, LevelSetup.turretMasks.Length);
			int turretMask = Convert.ToInt32(LevelSetup.turretMasks[turretMaskIndex], 2);
			ToggleChildren(vents, 0);
			ToggleChildren(turrets, turretMask);
			ToggleChildren(blocks, 0);	
		}
		else 
		{	
			// This branch handles BLOCK and also any other value returned by getTrenchType.
			int blockMaskIndex = UnityEngine.Random.Range(0, LevelSetup.blockMasks.Length);
			int blockMask = Convert.ToInt32(LevelSetup.blockMasks[blockMaskIndex], 2);
			ToggleChildren(vents, 0);
			ToggleChildren(turrets, 0);
			ToggleChildren(blocks, blockMask);
		}
	}
	
	void OnEnable()
	{
		// The trench re-rolls its contents each time the object is enabled, not only the first
		// time.
		InitTrench();
	}
}
