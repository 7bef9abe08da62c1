using UnityEngine;

/// <summary>
/// SpawnEnemies does nothing yet, and nothing calls it.
/// </summary>
public class SpawnerTile : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SpawnEnemies()
    {


    }

}
