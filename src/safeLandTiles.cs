/*
 * Places one board tile in the world and, when activated, runs whichever effect scripts are
 * attached to it. Awake zeroes the position and grid fields and allocates a six-slot neighbour
 * array, so whatever creates the tile must set tileXY, tileGridX, tileGridY and oddOrNot after
 * Awake and before Start, which copies tileXY into the transform. powerOn looks up nearby cells in
 * the shared safetilemap.gameBoard by grid index and calls Activate on up to eighteen of them;
 * Activate never calls powerOn, so the spread stops after one step.
 */
using UnityEngine;

public class safeLandTiles : MonoBehaviour
{
	//Used for spawning the tiles
	public Vector2 tileXY;
	/// <summary>
	/// Column and row into safetilemap.gameBoard, read as [tileGridX, tileGridY]; powerOn accepts
	/// columns 0 to 25 and rows 0 to GridMaxY - 1.
	/// </summary>
	public int tileGridX;
	public int tileGridY;

    //to get access to its own tile map and adding new surrounding tiles
    public GameObject tileManagerHolder;
    public GameObject gameManagerHolder;
    /// <summary>
    /// Picks which of powerOn's two offset tables is used; the tables reach different cells for the
    /// same coordinates, so a wrong value activates the wrong tiles.
    /// </summary>
    public bool oddOrNot;

    //is it connected to a special tile
    public bool connected;

    //for tile effect
    public EnergyTile EnergyScript;
    public WorkerTiles workerScript;
    public MetalTile metalScript;
    public TowerTile towerScript;
    public BigGate gateScript;
    public bool active;
    /// <summary>
    /// powerOn spreads activation only when this equals 9; any other value makes it do nothing.
    /// </summary>
    public int tiletype;

    //tower stuff
    public int towerlevel = 1;

    //it needs to know the tiles around it
    public GameObject[] shurroundingTiles;

    /// <summary>
    /// Runs before Start and overwrites any Inspector values for the position and grid fields with
    /// zero, so they must be assigned after this point.
    /// </summary>
    void Awake()
        {
        //Vector2 is x (0) and y(0)
        tileXY.x = 0;
        tileXY.y = 0;
        //Vector2 is x (0) and y(0)
        tileGridX = 0;
        tileGridY = 0;
        //intitializing the surounding tiles
        shurroundingTiles = new GameObject[6];
    }

	// Use this for initialization
	void Start()
	{
		// Uses tileXY as world x and y with z fixed at 0; if nothing assigned tileXY after Awake,
		// the tile sits at the origin.
		transform.position = new Vector3(tileXY.x, tileXY.y, 0);
	}

    /// <summary>
    /// Runs each assigned effect in a fixed order (energy, worker, metal, tower, gate), skipping
    /// nulls, so several can fire on one tile. It does not check active first, so a tile reached
    /// twice runs its scripts again.
    /// </summary>
    public void Activate()
    {           
        active = true;
        //activate script to place its button on the tile
        if(EnergyScript != null)
        {
            EnergyScript.Activation();
        }

        if (workerScript != null)
        {
            workerScript.Activation();
        }

        if (metalScript != null)
        {
            metalScript.Activation();
        }
        if (towerScript != null)
        {
            towerScript.Activate();
        }
        if (gateScript != null)
        {
            gateScript.CloseGate();
        }

    }

