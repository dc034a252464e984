using Utils;
using UnityEngine;

//This is used for our color tap games
public class ColorOnTap : Tap 
{
	[SerializeField]//the sprite renderers we want to change when we tap
	SpriteRenderer[] sprtRenderer;
	[SerializeField]//the skeletons we want to change when we tap
	SkeletonAnimation[] skeletons; 
	private bool colorChanged;
	//the base colors for the skeleton and sprite renderers
	Color[] baseSpriteColors, baseSkeletonColors;
	[SerializeField]//the color to change to on tap. Set in inspector
	private Color tapColor = new Color(0.5f, 0.5f, 0.5f, 1f);
	
	protected override void Reset()//set variables on component first added. 
	{
		base.Reset();
		// Reset collects from the parent's whole hierarchy, so siblings are tinted too, not just
		// this object.
		sprtRenderer = transform.parent.GetComponentsInChildren<SpriteRenderer>();
		skeletons = transform.parent.GetComponentsInChildren<SkeletonAnimation>();
	}

	/// <summary>
	/// Captured once; colours changed by other code after Start are lost when the tap ends.
	/// </summary>
	private void Start()
	{
		if (sprtRenderer != null)
		{
			baseSpriteColors = new Color[sprtRenderer.Length];
			for (int i = 0; i < sprtRenderer.Length; i ++)
				baseSpriteColors [i] = sprtRenderer [i].color;
		}

		if (skeletons != null) 
		{
			baseSkeletonColors = new Color[skeletons.Length];
			for (int i = 0; i < skeletons.Length; i++)
				baseSkeletonColors[i] = new Color(skeletons[i].Skeleton.r, skeletons[i].Skeleton.g, 
					skeletons[i].Skeleton.b, skeletons[i].Skeleton.a);
		}
	}

	protected override void Update()//we are overriding the taps update
	{
		base.Update();

		Vector2 tapPosition = convertToWorldPoint ? TapUtils.GetWorldTapPosition() : TapUtils.GetUITapPosition();
		//if we are tapping
		if (!TapUtils.OnTap(tapArea.bounds, tapPosition) && colorChanged)//and we aren't touching
			ChangeBackToNormal();//change back to normal color
		else if (TapUtils.OnTap(tapArea.bounds, tapPosition) && !colorChanged)//if we are touching and are not changed
			ChangeToTapColor();//change to tap color
	}

	//change tha parent color
	protected void ChangeToTapColor()
	{
		if (sprtRenderer != null)
		{
			for (int i = 0; i < sprtRenderer.Length; i ++)
				sprtRenderer [i].color = tapColor;
		}

		if (skeletons != null) 
		{
			for (int i = 0; i < skeletons.Length; i++)
			{
				skeletons[i].Skeleton.r = tapColor.r;
				skeletons[i].Skeleton.g = tapColor.g;
				skeletons[i].Skeleton.b = tapColor.b;
				skeletons[i].Skeleton.a = tapColor.a;
			}
		}

		colorChanged = true;
	}

	//reset back to original color
	protected void ChangeBackToNormal()
	{
		if (sprtRenderer != null)
		{
			for (int i = 0; i < sprtRenderer.Length; i ++)
				sprtRenderer [i].color = baseSpriteColors[i];
		}

		if (skeletons != null) 
		{
			for (int i = 0; i < skeletons.Length; i++)
			{
				skeletons[i].Skeleton.r = baseSkeletonColors[i].r;
				skeletons[i].Skeleton.g = baseSkeletonColors[i].g;
				skeletons[i].Skeleton.b = baseSkeletonColors[i].b;
				skeletons[i].Skeleton.a = baseSkeletonColors[i].a;
			}
		}

		colorChanged = false;
	}
}
