/*
 * When a Player-tagged object enters the trigger, the coin removes itself and adds one to
 * puntos.TCoins. A car-tagged object only removes it.
 */
using UnityEngine;

public class coinControler : MonoBehaviour
{
    public puntos Score;
    void Start()
    {
        Score = FindObjectOfType<puntos>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            Destroy(gameObject);
            Score.TCoins++;
            Debug.Log("+1");
        }
        
        else if( collision.gameObject.tag == "car")
        {
            Destroy(gameObject);
        }
       
    }
}
