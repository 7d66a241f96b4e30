/*
 * Drives the player's hero. On Start it reads hit-point positions from LevelManager, places the
 * hero at the last one, applies the chosen hero's look and animation set, and gathers sound
 * effects from LevelInstance and SoundLibrary. Input calls MoveToDirection, ChangeLegs and
 * ChangeArms to slide the hero and cycle limb animations. PlayerJoint collisions call HitWall,
 * which either steps the hero one point down the list or, at index zero, calls Death. Death turns
 * the body into a ragdoll and shows the game-over panel four seconds later, and Revive restores
 * play. The changingPosition flag is read by PlayerJoint to ignore further hits while the hero
 * moves between points.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeroController : MonoBehaviour
{
    /*
     * variaveis de movimento do herói
     */
    private int moveDirection; // se é -1 (esquerda) ou 1 (direita)
    /// <summary>
    /// Hit-point positions taken from LevelManager. currentHP is used directly as an index into
    /// this array, so it must stay within 0..Length-1.
    /// </summary>
    private Transform[] characterPoints;
    public delegate void OnPlayerHit();

    /*
     * Otimização
     */
    public float speed;
    /*
     * Personagem
     */
    public Animator animator;
    public List<Rigidbody> charactersJoint;
    /// <summary>
    /// Starts at the last index and drops by one per wall hit. At 0 the next hit kills the hero
    /// instead of moving it.
    /// </summary>
    public int currentHP;//pontos de vida do personagem <= (characterPoint.lenght-1)
    /// <summary>
    /// True from a wall hit until 0.5 s later, when the move tween ends. PlayerJoint skips HitWall
    /// while it is set, so one wall cannot cost several points.
    /// </summary>
    public bool changingPosition;
    private bool isDead;
    private LevelManager levelManager;
    [SerializeField]
    private MeshFilter[] bodyParts;
    /*
     * Animação
     */
    public int[] animationIDs;
    /*
     * Animação dos membros
     */
    private int legAnimationSet;
    /// <summary>
    /// Both limb indices select a slot in animationIDs and stay in 0..3, wrapping around in
    /// ChangeLegs and ChangeArms.
    /// </summary>
    private int armAnimationSet;
    /*
     * Sound FX/ BGS
     */
    /*
     * Som do movimento
     */
    SoundEffect moveSfx;
    SoundEffect crowdSfx;
    SoundEffect booSfx;
    /*
     * Som da morte
     */
    SoundEffect deathSfx;
    /*
     * Som de colisão
     */
    SoundEffect hitWallSfx;
    /*
     * Som do game over
     */
    SoundEffect gameOverSfx;
    /*
     * Som do hit
     */
    SoundEffect hitFx;
    /*
     * Som da pontuação
     */
    SoundEffect scoreSfx;
    public GameObject gameOverPanel;
    public GameObject gameplayScreen;
    public GameObject wallManager;
    public Rigidbody chestRigidbody;
    public Vector3 deathForce;
    private CharactersSettings charactersSettings;


    /// <summary>
    /// Clears GameManager's score and wall-hit subscribers and resets the wall speed. For objects
    /// present when the scene loads, every Awake runs before any Start, so this happens before the
    /// Start methods here and in LevelManager subscribe again.
    /// </summary>
    void Awake()
    {
        //restart de todos os eventos
        Singleton<GameManager>.Instance.onScore = null;
        Singleton<GameManager>.Instance.onWallHit = null;
        Singleton<GameManager>.Instance.wallSpeed = 1;
    }

    void Start()
    {
        //pega o gerente do Level para obter as posições dos pontos de vida 
        levelManager = FindObjectOfType<LevelManager>();
        charactersSettings = FindObjectOfType<CharactersSettings>();
        characterPoints = levelManager.playerHitPoints;
        // Start at the last hit point, the highest HP; with five points, currentHP is 4.
        currentHP = characterPoints.Length - 1;
        transform.position = characterPoints[currentHP].position;
        //seta o heroi escolhido pelo jogador
        Debug.Log("Setting up character: " + GameData.PlayerData.chosenHero);
        SetupHero(GameData.PlayerData.chosenHero);
        CharacterStruct[] characters = charactersSettings.characters;
        // chosenHero is treated as 1-based here: hero 1 reads characters[0].
        int charIndex = GameData.PlayerData.chosenHero - 1;
        // Slot 0 is this hero's own animation, and slots 1-3 are fixed IDs shared by every hero.
        // The limb indices cycle over these four slots.
        animationIDs = new int[4];
        animationIDs[0] = characters[charIndex].animationID;
        animationIDs[1] = 13;
        animationIDs[2] = 14;
        animationIDs[3] = 15;
        //seta os colliders como ativos
        EnableColliders();
        LevelInstance levelInstance = FindObjectOfType<LevelInstance>();
        moveSfx = levelInstance.moveSfx;
        deathSfx = levelInstance.failSfx;
        hitWallSfx = levelInstance.hitWallSfx;
        AudioManager.PlayBGS(levelInstance.music.Clip);
        SoundLibrary soundLibrary = FindObjectOfType<SoundLibrary>();
        gameOverSfx = soundLibrary.gameOver;
        scoreSfx = soundLibrary.score;
        crowdSfx = soundLibrary.scoreCrowd;
        booSfx = soundLibrary.booCrowd;
        hitFx = soundLibrary.hitFx;
        Singleton<GameManager>.Instance.onScore += OnScore;
        // Both limbs start on slot 0, matching the default 0 of legAnimationSet and
        // armAnimationSet.
        animator.SetInteger("Arms", animationIDs[0]);
        animator.SetInteger("Legs", animationIDs[0]);
    }

    private void OnScore(int value)
    {
        // Crowd cheer on every third combo step, for example combo 3 or 6; a combo of 0 also
        // passes this test.
        if (Singleton<GameManager>.Instance.combo % 3 == 0)
        {
            AudioManager.PlaySFX(crowdSfx.Clip, crowdSfx.volume);
        }

        AudioManager.PlaySFX(scoreSfx.Clip, scoreSfx.volume);
    }

    /// <summary>
    /// Sets changingPosition first so later hits are ignored. The hero then dies only when
    /// currentHP is 0 (0 - 1 &lt; 0); otherwise it moves down one point.
    /// </summary>
    public void HitWall()
    {
        DisableColliders();
        if (currentHP - 1 < 0)
        {
            Death();
        }
        else
        {
            MoveNextWaypoint();
        }
    }

    /// <summary>
    /// Steps legAnimationSet forward or back through 0..3 with wraparound: next from 3 gives 0, and
    /// previous from 0 gives 3. The move sound plays on every call.
    /// </summary>
    public void ChangeLegs(bool isNext)
    {
        AudioManager.PlaySFX(moveSfx.Clip, moveSfx.volume);
        if (isNext)
        {
            if (legAnimationSet + 1 <= 3)
            {
                legAnimationSet++;
                animator.SetInteger("Legs", animationIDs[legAnimationSet]);
                return;
            }
            legAnimationSet = 0;
            animator.SetInteger("Legs", animationIDs[legAnimationSet]);
            return;
        }
        else
        {
            if (legAnimationSet - 1 >= 0)
            {
                legAnimationSet--;
                animator.SetInteger("Legs", animationIDs[legAnimationSet]);
                return;
            }
            legAnimationSet = 3;
            animator.SetInteger("Legs", animationIDs[legAnimationSet]);
            return;
        }
    }

    /// <summary>
    /// Same cycling as ChangeLegs, applied to armAnimationSet and the Arms animator parameter.
    /// </summary>
    public void ChangeArms(bool isNext)
    {
        AudioManager.PlaySFX(moveSfx.Clip, moveSfx.volume);
        if (isNext)
        {
            if (armAnimationSet + 1 <= 3)
            {
                armAnimationSet++;
                animator.SetInteger("Arms", animationIDs[armAnimationSet]);
                return;
            }
            armAnimationSet = 0;
            animator.SetInteger("Arms", animationIDs[armAnimationSet]);
            return;
        }
        else
        {
            if (armAnimationSet - 1 >= 0)
            {
                armAnimationSet--;
                animator.SetInteger("Arms", animationIDs[armAnimationSet]);
                return;
            }
            armAnimationSet = 3;
            animator.SetInteger("Arms", animationIDs[armAnimationSet]);
            return;
        }
    }

    /// <summary>
    /// Moves along the local x axis each frame while moveDirection is nonzero. For example, speed
    /// 2, direction -1 and a 0.02 s frame move the hero 0.04 units left.
    /// </summary>
    void Update()
    {
        //Hero's move
        if (moveDirection != 0)
            transform.Translate(Vector3.right * moveDirection * Time.deltaTime * speed);
    }


    /*
     * (-1) ---> left
     * (+1) ---> right
     * (0) ---> static
     */
    public void MoveToDirection(int direction)
    {
        moveDirection = direction;
    }

    /// <summary>
    /// The isDead guard makes repeat calls, such as several joints entering a Death trigger, do
    /// nothing.
    /// </summary>
    public void Death()
    {
        if (isDead)
        {
            return;
        }
        chestRigidbody.AddForce(Vector3.forward + deathForce, ForceMode.Impulse);
        isDead = true;
        AudioManager.PlaySFX(deathSfx.Clip, deathSfx.volume);
        // PlayerJoint components are disabled and the animator is turned off, then every joint's
        // constraints are cleared so the body falls freely.
        foreach (Rigidbody rigidbody in charactersJoint)
        {
            rigidbody.GetComponent<PlayerJoint>().enabled = false;
        }
        EnableColliders();
        animator.enabled = false;
        for(int i = 0;i<charactersJoint.Count; i++)
        {
            charactersJoint[i].constraints = RigidbodyConstraints.None;
        }
        StartCoroutine(GameOver());
    }

    /// <summary>
    /// Reverses Death. It refreezes every joint, re-enables PlayerJoint and returns each joint to
    /// the local pose recorded in its Start. It then reactivates the wall manager and gameplay
    /// screen and restores full HP at the last hit point.
    /// </summary>
    public void Revive()
    {
        isDead = false;
        animator.enabled = true;
        for (int i = 0; i < charactersJoint.Count; i++)
        {
            charactersJoint[i].constraints = (RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation);
        }
        foreach (Rigidbody rigidbody in charactersJoint)
        {
            rigidbody.GetComponent<PlayerJoint>().enabled = true;
            rigidbody.GetComponent<PlayerJoint>().RestartJointPosition();
        }

        wallManager.SetActive(true);
        gameplayScreen.SetActive(true);
        currentHP = characterPoints.Length - 1;
        transform.position = characterPoints[currentHP].position;
        changingPosition = false;
    }

    IEnumerator GameOver()
    {
        yield return new WaitForSeconds(4f);
        AudioManager.PlaySFX(gameOverSfx.Clip, gameOverSfx.volume);
        gameOverPanel.SetActive(true);
        gameplayScreen.SetActive(false);
        wallManager.SetActive(false);
    }

    /// <summary>
    /// Reports the hit to GameManager, plays the hit sound, and adds a boo when combo, read after
    /// WallHit has run, is at least 3. It then lowers currentHP and tweens to that point over 0.5
    /// s, the same delay used before changingPosition clears.
    /// </summary>
    public void MoveNextWaypoint()
    {
        Singleton<GameManager>.Instance.WallHit();
        AudioManager.PlaySFX(hitFx.Clip, hitFx.volume);
        if(Singleton<GameManager>.Instance.combo >= 3)
        {
            AudioManager.PlaySFX(booSfx.Clip, booSfx.volume);
        }


        Debug.Log("Wall hit");
        currentHP--; // perde 1 hp
        // When reached from HitWall, currentHP was at least 1 before the decrement, so this index
        // is never negative.
        iTween.MoveTo(gameObject, characterPoints[currentHP].position, 0.5f);
        AudioManager.PlaySFX(hitWallSfx.Clip, hitWallSfx.volume);
        Invoke("EnableColliders", 0.5f);
    }

    /// <summary>
    /// Despite the names, these two methods only toggle changingPosition; no collider is switched.
    /// </summary>
    private void EnableColliders()
    {
        changingPosition = false;
    }

    private void DisableColliders()
    {
        changingPosition = true;
    }

    public void SetupHero(int charID)
    {
        GetComponent<CharacterAppearence>().SetupCharacter(charID);
    }
}
