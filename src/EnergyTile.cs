/*
 * Adds its level's amount to the Game Manager's energyPerTurn when Activation runs, and takes the
 * same amount back and greys the sprite on the first frame GameManager.turn differs from the turn
 * recorded at activation. Level 1 gives 2, level 2 gives 3, level 3 gives 4; any other level gives
 * and takes nothing.
 */
using UnityEngine;

public class EnergyTile : MonoBehaviour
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
        // Only an active tile reacts; an inactive one keeps a stale currentTurn until Activation
        // writes the current turn again.
        if (currentTurn != GameManager.turn)
        {
            if(active == true)
            {
                
                currentTurn = GameManager.turn;
                RemoveEnergyAmount();
                activated = false;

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
        AddEnergyAmount();
        
    }

    public void Deactivation()
    {
        active = false;
        activated = true;
        gameObject.GetComponent<SpriteRenderer>().color = Color.grey;
    }


    /// <summary>
    /// Example: a level 2 tile switched on during turn 3 adds 3; once turn reads 4, Update
    /// subtracts 3, so the tile's share is back to zero.
    /// </summary>
    public void AddEnergyAmount()
    {
        switch (level)
        {
            case 1:
                manager.energyPerTurn += 2;
                break;

            case 2:
                manager.energyPerTurn += 3;
                break;

            case 3:
                manager.energyPerTurn += 4;
                break;
        }
    }
    public void RemoveEnergyAmount()
    {
        switch (level)
        {
            case 1:
                manager.energyPerTurn -= 2;
                break;

            case 2:
                manager.energyPerTurn -= 3;
                break;

            case 3:
                manager.energyPerTurn -= 4;
                break;
        }
    }
}
