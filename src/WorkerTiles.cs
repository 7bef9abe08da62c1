/*
 * Adds its level's amount to the Game Manager's peoplePerTurn on Activation (level 1 adds 4, level
 * 2 adds 3, level 3 adds 4, others nothing), and removes it, greying the sprite, on the first
 * frame GameManager.turn differs from the turn Activation recorded.
 */
using UnityEngine;

public class WorkerTiles : MonoBehaviour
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
        if (currentTurn != GameManager.turn)
        {
            // The reset is done inline rather than through Deactivation, so activated ends false
            // here, while Deactivation leaves it true; currentTurn is left alone because clearing
            // active already stops a repeat.
            if (active == true)
            {

                RemovePeopleAmount();
                activated = false;

                active = false;
                gameObject.GetComponent<SpriteRenderer>().color = Color.grey;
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
            AddPeopleAmount();

        }

        public void Deactivation()
        {
            active = false;
            activated = true;
            gameObject.GetComponent<SpriteRenderer>().color = Color.grey;
        }


        /// <summary>
        /// Example: a level 3 tile switched on during turn 5 raises peoplePerTurn by 4; when turn
        /// becomes 6, Update lowers it by 4.
        /// </summary>
        public void AddPeopleAmount()
        {
            switch (level)
            {
                case 1:
                    manager.peoplePerTurn += 4;
                    break;

                case 2:
                    manager.peoplePerTurn += 3;
                    break;

                case 3:
                    manager.peoplePerTurn += 4;
                    break;
            }
        }
        public void RemovePeopleAmount()
        {
            switch (level)
            {
                case 1:
                    manager.peoplePerTurn -= 4;
                    break;

                case 2:
                    manager.peoplePerTurn -= 3;
                    break;

                case 3:
                    manager.peoplePerTurn -= 4;
                    break;
            }
        }
    }
