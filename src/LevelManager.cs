using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// O Manager é o responsavel por ter as informações globais do Level, como as posições de vida
/// do jogador, as posições da camera e o level escolhido.
/// </summary>

public class LevelManager : MonoBehaviour
{
    //eventos
    public System.Action onLevelChanged;

    //Level Settings
    public LevelInstance chosenLevel;
    /// <summary>
    /// Ordered so the last entry is the starting point and each hit moves to the previous index.
    /// </summary>
    public Transform[] playerHitPoints;
    public string[] levelList;

    public GameObject level;
    public GameObject dummyLevel;

    public Transform[] cameraPositions;
    public Camera mainCamera;
    private int lastCameraPosition;
    public Transform[] scorePosition;
    public GameObject scoreFX;


    void Awake()
    {
        
        // On a first launch the data is loaded and the scene is reloaded. LoadScene only takes
        // effect at the end of the frame, so the rest of this Awake still runs.
        if (!GameData.DataLoaded)
        {
            GameData.Load();
            
            
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }


        // The int Random.Range excludes its maximum, so every entry can be picked; an empty list
        // throws.
        string levelSelected = levelList[Random.Range(0, levelList.Length)];

        // A level named like the placeholder reuses it. Any other level is loaded from
        // Resources/Levels, placed on the placeholder's transform, and then the placeholder is
        // destroyed.
        if (dummyLevel.name.Equals(levelSelected))
        {
            level = dummyLevel;
        }
        else
        {
            level = Instantiate(Resources.Load("Levels/" + levelSelected, typeof(GameObject))) as GameObject;
            level.transform.position = dummyLevel.transform.position;
            level.transform.rotation = dummyLevel.transform.rotation;
            Destroy(dummyLevel);
        }

        // Requires a Wall in the scene and a LevelInstance on the chosen level.
        FindObjectOfType<Wall>().gateAnimator = level.GetComponent<LevelInstance>().gateAnimator;

		        
	}
	
	// Use this for initialization
	void Start () {
        Singleton<GameManager>.Instance.onScore += OnScore;
        // Prepares 4 score effects in advance; OnScore spawns one per scorePosition.
        Singleton<PoolManager>.Instance.warmPool(scoreFX, 4);
    }

    private void OnScore(int value)
    {
        //enable squad feedback
        for (int i = 0; i < scorePosition.Length; i++)
        {
            Singleton<PoolManager>.Instance.spawnObject(scoreFX, scorePosition[i].position,Quaternion.identity);
        }
    }

    //Level da cena
    public void SetupLevel(LevelInstance level)
    {
        chosenLevel = level;
        if (onLevelChanged != null)
        {
            onLevelChanged();
        }
    }

    /*
     * Altera a camera de posição para uma próxima posição da lista
     */
    public void ChangeCamera()
    {
        // Cycles through the camera positions and returns to the first after the last.
        if(lastCameraPosition+1<cameraPositions.Length)
        {
            lastCameraPosition++;
        }
        else
        {
            lastCameraPosition = 0;
        }
        iTween.MoveTo(mainCamera.gameObject, cameraPositions[lastCameraPosition].position, 1f);
        iTween.RotateTo(mainCamera.gameObject, cameraPositions[lastCameraPosition].rotation.eulerAngles, 1f);
    }
}
