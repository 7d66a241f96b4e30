using UnityEngine;

public class PlayerJoint : MonoBehaviour {

    private HeroController heroController;
    private Rigidbody myRigidbody;
    public bool breakable = true;
    public bool enableAtStart;
    /*
     * Joint pieces fix positions
     */
    public Vector3 startPosition;
    public Quaternion startRotation;

    //AJUSTAR AS FIXAÇÕES DA JUNTA DO PLAYER
    public void RestartJointPosition()
    {
        transform.localPosition = startPosition;
        transform.localRotation = startRotation;
    }
    // Use this for initialization
    void Start () {
        // Rest pose, recorded for RestartJointPosition on revive.
        startPosition = transform.localPosition;
        startRotation = transform.localRotation;
        //pega o gerente do Level para obter as posições dos pontos de vida 
        heroController = FindObjectOfType<HeroController>();
        myRigidbody = GetComponent<Rigidbody>();
        // Only joints with a Rigidbody are registered with the hero and frozen until death.
        if (myRigidbody != null)
        {
            myRigidbody.constraints = (RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition);
            heroController.charactersJoint.Add(myRigidbody);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        //caso seja parede, leva dano
        if (collision.gameObject.CompareTag("Wall")&&(myRigidbody != null))
        {
            // The wall breaks only while the hero has a point left; on the last point it stays
            // whole.
            if (heroController.currentHP>0&&breakable)
            {
                collision.transform.parent.GetComponent<MoveWall>().DisableWall();
            }
            // Breaking the wall above still happens during a position change; only the damage is
            // skipped.
            if (heroController.changingPosition)
            {
                return;
            }            
            heroController.HitWall();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // A Death trigger kills regardless of the points left.
        if (other.CompareTag("Death"))
        {
            heroController.Death();
        }
    }

}
