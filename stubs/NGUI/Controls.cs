// Stand-in for NGUI: buttons (click dispatch with UIButton.current), progress bars/sliders (value 0..1) and grids.
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour { }

public class UIButtonColor : UIWidgetContainer
{
	// Object whose widget shows the button state; the button itself unless set.
	public GameObject tweenTarget;
	public bool isEnabled { get; set; } = true;

	protected virtual void Awake()
	{
		if (tweenTarget == null) tweenTarget = gameObject;
	}
}

public class UIButton : UIButtonColor
{
	// The button whose onClick list is running; null otherwise.
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	// Sprite of the normal state, shown on the target's UISprite.
	public string normalSprite
	{
		set
		{
			GameObject t = tweenTarget != null ? tweenTarget : gameObject;
			UISprite s = t.GetComponent<UISprite>();
			if (s != null) s.spriteName = value;
		}
	}

	// Message sent by UICamera on a click.
	protected virtual void OnClick()
	{
		if (!enabled || !isEnabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}

public class UIProgressBar : UIWidgetContainer
{
	float mValue;
	public float value
	{
		get { return mValue; }
		set { mValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}
}

public class UISlider : UIProgressBar { }

public class UIScrollBar : UISlider { }

// Lays its children out in cells, row by row (or column by column), in sibling order.
public class UIGrid : UIWidgetContainer
{
	public enum Arrangement { Horizontal, Vertical }
	public delegate void OnReposition();

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public OnReposition onReposition;

	bool mReposition;
	// Setting true lays the grid out again on its next Update.
	public bool repositionNow { set { if (value) mReposition = true; } }

	// A new list of the current children (safe to destroy while iterating).
	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform c in transform) list.Add(c);
		return list;
	}

	// Places the active children at once, then calls onReposition.
	public void Reposition()
	{
		int i = 0;
		foreach (Transform c in GetChildList())
		{
			if (!c.gameObject.activeSelf) continue;
			int along = maxPerLine > 0 ? i % maxPerLine : i;
			int across = maxPerLine > 0 ? i / maxPerLine : 0;
			c.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(along * cellWidth, -across * cellHeight, 0f)
				: new Vector3(across * cellWidth, -along * cellHeight, 0f);
			i++;
		}
		if (onReposition != null) onReposition();
	}

	void Start() { Reposition(); }

	void Update()
	{
		if (!mReposition) return;
		mReposition = false;
		Reposition();
	}
}
