using UnityEngine;

/// <summary>
/// Marker component only; it has no behaviour of its own.
/// </summary>
public class ImapassibleTile : MonoBehaviour
{
    public bool active;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
