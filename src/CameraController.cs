using UnityEngine;

/// <summary>
/// Moves the board camera with WASD, or while the mouse is within panBorderThickness pixels of a
/// screen edge, and zooms with the wheel.
/// </summary>
public class CameraController : MonoBehaviour
{	
    public Vector2 panlimit;
    public GameObject PauseMenu;
    public bool isPaused;


    public float panSpeed = 20f;
    public float panBorderThickness = 10f;
    public float scrollSpeed = 2f;
    /// <summary>
    /// Movement is scaled by Time.deltaTime, so panSpeed 20 means 20 world units per second at any
    /// frame rate.
    /// </summary>
    private void Update()
    {
        //set pos as a variable so i can change it and tranform it at the end
        Vector3 pos = transform.position;
        //pausing the camera controls so it doesnt interfere with the pause menu
        if (!isPaused)
        {
            //we check if the mouse is in the pan border so the camera can move when we hover the 0 or Screen width/height
            if (Input.GetKey("w") || Input.mousePosition.y >= Screen.height - panBorderThickness)
            {
                //transforming the position by positive Y * Speed
                pos.y += panSpeed * Time.deltaTime;
            }

            // Each direction is tested on its own, so opposite inputs in the same frame cancel
            // out.
            if (Input.GetKey("s") || Input.mousePosition.y <= panBorderThickness)
            {
                //transforming the position by negative Y * Speed
                pos.y -= panSpeed * Time.deltaTime;
            }
            if (Input.GetKey("d") || Input.mousePosition.x >= Screen.width - panBorderThickness)
            {
                pos.x += panSpeed * Time.deltaTime;
            }

            if (Input.GetKey("a") || Input.mousePosition.x <= panBorderThickness)
            {
                pos.x -= panSpeed * Time.deltaTime;
            }
        }

        //Pause Menu Toggle
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            // isPaused is re-read from the menu right after, so it also follows the menu being
            // closed by other means.
            PauseMenu.SetActive(!isPaused);
        }
        isPaused = PauseMenu.activeSelf;




        // Zoom still works while paused. A positive wheel value enlarges orthographicSize and
        // shows more board, and the result is clamped to 2..7.
        float scroll = Input.GetAxis("Mouse ScrollWheel");
        //orthographic size should be changed  by input * scrollspeed for how fast it will change
        gameObject.GetComponent<Camera>().orthographicSize += scroll * scrollSpeed;
        //i want the orghographicsize to not go over 7 or under 2
        gameObject.GetComponent<Camera>().orthographicSize = Mathf.Clamp(gameObject.GetComponent<Camera>().orthographicSize, 2f, 7f);


        //these are to limit the pan range on the camera as well
        pos.x = Mathf.Clamp(pos.x, -panlimit.x + 10, panlimit.x + 10);
        // Both limits are offset by 10: a panlimit of (15, 10) keeps x in -5..25 and y in 0..20.
        pos.y = Mathf.Clamp(pos.y, -panlimit.y + 10, panlimit.y + 10);
        //the last part is transforming the cameras transform will the position vector
        transform.position = pos;
    }
}
