/*
 * Spawns car prefabs at y = 16, at a random x between xRange and zRange, on a timer that runs only
 * while the player is alive. The interval shortens as the coin count in puntos grows.
 */
using UnityEngine;

public class car : MonoBehaviour
{
    public GameObject cars;
    private int move = 1;
    private float timer;
    private float contador = 3;
    public float xRange = -1;
    public float zRange = .9f;
    public int monedas;
    public playercontroler spawn;
    public puntos contadorP;
    void Start()
    {
        spawn = FindObjectOfType<playercontroler>();
        contadorP = FindObjectOfType<puntos>();
    }

    void Update()
    {
        monedas = contadorP.TCoins;
        move = spawn.player_live;

        // At exactly 3 coins the right bound widens to 3.5 and a car spawns every second. At 10
        // coins the left bound widens to -3.5 and the interval halves. Both values stay once set.
        if(monedas == 3 )
        {
            zRange = 3.5f;
            contador = 1;
        }else if(monedas == 10 )
        {
            xRange = -3.5f;
            contador = 0.5f;
        }
        if (move == 1)
        {
            timer += Time.deltaTime;
            if (timer >= contador)
            {
                timer = 0;

                float x = Random.Range(xRange, zRange);
                Vector3 pos = new Vector3(x, 16, 0);
                Instantiate(cars, pos, Quaternion.identity);
            }
        }
    }
}
