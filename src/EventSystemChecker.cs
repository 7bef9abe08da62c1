using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

using UnityEngine.Events;

/// <summary>
/// Keeps a reference to the loaded scene's EventSystem so menus can set their first selection.
/// </summary>
public class EventSystemChecker : MonoBehaviour
{

	/// <summary>
	/// Reset on every scene load. An existing EventSystem is reused; otherwise one is created with
	/// a StandaloneInputModule forced active so input works.
	/// </summary>
	public static EventSystem menuEventSystem;
	private static UnityAction<Scene, LoadSceneMode> ac;

	//Runs after the initial scene has loaded
	[RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
	public static void InitSceneCallback ()
	{
		//Subscribe to scene loaded getting called
		SceneManager.sceneLoaded += SceneWasLoaded;
	}

	//We will need to reset the menu event system each time a scene loads, since we have objects that need changing based on scene loaded

	public static void SceneWasLoaded(Scene scene, LoadSceneMode mode)
	{		
		//Find the new menu event system in the scene

		menuEventSystem = GameObject.FindObjectOfType<EventSystem>();

		//if its null meaning we couldnt find one, we need to create one
		if( menuEventSystem == null )
		{
			//Create a gameobject
			GameObject menuEventSystemObject = new GameObject("EventSystem");
			//Add a component 
			menuEventSystem = menuEventSystemObject.AddComponent<EventSystem>();
			//Add an input module so the controls will actually work
			menuEventSystemObject.AddComponent<StandaloneInputModule>().forceModuleActive = true;
		}

	}

}