    /// <summary>
    /// Activates cells up to two steps from this tile, using the shared board rather than
    /// shurroundingTiles. Each target has its own bounds test, so tiles near an edge skip cells
    /// that would fall off the board.
    /// </summary>
    public void powerOn()
    {
        // A tower level of 0 turns the spread off; negative levels still pass this test.
        if(towerlevel != 0)
        {
            if (tiletype == 9)
            {
                // Odd table: six adjacent cells first, then twelve cells two steps out.
                if (oddOrNot) //if row is odd
                {

                    //these to the top left and mid left
                    if (tileGridX - 1 > -1 && tileGridY - 1 > -1)
                        {
                            // Lower edges are tested as index > -1, meaning index >= 0; columns
                            // stop at the literal 26 and rows at safetilemap.GridMaxY.
                            safetilemap.gameBoard[tileGridX - 1, tileGridY - 1].GetComponent<safeLandTiles>().Activate();
                        }
                    if (tileGridX - 1 > -1)
                        {
                            safetilemap.gameBoard[tileGridX - 1, tileGridY].GetComponent<safeLandTiles>().Activate();
                        }

                    //top right and mid right
                    if (tileGridX + 1 < 26 && tileGridY - 1 > -1)
                        {
                            // Example at (0,0) with GridMaxY above 2: this table activates only
                            // (0,1), (1,0), (0,2), (1,1), (2,1) and (2,0), since every other test
                            // meets a negative index.
                            safetilemap.gameBoard[tileGridX + 1, tileGridY - 1].GetComponent<safeLandTiles>().Activate();
                        }
                    if (tileGridY + 1 < safetilemap.GridMaxY)
                    {
                        safetilemap.gameBoard[tileGridX, tileGridY + 1].GetComponent<safeLandTiles>().Activate();
                    }
                    if (tileGridX + 1 < 26)
                        {
                            safetilemap.gameBoard[tileGridX + 1, tileGridY].GetComponent<safeLandTiles>().Activate();
                        }

                    //bottom left and right
                    if (tileGridY - 1 > -1)
                    {
                        safetilemap.gameBoard[tileGridX, tileGridY - 1].GetComponent<safeLandTiles>().Activate();
                    }
                    //the following two and four are because of the 2 tile tower expansion (two tiles away)


                    if (tileGridX - 2 > -1 && tileGridY - 1 > -1)
                        {
                            // The outer cells are listed round the tile, starting at column x-2.
                            safetilemap.gameBoard[tileGridX - 2, tileGridY - 1].GetComponent<safeLandTiles>().Activate();
                        } 

                    if (tileGridX - 2 > -1)
                        {
                            safetilemap.gameBoard[tileGridX - 2, tileGridY].GetComponent<safeLandTiles>().Activate();
                        }

                    if (tileGridX - 2 > -1 && tileGridY+1 < safetilemap.GridMaxY)
                        {
                            safetilemap.gameBoard[tileGridX - 2, tileGridY + 1].GetComponent<safeLandTiles>().Activate();
                        }

                    if (tileGridX - 1 > -1 && tileGridY + 1 < safetilemap.GridMaxY)
                    {
                        safetilemap.gameBoard[tileGridX - 1, tileGridY + 1].GetComponent<safeLandTiles>().Activate();
                    }

                    // Two rows away in the same column; a tile at row GridMaxY - 2 fails this test
                    // and skips the cell.
                    if (tileGridY + 2 < safetilemap.GridMaxY)
                        {
                            safetilemap.gameBoard[tileGridX, tileGridY+2].GetComponent<safeLandTiles>().Activate();
                        }

                    if (tileGridX + 1 < 26 && tileGridY + 1 < safetilemap.GridMaxY)
                        {
                            safetilemap.gameBoard[tileGridX + 1, tileGridY + 1].GetComponent<safeLandTiles>().Activate();
                        }

                    if (tileGridX + 2 < 26 && tileGridY + 1 < safetilemap.GridMaxY)
                        {
                            safetilemap.gameBoard[tileGridX + 2, tileGridY + 1].GetComponent<safeLandTiles>().Activate();
                        }

                    if (tileGridX + 2 < 26)
                        {
                            safetilemap.gameBoard[tileGridX + 2, tileGridY].GetComponent<safeLandTiles>().Activate();
                        }

                    if (tileGridX + 2 < 26 && tileGridY - 1 > -1)
                        {
                            safetilemap.gameBoard[tileGridX + 2, tileGridY - 1].GetComponent<safeLandTiles>().Activate();
                        }

                    // In this table the cells at row y-2 pair with columns x-1, x and x+1, while
                    // row y+2 uses column x only.
                    if (tileGridX + 1 < 26 && tileGridY - 2 > -1)
                        {
                            safetilemap.gameBoard[tileGridX + 1, tileGridY - 2].GetComponent<safeLandTiles>().Activate();
                        }

                    if (tileGridY - 2 > -1)
                    {
                        safetilemap.gameBoard[tileGridX, tileGridY - 2].GetComponent<safeLandTiles>().Activate();
                    }

                    if (tileGridX - 1 > -1 && tileGridY - 2 > -1)
                        {
                            safetilemap.gameBoard[tileGridX - 1, tileGridY - 2].GetComponent<safeLandTiles>().Activate();
                        }
                }
                else if( !oddOrNot) //Even Number
                {
                    //these to the top left and mid left
                    if (tileGridX - 1 > -1)
                        {
                            // Even table: same bounds rules and also eighteen calls, but the y-1
                            // and y+1 cells pair with different columns than in the odd table.
                            safetilemap.gameBoard[tileGridX - 1, tileGridY].GetComponent<safeLandTiles>().Activate();
                        }
                    if (tileGridX - 1 > -1 && tileGridY + 1 < safetilemap.GridMaxY)
                        {
                            safetilemap.gameBoard[tileGridX - 1, tileGridY + 1].GetComponent<safeLandTiles>().Activate();
                        }

                    //top right and mid right
                    if (tileGridY + 1 < safetilemap.GridMaxY)
                    {
                        // Example at (0,0) with GridMaxY above 2: this table activates (0,1),
                        // (1,1), (1,0), (0,2), (1,2), (2,1) and (2,0), seven cells against six in
                        // the odd table.
                        safetilemap.gameBoard[tileGridX, tileGridY + 1].GetComponent<safeLandTiles>().Activate();
                    }
                    if (tileGridX + 1 < 26 && tileGridY + 1 < safetilemap.GridMaxY)
                        {
                            safetilemap.gameBoard[tileGridX + 1, tileGridY + 1].GetComponent<safeLandTiles>().Activate();
                        }
                    if (tileGridX + 1 < 26)
                        {
                            safetilemap.gameBoard[tileGridX + 1, tileGridY].GetComponent<safeLandTiles>().Activate();
                        }

                    //bottom left and right
                    if (tileGridY - 1 > -1)
                    {
                        safetilemap.gameBoard[tileGridX, tileGridY - 1].GetComponent<safeLandTiles>().Activate();
                    }
                    if (tileGridX - 1 > -1 && tileGridY - 1 > -1)
                        {
                            safetilemap.gameBoard[tileGridX - 1, tileGridY - 1].GetComponent<safeLandTiles>().Activate();
                        }

                    //the following two and four are because of the 2 tile tower expansion (two tiles away)
                    if (tileGridX - 2 > -1 && tileGridY - 1 > -1)
                        {
                            safetilemap.gameBoard[tileGridX - 2, tileGridY - 1].GetComponent<safeLandTiles>().Activate();
                        }
                    if (tileGridX - 2 > -1)
                        {
                            safetilemap.gameBoard[tileGridX - 2, tileGridY].GetComponent<safeLandTiles>().Activate();
                        }
                    if (tileGridX - 2 > -1 && tileGridY + 1 < safetilemap.GridMaxY)
                        {
                            safetilemap.gameBoard[tileGridX - 2, tileGridY + 1].GetComponent<safeLandTiles>().Activate();
                        }
                    // Here row y+2 pairs with columns x-1, x and x+1, and only column x uses row
                    // y-2, the reverse of the odd table.
                    if (tileGridX - 1 > -1 && tileGridY + 2 < safetilemap.GridMaxY)
                        {
                            safetilemap.gameBoard[tileGridX - 1, tileGridY + 2].GetComponent<safeLandTiles>().Activate();
                        }
                    if (tileGridY + 2 < safetilemap.GridMaxY)
                        {
                            safetilemap.gameBoard[tileGridX, tileGridY + 2].GetComponent<safeLandTiles>().Activate();
                        }
                    if (tileGridX + 1 < 26 && tileGridY + 2 < safetilemap.GridMaxY)
                        {
                            safetilemap.gameBoard[tileGridX + 1, tileGridY + 2].GetComponent<safeLandTiles>().Activate();
                        }
                    if (tileGridX + 2 < 26 && tileGridY + 1 < safetilemap.GridMaxY)
                        {
                            safetilemap.gameBoard[tileGridX + 2, tileGridY + 1].GetComponent<safeLandTiles>().Activate();
                        }
                    if (tileGridX + 2 < 26)
                        {
                            safetilemap.gameBoard[tileGridX + 2, tileGridY].GetComponent<safeLandTiles>().Activate();
                        }
                    if (tileGridX + 2 < 26 && tileGridY - 1 > -1)
                        {
                            safetilemap.gameBoard[tileGridX + 2, tileGridY - 1].GetComponent<safeLandTiles>().Activate();
                        }
                    if (tileGridX + 1 < 26 && tileGridY - 1 > -1)
                        {
                            safetilemap.gameBoard[tileGridX + 1, tileGridY - 1].GetComponent<safeLandTiles>().Activate();
                        }
                    // Tiles in rows 0 and 1 fail this test because y-2 would be negative.
                    if (tileGridY - 2 > -1)
                    {
                        safetilemap.gameBoard[tileGridX, tileGridY - 2].GetComponent<safeLandTiles>().Activate();
                    }
                }
            }
        }
    }
}
