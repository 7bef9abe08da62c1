using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(Button))]
public class FlexibleUIButton : FlexibleUI
{

	//A private reference to the Button component on the GameObject
	Button button;

	/// <summary>
	/// The Button is fetched before Initialize because OnSkinUI writes its colors, and
	/// flexibleUIData must already be assigned.
	/// </summary>
	void Awake()
	{
		//Set the reference
		button = GetComponent<Button>();
		Initialize();
	}

	protected override void OnSkinUI ()
	{
		base.OnSkinUI();
		//Assign the color you want the button to be from the ScriptableObjectData
		button.colors = flexibleUIData.buttonColorBlock;
	}

}
