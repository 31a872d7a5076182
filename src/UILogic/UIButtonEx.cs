/*
 * Extends the NGUI button so that enabling or disabling it swaps the sprite on the same GameObject
 * between its normal atlas and a gray atlas.
 */
using UnityEngine;

namespace UILogic
{
	[AddComponentMenu("NGUI/Interaction/Button Ex")]
	public class UIButtonEx : UIButton
	{
		public override bool isEnabled
		{
			get { return base.isEnabled; }
			set
			{
				// Atlases are swapped only on a real change of state, and a sprite with no name
				// keeps its atlas.
				if (base.isEnabled != value)
				{
					base.isEnabled = value;

					UISprite sprite = gameObject.GetComponent<UISprite> ();
					if (sprite != null)
					{
						string spriteName = sprite.spriteName;
						if (!string.IsNullOrEmpty(spriteName))
						{
							sprite.atlas = !value ? AllAtlas.Instance.GetGrayAtlas(spriteName) : AllAtlas.Instance.GetAtlas(spriteName);
						}
					}
				}
			}
		}
	}
}
