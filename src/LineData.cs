/*
 * Holds the line shapes the game draws with Vectrosity and hands them out through one static
 * instance. When the component wakes, it publishes itself in use. It then turns each TextAsset
 * assigned in the inspector into a Vector3 array with VectorLine.BytesToVector3Array, and fills
 * the remaining arrays from coordinate tables written directly in the code. This class sets the
 * arrays only in Awake. They are public references, so a caller that changes an element changes it
 * for every other reader, and fields without an initializer stay null until Awake has run.
 */
using UnityEngine;
using Vectrosity;

/// <summary>
/// A MonoBehaviour, so Unity calls Awake and the TextAsset fields can be set in the inspector. If
/// more than one LineData is present, use ends up holding the instance whose Awake ran last.
/// </summary>
public class LineData : MonoBehaviour
{
    /// <summary>
    /// Static handle set in Awake and null until then. Unity does not fix the Awake order between
    /// scripts unless an execution order is set, so readers are on firmer ground using it from
    /// Start or later than from their own Awake.
    /// </summary>
    public static LineData use;
    /// <summary>
    /// Awake reads indices 0 to 3 only, so this needs at least four assets and any beyond the
    /// fourth are ignored here. Index i lines up with shapePoints[i] and shapeSizeY[i].
    /// </summary>
    public TextAsset[] obstacles;
    /// <summary>
    /// Awake parses indices 0 to 2 into partPoints. With fewer than three entries the loop throws
    /// IndexOutOfRangeException, and the rest of Awake does not run.
    /// </summary>
    public TextAsset[] tankParts;
    public TextAsset crosshair;
    /// <summary>
    /// Each single asset from here down is parsed once in Awake into the matching ...Points field.
    /// Each is read through .bytes, so an unassigned one makes its line throw, which ends Awake and
    /// leaves every later array unset.
    /// </summary>
    public TextAsset gunTopBlue;
    public TextAsset gunTopRed;
    public TextAsset gunBottomBlue;
    public TextAsset gunBottomRed;
    public TextAsset noseRed;
    public TextAsset noseBlue;
    public TextAsset trenchTurret;
    public TextAsset trenchBlock;
    public TextAsset deathStar;
    public TextAsset tieBomber;
    /// <summary>
    /// HideInInspector keeps the derived arrays out of the inspector while leaving them public for
    /// other scripts. Awake reassigns every array it fills, so any value stored on the component
    /// before play is replaced for those fields.
    /// </summary>
    [HideInInspector]
    public Vector3[] gunTopBluePoints;
    [HideInInspector]
    public Vector3[] gunTopRedPoints;
    [HideInInspector]
    public Vector3[] gunBottomBluePoints;
    [HideInInspector]
    public Vector3[] gunBottomRedPoints;
    [HideInInspector]
    public Vector3[] noseRedPoints;
    [HideInInspector]
    public Vector3[] noseBluePoints;
    [HideInInspector]
    public Vector3[] trenchTurretPoints;
    [HideInInspector]
    public Vector3[] trenchBlockPoints;
    /// <summary>
    /// Filled from a literal table near the end of Awake rather than from an asset, as are the four
    /// trench arrays that follow it.
    /// </summary>
    [HideInInspector]
    public Vector3[] trenchVentPoints;
    [HideInInspector]
    public Vector3[] trenchWallPoints;
    [HideInInspector]
    public Vector3[] trenchExhaustPoints;
    [HideInInspector]
    public Vector3[] trenchExhaustArrow;
    [HideInInspector]
    public Vector3[] trenchEndCapPoints;
    [HideInInspector]
    public Vector3[] deathStarPoints;
    /// <summary>
    /// Literal 18-point table set in Awake, not loaded from an asset.
    /// </summary>
    [HideInInspector]
    public Vector3[] enemyProjectileBig;
    [HideInInspector]
    public Vector3[] tieWing1;
    [HideInInspector]
    public Vector3[] tieWing2;
    [HideInInspector]
    public Vector3[] tieArm1;
    [HideInInspector]
    public Vector3[] tieArm2;
    [HideInInspector]
    public Vector3[] tieBall;
    /// <summary>
    /// Holds the same 144 points as tiePoints[0] to [4] laid end to end, but as a separate array
    /// literal. A change to one set of values does not show up in the other.
    /// </summary>
    [HideInInspector]
    public Vector3[] tieFighter;
    [HideInInspector]
    public Vector3[] tieBomberPoints;
    [HideInInspector]
    public Vector3[] shellPoints;
    [HideInInspector]
    public Vector3[] titlePoints;
    /// <summary>
    /// Built by the field initializer, which runs before Awake. Awake then stores one parsed
    /// obstacle array in each of slots 0 to 3.
    /// </summary>
    [HideInInspector]
    public Vector3[][] shapePoints = MultiDim.JaggedVector3(4);
    /// <summary>
    /// Awake fills slots 0 to 2 from tankParts. The 7 here equals the number of offsets written
    /// into partLocations.
    /// </summary>
    [HideInInspector]
    public Vector3[][] partPoints = MultiDim.JaggedVector3(7);
    /// <summary>
    /// Awake replaces slots 0 to 4 with literal arrays. Slots 0 and 1 are the hexagonal pieces near
    /// x = +3.5 and x = -3.5, slots 2 and 3 the bars between them and the centre, and slot 4 the
    /// central piece.
    /// </summary>
    [HideInInspector]
    public Vector3[][] tiePoints = MultiDim.JaggedVector3(5);
    /// <summary>
    /// Two-dimensional points, unlike the Vector3 shapes around it, assigned from a literal table
    /// in Awake.
    /// </summary>
    [HideInInspector]
    public Vector2[] reticleNormalPoints;
    [HideInInspector]
    public Vector2[] reticleActivePoints;
    /// <summary>
    /// One array per level from 9 down to 1. Each has 42 points in the same index layout, so a
    /// given index pair means the same slot at every level; see the tables in Awake.
    /// </summary>
    [HideInInspector]
    public Vector2[] shieldHUD9;
    [HideInInspector]
    public Vector2[] shieldHUD8;
    [HideInInspector]
    public Vector2[] shieldHUD7;
    [HideInInspector]
    public Vector2[] shieldHUD6;
    [HideInInspector]
    public Vector2[] shieldHUD5;
    [HideInInspector]
    public Vector2[] shieldHUD4;
    [HideInInspector]
    public Vector2[] shieldHUD3;
    [HideInInspector]
    public Vector2[] shieldHUD2;
    [HideInInspector]
    public Vector2[] shieldHUD1;
    /// <summary>
    /// Seven fixed offsets written in Awake, the same count as the partPoints slots.
    /// </summary>
    [HideInInspector]
    public Vector3[] partLocations;
    /// <summary>
    /// One factor per obstacle shape, set in Awake just before the obstacle loop.
    /// </summary>
    [HideInInspector]
    public float[] shapeSizeY;

