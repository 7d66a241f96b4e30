using UnityEngine;

public class MoveWall: MonoBehaviour {

    public float speed = 5;
    /// <summary>
    ///      +-- quantidade de altura que cada wall retira do personagem
    ///      |
    public int damage=1;


    //components
    private Rigidbody myRigidBody;
    public Transform waypoint;
    public MeshRenderer wallMesh;
    public MeshRenderer insideShadowMesh;
    public GameObject explosionFx;
    private Collider myCollider;

    private BoxCollider scoreCollider;
    private bool hasScored;

    public GameObject hitFX;
    private float speedModifier;//a velocidade da wall vai aumentar conforme a dificuldade

    public float fasterWallZPositon = 1;
    public float fasterMultiplier = 8f;
    public float speedReduction = 1f;

	/// <summary>
	/// Must run before the wall moves. Update and OnEnable do nothing while wallMesh is null, and
	/// OnEnable is called here to reset state.
	/// </summary>
	public void SetWallFormat(MeshRenderer newMesh, Transform newWaypoint)
    {
        waypoint = newWaypoint;
        wallMesh = newMesh;
        myCollider = wallMesh.gameObject.GetComponent<Collider>();
        scoreCollider = gameObject.GetComponent<BoxCollider>();
        myRigidBody = GetComponent<Rigidbody>();
        OnEnable();
    }


    // Update is called once per frame
    void Update () {

        if (wallMesh != null)
        {

            // Lerp moves a fraction of the remaining distance each frame, so the wall slows as it
            // nears the waypoint. Example: 1 * 5 * 1 * 0.02 s = 0.1 of the distance per frame, and
            // 0.8 beyond fasterWallZPositon. A fraction of 1 or more snaps to the waypoint.
            if(transform.position.z < fasterWallZPositon)
            {
                //sets the position to the custom waypoint;
                transform.position = Vector3.Lerp(transform.position,
                    waypoint.position,
                    speedModifier * speed * speedReduction * Time.deltaTime);
            }
            else
            {
                //sets the position to the custom waypoint;
                transform.position = Vector3.Lerp(transform.position,
                    waypoint.position,
                    speedModifier * speed * speedReduction * Time.deltaTime * fasterMultiplier );

            }

          
        }

        // Recycled once it has moved 50 units behind its parent on z.
        if (transform.localPosition.z <= -50)
        {
            ReturnWall();
        }
    }


    /// <summary>
    /// Reinicia as variáveis de controle da wall
    /// </summary>
    private void OnEnable()
    {
        if (wallMesh == null)
            return;

        // The speed is sampled on enable, so a change to wallSpeed only affects walls enabled
        // later.
        speedModifier = Singleton<GameManager>.Instance.wallSpeed;
        myCollider.enabled = true;
        wallMesh.enabled = true;
        insideShadowMesh.enabled = true;
        scoreCollider.enabled = true;
        hasScored = false;
        explosionFx.SetActive(false);
        hitFX.SetActive(false);//pra hit fx shows up again
        speedReduction = 1f;
    }

    /// <summary>
    /// Retona para a posição original do Raiz (parent)
    /// with mesh disabled
    /// </summary>
    public void ReturnWall()
    {
        // Back to the parent origin with no leftover motion, inactive and ready for reuse.
        myRigidBody.velocity = Vector3.zero;
        myRigidBody.angularVelocity = Vector3.zero;
        transform.localPosition = Vector3.zero;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the wall and turns off both colliders, so it can neither hit again nor score.
    /// </summary>
    public void DisableWall()
    {
        wallMesh.enabled = false;
        insideShadowMesh.enabled = false;
        myCollider.enabled = false;
        scoreCollider.enabled = false;
        explosionFx.SetActive(true);
        hitFX.SetActive(true);
    }

    //executa a "pontuação" quando o player passa pela wall
    private void OnTriggerEnter(Collider other)
    {
        // Scores on each player contact with the box trigger.
        if (other.CompareTag("Player"))
        {
            Singleton<GameManager>.Instance.AddScore();
            hasScored = true;
        }
    }
}
