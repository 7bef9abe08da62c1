/*
 * Marks tower tiles near one board cell as connected, shortly after start and again half a second
 * after every change of GameManager.turn. The cell comes from tileInfo's tileGridX and tileGridY,
 * and the tiles are read from the static safetilemap.gameBoard, indexed [x, y]. TowerTile clears
 * connected and active in its own Update when the turn changes, so the delayed scan here sets
 * connected again after that reset. Only connected is written; a tower still needs its own paid
 * click to become active. The scan covers the 5 by 5 square around the cell, minus its centre and
 * four corners.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class CoreTile : MonoBehaviour

{
    /// <summary>
    /// Supplies the grid coordinates that IntialBootUp reads afresh on every call, so a change to
    /// them takes effect on the next scan.
    /// </summary>
    public safeLandTiles tileInfo;

    /// <summary>
    /// Starts at 0, so if GameManager.turn is not 0 on the first frame, Update schedules a scan
    /// then as well as the one from Start.
    /// </summary>
    private int currentTurn;

    public bool active;



    void Start()
    {
        // Invoke finds the method by its name string, so renaming IntialBootUp breaks this call
        // without a compile error. The one-second delay lets first-frame Start methods, such as
        // safetilemap.Start which writes tileGridX and tileGridY, finish before the scan reads
        // them.
        Invoke("IntialBootUp", 1f);

       
    }

    // Update is called once per frame
    void Update()
    {
        if (currentTurn != GameManager.turn)
        {
            currentTurn = GameManager.turn;

            ReActivateClosestTowers();
        } 

    }

    /// <summary>
    /// Schedules rather than runs the scan: every TowerTile resets connected on the first frame it
    /// sees the new turn, and the half-second wait puts this scan after that reset instead of
    /// before it.
    /// </summary>
    public void ReActivateClosestTowers()
    {
        Invoke("IntialBootUp", 0.5f);
    }

    void IntialBootUp()
    {
        // Each check uses Unity's object-to-bool test, which is false when the tile has no
        // TowerTile, so other tile kinds are skipped. No bounds check is made: with offsets
        // reaching two cells out, tileGridX must lie in 2..22 and tileGridY in 2..23, or the array
        // access throws and the remaining checks in this call do not run.
        if (safetilemap.gameBoard[tileInfo.tileGridX - 1, tileInfo.tileGridY - 1].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX - 1, tileInfo.tileGridY - 1].gameObject.GetComponent<TowerTile>().connected = true;
        }
        if (safetilemap.gameBoard[tileInfo.tileGridX - 1, tileInfo.tileGridY - 1].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX - 1, tileInfo.tileGridY - 1].gameObject.GetComponent<TowerTile>().connected = true;
        }
        // The offsets do not depend on the core's column parity, so cells one step away are
        // reached whichever way its column is shifted; (+1, +1) and (+1, −1) are reached further
        // down.
        if (safetilemap.gameBoard[tileInfo.tileGridX - 1, tileInfo.tileGridY].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX - 1, tileInfo.tileGridY].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX - 1, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX - 1, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX + 1, tileInfo.tileGridY].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX + 1, tileInfo.tileGridY].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX, tileInfo.tileGridY - 1].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX, tileInfo.tileGridY - 1].gameObject.GetComponent<TowerTile>().connected = true;

        }



        // Two columns to the left, rows y − 1 to y + 1; for a core at (10, 7) these are (8, 6),
        // (8, 7) and (8, 8).
        if (safetilemap.gameBoard[tileInfo.tileGridX - 2, tileInfo.tileGridY - 1].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX - 2, tileInfo.tileGridY - 1].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX - 2, tileInfo.tileGridY + 0].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX - 2, tileInfo.tileGridY + 0].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX - 2, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX - 2, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>().connected = true;

        }






        if (safetilemap.gameBoard[tileInfo.tileGridX - 1, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX - 1, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX + 0, tileInfo.tileGridY + 2].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX + 0, tileInfo.tileGridY + 2].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX + 1, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX + 1, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>().connected = true;

        }








        // Two columns to the right, rows y − 1 to y + 1, mirroring the x − 2 group; for a core at
        // (10, 7) these are (12, 7), (12, 8) and (12, 6).
        if (safetilemap.gameBoard[tileInfo.tileGridX + 2, tileInfo.tileGridY + 0].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX + 2, tileInfo.tileGridY + 0].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX + 2, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX + 2, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX + 2, tileInfo.tileGridY - 1].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX + 2, tileInfo.tileGridY - 1].gameObject.GetComponent<TowerTile>().connected = true;

        }







        // Two rows back in y, columns x + 1 to x − 1; together with the y + 2 row these form the
        // square's edges without the corners (±2, ±2), which are never checked.
        if (safetilemap.gameBoard[tileInfo.tileGridX + 1, tileInfo.tileGridY - 2].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX + 1, tileInfo.tileGridY - 2].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX + 0, tileInfo.tileGridY - 2].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX + 0, tileInfo.tileGridY - 2].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX - 1, tileInfo.tileGridY - 2].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX - 1, tileInfo.tileGridY - 2].gameObject.GetComponent<TowerTile>().connected = true;

        }







        // From here most checks revisit offsets already covered; each write sets the same true
        // value, so a repeat changes nothing. The only new offsets in this stretch are (−1, +2),
        // (+1, +2) and (+1, −1).
        if (safetilemap.gameBoard[tileInfo.tileGridX - 1, tileInfo.tileGridY + 0].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX - 1, tileInfo.tileGridY + 0].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX - 1, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX - 1, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX + 0, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX + 0, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>().connected = true;

        }




        if (safetilemap.gameBoard[tileInfo.tileGridX + 1, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX + 1, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX + 1, tileInfo.tileGridY + 0].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX + 1, tileInfo.tileGridY + 0].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX + 0, tileInfo.tileGridY - 1].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX + 0, tileInfo.tileGridY - 1].gameObject.GetComponent<TowerTile>().connected = true;

        }

        if (safetilemap.gameBoard[tileInfo.tileGridX - 1, tileInfo.tileGridY - 1].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX - 1, tileInfo.tileGridY - 1].gameObject.GetComponent<TowerTile>().connected = true;

        }



        if (safetilemap.gameBoard[tileInfo.tileGridX - 2, tileInfo.tileGridY - 1].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX - 2, tileInfo.tileGridY - 1].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX - 2, tileInfo.tileGridY + 0].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX - 2, tileInfo.tileGridY + 0].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX - 2, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX - 2, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>().connected = true;

        }
        // For a core at (10, 7) this reaches (9, 9), and two checks on (11, 9), filling the y + 2
        // row between its skipped corners (8, 9) and (12, 9).
        if (safetilemap.gameBoard[tileInfo.tileGridX - 1, tileInfo.tileGridY + 2].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX - 1, tileInfo.tileGridY + 2].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX + 0, tileInfo.tileGridY + 2].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX + 0, tileInfo.tileGridY + 2].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX + 1, tileInfo.tileGridY + 2].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX + 1, tileInfo.tileGridY + 2].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX + 2, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX + 2, tileInfo.tileGridY + 1].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX + 2, tileInfo.tileGridY + 0].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX + 2, tileInfo.tileGridY + 0].gameObject.GetComponent<TowerTile>().connected = true;

        }
        if (safetilemap.gameBoard[tileInfo.tileGridX + 2, tileInfo.tileGridY - 1].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX + 2, tileInfo.tileGridY - 1].gameObject.GetComponent<TowerTile>().connected = true;

        }
        // (+1, −1) appears nowhere earlier; for a core at (10, 7) it is cell (11, 6).
        if (safetilemap.gameBoard[tileInfo.tileGridX + 1, tileInfo.tileGridY - 1].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX + 1, tileInfo.tileGridY - 1].gameObject.GetComponent<TowerTile>().connected = true;

        }
        // After this last check every cell of the square that holds a TowerTile has connected
        // true: 20 distinct offsets in all, 8 one step away on both axes and 12 two steps away on
        // one axis.
        if (safetilemap.gameBoard[tileInfo.tileGridX + 0, tileInfo.tileGridY - 2].gameObject.GetComponent<TowerTile>())
        {
            safetilemap.gameBoard[tileInfo.tileGridX + 0, tileInfo.tileGridY - 2].gameObject.GetComponent<TowerTile>().connected = true;

        }







    }

}
