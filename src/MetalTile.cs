/*
 * Runs the same one-turn cycle for metal: Activation lights the sprite and adds the level's amount
 * to metalPerTurn (level 1 adds 5, level 2 adds 3, level 3 adds 4, others nothing), and Update
 * removes it and greys the tile once GameManager.turn moves past the turn recorded at activation.
 */
using UnityEngine;

public class MetalTile : MonoBehaviour
{
    public bool active;
    public int level;
    public bool activated;

    private int currentTurn = 1;

    GameManager manager;

    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<SpriteRenderer>().color = Color.grey;
        manager = GameObject.Find("Game Manager").GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // currentTurn is not updated here; clearing active is what stops this block from running
        // again, and the next Activation writes the new turn.
        if (currentTurn != GameManager.turn)
        {
            if (active == true)
            {
                RemoveMetalAmount();
                Deactivation();
            }
        }
        
    }

    public void Activation()
    {
        currentTurn = GameManager.turn;
        // A tile already on has its amount counted once, and Update takes it back once.
        if (active == true)
        {
            return;
        }
        active = true;
        activated = true;
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;
        AddMetalAmount();
    }

    public void Deactivation()
    {
        active = false;
        activated = true;
        gameObject.GetComponent<SpriteRenderer>().color = Color.grey;
    }


    /// <summary>
    /// Add and Remove must keep matching amounts per level, or metalPerTurn drifts every turn; a
    /// level 1 tile adds 5 when switched on and loses 5 at the turn change.
    /// </summary>
    public void AddMetalAmount()
    {
        switch (level)
        {
            case 1:
                manager.metalPerTurn += 5;
                break;

            case 2:
                manager.metalPerTurn += 3;
                break;

            case 3:
                manager.metalPerTurn += 4;
                break;
        }
    }
    public void RemoveMetalAmount()
    {
        switch (level)
        {
            case 1:
                manager.metalPerTurn -= 5;
                break;

            case 2:
                manager.metalPerTurn -= 3;
                break;

            case 3:
                manager.metalPerTurn -= 4;
                break;
        }
    }
}
