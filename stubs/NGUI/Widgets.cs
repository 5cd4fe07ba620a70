// Stand-in for NGUI: widgets and panels (text, texture, sprite, size, depth, alpha) as plain state the game reads back.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	float mAlpha = 1f;
	public virtual float alpha { get { return mAlpha; } set { mAlpha = value; } }
}

// A drawable rectangle centred on its transform; width/height feed NGUIMath.CalculateAbsoluteWidgetBounds.
public class UIWidget : UIRect
{
	int mWidth = 100, mHeight = 100, mDepth;
	public int width { get { return mWidth; } set { mWidth = value; } }
	public int height { get { return mHeight; } set { mHeight = value; } }
	public int depth { get { return mDepth; } set { mDepth = value; } }

	// Textures here carry no pixel size, so the widget keeps its size.
	public virtual void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	string mText = "";
	public string text { get { return mText; } set { mText = value; } }
}

public class UIBasicSprite : UIWidget { }

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;
	string mSpriteName;
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}

public class UITexture : UIBasicSprite
{
	Texture mTexture;
	public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
}

public class UI2DSprite : UIBasicSprite { }

public class UI2DSpriteAnimation : MonoBehaviour { }

public class UIAtlas : MonoBehaviour { }

public class UIPanel : UIRect
{
	int mDepth;
	public int depth { get { return mDepth; } set { mDepth = value; } }
}
