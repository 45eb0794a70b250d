/*
 * Moves the player from the W, A, S and D keys or the shared button flags, and pushes it back
 * inside lane bounds read from car. A car contact ends the run unless tunel's validacion is true.
 * It owns player_live, which the spawners, scrollers and Gameover poll each frame. It snaps the
 * player back to its start whenever Gameover's ClearFlag is 1.
 */
using UnityEngine;

public class playercontroler : MonoBehaviour
{
    /// <summary>
    /// 1 means alive. Within this class it is only ever set to 0.
    /// </summary>
    public int player_live = 1;
    private float Lderecho;
    private float Lizquierdo;
    public Gameover restard;
    public button move;
    public car ranges;
    public tunel inmortal;
    public GameObject Crash;
    public GameObject coinSound;
    public AudioSource music;//variable tipo audio source
    void Start()
    {
        music.Play();
        restard = FindObjectOfType<Gameover>();
        move = FindObjectOfType<button>();
        ranges = FindObjectOfType<car>();
        inmortal = FindObjectOfType<tunel>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // validacion is true while tunel is moving its object, and car hits are ignored during
        // that time.
        if(inmortal.validacion == false)
        {
            if (collision.gameObject.tag == "car")
            {
                player_live = 0;
                //mandamos crear el objeto crash
                Instantiate(Crash);
                music.Stop();

            }
        }

        // Coin contact only plays a sound here; coinControler does the counting.
        if (collision.gameObject.tag == "coin")
        {
            Instantiate(coinSound);
        }
    }

    void Update()
    {
        //obtencion de bolenaos y variables
        Lderecho = ranges.xRange;
        Lizquierdo = ranges.zRange;
        if (player_live == 1)
        {
            // Bounds push back rather than clamp. Left of xRange the player drifts right at 6
            // units per second. Right of zRange it drifts left at 7, which outpaces the 6-unit
            // input.
            if (gameObject.transform.position.x <= Lderecho)
            {
                gameObject.transform.Translate(6 * Time.deltaTime, 0, 0);
            }
            if (gameObject.transform.position.x >= Lizquierdo)
            {
                gameObject.transform.Translate(-7 * Time.deltaTime, 0, 0);
            }
            // The y range from -4.5 to 4.5 is kept the same way, pushing down at 8 and up at 6.
            if (gameObject.transform.position.y >= 4.5f)
            {
                gameObject.transform.Translate(0, -8 * Time.deltaTime, 0);
            }
            if (gameObject.transform.position.y <= -4.5f)
            {
                gameObject.transform.Translate(0, 6 * Time.deltaTime, 0);
            }


        }
        if(restard.ClearFlag == 1)
        {
            gameObject.transform.position = new Vector3(0.6f, -4, 0);
        }

    }
    private void FixedUpdate()
    {
        if (player_live == 1)
        {
            // Input is handled in FixedUpdate, where Time.deltaTime returns the fixed step, while
            // the bound pushback runs in Update.
            if (Input.GetKey("a") || move.izquierda == true)
            {
                gameObject.transform.Translate(-6 * Time.deltaTime, 0, 0);
            }
            if (Input.GetKey("d") || move.Derecha == true)
            {
                gameObject.transform.Translate(6 * Time.deltaTime, 0, 0);
            }
            if (Input.GetKey("w") || move.arriba == true)
            {
                gameObject.transform.Translate(0, 6 * Time.deltaTime, 0);
            }
            if (Input.GetKey("s") || move.abajo == true)
            {
                gameObject.transform.Translate(0, -6 * Time.deltaTime, 0);
            }
        }
    }
}