    // Use this for initialization
    void Awake()
    {
        // use is set before any parsing, so it already points at this component while the arrays
        // below are still being filled within this same call. Unity runs Awake for objects loaded
        // with the scene before any of their Start methods, so scripts that read these arrays in
        // Start find them filled.
        use = this;
        // BytesToVector3Array turns the raw bytes of each asset into a Vector3 array. The ten
        // calls do not depend on each other, so their order only decides which arrays are already
        // set if one of them throws.
        gunTopBluePoints = VectorLine.BytesToVector3Array(gunTopBlue.bytes);
        gunTopRedPoints = VectorLine.BytesToVector3Array(gunTopRed.bytes);
        gunBottomBluePoints = VectorLine.BytesToVector3Array(gunBottomBlue.bytes);
        gunBottomRedPoints = VectorLine.BytesToVector3Array(gunBottomRed.bytes);
        noseRedPoints = VectorLine.BytesToVector3Array(noseRed.bytes);
        noseBluePoints = VectorLine.BytesToVector3Array(noseBlue.bytes);
        // The turret and block come from assets, unlike the vent, wall, exhaust, arrow and end-cap
        // shapes, which are literal tables further down.
        trenchTurretPoints = VectorLine.BytesToVector3Array(trenchTurret.bytes);
        trenchBlockPoints = VectorLine.BytesToVector3Array(trenchBlock.bytes);
        deathStarPoints = VectorLine.BytesToVector3Array(deathStar.bytes);
        tieBomberPoints = VectorLine.BytesToVector3Array(tieBomber.bytes);
        
        //Used to make obstacles flush with trench.
        shapeSizeY = new float[]{1, 0.5f, 1, 1};

        // Reads exactly four obstacle assets, the same count as the entries in shapeSizeY. For
        // example, shapePoints[1] pairs with shapeSizeY[1] = 0.5, half the factor of the other
        // three.
        for (int i = 0; i < 4; i++)
            shapePoints[i] = VectorLine.BytesToVector3Array(obstacles[i].bytes);

        // Seven fixed 3D offsets, with x from -1.3 to 1.12, y from -0.79 to 3.17 and z from -2.35
        // to 3. Adding or removing one changes the count so it no longer equals the 7 slots
        // requested for partPoints.
        partLocations = new Vector3[]{
            new Vector3(-0.02f, 3.17f, -1.52f),
            new Vector3(0f, 1.91f, -0.12f),
            new Vector3(0f, 1.8f, -2.29f), 	
            new Vector3(-0.6f, -0.36f, 0.13f),
            new Vector3(0.84f, -0.75f, 3f), 
            new Vector3(-1.3f, -0.79f, -2.35f),
            new Vector3(1.12f, 0f, -1.89f)
        };
        // Only indices 0 to 2 of tankParts are parsed, each into the partPoints slot with the same
        // index.
        for(int i = 0; i < 3; i++)
            partPoints[i] = VectorLine.BytesToVector3Array(tankParts[i].bytes);

        // 32 points in four groups of eight, one per quadrant around the origin, in the order
        // upper-left, upper-right, lower-left, lower-right. Read in consecutive pairs, each group
        // closes one four-sided outline. Upper-left, for example, runs from (-2.492,2.633) to
        // (-1.12,0.862) to (-4.002,1.825) to (-2.492,1.825) and back. The quadrants nearly mirror
        // one another, e.g. x -2.492 upper-left against 2.483 upper-right.
        reticleNormalPoints = new Vector2[]{
            new Vector2(-2.492f, 2.633f),
            new Vector2(-1.12f, 0.862f),
            new Vector2(-2.492f, 1.825f),
            new Vector2(-2.492f, 2.633f),
            new Vector2(-4.002f, 1.825f),
            new Vector2(-2.492f, 1.825f),
            new Vector2(-1.12f, 0.862f),
            new Vector2(-4.002f, 1.825f),
            new Vector2(1.11f, 0.862f),
            new Vector2(2.483f, 2.633f),
            new Vector2(2.483f, 2.633f),
            new Vector2(2.483f, 1.825f),
            new Vector2(2.483f, 1.825f),
            new Vector2(3.993f, 1.825f),
            new Vector2(3.993f, 1.825f),
            new Vector2(1.11f, 0.862f),
            new Vector2(-1.11f, -0.683f),
            new Vector2(-2.483f, -2.454f),
            new Vector2(-2.483f, -2.454f),
            new Vector2(-2.483f, -1.646f),
            new Vector2(-2.483f, -1.646f),
            new Vector2(-3.993f, -1.646f),
            new Vector2(-3.993f, -1.646f),
            new Vector2(-1.11f, -0.683f),
            new Vector2(1.12f, -0.683f),
            new Vector2(4.002f, -1.646f),
            new Vector2(4.002f, -1.646f),
            new Vector2(2.492f, -1.646f),
            new Vector2(2.492f, -1.646f),
            new Vector2(2.492f, -2.454f),
            new Vector2(2.492f, -2.454f),
            new Vector2(1.12f, -0.683f)
        };

        // Full level, read as index pairs (0–1, 2–3, ...). Pairs 0 to 9 form the frame: a top edge
        // from (-18,3) to (18,3), sides at x = ±18 from y = -3 to 3, and two diagonals from the
        // bottom corners up to (0,3). From index 10 on are ticks hanging from y = 3, right x = 16
        // down to 2 at indices 10–25 and left x = -16 to -2 at 26–41. Most stop at y = 2.5, those
        // at ±12 reach -1 and those at ±6 reach 1.1.
        shieldHUD9 = new Vector2[]{
            new Vector2(-18, 3),
            new Vector2(18, 3),
            new Vector2(-18, -3),
            new Vector2(-18, 3),
            new Vector2(18, 3),
            new Vector2(18, -3),
            new Vector2(18, -3),
            new Vector2(0, 3),
            new Vector2(-18, -3),
            new Vector2(0, 3),
            new Vector2(16, 3),
            new Vector2(16, 2.5f),
            new Vector2(14, 3),
            new Vector2(14, 2.5f),
            new Vector2(12, 3),
            new Vector2(12, -1),
            new Vector2(10, 3),
            new Vector2(10, 2.5f),
            new Vector2(8, 3),
            new Vector2(8, 2.5f),
            new Vector2(6, 3),
            new Vector2(6, 1.1f),
            new Vector2(4, 3),
            new Vector2(4, 2.5f),
            new Vector2(2, 3),
            new Vector2(2, 2.5f),
            new Vector2(-16, 3),
            new Vector2(-16, 2.5f),
            new Vector2(-14, 3),
            new Vector2(-14, 2.5f),
            new Vector2(-12, 3),
            new Vector2(-12, -1),
            new Vector2(-10, 3),
            new Vector2(-10, 2.5f),
            new Vector2(-8, 3),
            new Vector2(-8, 2.5f),
            new Vector2(-6, 3),
            new Vector2(-6, 1.1f),
            new Vector2(-4, 3),
            new Vector2(-4, 2.5f),
            new Vector2(-2, 3),
            new Vector2(-2, 2.5f)
        };

        // Same 42-slot layout with half-width 16 instead of 18; level n spans x = ±2n, here 2 × 8
        // = 16. The side pairs at indices 2–5 become (0,0) twins, which collapse to a single
        // point. The x = ±16 tick slots (10–11 and 26–27) stretch down to y = -2.5 to act as the
        // sides, meeting the diagonals that now start at (±16,-2.5).
        shieldHUD8 = new Vector2[]{
            new Vector2(-16, 3),
            new Vector2(16, 3),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(16, -2.5f),
            new Vector2(0, 3),
            new Vector2(-16, -2.5f),
            new Vector2(0, 3),
            new Vector2(16, 3),
            new Vector2(16, -2.5f),
            new Vector2(14, 3),
            new Vector2(14, 2.5f),
            new Vector2(12, 3),
            new Vector2(12, -1),
            new Vector2(10, 3),
            new Vector2(10, 2.5f),
            new Vector2(8, 3),
            new Vector2(8, 2.5f),
            new Vector2(6, 3),
            new Vector2(6, 1.1f),
            new Vector2(4, 3),
            new Vector2(4, 2.5f),
            new Vector2(2, 3),
            new Vector2(2, 2.5f),
            new Vector2(-16, 3),
            new Vector2(-16, -2.5f),
            new Vector2(-14, 3),
            new Vector2(-14, 2.5f),
            new Vector2(-12, 3),
            new Vector2(-12, -1),
            new Vector2(-10, 3),
            new Vector2(-10, 2.5f),
            new Vector2(-8, 3),
            new Vector2(-8, 2.5f),
            new Vector2(-6, 3),
            new Vector2(-6, 1.1f),
            new Vector2(-4, 3),
            new Vector2(-4, 2.5f),
            new Vector2(-2, 3),
            new Vector2(-2, 2.5f)
        };

        // Level 7, half-width 14. The ±16 tick slots are now zeroed too, and the ±14 slots (12–13
        // and 28–29) reach y = -1.8 as the sides. Each lower level repeats this step: zero the
        // outermost remaining tick pair on each side and lengthen the next one inward.
        shieldHUD7 = new Vector2[]{
            new Vector2(-14, 3),
            new Vector2(14, 3),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(14, -1.8f),
            new Vector2(0, 3),
            new Vector2(-14, -1.8f),
            new Vector2(0, 3),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(14, 3),
            new Vector2(14, -1.8f),
            new Vector2(12, 3),
            new Vector2(12, -1),
            new Vector2(10, 3),
            new Vector2(10, 2.5f),
            new Vector2(8, 3),
            new Vector2(8, 2.5f),
            new Vector2(6, 3),
            new Vector2(6, 1.1f),
            new Vector2(4, 3),
            new Vector2(4, 2.5f),
            new Vector2(2, 3),
            new Vector2(2, 2.5f),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(-14, 3),
            new Vector2(-14, -1.8f),
            new Vector2(-12, 3),
            new Vector2(-12, -1),
            new Vector2(-10, 3),
            new Vector2(-10, 2.5f),
            new Vector2(-8, 3),
            new Vector2(-8, 2.5f),
            new Vector2(-6, 3),
            new Vector2(-6, 1.1f),
            new Vector2(-4, 3),
            new Vector2(-4, 2.5f),
            new Vector2(-2, 3),
            new Vector2(-2, 2.5f)
        };

        // Level 6, half-width 12, with sides and diagonal ends at y = -1.1. Slots 14–15 and 30–31,
        // which held the longer ticks down to -1 at levels 9 to 7, now reach -1.1 as the sides.
        shieldHUD6 = new Vector2[]{
            new Vector2(-12, 3),
            new Vector2(12, 3),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(12, -1.1f),
            new Vector2(0, 3),
            new Vector2(-12, -1.1f),
            new Vector2(0, 3),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(12, 3),
            new Vector2(12, -1.1f),
            new Vector2(10, 3),
            new Vector2(10, 2.5f),
            new Vector2(8, 3),
            new Vector2(8, 2.5f),
            new Vector2(6, 3),
            new Vector2(6, 1.1f),
            new Vector2(4, 3),
            new Vector2(4, 2.5f),
            new Vector2(2, 3),
            new Vector2(2, 2.5f),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(-12, 3),
            new Vector2(-12, -1.1f),
            new Vector2(-10, 3),
            new Vector2(-10, 2.5f),
            new Vector2(-8, 3),
            new Vector2(-8, 2.5f),
            new Vector2(-6, 3),
            new Vector2(-6, 1.1f),
            new Vector2(-4, 3),
            new Vector2(-4, 2.5f),
            new Vector2(-2, 3),
            new Vector2(-2, 2.5f)
        };

        // Level 5, half-width 10. Traced through: pairs 0–1 give the top from (-10,3) to (10,3),
        // pairs 6–9 the diagonals from (±10,-0.4) to (0,3), and slots 16–17 and 32–33 the sides
        // from y = 3 down to -0.4. From level 8 to 4 the bottom end of the sides rises by 0.7 per
        // level: -2.5, -1.8, -1.1, -0.4, 0.3.
        shieldHUD5 = new Vector2[]{
            new Vector2(-10, 3),
            new Vector2(10, 3),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(10, -0.4f),
            new Vector2(0, 3),
            new Vector2(-10, -0.4f),
            new Vector2(0, 3),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(10, 3),
            new Vector2(10, -0.4f),
            new Vector2(8, 3),
            new Vector2(8, 2.5f),
            new Vector2(6, 3),
            new Vector2(6, 1.1f),
            new Vector2(4, 3),
            new Vector2(4, 2.5f),
            new Vector2(2, 3),
            new Vector2(2, 2.5f),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(-10, 3),
            new Vector2(-10, -0.4f),
            new Vector2(-8, 3),
            new Vector2(-8, 2.5f),
            new Vector2(-6, 3),
            new Vector2(-6, 1.1f),
            new Vector2(-4, 3),
            new Vector2(-4, 2.5f),
            new Vector2(-2, 3),
            new Vector2(-2, 2.5f)
        };

        // Level 4, half-width 8, with side and diagonal ends at y = 0.3. The sides use slots 18–19
        // and 34–35, and slots 10–17 and 26–33 are all (0,0).
        shieldHUD4 = new Vector2[]{
            new Vector2(-8, 3),
            new Vector2(8, 3),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(8, 0.3f),
            new Vector2(0, 3),
            new Vector2(-8, 0.3f),
            new Vector2(0, 3),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(8, 3),
            new Vector2(8, 0.3f),
            new Vector2(6, 3),
            new Vector2(6, 1.1f),
            new Vector2(4, 3),
            new Vector2(4, 2.5f),
            new Vector2(2, 3),
            new Vector2(2, 2.5f),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(-8, 3),
            new Vector2(-8, 0.3f),
            new Vector2(-6, 3),
            new Vector2(-6, 1.1f),
            new Vector2(-4, 3),
            new Vector2(-4, 2.5f),
            new Vector2(-2, 3),
            new Vector2(-2, 2.5f)
        };

        // Level 3, half-width 6, with ends at y = 1. The ±6 slots (20–21 and 36–37) held the 1.1
        // ticks at higher levels and now end at 1 as the sides.
        shieldHUD3 = new Vector2[]{
            new Vector2(-6, 3),
            new Vector2(6, 3),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(6, 1),
            new Vector2(0, 3),
            new Vector2(-6, 1),
            new Vector2(0, 3),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(6, 3),
            new Vector2(6, 1),
            new Vector2(4, 3),
            new Vector2(4, 2.5f),
            new Vector2(2, 3),
            new Vector2(2, 2.5f),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(-6, 3),
            new Vector2(-6, 1),
            new Vector2(-4, 3),
            new Vector2(-4, 2.5f),
            new Vector2(-2, 3),
            new Vector2(-2, 2.5f)
        };

        // Level 2, half-width 4, with the same end height y = 1 as level 3, so the 0.7 step from
        // level 8 to 4 does not carry on here. The sides use slots 22–23 and 38–39, which leaves
        // only the ±2 ticks.
        shieldHUD2 = new Vector2[]{
            new Vector2(-4, 3),
            new Vector2(4, 3),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(4, 1),
            new Vector2(0, 3),
            new Vector2(-4, 1),
            new Vector2(0, 3),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(4, 3),
            new Vector2(4, 1),
            new Vector2(2, 3),
            new Vector2(2, 2.5f),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(-4, 3),
            new Vector2(-4, 1),
            new Vector2(-2, 3),
            new Vector2(-2, 2.5f)
        };

        // Level 1, half-width 2, with ends at y = 1.7. No ticks remain. Slots 24–25 and 40–41, the
        // innermost tick positions, form the sides, and every slot outside the top edge and
        // diagonals is (0,0).
        shieldHUD1 = new Vector2[]{
            new Vector2(-2, 3),
            new Vector2(2, 3),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(2, 1.7f),
            new Vector2(0, 3),
            new Vector2(-2, 1.7f),
            new Vector2(0, 3),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(2, 3),
            new Vector2(2, 1.7f),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(0, 0),
            new Vector2(-2, 3),
            new Vector2(-2, 1.7f)
        };

        // 18 points in the z = 0 plane. Taken in consecutive pairs they give nine strokes, each
        // with its ends on roughly opposite sides of the origin, e.g. (0,2.1) to (0,-2.1) and
        // (-1.5,-1.5) to (1.65,1.8). No coordinate is larger than 2.25 in size, so the shape fits
        // within a 4.5-unit square around the origin.
        enemyProjectileBig = new Vector3[]{
            new Vector3(0f ,2.1f ,0f),
            new Vector3(0f ,-2.1f ,0f),
            new Vector3(2.1f ,0f ,0f),
            new Vector3(-2.1f ,0f ,0f),
            new Vector3(-1.5f ,-1.5f ,0f),
            new Vector3(1.65f ,1.8f ,0f),
            new Vector3(1.5f ,-1.2f ,0f),
            new Vector3(-1.65f ,1.5f ,0f),
            new Vector3(-1.95f ,-0.75f ,0f),
            new Vector3(1.95f ,0.9f ,0f),
            new Vector3(-2.25f ,-0.9f ,0f),
            new Vector3(2.1f ,0.675f ,0f),
            new Vector3(0.75f ,-1.65f ,0f),
            new Vector3(-0.75f ,1.95f ,0f),
            new Vector3(-0.75f ,-1.8f ,0f),
            new Vector3(0.75f ,1.95f ,0f),
            new Vector3(-1.95f ,0.75f ,0f),
            new Vector3(1.95f ,-0.6f ,0f),
        };

        // 24 points on the +x side. Six distinct points lie on the plane x = 3.534 as a hexagon,
        // at (y,z) = (-4.807,±2.628), (0.009,±4.234) and (4.824,±2.628). The seventh,
        // (3.972,0.009,0), sits 0.438 further out in x at the centre of that hexagon. tieFighter
        // holds its own copy of slots 0 to 4 in order (24 + 24 + 10 + 20 + 66 = 144 points), so
        // edits here must be repeated in its first 24 entries.
        tiePoints[0] = new Vector3[]{
        new Vector3(3.534f,-4.807f,-2.628f),
        new Vector3(3.972f,0.009f,0f),
        new Vector3(3.972f,0.009f,0),
        new Vector3(3.534f,-4.807f,2.628f),
        new Vector3(3.534f,-4.807f,2.628f),
        new Vector3(3.534f,-4.807f,-2.628f),
        new Vector3(3.534f,0.009f,-4.234f),
        new Vector3(3.534f,4.824f,-2.628f),
        new Vector3(3.534f,4.824f,-2.628f),
        new Vector3(3.972f,0.009f,0f),
        new Vector3(3.972f,0.009f,0f),
        new Vector3(3.534f,0.009f,-4.234f),
        new Vector3(3.972f,0.009f,0f),
        new Vector3(3.534f,4.824f,2.628f),
        new Vector3(3.534f,4.824f,2.628f),
        new Vector3(3.534f,0.009f,4.234f),
        new Vector3(3.534f,0.009f,4.234f),
        new Vector3(3.972f,0.009f,0f),
        new Vector3(3.534f,0.009f,4.234f),
        new Vector3(3.534f,-4.807f,2.628f),
        new Vector3(3.534f,4.824f,-2.628f),
        new Vector3(3.534f,4.824f,2.628f),
        new Vector3(3.534f,-4.807f,-2.628f),
        new Vector3(3.534f,0.009f,-4.234f)
        };

        // The same vertices as slot 0 with x negated (-3.534 and -3.972) but listed in a different
        // order, so index i here is not the mirror of index i there. Its copy in tieFighter is
        // entries 24 to 47.
        tiePoints[1] = new Vector3[]{
        new Vector3(-3.534f,-4.807f,-2.628f),
        new Vector3(-3.534f,-4.807f,2.628f),
        new Vector3(-3.534f,-4.807f,2.628f),
        new Vector3(-3.972f,0.009f,0f),
        new Vector3(-3.972f,0.009f,0f),
        new Vector3(-3.534f,-4.807f,-2.628f),
        new Vector3(-3.534f,0.009f,-4.234f),
        new Vector3(-3.972f,0.009f,0f),
        new Vector3(-3.972f,0.009f,0f),
        new Vector3(-3.534f,4.824f,-2.628f),
        new Vector3(-3.534f,4.824f,-2.628f),
        new Vector3(-3.534f,0.009f,-4.234f),
        new Vector3(-3.972f,0.009f,0f),
        new Vector3(-3.534f,0.009f,4.234f),
        new Vector3(-3.534f,0.009f,4.234f),
        new Vector3(-3.534f,4.824f,2.628f),
        new Vector3(-3.534f,4.824f,2.628f),
        new Vector3(-3.972f,0.009f,0f),
        new Vector3(-3.534f,-4.807f,2.628f),
        new Vector3(-3.534f,0.009f,4.234f),
        new Vector3(-3.534f,4.824f,2.628f),
        new Vector3(-3.534f,4.824f,-2.628f),
        new Vector3(-3.534f,0.009f,-4.234f),
        new Vector3(-3.534f,-4.807f,-2.628f)
        };

        // 10 points spanning x 1.579 to 3.935, y -0.402 to 0.385 and z -0.516 to 0.271. It is a
        // box-like piece reaching from just outside the x = 1.562 faces of slot 4 to near the wing
        // centre at x = 3.972. Its copy in tieFighter is entries 48 to 57.
        tiePoints[2] = new Vector3[]{
        new Vector3(3.935f,-0.402f,-0.516f),
        new Vector3(1.579f,-0.402f,-0.516f),
        new Vector3(1.579f,0.385f,-0.516f),
        new Vector3(3.935f,0.385f,-0.516f),
        new Vector3(3.935f,-0.402f,0.271f),
        new Vector3(1.579f,-0.402f,0.271f),
        new Vector3(1.579f,0.385f,0.271f),
        new Vector3(1.579f,0.385f,-0.516f),
        new Vector3(3.935f,0.385f,0.271f),
        new Vector3(1.579f,0.385f,0.271f)
        };

        // 20 points spanning x -3.917 to -1.562, y -0.371 to 0.417 and z ±0.394. Its extents
        // differ slightly from slot 2 instead of mirroring it, and it has twice the point count.
        // Its copy in tieFighter is entries 58 to 77.
        tiePoints[3] = new Vector3[]{
        new Vector3(-1.562f,-0.371f,-0.394f),
        new Vector3(-3.917f,-0.371f,-0.394f),
        new Vector3(-3.917f,-0.371f,-0.394f),
        new Vector3(-3.917f,0.417f,-0.394f),
        new Vector3(-3.917f,0.417f,-0.394f),
        new Vector3(-1.562f,0.417f,-0.394f),
        new Vector3(-1.562f,-0.371f,0.394f),
        new Vector3(-3.917f,-0.371f,-0.394f),
        new Vector3(-1.562f,-0.371f,0.394f),
        new Vector3(-3.917f,-0.371f,0.394f),
        new Vector3(-3.917f,-0.371f,0.394f),
        new Vector3(-3.917f,0.417f,0.394f),
        new Vector3(-3.917f,0.417f,0.394f),
        new Vector3(-3.917f,0.417f,-0.394f),
        new Vector3(-1.562f,0.417f,0.394f),
        new Vector3(-3.917f,-0.371f,0.394f),
        new Vector3(-1.562f,0.417f,0.394f),
        new Vector3(-3.917f,0.417f,0.394f),
        new Vector3(-1.562f,0.417f,-0.394f),
        new Vector3(-3.917f,0.417f,0.394f)
        };

        // 66 points, the most of the five, within x ±1.562, y ±1.804 and z -1.51 to 1.34. Its
        // faces at x = ±1.562 are where the inner ends of the two bar pieces sit. Its copy in
        // tieFighter is entries 78 to 143.
        tiePoints[4] = new Vector3[]{
        new Vector3 ( 0,                   -1.804f, -0.085f ),
        new Vector3 ( 0,                   -0.902f, 1.34f),	
        new Vector3 ( 0,                   -0.902f, 1.34f),	
        new Vector3 ( -1.562f,     -0.451f, 0.627f ),
        new Vector3 ( -1.562f,     -0.451f, 0.627f ),
        new Vector3 ( -1.562f,      -0.902f, -0.085f ),
        new Vector3 ( -1.562f,      -0.902f, -0.085f ),
        new Vector3 ( 0,                    -1.804f, -0.085f),
        new Vector3 ( 1.562f,       -0.451f, 0.627f ),
        new Vector3 ( 0,                     -0.902f, 1.34f),	
        new Vector3 ( 0,                     -1.804f, -0.085f),
        new Vector3 ( 1.562f,       -0.902f, -0.085f ),
        new Vector3 ( 1.562f,       -0.902f, -0.085f ),
        new Vector3 ( 1.562f,       -0.451f, 0.627f ),
        new Vector3 ( -1.562f,      -0.451f, -0.797f ),
        new Vector3 ( -1.562f,     -0.902f, -0.085f ),
        new Vector3 ( -1.562f,     -0.451f, 0.627f ),
        new Vector3 ( -1.562f,     0.451f, -0.797f),
        new Vector3 ( -1.562f,     0.451f, -0.797f ),
        new Vector3 ( -1.562f,    -0.451f, -0.797f ),
        new Vector3 ( -1.562f,    -0.451f, 0.627f ),				
        new Vector3 ( -1.562f,     0.451f, 0.627f),					
        new Vector3 ( -1.562f,     0.451f, 0.627f),	
        new Vector3 ( -1.562f,     0.902f, -0.085f ),
        new Vector3 ( -1.562f,     0.902f, -0.085f ),
        new Vector3 ( -1.562f,     0.451f, -0.797f ),
        new Vector3 ( 1.562f,        0.451f, 0.627f ),
        new Vector3 ( 0,                     0.902f, 1.34f),					
        new Vector3 ( 0,                     0.902f, 1.34f),				
        new Vector3 ( 0,                     -0.902f, 1.34f),					
        new Vector3 ( 1.562f,        -0.451f, 0.627f ),
        new Vector3 ( 1.562f,        0.451f, 0.627f ),					
        new Vector3 ( 0,                     0.902f, 1.34f),				
        new Vector3 ( -1.562f,     0.451f, 0.627f ),
        new Vector3 ( 0,                     1.804f, -0.085f ),		
        new Vector3 ( 0,                     0.902f, 1.34f),				
        new Vector3 ( 1.562f,        0.451f, 0.627f ),
        new Vector3 ( 1.562f,        0.902f, -0.085f ),
        new Vector3 ( 1.562f,        0.902f, -0.085f ),
        new Vector3 ( 0,                     1.804f, -0.085f ),
        new Vector3 ( 0,                     1.804f, -0.085f ),			
        new Vector3 ( -1.562f,     0.902f, -0.085f ),
        new Vector3 ( 1.562f,        -0.902f, -0.085f ),
        new Vector3 ( 1.562f,        -0.451f, -0.797f ),
        new Vector3 ( 1.562f,        -0.451f, -0.797f ),
        new Vector3 ( 1.562f,        0.451f, 0.627f ),					
        new Vector3 ( 1.562f,        -0.451f, -0.797f ),
        new Vector3 ( 1.562f,        0.451f, -0.797f),					
        new Vector3 ( 1.562f,        0.451f, -0.797f ),
        new Vector3 ( 1.562f,        0.902f, -0.085f ),
        new Vector3 ( 1.562f,        0.451f, -0.797f ),
        new Vector3 ( 0,                    0.902f, -1.51f ),		
        new Vector3 ( 0,                    0.902f, -1.51f ),					
        new Vector3 ( 0,                     1.804f, -0.085f ),
        new Vector3 ( 0,                    0.902f, -1.51f ),				
        new Vector3 ( -1.562f,     0.451f, -0.797f ),
        new Vector3 ( 1.562f,        -0.451f, -0.797f ),
        new Vector3 ( 0,                     -0.902f, -1.51f ),	
        new Vector3 ( 0,                     -0.902f, -1.51f ),			
        new Vector3 ( 0,                     0.902f, -1.51f ),	
        new Vector3 ( 0,                     -0.902f, -1.51f ),			
        new Vector3 ( -1.562f,     -0.451f, -0.797f ),
        new Vector3 ( 0,                    -1.804f, -0.085f ),		
        new Vector3 ( 1.562f,        -0.451f, -0.797f ),
        new Vector3 ( 0,                    -1.804f, -0.085f ),		
        new Vector3 ( 0,                    -0.902f, -1.51f )
        };
        //TieFighter points merged of all the tie wings and ball and arms

        tieFighter = new Vector3[]{
        new Vector3(3.534f,-4.807f,-2.628f),
        new Vector3(3.972f,0.009f,0f),
        new Vector3(3.972f,0.009f,0),
        new Vector3(3.534f,-4.807f,2.628f),
        new Vector3(3.534f,-4.807f,2.628f),
        new Vector3(3.534f,-4.807f,-2.628f),
        new Vector3(3.534f,0.009f,-4.234f),
        new Vector3(3.534f,4.824f,-2.628f),
        new Vector3(3.534f,4.824f,-2.628f),
        new Vector3(3.972f,0.009f,0f),
        new Vector3(3.972f,0.009f,0f),
        new Vector3(3.534f,0.009f,-4.234f),
        new Vector3(3.972f,0.009f,0f),
        new Vector3(3.534f,4.824f,2.628f),
        new Vector3(3.534f,4.824f,2.628f),
        new Vector3(3.534f,0.009f,4.234f),
        new Vector3(3.534f,0.009f,4.234f),
        new Vector3(3.972f,0.009f,0f),
        new Vector3(3.534f,0.009f,4.234f),
        new Vector3(3.534f,-4.807f,2.628f),
        new Vector3(3.534f,4.824f,-2.628f),
        new Vector3(3.534f,4.824f,2.628f),
        new Vector3(3.534f,-4.807f,-2.628f),
        new Vector3(3.534f,0.009f,-4.234f),
        new Vector3(-3.534f,-4.807f,-2.628f),
        new Vector3(-3.534f,-4.807f,2.628f),
        new Vector3(-3.534f,-4.807f,2.628f),
        new Vector3(-3.972f,0.009f,0f),
        new Vector3(-3.972f,0.009f,0f),
        new Vector3(-3.534f,-4.807f,-2.628f),
        new Vector3(-3.534f,0.009f,-4.234f),
        new Vector3(-3.972f,0.009f,0f),
        new Vector3(-3.972f,0.009f,0f),
        new Vector3(-3.534f,4.824f,-2.628f),
        new Vector3(-3.534f,4.824f,-2.628f),
        new Vector3(-3.534f,0.009f,-4.234f),
        new Vector3(-3.972f,0.009f,0f),
        new Vector3(-3.534f,0.009f,4.234f),
        new Vector3(-3.534f,0.009f,4.234f),
        new Vector3(-3.534f,4.824f,2.628f),
        new Vector3(-3.534f,4.824f,2.628f),
        new Vector3(-3.972f,0.009f,0f),
        new Vector3(-3.534f,-4.807f,2.628f),
        new Vector3(-3.534f,0.009f,4.234f),
        new Vector3(-3.534f,4.824f,2.628f),
        new Vector3(-3.534f,4.824f,-2.628f),
        new Vector3(-3.534f,0.009f,-4.234f),
        new Vector3(-3.534f,-4.807f,-2.628f),
        new Vector3(3.935f,-0.402f,-0.516f),
        new Vector3(1.579f,-0.402f,-0.516f),
        new Vector3(1.579f,0.385f,-0.516f),
        new Vector3(3.935f,0.385f,-0.516f),
        new Vector3(3.935f,-0.402f,0.271f),
        new Vector3(1.579f,-0.402f,0.271f),
        new Vector3(1.579f,0.385f,0.271f),
        new Vector3(1.579f,0.385f,-0.516f),
        new Vector3(3.935f,0.385f,0.271f),
        new Vector3(1.579f,0.385f,0.271f),
        new Vector3(-1.562f,-0.371f,-0.394f),
        new Vector3(-3.917f,-0.371f,-0.394f),
        new Vector3(-3.917f,-0.371f,-0.394f),
        new Vector3(-3.917f,0.417f,-0.394f),
        new Vector3(-3.917f,0.417f,-0.394f),
        new Vector3(-1.562f,0.417f,-0.394f),
        new Vector3(-1.562f,-0.371f,0.394f),
        new Vector3(-3.917f,-0.371f,-0.394f),
        new Vector3(-1.562f,-0.371f,0.394f),
        new Vector3(-3.917f,-0.371f,0.394f),
        new Vector3(-3.917f,-0.371f,0.394f),
        new Vector3(-3.917f,0.417f,0.394f),
        new Vector3(-3.917f,0.417f,0.394f),
        new Vector3(-3.917f,0.417f,-0.394f),
        new Vector3(-1.562f,0.417f,0.394f),
        new Vector3(-3.917f,-0.371f,0.394f),
        new Vector3(-1.562f,0.417f,0.394f),
        new Vector3(-3.917f,0.417f,0.394f),
        new Vector3(-1.562f,0.417f,-0.394f),
        new Vector3(-3.917f,0.417f,0.394f),
        new Vector3 ( 0,                   -1.804f, -0.085f ),
        new Vector3 ( 0,                   -0.902f, 1.34f),	
        new Vector3 ( 0,                   -0.902f, 1.34f),	
        new Vector3 ( -1.562f,     -0.451f, 0.627f ),
        new Vector3 ( -1.562f,     -0.451f, 0.627f ),
        new Vector3 ( -1.562f,      -0.902f, -0.085f ),
        new Vector3 ( -1.562f,      -0.902f, -0.085f ),
        new Vector3 ( 0,                    -1.804f, -0.085f),
        new Vector3 ( 1.562f,       -0.451f, 0.627f ),
        new Vector3 ( 0,                     -0.902f, 1.34f),	
        new Vector3 ( 0,                     -1.804f, -0.085f),
        new Vector3 ( 1.562f,       -0.902f, -0.085f ),
        new Vector3 ( 1.562f,       -0.902f, -0.085f ),
        new Vector3 ( 1.562f,       -0.451f, 0.627f ),
        new Vector3 ( -1.562f,      -0.451f, -0.797f ),
        new Vector3 ( -1.562f,     -0.902f, -0.085f ),
        new Vector3 ( -1.562f,     -0.451f, 0.627f ),
        new Vector3 ( -1.562f,     0.451f, -0.797f),
        new Vector3 ( -1.562f,     0.451f, -0.797f ),
        new Vector3 ( -1.562f,    -0.451f, -0.797f ),
        new Vector3 ( -1.562f,    -0.451f, 0.627f ),				
        new Vector3 ( -1.562f,     0.451f, 0.627f),					
        new Vector3 ( -1.562f,     0.451f, 0.627f),	
        new Vector3 ( -1.562f,     0.902f, -0.085f ),
        new Vector3 ( -1.562f,     0.902f, -0.085f ),
        new Vector3 ( -1.562f,     0.451f, -0.797f ),
        new Vector3 ( 1.562f,        0.451f, 0.627f ),
        new Vector3 ( 0,                     0.902f, 1.34f),					
        new Vector3 ( 0,                     0.902f, 1.34f),				
        new Vector3 ( 0,                     -0.902f, 1.34f),					
        new Vector3 ( 1.562f,        -0.451f, 0.627f ),
        new Vector3 ( 1.562f,        0.451f, 0.627f ),					
        new Vector3 ( 0,                     0.902f, 1.34f),				
        new Vector3 ( -1.562f,     0.451f, 0.627f ),
        new Vector3 ( 0,                     1.804f, -0.085f ),		
        new Vector3 ( 0,                     0.902f, 1.34f),				
        new Vector3 ( 1.562f,        0.451f, 0.627f ),
        new Vector3 ( 1.562f,        0.902f, -0.085f ),
        new Vector3 ( 1.562f,        0.902f, -0.085f ),
        new Vector3 ( 0,                     1.804f, -0.085f ),
        new Vector3 ( 0,                     1.804f, -0.085f ),			
        new Vector3 ( -1.562f,     0.902f, -0.085f ),
        new Vector3 ( 1.562f,        -0.902f, -0.085f ),
        new Vector3 ( 1.562f,        -0.451f, -0.797f ),
        new Vector3 ( 1.562f,        -0.451f, -0.797f ),
        new Vector3 ( 1.562f,        0.451f, 0.627f ),					
        new Vector3 ( 1.562f,        -0.451f, -0.797f ),
        new Vector3 ( 1.562f,        0.451f, -0.797f),					
        new Vector3 ( 1.562f,        0.451f, -0.797f ),
        new Vector3 ( 1.562f,        0.902f, -0.085f ),
        new Vector3 ( 1.562f,        0.451f, -0.797f ),
        new Vector3 ( 0,                    0.902f, -1.51f ),		
        new Vector3 ( 0,                    0.902f, -1.51f ),					
        new Vector3 ( 0,                     1.804f, -0.085f ),
        new Vector3 ( 0,                    0.902f, -1.51f ),				
        new Vector3 ( -1.562f,     0.451f, -0.797f ),
        new Vector3 ( 1.562f,        -0.451f, -0.797f ),
        new Vector3 ( 0,                     -0.902f, -1.51f ),	
        new Vector3 ( 0,                     -0.902f, -1.51f ),			
        new Vector3 ( 0,                     0.902f, -1.51f ),	
        new Vector3 ( 0,                     -0.902f, -1.51f ),			
        new Vector3 ( -1.562f,     -0.451f, -0.797f ),
        new Vector3 ( 0,                    -1.804f, -0.085f ),		
        new Vector3 ( 1.562f,        -0.451f, -0.797f ),
        new Vector3 ( 0,                    -1.804f, -0.085f ),		
        new Vector3 ( 0,                    -0.902f, -1.51f )
        };

        // 16 points in the z = 0 plane that form two nested rectangles when read in pairs. The
        // first eight make an outer rectangle at x ±2.5 by y ±1, and the last eight an inner one
        // at x ±1.5 by y ±0.5.
        trenchVentPoints = new Vector3[]{
        new Vector3(-2.5f ,1f ,0),
        new Vector3(2.5f ,1f ,0),	
        new Vector3(2.5f ,1f ,0),	
        new Vector3(2.5f ,-1f ,0),
        new Vector3(2.5f ,-1f ,0),
        new Vector3(-2.5f ,-1f ,0),
        new Vector3(-2.5f ,-1f ,0),
        new Vector3(-2.5f ,1f ,0),					
        new Vector3(-1.5f ,0.5f ,0),					
        new Vector3(1.5f ,0.5f ,0),	
        new Vector3(1.5f ,0.5f ,0),						
        new Vector3(1.5f ,-0.5f ,0),					
        new Vector3(1.5f ,-0.5f ,0),						
        new Vector3(-1.5f ,-0.5f ,0),						
        new Vector3(-1.5f ,-0.5f ,0),						
        new Vector3(-1.5f ,0.5f ,0)
        };
        // 16 points for both trench sides. For each of x = 7 and x = -7, three pairs give a top
        // edge at y = 15 from z = 10 to -10, a vertical edge at z = -10 from y = 15 down to 0, and
        // a bottom edge at y = 0 over the same z range. Only the z = -10 end has a vertical edge.
        // The last two pairs are floor lines at x = ±3.5, y = 0, so one copy spans 20 units of z.
        trenchWallPoints = new Vector3[]{
        new Vector3(7f ,15f ,10f),
        new Vector3(7f ,15f ,-10f),
        new Vector3(7f ,15f ,-10f),
        new Vector3(7f ,0f ,-10f),
        new Vector3(7f ,0f ,10f),
        new Vector3(7f ,0f ,-10f),
        new Vector3(-7f ,15f ,10f),
        new Vector3(-7f ,15f ,-10f),	
        new Vector3(-7f ,15f ,-10f),				
        new Vector3(-7f ,0f ,-10f),
        new Vector3(-7f ,0f ,10f),
        new Vector3(-7f ,0f ,-10f),
        new Vector3(-3.5f ,0f ,10f),
        new Vector3(-3.5f ,0f ,-10f),				
        new Vector3(3.5f ,0f ,10f),		
        new Vector3(3.5f ,0f ,-10f)	
        };
        // 16 points in the y = 0 plane. The first eight pair into a 6 by 10 rectangle (x ±3, z
        // ±5), and the last eight into a 5 by 5 square (x and z ±2.5) centred inside it.
        trenchExhaustPoints = new Vector3[]{
        new Vector3(-3f ,0 ,-5f),
        new Vector3(-3f ,0 ,5f),					
        new Vector3(3f ,0 ,-5f),				
        new Vector3(3f ,0 ,5f),
        new Vector3(-3f ,0 ,-5f),					
        new Vector3(3f ,0 ,-5f),				
        new Vector3(-3f ,0 ,5f),				
        new Vector3(3f ,0 ,5f),
        new Vector3(-2.5f ,0 ,-2.5f),				
        new Vector3(2.5f ,0 ,-2.5f),				
        new Vector3(-2.5f ,0 ,2.5f),				
        new Vector3(2.5f ,0 ,2.5f),
        new Vector3(-2.5f ,0 ,-2.5f),				
        new Vector3(-2.5f ,0 ,2.5f),				
        new Vector3(2.5f ,0 ,-2.5f),				
        new Vector3(2.5f ,0 ,2.5f)
        };
        // 14 points in the z = 0 plane. Four pairs outline a shaft 2 wide from y = 8 to 11, and
        // three pairs a triangle with base (±2,8) and tip (0,6). The tip points toward lower y, 6
        // units above y = 0.
        trenchExhaustArrow = new Vector3[]{
        new Vector3(1f ,11f ,0),
        new Vector3(1f ,8f ,0),
        new Vector3(1f ,8f ,0),
        new Vector3(-1f ,8f ,0),				
        new Vector3(-1f ,8f ,0),
        new Vector3(-1f ,11f ,0),
        new Vector3(-1f ,11f ,0),		
        new Vector3(1f ,11f ,0),
        new Vector3(2f ,8f ,0),
        new Vector3(0 ,6f ,0),
        new Vector3(0 ,6f ,0),			
        new Vector3(-2f ,8f ,0),
        new Vector3(-2f ,8f ,0),
        new Vector3(2f ,8f ,0)
        };

        // Eight points in the z = 0 plane that pair into a 14 by 15 rectangle (x ±7, y 0 to 15).
        // These are the same x and y extents as the wall edges in trenchWallPoints.
        trenchEndCapPoints = new Vector3[]{
        new Vector3(-7f ,0f ,0f),
        new Vector3(7f ,0f ,0f),	
        new Vector3(-7f ,15f ,0f),
        new Vector3(7f ,15f ,0f),						
        new Vector3(-7f ,0f ,0f),
        new Vector3(-7f ,15f ,0f),						
        new Vector3(7f ,0f ,0f),						
        new Vector3(7f ,15f ,0f)
        };
    }
}
