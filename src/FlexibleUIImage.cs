using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(Image))]
public class FlexibleUIImage : FlexibleUI
{

	//A private reference to the Image component on the GameObject
	Image image;

	/// <summary>
	/// The Image must be fetched before Initialize, which sets its color from flexibleUIData.
	/// </summary>
	void Awake()
	{
		//Set the reference
		image = GetComponent<Image>();
		Initialize();
	}
	
	protected override void OnSkinUI ()
	{
		base.OnSkinUI();
		//Set the image color to the one found in data
		image.color = flexibleUIData.imageColor;
	}
}
