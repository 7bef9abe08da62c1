using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

using UnityEngine.Events;

public class MenuObject : MonoBehaviour
{

    public GameObject firstSelectedObject;

    /// <summary>
    /// Assumes menuEventSystem is set; OnEnable checks for that before calling.
    /// </summary>
    public void SetFirstSelected()
    {
        //Assign the first selected gameobject
        EventSystemChecker.menuEventSystem.SetSelectedGameObject(firstSelectedObject);

    }

    /// <summary>
    /// While menuEventSystem is null the menu is enabled with no default selection.
    /// </summary>
    public void OnEnable()
    {
        //if the event system checker is not null, meaning we already have one, then we can set our selected object
        if( EventSystemChecker.menuEventSystem != null )
        {
            SetFirstSelected();
        }
    }

}
