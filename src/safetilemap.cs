/*
 * Builds the hex board on Awake and links its tiles on Start. Awake turns each number in tileGrid
 * into an instance of the prefab at that index and stores it in the static gameBoard, so other
 * scripts such as CoreTile can reach tiles by [x, y] once any Start runs. Start then gives every
 * tile's safeLandTiles its world position, grid coordinates, column parity, tile type, manager
 * references and up to six neighbours. The parity pass must come before the neighbour pass, which
 * reads it.
 */
using UnityEngine;

public class safetilemap : MonoBehaviour
{

    private Color coooler;

    /// <summary>
    /// Each value in tileGrid is used as an index here, so the array set in the inspector must be
    /// longer than the largest value in the grid.
    /// </summary>
    public GameObject[] tilePrefabHolder = new GameObject[10];

    public GameObject gameManager;

    // intvars
    public static int GridMaxX = 0;
    public static int GridMaxY = 0;

    // gameobjects
    public static GameObject[,] gameBoard;

    // intarrays
    public int[,] tileGrid;

    // floats
    private float worldX;
    private float worldY;


    /// <summary>
    /// Flipped before each column is laid out, so column 0 reads false, column 1 true, column 2
    /// false and so on.
    /// </summary>
    private bool oddOrNot = true;
    private float changeY;

    private void Awake()
    {
        // The first index is x: each of the 25 literal rows becomes one board column of 26 cells,
        // so tileGrid[x, y] is row x, entry y of this literal.
        tileGrid = new int[,] { { 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 07, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13 },
                            { 14, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 09, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 14 },
                            { 12, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 09, 01, 09, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 12 },
                            { 14, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 09, 01, 09, 01, 01, 01, 01, 01, 01, 01, 01, 14 },
                            { 12, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 12 },
                            { 14, 01, 01, 01, 01, 01, 01, 09, 09, 01, 01, 01, 01, 01, 01, 01, 09, 01, 01, 01, 01, 01, 01, 01, 01, 14 },
                            { 12, 01, 01, 01, 01, 09, 01, 01, 01, 03, 05, 01, 01, 01, 01, 09, 01, 01, 01, 01, 01, 01, 01, 01, 01, 12 },
                            { 14, 01, 09, 01, 09, 01, 01, 01, 01, 05, 09, 04, 01, 04, 03, 04, 05, 05, 01, 01, 01, 04, 04, 04, 01, 14 },
                            { 12, 01, 01, 01, 09, 01, 01, 01, 05, 09, 01, 01, 05, 09, 01, 09, 03, 01, 01, 01, 01, 09, 09, 04, 01, 12 },
                            { 10, 09, 01, 01, 01, 01, 01, 01, 01, 01, 04, 03, 05, 01, 01, 01, 09, 01, 01, 01, 01, 09, 04, 05, 01, 14 },
                            { 12, 01, 01, 01, 01, 09, 01, 01, 01, 05, 09, 01, 09, 09, 01, 05, 04, 01, 05, 09, 01, 04, 01, 01, 01, 12 },
                            { 14, 01, 01, 01, 01, 01, 05, 09, 01, 01, 04, 01, 01, 05, 09, 01, 09, 01, 01, 09, 09, 01, 01, 01, 01, 14 },
                            { 12, 01, 01, 01, 01, 04, 01, 01, 04, 09, 01, 01, 01, 09, 04, 05, 01, 01, 01, 04, 01, 04, 01, 01, 01, 12 },
                            { 14, 01, 01, 01, 01, 01, 01, 09, 01, 01, 04, 01, 02, 01, 01, 01, 03, 09, 09, 01, 01, 09, 04, 01, 01, 14 },
                            { 12, 01, 01, 01, 01, 01, 01, 01, 09, 01, 01, 01, 01, 09, 01, 01, 05, 01, 03, 09, 01, 04, 09, 01, 01, 12 },
                            { 14, 01, 01, 01, 01, 01, 05, 01, 01, 03, 09, 01, 09, 04, 05, 04, 01, 01, 01, 09, 01, 01, 01, 09, 01, 14 },
                            { 12, 01, 01, 01, 01, 01, 01, 09, 05, 01, 01, 01, 03, 01, 09, 01, 01, 03, 09, 01, 01, 01, 01, 01, 01, 12 },
                            { 14, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 09, 01, 01, 09, 01, 01, 14 },
                            { 12, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 09, 03, 09, 01, 09, 01, 01, 12 },
                            { 14, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 03, 01, 03, 03, 01, 05, 01, 01, 01, 09, 10 },
                            { 12, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 03, 09, 01, 09, 05, 01, 01, 01, 01, 01, 01, 12 },
                            { 14, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 05, 03, 05, 01, 01, 01, 01, 01, 01, 01, 14 },
                            { 12, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 12 },
                            { 14, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 01, 14 },
                            { 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13 }};

        worldX = 1.5f;
        worldY = 1.5f;





       // These must match the literal's sizes (25 rows of 26 entries); larger values would index
       // past tileGrid.
       GridMaxX = 25;
        GridMaxY = 26;

        // Static, so a second safetilemap's Awake would replace the board that every other script
        // reads.
        gameBoard = new GameObject[GridMaxX, GridMaxY];

        for (int y = 0; y < GridMaxY; y++)
        {
            for (int x = 0; x < GridMaxX; x++)
            {
                // Every tile is created at (1.5, 1.5); the spread-out positions are only written
                // into each safeLandTiles.tileXY in Start, not onto the transform.
                gameBoard[x, y] = Instantiate(tilePrefabHolder[tileGrid[x, y]], new Vector3(worldX, worldY, 0f), Quaternion.identity);
            }
        }


    }

