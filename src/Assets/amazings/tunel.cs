/*
 * Counts live play time. From 60 seconds on, it sets validacion and scrolls its object down 16
 * units per second. Below y = -13 it jumps the object up 50 units, clears validacion and restarts
 * the count.
 */
using UnityEngine;

public class tunel : MonoBehaviour
{
    public float timer;
    public playercontroler vida;
    public bool validacion = false;
    void Start()
    {
        vida = FindObjectOfType<playercontroler>();
    }

    void Update()
    {
        if(vida.player_live == 1)
        {
            timer += Time.deltaTime;
        }
        // This check runs each frame, so validacion stays true until movimiento clears it along
        // with the timer.
        if(timer >= 60)
        {
            validacion = true;
        }
        if(validacion)
        {
            movimiento();
        }
    }
    void movimiento()
    {
        if (vida.player_live == 1)
            gameObject.transform.Translate(0, -16 * Time.deltaTime, 0);
        if(gameObject.transform.position.y <= -13)
        {
            gameObject.transform.Translate(0, 50, 0);
            validacion = false;
            timer = 0;
        }
    }
}
