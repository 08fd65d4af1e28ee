// Stand-in for the tk2d asset, which can't be had here: sprites and text meshes that keep
// what the game sets, and a button whose Click, called by the host, raises its events.
using System;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public float alpha = 1f;

	public void SetAlpha(float a)
	{
		alpha = a;
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;
	public event Action<tk2dUIItem> OnClickUIItem;

	public void Click()
	{
		if (OnClick != null)
		{
			OnClick();
		}
		if (OnClickUIItem != null)
		{
			OnClickUIItem(this);
		}
	}
}

public class tk2dUIAudioManager
{
	public static readonly tk2dUIAudioManager Instance = new tk2dUIAudioManager();
}
