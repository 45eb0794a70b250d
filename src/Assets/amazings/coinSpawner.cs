/*
 * Spawns a coin prefab every two seconds of live play at y = 16. It reads its horizontal bounds
 * from car every frame, so the coin range widens when car widens its lane.
 */
using UnityEngine;

public class coinSpawner : MonoBehaviour
{
    private float timer;
    public GameObject coinPrefabs;
    public playercontroler spawner;
    private int move;
    public car limit_range;
    private float Lrangex;
    private float Lrangey;
    // Start is called before the first frame update
    void Start()
    {
        spawner = FindObjectOfType<playercontroler>();
        limit_range = FindObjectOfType<car>();
    }

    // Update is called once per frame
    void Update()
    {
        Lrangex = limit_range.xRange;
        Lrangey = limit_range.zRange;
        move = spawner.player_live;
        if (move == 1)
        {
            timer += Time.deltaTime;
            if (timer >= 2)
            {
                timer = 0;

                // The bounds are passed as zRange first and xRange second. Once 10 coins are
                // reached, car has set them to 3.5 and -3.5.
                float x = Random.Range(Lrangey, Lrangex);
                Vector3 pos = new Vector3(x, 16, 0);
                Instantiate(coinPrefabs, pos, Quaternion.identity);
            }
        }
    }
}
