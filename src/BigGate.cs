using UnityEngine;
using TMPro;

/// <summary>
/// Gate that swaps to its closed sprite and adds to the manager's count of closed gates.
/// </summary>
public class BigGate : MonoBehaviour
{
    public bool active;

    GameManager manager;

    public Sprite closedSprite;

    private void Start()
    {
       // Looks up "GameManager" with no space, while the resource tiles look up "Game Manager".
       manager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    public void CloseGate()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = closedSprite;
        // Each call adds one, so closing the same gate twice counts it twice.
        manager.gatesClosed++;
    }
}