    public void Start()
    {
        gameBoard[0, 0].GetComponent<safeLandTiles>().tileXY.x = worldX;
        gameBoard[0, 0].GetComponent<safeLandTiles>().tileXY.y = worldY;
        gameBoard[0, 0].GetComponent<safeLandTiles>().tileManagerHolder = gameObject;

        gameBoard[0, 0].GetComponent<safeLandTiles>().tileGridX = 0;
        gameBoard[0, 0].GetComponent<safeLandTiles>().tileGridY = 0;

        changeY = 0.30f;



        // Column x sits at 1.5 + 0.85·x; odd columns start 0.30 lower and each row adds 0.60.
        // Example: tile (1, 2) gets x = 2.35 and y = 1.2 + 2·0.6 = 2.4.
        for (int x = 0; x < GridMaxX; x++)
        {
            oddOrNot = !oddOrNot;
            if (x > 0)
            {
                worldX = worldX + 0.85f;
            }
            if (oddOrNot == true)
            {
                worldY = 1.5f - changeY;
            }
            else
            {
                worldY = 1.5f;
            }


            for (int y = 0; y < GridMaxY; y++)
            {


                gameBoard[x, y].GetComponent<safeLandTiles>().tileXY.x = worldX;
                gameBoard[x, y].GetComponent<safeLandTiles>().tileXY.y = worldY;

                gameBoard[x, y].GetComponent<safeLandTiles>().tileGridX = x;
                gameBoard[x, y].GetComponent<safeLandTiles>().tileGridY = y;

                // Stored on each tile because the neighbour pass below reads it to decide which
                // rows the diagonal slots use.
                gameBoard[x, y].GetComponent<safeLandTiles>().oddOrNot = oddOrNot;

                worldY = worldY + 0.60f;
            }
        }





        for (int y = 0; y < GridMaxY; y++)
        {
            for (int x = 0; x < GridMaxX; x++)
            {


                gameBoard[x, y].GetComponent<safeLandTiles>().tileManagerHolder = gameObject;


                // tiletype keeps the raw grid value, the same number that chose the prefab in
                // Awake.
                gameBoard[x, y].GetComponent<safeLandTiles>().tiletype = tileGrid[x, y];
                gameBoard[x, y].GetComponent<safeLandTiles>().gameManagerHolder = gameManager;


            }
        }



        for (int y = 0; y < GridMaxY; y++)
        {
            for (int x = 0; x < GridMaxX; x++)
            {
                // Neighbour slots are filled only where the neighbour lies inside the grid; slots
                // on the edge keep whatever they held before. Odd columns sit lower, so slots 0 and
                // 2 take the left and right neighbours one row down there and one row up in the
                // other columns.
                int shift = gameBoard[x, y].GetComponent<safeLandTiles>().oddOrNot ? -1 : 1;
                // Example for column 1 (odd, shift −1), row 3: slots 0 to 5 become (0, 2), (0, 3),
                // (2, 2), (1, 4), (2, 3) and (1, 2). For tile (0, 0), an even column with shift
                // +1, only slots 2, 3 and 4 are filled, with (1, 1), (0, 1) and (1, 0).
                if (x - 1 > -1 & y + shift > -1 & y + shift < GridMaxY)
                {
                    gameBoard[x, y].GetComponent<safeLandTiles>().shurroundingTiles[0] = gameBoard[x - 1, y + shift];
                }
                if (x - 1 > -1)
                {
                    gameBoard[x, y].GetComponent<safeLandTiles>().shurroundingTiles[1] = gameBoard[x - 1, y];
                }
                if (x + 1 < GridMaxX & y + shift > -1 & y + shift < GridMaxY)
                {
                    gameBoard[x, y].GetComponent<safeLandTiles>().shurroundingTiles[2] = gameBoard[x + 1, y + shift];
                }
                if (y + 1 < GridMaxY)
                {
                    gameBoard[x, y].GetComponent<safeLandTiles>().shurroundingTiles[3] = gameBoard[x, y + 1];
                }
                if (x + 1 < GridMaxX)
                {
                    gameBoard[x, y].GetComponent<safeLandTiles>().shurroundingTiles[4] = gameBoard[x + 1, y];
                }
                if (y - 1 > -1)
                {
                    gameBoard[x, y].GetComponent<safeLandTiles>().shurroundingTiles[5] = gameBoard[x, y - 1];

                }
            }
        }
    }
}
