using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class FlexibleUIText : FlexibleUI
{

	//A private reference to the Text component on the GameObject
	Text text;
	public bool useMainFont = true;

	void Awake()
	{
		//Set the reference
		text = GetComponent<Text>();
		Initialize();
	}

	protected override void OnSkinUI ()
	{
		base.OnSkinUI();
		//Set the text color to the one found in data
		text.color = flexibleUIData.textColor;
		// With useMainFont off, the Text keeps its own font and takes only the colour.
		if( useMainFont )
		{
			text.font = flexibleUIData.font;
		}
	}

}
