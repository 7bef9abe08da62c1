using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(Slider))]
public class FlexibleUISlider : FlexibleUI
{

	//A private reference to the Slider component on the GameObject
	Slider slider;

	/// <summary>
	/// The Slider must be fetched before Initialize, since OnSkinUI writes its colors from the
	/// shared asset.
	/// </summary>
	void Awake()
	{
		//Set the reference
		slider = GetComponent<Slider>();
		Initialize();
	}

	protected override void OnSkinUI ()
	{
		base.OnSkinUI();
		//Assign the color you want the slider to be from the ScriptableObjectData
		slider.colors = flexibleUIData.sliderColorBlock;
	}


}
