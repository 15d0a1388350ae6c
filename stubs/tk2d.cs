// Working replacement for the 2D Toolkit (tk2d) plug-in: the sprite, clipped sprite, text mesh
// and button parts the scripts use. Nothing is drawn; a click is the host sending the button's
// message to its target.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);
}

public class tk2dClippedSprite : MonoBehaviour
{
    // The width is the visible fraction of the sprite.
    public Rect ClipRect;
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
}

public class tk2dButton : MonoBehaviour
{
}
