/*
 * Scrolls a road tile down five units per second while the player is alive, and jumps it up 16
 * units once it passes y = -8 so that tiles loop.
 */
using UnityEngine;

public class RoadScroller : MonoBehaviour
{
    private float y = -5;
    private int move = 1;
    private float score;
    private float timer;
    public playercontroler one;
    // Start is called before the first frame update
    void Start()
    {
        one = FindObjectOfType<playercontroler>();
    }

    // Update is called once per frame
    void Update()
    {
        if(move == 0)
        {
        timer = score;
        }
        timer += Time.deltaTime;
        score = timer;
        move = one.player_live;
        if (move == 1)
        {
            gameObject.transform.Translate(0, y * Time.deltaTime, 0);
        if (gameObject.transform.position.y <= -8)
        {
            // A tile at -8 lands at 8, one full 16-unit loop higher.
            gameObject.transform.Translate(0, 16, 0);
        }
        }

    }
}
