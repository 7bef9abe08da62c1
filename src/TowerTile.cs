/*
 * A clickable tower that the player can power for one turn. It starts unconnected; once something
 * sets connected, a click that finds enough metal, people and energy in the GameManager held by
 * tileInfoHolder pays those costs, sets active, plays the found sound and calls powerOn. On each
 * turn change both flags clear, and Update recolours the sprite every frame from them. Hovering
 * shows the three costs in a shared details box.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;


public class TowerTile : MonoBehaviour
{
    public bool active;
    public bool connected;
    public bool selected;

    public safeLandTiles tileInfoHolder;




    public int metalNeeded;
    public int energyNeeded;
    public int workersNeeded;

    /// <summary>
    /// Starts at 0, so a non-zero GameManager.turn on the first frame clears both flags at once.
    /// </summary>
    int currentTurn;

    public GameObject detailsBox;
    public TextMeshProUGUI detailsText;

    public Canvas myCanvas;

    public AudioSource sound;

    // Start is called before the first frame update
    void Start()
    {
        active = false;
        selected = false;
        connected = false;

        detailsBox = GameObject.Find("DetailsImage");
        detailsText = detailsBox.GetComponentInChildren<TextMeshProUGUI>();

        myCanvas = GameObject.Find("ScreenUI").GetComponent<Canvas>();

        sound = GameObject.Find("PowerUpSound").GetComponent <AudioSource>();
        
    }

    // Update is called once per frame
    void Update()
    {
        
        // White when active, grey when only connected, dark grey (0.3) when neither; active takes
        // priority when both are set.
        if(active)
        {
            gameObject.GetComponent<SpriteRenderer>().color = Color.white;
        }
        else if(connected)
        {
            gameObject.GetComponent<SpriteRenderer>().color = Color.grey;
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Color(0.3f, 0.3f, 0.3f, 1.00f);
        }

        if (currentTurn != GameManager.turn)
        {
            currentTurn = GameManager.turn;

            DeActivate();
        }

    }

    public void Activate()
    {
        connected = true;
    }

    public void DeActivate()
    {
        active = false;
        connected = false;
    }

    private void OnMouseDown()
    {
        // Requiring active to be false stops a second click in the same turn from charging again.
        if (connected == true && active == false && tileInfoHolder.gameManagerHolder.GetComponent<GameManager>().metal >= metalNeeded
            && tileInfoHolder.gameManagerHolder.GetComponent<GameManager>().people >= workersNeeded
            && tileInfoHolder.gameManagerHolder.GetComponent<GameManager>().energy >= energyNeeded)
        {
            tileInfoHolder.gameManagerHolder.GetComponent<GameManager>().metal -= metalNeeded;
            tileInfoHolder.gameManagerHolder.GetComponent<GameManager>().people -= workersNeeded;
            tileInfoHolder.gameManagerHolder.GetComponent<GameManager>().energy -= energyNeeded;

            active = true;
            sound.Play();
            tileInfoHolder.powerOn();
        }
    }
    private void OnMouseOver()
    {
        Vector2 pos;
        // The box is placed 75 pixels left of and below the cursor, converted into canvas-local
        // coordinates and then back to a world position for the box transform.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition + new Vector3(-75, -75), myCanvas.worldCamera, out pos);
        detailsBox.transform.position = myCanvas.transform.TransformPoint(pos);

        // The placeholders {0}, {1}, {2} are filled in order with metal, workers and energy, so
        // the argument order must follow the label order.
        detailsText.SetText("Required <color=#7a7a7a>Metal</color>: {0}  \nRequired <color=#1d632b>Workers</color>: {1}  \nRequired <color=#dbd339>Energy</color>: {2}  ",
        metalNeeded, workersNeeded, energyNeeded);


        detailsBox.SetActive(true);
    }
    private void OnMouseExit()
    {
        detailsBox.SetActive(false);
    }
}
