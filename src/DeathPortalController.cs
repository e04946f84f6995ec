/*
 * On each trigger entry, logs a message and then one of two outcomes, chosen once per instance in
 * Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class DeathPortalController: MonoBehaviour
{
    int DeathPortal;

    void Awake()
    {
        // The int overload excludes the maximum, so only 1 or 2 come back.
        DeathPortal = Random.Range(1,3);
    }
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Has atravesado el portal");
        if(DeathPortal == 1)
        {
            Debug.Log("Pero has muerto");
        }
        else if (DeathPortal == 2)
        {
            Debug.Log("Y has renacido");
        }
    }
}
