/*
 * Builds an endless jungle track one tile per frame by taking inactive tiles from the pools held
 * by PathManager and laying them end to end along a grid walk. loadAssets must run first to find
 * PathManager and ScreenManager on dirLight and to size the name log. init then puts the walk back
 * at startPosition with heading 0. After that, Update calls pathAI each frame while the screen
 * phase is "EscapeTheJungle" and the player isn't paused. pathAI picks a tile type from a random
 * draw plus sequencing rules kept in lastPath and the first-run and straight-tree counters, and
 * asks pathChecker whether the target spot is free of active tiles. It then rotates, places and
 * decorates the tile and moves currentPosition and currentDirection on, until totalObjectCounter
 * reaches totalPathObjects.
 */
using UnityEngine; 
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class AIScript : MonoBehaviour
{
    /// <summary>
    /// Unity applies any values serialized in the scene or prefab after construction, so these
    /// defaults can be replaced. init sets the three limits again, so they are 3, 3 and 4 after
    /// every init whatever the Inspector holds.
    /// </summary>
    public AIScript()
    {
        firstRunLimit = 3;
        brokenPathLimit = 3;
        straightTreeLimit = 4;
        introPlayerFlag = true;
    }

    public virtual void Start(){}

    /// <summary>
    /// dirLight must carry PathManager and ScreenManager, because both are used every frame. This
    /// must run before init, which loops over the array made here and would fail on a null array.
    /// </summary>
    public virtual void loadAssets()
    {
        pathManagerScript = dirLight.GetComponent<PathManager>();
        screenManager = dirLight.GetComponent<ScreenManager>();
        // One slot per logged tile name. Its length, totalPathObjects, is also the cap that pathAI
        // checks, and that check keeps recordObjectName's writes in range.
        totalObjcetArray = new string[totalPathObjects];
    }

    /// <summary>
    /// Puts the walk back at startPosition with heading 0 and clears the sequencing counters, so
    /// the next pathAI calls lay the opening straight run again.
    /// </summary>
    public virtual void init()
    {
        currentPosition = startPosition;
        currentDirection = 0;
        pathType = 0;
        pathAccepted = false;
        noBrokenPathPass = 0;
        noBrokenTreePathPass = 0;
        nouphillPathPass = 0;
        nodownhillPathPass = 0;
        noLeftGorillaPathPass = 0;
        noLeftPathPass = 0;
        noRightGorillaPathPass = 0;
        noRightPathPass = 0;
        noRiverPathPass = 0;
        noStonePathPass = 0;
        noStraightPathPass = 0;
        noStraightTreePathPass = 0;
        firstRunFlag = 0;
        firstRunCounter = 0;
        firstRunLimit = 3;
        brokenPathFlag = 0;
        brokenPathCounter = 0;
        brokenPathLimit = 3;
        straightTreeFlag = 0;
        straightTreeCounter = 0;
        straightTreeLimit = 4;
        lastStraightTreeDir = 0;
        lastPath = 0;
        totalObjectCounter = 0;
        powerupFlag = 0;
        powerUpRow = 0;
        elavation = 5;
        powerUp_timer = 0;
        // Power-ups on straight tiles wait until powerUp_timer reaches this value. The timer
        // counts pathAI calls, not tiles placed.
        powerUp_timerLimit = 1500;
        startCinematicsFlag = false;
        // Clears the names logged in the previous run.
        for (int a = 0; a < totalObjcetArray.Length; a++)
        {
            totalObjcetArray[a] = string.Empty;
        }
    }

    /// <summary>
    /// Runs one pathAI attempt per frame, so the track grows by at most one tile per frame.
    /// playerScript must be assigned, since its pauseFlag is read on every frame.
    /// </summary>
    public virtual void Update()
    {
        if (screenManager.screenPhase == "EscapeTheJungle" && !playerScript.pauseFlag)
        {
            pathAI();
        }
    }

    /// <summary>
    /// Makes one placement attempt per call. The type comes from a random draw that rules then
    /// override: the opening calls force straight; any tile other than straight or straight tree is
    /// followed by a straight; straight trees repeat in a run; and after the opening run a straight
    /// is followed by a non-straight type. Each branch scans its pool for an inactive tile. The
    /// spot checked doesn't depend on which tile is tried, so if the spot is taken nothing is
    /// placed, and the same rules run again on the next frame.
    /// </summary>
    public virtual void pathAI()
    {
        // Runs before the cap check, so it is called on every active frame, even after generation
        // has stopped.
        pathManagerScript.pathObjectReseter();
        // Random.Range with int arguments excludes the upper bound, so with noOfPathTypes 11 this
        // draws 0 to 11. A value above 11 matches no branch and places nothing.
        pathType = Random.Range(0, noOfPathTypes + 1);
        powerUp_timer++;
        int placed = 0;

        // The opening run counts calls, including failed ones. With firstRunLimit 3, calls 1 to 3
        // are forced straight and call 4 raises the flag. On that same call lastPath is still 0,
        // so the rule below redraws the type among the non-straight ones.
        if (firstRunFlag == 0)
        {
            pathType = 0;
            firstRunCounter++;
            if (firstRunCounter > firstRunLimit)
            {
                firstRunFlag = 1;
                introPlayerFlag = true;
                startCinematicsFlag = true;
            }
        }

        // Only init lowers totalObjectCounter in this class, so once the cap is reached no more
        // tiles are placed until init runs.
        if (totalObjectCounter < totalPathObjects)
        {
            // A failed placement leaves lastPath unchanged, so the forced straight is retried
            // until it lands. This means turns, obstacles, rivers and hills are always separated
            // by a plain straight tile.
            if (lastPath != 0 && lastPath != 6) pathType = 0;
            // With straightTreeLimit 4, the following calls raise the counter to 1, 2, 3 and 4 and
            // keep type 6. At 5 the type becomes straight and the counter returns to 0, so a run
            // is at most five tree tiles. The counter rises per call, so a failed attempt still
            // uses up a step.
            if (lastPath == 6)
            {
                straightTreeCounter++;
                if (straightTreeCounter > straightTreeLimit)
                {
                    pathType = 0;
                    straightTreeCounter = 0;
                }
                else
                {
                    pathType = 6;
                }
            }
            // The redraw starts at 1, so after the opening run a straight is never followed
            // directly by another straight.
            if (lastPath == 0 && firstRunFlag == 1) pathType = Random.Range(1, noOfPathTypes + 1);

            // straight path
            if (pathType == 0)
            {
                // Takes the first inactive pooled straight tile whose spot check passes. The check
                // looks two tileGaps ahead of the last tile's position.
                for (int i = 0; i < pathManagerScript.straightPathObjectCount; i++)
                {
                    GameObject tile = pathManagerScript.straightPathObject[i];
                    if (!tile.activeSelf && placed == 0)
                    {
                        if (pathChecker(aheadPosition()))
                        {
                            // Decorations come only after the opening run. A 0-to-2 draw adds a
                            // coin row on a random lane for 1, and a power-up for 2 only once
                            // powerUp_timer has reached powerUp_timerLimit. The other branches use
                            // rollCoinRow's even odds instead.
                            if (firstRunFlag == 1)
                            {
                                powerupFlag = Random.Range(0, 3);
                                if (powerupFlag == 1)
                                {
                                    powerUpRow = Random.Range(0, 3);
                                    activateCoinRow(tile);
                                }
                                if (powerupFlag == 2 && powerUp_timer >= powerUp_timerLimit)
                                {
                                    activatePowerUp(tile);
                                }
                            }
                            // advanceTile must run first: it rotates the tile for the heading and
                            // moves currentPosition one step, and the tile is then set at the new
                            // currentPosition.
                            advanceTile(tile);
                            recordObjectName(tile.name);
                            tile.transform.position = currentPosition;
                            tile.SetActive(true);
                            placed = 1;
                            markAllPathPasses();
                            lastPath = pathType;
                            break;
                        }
                    }
                }
            }

            // left turn
            if (pathType == 1)
            {
                for (int i = 0; i < pathManagerScript.leftPathObjectCount; i++)
                {
                    GameObject tile = pathManagerScript.leftPathObject[i];
                    if (!tile.activeSelf && placed == 0)
                    {
                        // The spot checked is one step ahead and one step to the left, which is
                        // where the first tile after the turn will go.
                        if (pathChecker(leftTurnPosition()))
                        {
                            rollCoinRow(tile);
                            // advanceTile uses the old heading, so the turn tile sits one step
                            // straight ahead, rotated for the heading before the turn.
                            advanceTile(tile);
                            // Turning left is (d + 3) mod 4. For example, heading 0 (+z) becomes 3
                            // (-x).
                            if (currentDirection == 0) currentDirection = 3;
                            else if (currentDirection == 1) currentDirection = 0;
                            else if (currentDirection == 2) currentDirection = 1;
                            else if (currentDirection == 3) currentDirection = 2;
                            recordObjectName(tile.name);
                            tile.transform.position = currentPosition;
                            tile.SetActive(true);
                            placed = 1;
                            markAllPathPasses();
                            lastPath = pathType;
                            break;
                        }
                    }
                }
            }

            // right turn
            if (pathType == 2)
            {
                for (int i = 0; i < pathManagerScript.rightPathObjectCount; i++)
                {
                    GameObject tile = pathManagerScript.rightPathObject[i];
                    if (!tile.activeSelf && placed == 0)
                    {
                        // The spot checked is one step ahead and one step to the right of the
                        // current heading.
                        if (pathChecker(rightTurnPosition()))
                        {
                            rollCoinRow(tile);
                            advanceTile(tile);
                            // Turning right is (d + 1) mod 4. For example, heading 0 (+z) becomes
                            // 1 (+x), and heading 3 wraps to 0.
                            if (currentDirection == 0) currentDirection = 1;
                            else if (currentDirection == 1) currentDirection = 2;
                            else if (currentDirection == 2) currentDirection = 3;
                            else if (currentDirection == 3) currentDirection = 0;
                            recordObjectName(tile.name);
                            tile.transform.position = currentPosition;
                            tile.SetActive(true);
                            placed = 1;
                            markAllPathPasses();
                            lastPath = pathType;
                            break;
                        }
                    }
                }
            }

            // broken tree
            if (pathType == 3)
            {
                for (int i = 0; i < pathManagerScript.brokenTreePathObjectCount; i++)
                {
                    GameObject tile = pathManagerScript.brokenTreePathObject[i];
                    if (!tile.activeSelf)
                    {
                        // An even draw, made for each inactive tile scanned, decides whether the
                        // tile is turned 180 degrees about Y before advanceTile adds the heading's
                        // turn.
                        int flip = Random.Range(0, 2);
                        if (placed == 0)
                        {
                            if (pathChecker(aheadPosition()))
                            {
                                rollCoinRow(tile);
                                if (flip == 1) tile.transform.Rotate(0, 180, 0);
                                advanceTile(tile);
                                recordObjectName(tile.name);
                                tile.transform.position = currentPosition;
                                tile.SetActive(true);
                                placed = 1;
                                markAllPathPasses();
                                lastPath = pathType;
                                break;
                            }
                        }
                    }
                }
            }

            // stone
            if (pathType == 4)
            {
                // Uses the same flip and placement steps as the broken-tree branch, with the stone
                // pool.
                for (int i = 0; i < pathManagerScript.stonePathObjectCount; i++)
                {
                    GameObject tile = pathManagerScript.stonePathObject[i];
                    if (!tile.activeSelf)
                    {
                        int flip = Random.Range(0, 2);
                        if (placed == 0)
                        {
                            if (pathChecker(aheadPosition()))
                            {
                                rollCoinRow(tile);
                                if (flip == 1) tile.transform.Rotate(0, 180, 0);
                                advanceTile(tile);
                                recordObjectName(tile.name);
                                tile.transform.position = currentPosition;
                                tile.SetActive(true);
                                placed = 1;
                                markAllPathPasses();
                                lastPath = pathType;
                                break;
                            }
                        }
                    }
                }
            }

            // broken path
            if (pathType == 5)
            {
                // Uses the same flip and placement steps as the broken-tree branch, with the
                // broken-path pool.
                for (int i = 0; i < pathManagerScript.brokenPathObjectCount; i++)
                {
                    GameObject tile = pathManagerScript.brokenPathObject[i];
                    if (!tile.activeSelf)
                    {
                        int flip = Random.Range(0, 2);
                        if (placed == 0)
                        {
                            if (pathChecker(aheadPosition()))
                            {
                                rollCoinRow(tile);
                                if (flip == 1) tile.transform.Rotate(0, 180, 0);
                                advanceTile(tile);
                                recordObjectName(tile.name);
                                tile.transform.position = currentPosition;
                                tile.SetActive(true);
                                placed = 1;
                                markAllPathPasses();
                                lastPath = pathType;
                                break;
                            }
                        }
                    }
                }
            }

            // straight tree, alternating sides
            if (pathType == 6)
            {
                for (int i = 0; i < pathManagerScript.straightTreePathObjectCount; i++)
                {
                    GameObject tile = pathManagerScript.straightTreePathObject[i];
                    if (!tile.activeSelf)
                    {
                        int flip;
                        // The first tile of a run (counter 0) picks its side at random, and later
                        // tiles alternate from lastStraightTreeDir. A run that starts with 1 goes
                        // 1, 0, 1, 0, 1 over five tiles.
                        if (straightTreeCounter == 0)
                        {
                            flip = Random.Range(0, 2);
                            lastStraightTreeDir = flip;
                        }
                        else if (lastStraightTreeDir == 0)
                        {
                            flip = 1;
                            lastStraightTreeDir = 1;
                        }
                        else
                        {
                            flip = 0;
                            lastStraightTreeDir = 0;
                        }
                        if (placed == 0)
                        {
                            if (pathChecker(aheadPosition()))
                            {
                                rollCoinRow(tile);
                                if (flip == 1) tile.transform.Rotate(0, 180, 0);
                                advanceTile(tile);
                                recordObjectName(tile.name);
                                tile.transform.position = currentPosition;
                                tile.SetActive(true);
                                placed = 1;
                                markAllPathPasses();
                                lastPath = pathType;
                                break;
                            }
                        }
                    }
                }
            }

            // gorilla on the left
            if (pathType == 7)
            {
                for (int i = 0; i < pathManagerScript.leftGorillaPathObjectCount; i++)
                {
                    GameObject tile = pathManagerScript.leftGorillaPathObject[i];
                    if (!tile.activeSelf && placed == 0)
                    {
                        if (pathChecker(aheadPosition()))
                        {
                            rollCoinRow(tile);
                            advanceTile(tile);
                            recordObjectName(tile.name);
                            tile.transform.position = currentPosition;
                            tile.SetActive(true);
                            // Runs after SetActive on the placed tile. The howl child is put at
                            // local x +0.18 here, and the right-gorilla branch passes -0.18.
                            setupGorillaHowl(tile, 0.18f);
                            placed = 1;
                            markAllPathPasses();
                            lastPath = pathType;
                            break;
                        }
                    }
                }
            }

            // gorilla on the right
            if (pathType == 8)
            {
                for (int i = 0; i < pathManagerScript.rightGorillaPathObjectCount; i++)
                {
                    GameObject tile = pathManagerScript.rightGorillaPathObject[i];
                    if (!tile.activeSelf && placed == 0)
                    {
                        if (pathChecker(aheadPosition()))
                        {
                            rollCoinRow(tile);
                            advanceTile(tile);
                            recordObjectName(tile.name);
                            tile.transform.position = currentPosition;
                            tile.SetActive(true);
                            setupGorillaHowl(tile, -0.18f);
                            placed = 1;
                            markAllPathPasses();
                            lastPath = pathType;
                            break;
                        }
                    }
                }
            }

            // river
            if (pathType == 9)
            {
                for (int i = 0; i < pathManagerScript.riverPathObjectCount; i++)
                {
                    GameObject tile = pathManagerScript.riverPathObject[i];
                    if (!tile.activeSelf && placed == 0)
                    {
                        if (pathChecker(aheadPosition()))
                        {
                            // River tiles get no coin row and no flip.
                            advanceTile(tile);
                            recordObjectName(tile.name);
                            tile.transform.position = currentPosition;
                            tile.SetActive(true);
                            placed = 1;
                            markAllPathPasses();
                            lastPath = pathType;
                            break;
                        }
                    }
                }
            }

            // uphill
            if (pathType == 10)
            {
                for (int i = 0; i < pathManagerScript.uphillPathObjectCount; i++)
                {
                    GameObject tile = pathManagerScript.uphillPathObject[i];
                    if (!tile.activeSelf && placed == 0)
                    {
                        if (pathChecker(aheadPosition()))
                        {
                            advanceTile(tile);
                            recordObjectName(tile.name);
                            tile.transform.position = currentPosition;
                            // The slope tile sits 0.55 below track height. currentPosition.y then
                            // rises by elavation, so later tiles are laid on the higher level.
                            // From y 0 with elavation 5, the uphill tile is at -0.55 and the next
                            // tile at 5.
                            Vector3 lowered = tile.transform.position;
                            lowered.y = lowered.y - 0.55f;
                            tile.transform.position = lowered;
                            tile.SetActive(true);
                            placed = 1;
                            markAllPathPasses();
                            lastPath = pathType;
                            currentPosition.y = currentPosition.y + elavation;
                            break;
                        }
                    }
                }
            }

            // downhill
            if (pathType == 11)
            {
                for (int i = 0; i < pathManagerScript.downhillPathObjectCount; i++)
                {
                    GameObject tile = pathManagerScript.downhillPathObject[i];
                    if (!tile.activeSelf && placed == 0)
                    {
                        if (pathChecker(aheadPosition()))
                        {
                            advanceTile(tile);
                            // The height drops before placing, so the slope tile sits at the lower
                            // level, as with uphill. From y 5 the track goes to 0 and this tile to
                            // -0.55.
                            currentPosition.y = currentPosition.y - elavation;
                            recordObjectName(tile.name);
                            tile.transform.position = currentPosition;
                            Vector3 lowered = tile.transform.position;
                            lowered.y = lowered.y - 0.55f;
                            tile.transform.position = lowered;
                            tile.SetActive(true);
                            placed = 1;
                            markAllPathPasses();
                            lastPath = pathType;
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the spot two tileGaps along the heading, where 0 is +z, 1 is +x, 2 is -z and 3 is
    /// -x. Any other heading returns currentPosition unchanged. From (0,0,10) with heading 1 and
    /// tileGaps 10, it gives (20,0,10).
    /// </summary>
    private Vector3 aheadPosition()
    {
        Vector3 checkPosition = currentPosition;
        if (currentDirection == 0) checkPosition.z = checkPosition.z + tileGaps * 2;
        else if (currentDirection == 1) checkPosition.x = checkPosition.x + tileGaps * 2;
        else if (currentDirection == 2) checkPosition.z = checkPosition.z - tileGaps * 2;
        else if (currentDirection == 3) checkPosition.x = checkPosition.x - tileGaps * 2;
        return checkPosition;
    }

    /// <summary>
    /// Returns one step forward plus one step to the left. From the origin with heading 0 and
    /// tileGaps 10, it gives (-10,0,10): the turn tile goes to (0,0,10) and the next tile, now
    /// heading -x, goes here.
    /// </summary>
    private Vector3 leftTurnPosition()
    {
        Vector3 checkPosition = currentPosition;
        if (currentDirection == 0)
        {
            checkPosition.z = checkPosition.z + tileGaps;
            checkPosition.x = checkPosition.x - tileGaps;
        }
        else if (currentDirection == 1)
        {
            checkPosition.x = checkPosition.x + tileGaps;
            checkPosition.z = checkPosition.z + tileGaps;
        }
        else if (currentDirection == 2)
        {
            checkPosition.z = checkPosition.z - tileGaps;
            checkPosition.x = checkPosition.x + tileGaps;
        }
        else if (currentDirection == 3)
        {
            checkPosition.x = checkPosition.x - tileGaps;
            checkPosition.z = checkPosition.z - tileGaps;
        }
        return checkPosition;
    }

    /// <summary>
    /// Mirrors leftTurnPosition. From the origin with heading 0 and tileGaps 10, it gives
    /// (10,0,10), where the first tile heading +x will go.
    /// </summary>
    private Vector3 rightTurnPosition()
    {
        Vector3 checkPosition = currentPosition;
        if (currentDirection == 0)
        {
            checkPosition.z = checkPosition.z + tileGaps;
            checkPosition.x = checkPosition.x + tileGaps;
        }
        else if (currentDirection == 1)
        {
            checkPosition.x = checkPosition.x + tileGaps;
            checkPosition.z = checkPosition.z - tileGaps;
        }
        else if (currentDirection == 2)
        {
            checkPosition.z = checkPosition.z - tileGaps;
            checkPosition.x = checkPosition.x - tileGaps;
        }
        else if (currentDirection == 3)
        {
            checkPosition.x = checkPosition.x - tileGaps;
            checkPosition.z = checkPosition.z + tileGaps;
        }
        return checkPosition;
    }

    /// <summary>
    /// Even odds of a coin row. When it fires, powerUpRow picks lane 0, 1 or 2 for activateCoinRow.
    /// </summary>
    private void rollCoinRow(GameObject tile)
    {
        powerupFlag = Random.Range(0, 2);
        if (powerupFlag == 1)
        {
            powerUpRow = Random.Range(0, 3);
            activateCoinRow(tile);
        }
    }

    /// <summary>
    /// Iterating a Transform yields only its direct children. The one named left, middle or right
    /// for lanes 0, 1 or 2 is shown, and a tile without that child gets no coins.
    /// </summary>
    private void activateCoinRow(GameObject tile)
    {
        foreach (Transform child in tile.transform)
        {
            if (child.name == "left" && powerUpRow == 0) child.gameObject.SetActive(true);
            if (child.name == "middle" && powerUpRow == 1) child.gameObject.SetActive(true);
            if (child.name == "right" && powerUpRow == 2) child.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Shows each direct child named power_up and restarts powerUp_timer, so the next power-up
    /// waits another powerUp_timerLimit calls. If the tile has no such child, the timer keeps
    /// running.
    /// </summary>
    private void activatePowerUp(GameObject tile)
    {
        foreach (Transform child in tile.transform)
        {
            if (child.name == "power_up")
            {
                child.gameObject.SetActive(true);
                powerUp_timer = 0;
            }
        }
    }

    /// <summary>
    /// Rotate adds to the tile's current rotation: heading × 90 degrees about Y. It then moves
    /// currentPosition one tileGaps step along the heading. Heading 0 adds no turn and steps +z.
    /// </summary>
    private void advanceTile(GameObject tile)
    {
        if (currentDirection == 0)
        {
            currentPosition.z = currentPosition.z + tileGaps;
        }
        else if (currentDirection == 1)
        {
            tile.transform.Rotate(0, 90, 0);
            currentPosition.x = currentPosition.x + tileGaps;
        }
        else if (currentDirection == 2)
        {
            tile.transform.Rotate(0, 180, 0);
            currentPosition.z = currentPosition.z - tileGaps;
        }
        else if (currentDirection == 3)
        {
            tile.transform.Rotate(0, 270, 0);
            currentPosition.x = currentPosition.x - tileGaps;
        }
    }

    /// <summary>
    /// Appends the name unless it equals the last one logged, so the counter counts changes of name
    /// rather than placements: tiles named A, A, B log two entries. It is called only while the
    /// counter is below the array length and adds at most one, so the index stays in range.
    /// </summary>
    private void recordObjectName(string objectName)
    {
        if (totalObjectCounter > 0)
        {
            if (totalObjcetArray[totalObjectCounter - 1] != objectName)
            {
                totalObjcetArray[totalObjectCounter] = objectName;
                totalObjectCounter++;
            }
        }
        else
        {
            totalObjcetArray[totalObjectCounter] = objectName;
            totalObjectCounter++;
        }
    }

    /// <summary>
    /// Finds the direct child named Gorilla_Howl, hides it, resets its local pose to (howlOffsetX,
    /// 2.5, -0.5) with no rotation, and zeroes Ymover. That child must carry a GorillaScript, or
    /// the string GetComponent yields null and the Ymover write throws. The last script found stays
    /// in gorillaScript.
    /// </summary>
    private void setupGorillaHowl(GameObject tile, float howlOffsetX)
    {
        foreach (Transform child in tile.transform)
        {
            if (child.name == "Gorilla_Howl")
            {
                child.gameObject.SetActive(false);
                child.gameObject.transform.localPosition = new Vector3(howlOffsetX, 2.5f, -0.5f);
                child.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                gorillaScript = (GorillaScript)child.gameObject.GetComponent("GorillaScript");
                gorillaScript.Ymover = 0;
            }
        }
    }

    /// <summary>
    /// Sets all twelve pass counters to 1 after each placement. The next pathChecker call writes
    /// each of them again before any is read.
    /// </summary>
    private void markAllPathPasses()
    {
        noStraightPathPass = 1;
        noBrokenPathPass = 1;
        noLeftPathPass = 1;
        noRightPathPass = 1;
        noBrokenTreePathPass = 1;
        noStraightTreePathPass = 1;
        noStonePathPass = 1;
        noLeftGorillaPathPass = 1;
        noRightGorillaPathPass = 1;
        noRiverPathPass = 1;
        nouphillPathPass = 1;
        nodownhillPathPass = 1;
    }

    /// <summary>
    /// Returns 1 when an active tile in the first count entries sits at newPos, and 0 when no tile
    /// matches or only inactive ones do, or the set is empty (count 0). Unity's Vector3 == compares
    /// within a small tolerance, so positions built from the same tileGaps steps match even with
    /// float rounding.
    /// </summary>
    private int checkTileSet(IList<GameObject> tiles, int count, Vector3 newPos, int pass)
    {
        if (count == 0) pass = 0;
        for (int i = 0; i < count; i++)
        {
            // Only the first count entries are read, so count must not exceed the list's length.
            if (tiles[i].transform.position == newPos)
            {
                if (!tiles[i].activeSelf)
                {
                    pass = 0;
                }
                else
                {
                    pass = 1;
                    break;
                }
            }
            else if (i == count - 1)
            {
                pass = 0;
            }
        }
        return pass;
    }

    /// <summary>
    /// Returns true only when each tile set checked here reports 0 for newPos, meaning no active
    /// tile of that kind sits on the spot. Each counter is stored back into its field.
    /// </summary>
    public virtual bool pathChecker(Vector3 newPos)
    {
        noStraightPathPass = checkTileSet(pathManagerScript.straightPathObject, pathManagerScript.straightPathObjectCount, newPos, noStraightPathPass);
        noLeftPathPass = checkTileSet(pathManagerScript.leftPathObject, pathManagerScript.leftPathObjectCount, newPos, noLeftPathPass);
        noRightPathPass = checkTileSet(pathManagerScript.rightPathObject, pathManagerScript.rightPathObjectCount, newPos, noRightPathPass);
        noBrokenTreePathPass = checkTileSet(pathManagerScript.brokenTreePathObject, pathManagerScript.brokenTreePathObjectCount, newPos, noBrokenTreePathPass);
        noStonePathPass = checkTileSet(pathManagerScript.stonePathObject, pathManagerScript.stonePathObjectCount, newPos, noStonePathPass);
        noBrokenPathPass = checkTileSet(pathManagerScript.brokenPathObject, pathManagerScript.brokenPathObjectCount, newPos, noBrokenPathPass);
        noStraightTreePathPass = checkTileSet(pathManagerScript.straightTreePathObject, pathManagerScript.straightTreePathObjectCount, newPos, noStraightTreePathPass);
        noLeftGorillaPathPass = checkTileSet(pathManagerScript.leftGorillaPathObject, pathManagerScript.leftGorillaPathObjectCount, newPos, noLeftGorillaPathPass);
        noRightGorillaPathPass = checkTileSet(pathManagerScript.rightGorillaPathObject, pathManagerScript.rightGorillaPathObjectCount, newPos, noRightGorillaPathPass);
        noRiverPathPass = checkTileSet(pathManagerScript.riverPathObject, pathManagerScript.riverPathObjectCount, newPos, noRiverPathPass);
        nouphillPathPass = checkTileSet(pathManagerScript.uphillPathObject, pathManagerScript.uphillPathObjectCount, newPos, nouphillPathPass);

        // Checks the downhill pool inline with the same rule as checkTileSet: the result is 1 only
        // when an active downhill tile stands at newPos.
        if (pathManagerScript.downhillPathObjectCount == 0) nodownhillPathPass = 0;
        for (int l = 0; l < pathManagerScript.downhillPathObjectCount; l++)
        {
            if (pathManagerScript.downhillPathObject[l].transform.position == newPos)
            {
                if (!pathManagerScript.downhillPathObject[l].activeSelf)
                {
                    nodownhillPathPass = 0;
                }
                else
                {
                    nodownhillPathPass = 1;
                    break;
                }
            }
            else if (l == pathManagerScript.downhillPathObjectCount - 1)
            {
                nodownhillPathPass = 0;
            }
        }
        // Positions compare on all three axes, so hill tiles lowered by 0.55 only match a spot
        // whose y is also 0.55 lower.
        return noStraightPathPass == 0 && noLeftPathPass == 0 && noRightPathPass == 0 && noStonePathPass == 0 && noBrokenTreePathPass == 0 && noStraightTreePathPass == 0 && noBrokenPathPass == 0 && noLeftGorillaPathPass == 0 && noRightGorillaPathPass == 0 && noRiverPathPass == 0 && nouphillPathPass == 0 && nodownhillPathPass == 0;
    }

    public virtual void Main(){}

    /// <summary>
    /// init starts the walk here. The first tile lands one tileGaps step past it along +z.
    /// </summary>
    public Vector3 startPosition;
    /// <summary>
    /// The last tile's position before any hill drop. Each placement moves it one tileGaps step,
    /// and hills change its y.
    /// </summary>
    public Vector3 currentPosition;
    /// <summary>
    /// Heading from 0 to 3 (+z, +x, -z, -x). A left turn subtracts one and a right turn adds one,
    /// wrapping.
    /// </summary>
    public int currentDirection;
    public GameObject dirLight;
    public int pathType;
    public PathManager pathManagerScript;
    /// <summary>
    /// Size of the name log and the cap on logged names.
    /// </summary>
    public int totalPathObjects;
    /// <summary>
    /// Highest type index drawn. Branches exist for types 0 to 11.
    /// </summary>
    public int noOfPathTypes;
    /// <summary>
    /// Grid step between tile positions along x or z.
    /// </summary>
    public float tileGaps;
    public bool pathAccepted;
    public int noStraightPathPass;
    public int noBrokenPathPass;
    public int noLeftPathPass;
    public int noRightPathPass;
    public int noLeftGorillaPathPass;
    public int noRightGorillaPathPass;
    public int noBrokenTreePathPass;
    public int noStraightTreePathPass;
    public int noStonePathPass;
    public int noRiverPathPass;
    public int nouphillPathPass;
    public int nodownhillPathPass;
    /// <summary>
    /// 0 during the opening straight run, 1 after it.
    /// </summary>
    public int firstRunFlag;
    public int firstRunCounter;
    public int firstRunLimit;
    public int brokenPathFlag;
    public int brokenPathCounter;
    public int brokenPathLimit;
    public int straightTreeFlag;
    /// <summary>
    /// Counts calls since a straight-tree run began, and 0 marks a run's first tile.
    /// </summary>
    public int straightTreeCounter;
    public int straightTreeLimit;
    /// <summary>
    /// Side of the last straight-tree tile, where 1 means turned 180 degrees.
    /// </summary>
    public int lastStraightTreeDir;
    /// <summary>
    /// Type of the last tile actually placed. Failed attempts leave it unchanged.
    /// </summary>
    public int lastPath;
    public string[] totalObjcetArray;
    /// <summary>
    /// Number of entries used in totalObjcetArray.
    /// </summary>
    public int totalObjectCounter;
    public GameObject powerUp;
    public GorillaScript gorillaScript;
    public int powerupFlag;
    public int powerUpRow;
    /// <summary>
    /// Height change that one uphill or downhill tile applies to the tiles after it.
    /// </summary>
    public float elavation;
    /// <summary>
    /// pathAI calls since the last power-up was shown.
    /// </summary>
    public int powerUp_timer;
    public int powerUp_timerLimit;
    public bool introPlayerFlag;
    /// <summary>
    /// Set true when the opening run ends, and cleared by init.
    /// </summary>
    public bool startCinematicsFlag;
    public PlayerScript playerScript;
    public ScreenManager screenManager;
}
