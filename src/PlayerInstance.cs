/*
 * Publishes the player and its transform in static fields from Awake, so enemies can aim at the
 * player in their Start.
 */
using UnityEngine;


public class PlayerInstance : MonoBehaviour { 

    public static PlayerInstance Instance;
    public static Transform InstanceTransform;

    void Awake()
    {
        //Singleton
        Instance = this;

        //Embeter singleton;
        InstanceTransform = gameObject.transform;
    }
}
