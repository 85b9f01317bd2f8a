/*
 * At Start, gathers the Coworker components of the objects tagged Coworker. DestroyCoworker passes
 * the scene id to each, so only coworkers whose ID matches remove themselves.
 */
using UnityEngine;
using System.Collections.Generic;

public class CoworkerDestroyer : MonoBehaviour
{

    int currentId;
    [SerializeField]
    List<Coworker> coworkers = new List<Coworker>();

    void Start()
    {
        currentId = 0;
        // Only active objects present at Start are found, so coworkers spawned later are never
        // added.
        GameObject[] coworkerObjects = GameObject.FindGameObjectsWithTag("Coworker");

        for (int i = 0; i < coworkerObjects.Length; i++)
        {
            coworkers.Add(coworkerObjects[i].GetComponent<Coworker>());
        }
    }

    public void DestroyCoworker(int sceneId)
    {
        foreach (Coworker cw in coworkers)
        {
            cw.Suicide(sceneId);
        }
    }
}
