// Stands in for 2D Toolkit's sprites: tk2dSprite, tk2dTiledSprite (their sprite name, color, flip, sorting
// order, tiled size) and tk2dSpriteCollectionData. Nothing is drawn; the sprites keep their state.
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
}

public class tk2dBaseSprite : MonoBehaviour
{
	[SerializeField] protected tk2dSpriteCollectionData collection;
	[SerializeField] protected string _spriteName;
	[SerializeField] protected Color _color = Color.white;
	[SerializeField] protected bool _flipX = false;
	[SerializeField] protected int renderLayerOrder = 0;

	public Color color
	{
		get { return _color; }
		set { _color = value; }
	}

	public bool FlipX
	{
		get { return _flipX; }
		set { _flipX = value; }
	}

	public int SortingOrder
	{
		get { return renderLayerOrder; }
		set { renderLayerOrder = value; }
	}

	/// <summary>
	/// Shows the sprite of that name from the collection; the collections' art is missing, so any name is
	/// taken.
	/// </summary>
	public bool SetSprite(string spriteName)
	{
		_spriteName = spriteName;
		return true;
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dTiledSprite : tk2dBaseSprite
{
	[SerializeField] Vector2 _dimensions = new Vector2(50f, 50f);

	public Vector2 dimensions
	{
		get { return _dimensions; }
		set { _dimensions = value; }
	}
}
