/*
 * Closes a gate at most once: CloseGate swaps in closedSprite, sets active and adds one to the
 * Game Manager's gatesClosed, which Start must have fetched first.
 */
using UnityEngine;
using TMPro;

public class BigGate : MonoBehaviour
{
    public bool active;

    GameManager manager;

    public Sprite closedSprite;

    private void Start()
    {
       manager = GameObject.Find("Game Manager").GetComponent<GameManager>();
    }

    public void CloseGate()
    {
        // A gate that is already closed counts once.
        if (!active)
        {
            active = true;
            gameObject.GetComponent<SpriteRenderer>().sprite = closedSprite;
            manager.gatesClosed++;
        }
    }
}
