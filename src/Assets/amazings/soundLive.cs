/*
 * Destroys its own object timer seconds after Start.
 */
using UnityEngine;

public class soundLive : MonoBehaviour
{
    public float timer;

    void Start()
    {
        Destroy(gameObject, timer);
    }

    void Update()
    {

    }
}
