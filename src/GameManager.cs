using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Holds the player's resources and turn count, refreshes the HUD and checks win and loss every
/// frame.
/// </summary>
public class GameManager : MonoBehaviour
{
    //Text for resorce and turn managment in the corner of the board
    TextMeshProUGUI metalText;
    TextMeshProUGUI peopleText;
    TextMeshProUGUI energyText;
    public TextMeshProUGUI winText;
    TextMeshProUGUI turnText;
    public int turnlimit = 20;
    public CameraController control;
    //to prevent turn changing if you loss
    public Button turnButton;
    //for the win condition counting closed gates needed to win
    public int gates = 3;

    //values held by the player
    public int metal;
    public int people;
    public int energy;
    public int metalPerTurn;
    public int peoplePerTurn;
    public int energyPerTurn;
    /// <summary>
    /// Static, so every GameManager shares it and loading a scene does not set it back to 1.
    /// </summary>
    public static int turn = 1;
    //int for the win condition counter
    public int gatesClosed;




    // Start is called before the first frame update
    void Start()
    {  
        
            //get all the texts
        metalText = GameObject.Find("MetalText").GetComponent<TextMeshProUGUI>();
        // These objects must exist under exactly these names with a TextMeshProUGUI, or Update
        // fails on the first frame.
        peopleText = GameObject.Find("PeopleText").GetComponent<TextMeshProUGUI>();
        energyText = GameObject.Find("EnergyText").GetComponent<TextMeshProUGUI>();
        turnText = GameObject.Find("TurnText").GetComponent<TextMeshProUGUI>();
        
    }

    // Update is called once per frame
    void Update()
    {
        //set the text each update
        metalText.SetText("Metal: {0}", metal);
        // SetText with a {0} placeholder writes the number without building a new string each
        // frame.
        peopleText.SetText("People: {0}", people);
        energyText.SetText("Energy: {0}", energy);
        turnText.SetText("Turn: {0}", turn);

        //win and lose conditions
        if (gatesClosed == gates)
            win();
        else if (turn > turnlimit && gatesClosed != gates)
            lose();
    }

    /// <summary>
    /// Reached once turn is past turnlimit: turn starts at 1, so with the limit of 20 the twentieth
    /// turnChange makes it 21.
    /// Zeroed camera speeds freeze pan and zoom.
    /// </summary>
    private void lose()
    {
        //reuse the win text and turn button for the loss
        winText.gameObject.SetActive(true);
        winText.SetText("Defeat");
        turnButton.interactable = false;
        control.scrollSpeed = 0;
        control.panSpeed = 0;
    }

    /// <summary>
    /// The win is checked before the loss, so closing the last gate on the final turn still wins.
    /// It runs again every frame, rewriting the same state.
    /// </summary>
    private void win()
    {
        //activate win text and stop the turn button
        winText.gameObject.SetActive(true);
        winText.SetText("Victory");
        turnButton.interactable = false;
        control.scrollSpeed = 0;
        control.panSpeed = 0; 
    }

    //how the player passes the turn
    public void turnChange()
    {
        // Income is added before the turn advances, and the totals have no upper bound.
        metal += metalPerTurn;
        people += peoplePerTurn;
        energy += energyPerTurn;
        turn++;
    }


}
