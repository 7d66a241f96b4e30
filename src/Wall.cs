/*
 * Spawner for wall obstacles. LoadWalls builds a pool of 16 walls from Resources, one for each leg
 * and arm pair of four animation IDs: the chosen hero's ID plus 13, 14 and 15. Each wall sits
 * inside a baseWall holder driven by MoveWall. While the spawner is enabled, MoveWalls activates a
 * random inactive wall, opens and closes the gate with waits in between, and speeds up over time.
 * During the tutorial it slows walls and opens panels. Disabling the spawner hides every wall.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Wall : MonoBehaviour
{
    #region Fields

    public List<GameObject> walls;
    public GameObject baseWall;
    public float spawnSpeed;
    public Transform wallWaypoint;
    int[] animationIDs;
    public Animator gateAnimator;
    public float wallSpeedIncrease = 0.1f;
    public float maxWallSpeed = 3;
 
    public int countToIncreaseSpeed;
    /// <summary>
    /// Walls spawned since the last increase in wall speed.
    /// </summary>
    int wallCountToSpeed;

    public int countToIncreaseSpawn;
    /// <summary>
    /// Walls spawned since the spawn waits were last shortened.
    /// </summary>
    int wallCountToSpawn;
    public float spawnSpeedIncrease;
    /// <summary>
    /// Lower bound for the wait multiplier in MoveWalls, despite its name.
    /// </summary>
    public float maxSpawnSpeedIncrease = 0.3f;

    public TutorialManager tutorialManager;

    #endregion
    
    #region Unity Functions
    /// <summary>
    /// Deactivating the object stops MoveWalls. OnEnable starts it again with the multiplier reset
    /// to 1.
    /// </summary>
    void OnDisable() {
        for (int i = 0; i < walls.Count; i++)
        {
            walls[i].SetActive(false);
        }
    }
    void OnEnable()
    {
        // The pool is built once and reused on later enables.
        if (walls == null || walls.Count <= 0)
        {
            LoadWalls();
        }

        StartCoroutine(MoveWalls());
    }
    #endregion

    #region Local Functions

    public void LoadWalls()
    {
        //Get Player Selected Hero
        int heroAnimationID = FindObjectOfType<CharactersSettings>().characters[GameData.PlayerData.chosenHero - 1].animationID;

        animationIDs = new int[] { heroAnimationID, 13, 14, 15 };
        walls = new List<GameObject>();

        Debug.Log("WALL: " + heroAnimationID);

        for (int i = 0; i < animationIDs.Length; i++)
        {
            for (int a = 0; a < animationIDs.Length; a++)
            {
                //Set Wall Prefab
                Object wallToLoad = Resources.Load("Walls/wall_leg" + animationIDs[i] + "_" + "arm" + animationIDs[a], typeof(GameObject));

                //Create base wall collider
                GameObject wallHolder = Instantiate(baseWall, transform);

                //Create prefab
                GameObject wall = Instantiate(wallToLoad, wallHolder.transform) as GameObject;
                wall.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
                wallHolder.name = "BaseWall " + wall.name;

                //Add to list
                walls.Add(wallHolder);

                wall.tag = "Wall";
                wall.GetComponent<MeshCollider>().enabled = false;
                Rigidbody rb = wall.GetComponent<Rigidbody>();

                // The wall inside the holder is frozen and unaffected by gravity, with its mesh
                // collider off, so it only moves along with its holder.
                rb.constraints = RigidbodyConstraints.FreezeAll;
                rb.useGravity = false;

                wallHolder.GetComponent<MoveWall>().SetWallFormat(wall.GetComponent<MeshRenderer>(), wallWaypoint);
                // Holders start inactive. MoveWalls treats inactive holders as free to spawn.
                wallHolder.SetActive(false);
            }
        }

    }
    IEnumerator MoveWalls()
    {
        yield return new WaitForSeconds(0.1f);

        //WallSpawnSpeedControl
        float wallSpeedModifier = 1;

        while (true)
        {
            //Create list of not active wall.
            List<GameObject> result = new List<GameObject>(walls);

            for (int i = 0; i < walls.Count; i++)
            {
                if (walls[i].activeInHierarchy)
                {
                    result.Remove(walls[i]);
                }
            }

            //Random Selected Wall from list.
            int random = UnityEngine.Random.Range(0, result.Count);
            result[random].SetActive(true);

            // A smaller modifier means shorter waits and a slower gate, e.g. 1 gives a speed of 3.
            gateAnimator.speed = 1.5f * (1 + wallSpeedModifier);
            gateAnimator.Play("Open");

            if (tutorialManager.isTutorial == true)
            {
                result[random].GetComponent<MoveWall>().speedReduction = tutorialManager.wallSpeedReduction[tutorialManager.currentStep];
                // OpenPanel sets timeScale to 0, so the scaled waits that follow pause until the
                // panel is closed.
                yield return new WaitForSeconds(5f);
                tutorialManager.OpenPanel();
            }

            // For example, with spawnSpeed 4 and a multiplier of 1, the gate stays open for 2 s
            // and then closed for 2 s. During the tutorial the closed wait is the full 4 s.
            yield return new WaitForSeconds((spawnSpeed / 2) * wallSpeedModifier);

            gateAnimator.Play("Close");

            if (tutorialManager.isTutorial == false)
            {
                yield return new WaitForSeconds((spawnSpeed / 2) * wallSpeedModifier);
            }
            else
            {
                yield return new WaitForSeconds((spawnSpeed) * wallSpeedModifier);
            }
            wallCountToSpawn++;
            wallCountToSpeed++;
            

            // The check comes before the subtraction, so the multiplier can end up below the
            // floor. With a step of 0.25 it goes 1, 0.75, 0.5, 0.25 and then stops.
            if (wallSpeedModifier > maxSpawnSpeedIncrease)
            {
                if (wallCountToSpawn >= countToIncreaseSpawn)
                {
                    wallCountToSpawn = 0;
                    wallSpeedModifier -= spawnSpeedIncrease;
                }
            }
            // Once wallSpeed reaches maxWallSpeed, the counter is no longer reset and keeps
            // growing.
            if(wallCountToSpeed >= countToIncreaseSpeed){
                if(GameManager.Instance.wallSpeed < maxWallSpeed)
                {
                    wallCountToSpeed = 0;
                    GameManager.Instance.wallSpeed += wallSpeedIncrease;
                }
            }

            // The step advances after every wall, whether or not the tutorial is running.
            tutorialManager.StepTutorial();
        }

    }
    #endregion
}
