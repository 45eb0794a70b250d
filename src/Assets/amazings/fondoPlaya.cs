/*
 * Scrolls a biome background down five units per second while the player is alive, jumping it up
 * 20 units below y = -10. When tunel's timer crosses 62.01 seconds it picks one of three biome
 * objects at random to show. It keeps the last reading of tunel's timer in its own timer field to
 * detect that crossing.
 */
using UnityEngine;

public class fondoPlaya : MonoBehaviour
{
    private float y = -5;
    public float timer = 0;
    private int move = 1;
    public playercontroler one;
    private int randomBiome;
    public GameObject ciudad;
    public GameObject playa;
    public GameObject bosque;
    public tunel tuva;
    private bool val = true;
    // Start is called before the first frame update
    void Start()
    {
        one = FindObjectOfType<playercontroler>();
        tuva = FindObjectOfType<tunel>();
    }

    // Update is called once per frame
    void Update()
    {
        move = one.player_live;
        if (move == 1 && val == true)
        {
           gameObject.transform.Translate(0, y * Time.deltaTime, 0);
        }
        // The wrap runs even while the player is dead, unlike the move above.
        if (gameObject.transform.position.y <= -10)
        {
            gameObject.transform.Translate(0, 20, 0);
        }
        // This fires only on the frame the reading goes from below 62.01 to at or above it, for
        // example 61.99 then 62.02. It can fire again after tunel resets its timer.
        if(tuva.timer >= 62.01f && timer < 62.01f)
        {
            val = false;
            biomas();
        }
        timer = tuva.timer;
    }
    void biomas()
    {
        // Integer Random.Range excludes the maximum, so this gives 1, 2 or 3, one for each case.
        randomBiome = Random.Range(1, 4);

        switch (randomBiome)
        {
            case 1:
                ciudad.SetActive(true);
                Debug.Log("ciudad");
                playa.SetActive(false);
                bosque.SetActive(false);
                tuva.validacion = false;
                val = true;
                break;
            case 2:
                playa.SetActive(true);
                bosque.SetActive(false);
                Debug.Log("playa");
                ciudad.SetActive(false);
                tuva.validacion = false;
                val = true;
                break;
            case 3:
                bosque.SetActive(true);
                Debug.Log("bosque");
                playa.SetActive(false);
                ciudad.SetActive(false);
                tuva.validacion = false;
                val = true;
                break;
        }
    }
}
