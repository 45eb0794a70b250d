/*
 * Scrolls a background down 16 units per second. Once the position read before the move reaches
 * -26.1, it jumps the background up 60 units.
 */
using UnityEngine;

public class fondo : MonoBehaviour
{
    private float y;
    void Start()
    {

    }

    void Update()
    {
        y = gameObject.transform.position.y;
        gameObject.transform.Translate(0, -16 * Time.deltaTime, 0);
       if(y <= -26.1 )
        {
            gameObject.transform.Translate(0, 60, 0);
        }
    }
}
