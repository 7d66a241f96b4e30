/*
 * Deactivates its object timeToDespawn seconds after each enable.
 */
using UnityEngine;

public class PoolDespawner : MonoBehaviour {

    public float timeToDespawn;

    private void OnEnable()
    {
        this.Invoke("DisableThis", timeToDespawn);
    }

    void DisableThis()
    {
        this.gameObject.SetActive(false);
    }
}
