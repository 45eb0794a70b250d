/*
 * Slides its object down five units per second, scaled by frame time.
 */
using UnityEngine;

public class coinMove : MonoBehaviour
{
    public GameObject moves;
    void Start()
    {

    }

    void Update()
    {
        gameObject.transform.Translate(0, -5 * Time.deltaTime, 0);
    }
}
