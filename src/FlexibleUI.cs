using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs Update in the editor too, so edits to the style asset show live; a build applies the style
/// once, through Initialize.
/// </summary>
[ExecuteInEditMode]
public class FlexibleUI : MonoBehaviour
{
	//A reference to the ScriptableObject that will dictate the UI elements style
	public FlexibleUIData flexibleUIData;

	//Used in the awake call of the classes inheriting from FlexibleUI
	//Applies the style 
	protected virtual void OnSkinUI()
	{
		
	}

	public void Initialize()
	{
		OnSkinUI();
	}

	//Update can be used before a build to see your changes in real time
	//without having to reload the scene
	public virtual void Update()
	{

		if( Application.isEditor )
		{
			OnSkinUI();
		}

	}


}
