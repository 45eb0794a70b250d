using UnityEngine;

public class Reintentar : MonoBehaviour
{
    public GameObject BR;
    public playercontroler retry;
    // Start is called before the first frame update
    void Start()
    {
        retry = FindObjectOfType<playercontroler>();
    }

    // Update is called once per frame
    void Update()
    {
        // The BR panel shows whenever the player is not alive and hides while player_live is 1.
        if (retry.player_live == 1) 
        {
            BR.SetActive(false);
        }
        else
        {
            BR.SetActive(true);
        }
    }
}
