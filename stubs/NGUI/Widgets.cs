// Stand-in for NGUI: widgets and panels (text, texture, sprite, size, depth, alpha) as plain state the game reads back.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public float alpha { get; set; } = 1f;
}

// A drawable rectangle centred on its transform; width/height feed NGUIMath.CalculateAbsoluteWidgetBounds.
public class UIWidget : UIRect
{
	public int width { get; set; } = 100;
	public int height { get; set; } = 100;
	public int depth { get; set; }

	// Textures here carry no pixel size, so the widget keeps its size.
	public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public string text { get; set; } = "";
}

public class UIBasicSprite : UIWidget { }

public class UISprite : UIBasicSprite
{
	public string spriteName { get; set; }
}

public class UITexture : UIBasicSprite
{
	public Texture mainTexture { get; set; }
}

public class UI2DSprite : UIBasicSprite { }

public class UI2DSpriteAnimation : MonoBehaviour { }

public class UIAtlas : MonoBehaviour { }

public class UIPanel : UIRect
{
	public int depth { get; set; }
}
