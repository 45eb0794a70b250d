/*
 * Moves its object up one unit per second, scaled by frame time.
 */
using UnityEngine;

public class GasScroller : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        gameObject.transform.Translate(0,1 * Time.deltaTime, 0);
    }
}
