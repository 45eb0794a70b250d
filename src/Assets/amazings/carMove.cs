/*
 * Moves a spawned car down, starting at 10 units per second and slowing by one for every 60
 * seconds of its own life. It is destroyed below y = -6 or when Gameover's ClearFlag is 1.
 */
using UnityEngine;

public class carMove : MonoBehaviour
{
    private float y = -10;
    private int move = 1;
    private float timer;
    public playercontroler coll;
    public Gameover clear;
    void Start()
    {
        coll = FindObjectOfType<playercontroler>();
        clear = FindObjectOfType<Gameover>();
    }

    void Update()
    {
        timer += Time.deltaTime;
        if(timer >= 60)
        {
            // y starts at -10, so after 60 seconds it is -9 and the car moves more slowly.
            y++;
            timer = 0;
        }
        move = coll.player_live;
        // Clamping lets any positive live count move the car.
        if(move > 1)
        {
            move = 1;
        }
        if (move == 1)
        {
            gameObject.transform.Translate(0, y * Time.deltaTime, 0);
            if (gameObject.transform.position.y <= -6)
            {
                Destroy(gameObject);
            }
        }
        if(clear.ClearFlag == 1)
        {
            Destroy(gameObject);
            clear.ClearFlag = 0;
        }

    }
}
