/*
 * Moves a coin down while the player is alive and destroys it below y = -6 or when ClearFlag is 1.
 */
using UnityEngine;

public class coinMoves : MonoBehaviour
{
    private float y = -5;
    private int move = 1;
    private float timer;
    public playercontroler col;
    public Gameover clean;
    void Start()
    {
        col = FindObjectOfType<playercontroler>();
        clean = FindObjectOfType<Gameover>();
    }

    void Update()
    {
        move = col.player_live;
        if (move == 1)
        {
            timer += Time.deltaTime;
            if (timer >= 60)
            {
                // y starts at -5, so after 60 seconds alive it is -4 and the coin falls more
                // slowly.
                y ++;
                timer = 0;
            }
            gameObject.transform.Translate(0, y * Time.deltaTime, 0);
            if (gameObject.transform.position.y <= -6)
            {
                Destroy(gameObject);
            }
        }
        if(clean.ClearFlag == 1)
        {
            Destroy(gameObject);
        }
    }
}
