/*
 * Draws the RPM gradients of RPMBarSolidEdit._RPMBarSolidUpdater as sprites in a dropdown, both in
 * its caption and in each list item. Init puts the updater's SelectedGradient in the caption, and
 * SetCaption can swap in any index. When the list opens, CreateDropdownList zeroes the static
 * ItemNo and each CreateItem call takes the next gradient. Option i therefore pairs with
 * RPMGradients[i], so the options must match that array in count and order.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//Adds extra function to Dropdown and Option for setting custom colours for gradient 
public class GradientDropdown : UnityEngine.UI.Dropdown, IPointerClickHandler 
{
	private static int ItemNo;


	private Sprite SpriteFromGrad(Gradient grad)
	{
		// Samples the gradient at i/100, from 0.00 to 0.99, so the key at exactly 1.0 is never
		// read.
		int count = 100;
		Color[] cols = new Color[count];

		for (int i = 0; i < count; i++)
		{
			cols[i] = grad.Evaluate((float)i / (float)count);
		}

		Texture2D gradTex = new Texture2D(count, 1);
		gradTex.SetPixels(cols);
		gradTex.Apply();

		Sprite sprite = Sprite.Create(gradTex, new Rect(0.0f, 0.0f, (float) gradTex.width, (float) gradTex.height), new Vector2(0.5f, 0.5f));

		return sprite;
	}

	public void Init()
	{
		RPMBarSolidUpdater rpmbar = RPMBarSolidEdit._RPMBarSolidUpdater;
		int gradindex = rpmbar.SelectedGradient;

		this.SetCaption(gradindex);
	}

	public void SetCaption(int val)
	{
		RPMBarSolidUpdater rpmbar = RPMBarSolidEdit._RPMBarSolidUpdater;
		
		// set the caption
		Sprite newSprite = SpriteFromGrad( rpmbar.RPMGradients[val] );
		Transform captionImageTrans = gameObject.transform.Find("CaptionGradientImage");
		var captImage = captionImageTrans.gameObject.GetComponent<Image>();
		if (captImage.sprite != null)
		{
			// The old sprite goes with the texture SpriteFromGrad made for it.
			Destroy(captImage.sprite.texture);
			Destroy(captImage.sprite);
		}
		captImage.sprite = newSprite;
	}

	
	protected override DropdownItem CreateItem(DropdownItem itemTemplate)
	{
		DropdownItem newitem = base.CreateItem(itemTemplate);

		// set the gradient image
		Transform gradientImageTrans = newitem.transform.Find("GradientImage");
		var img = gradientImageTrans.gameObject.GetComponent<Image>();

		RPMBarSolidUpdater rpmbar = RPMBarSolidEdit._RPMBarSolidUpdater;
		Sprite newSprite = SpriteFromGrad( rpmbar.RPMGradients[GradientDropdown.ItemNo] );
		
		if (img.sprite != null)
		{
			Destroy(img.sprite);
		}
		img.sprite = newSprite;

		// increment
		GradientDropdown.ItemNo++;

		// return
		return newitem;
	}


	protected override GameObject CreateDropdownList(GameObject template)
	{
		// Must run before the base builds items, because CreateItem reads ItemNo for each one.
		GradientDropdown.ItemNo = 0;

		return base.CreateDropdownList(template);
	}

}
