// Stand-in for 2D Toolkit (tk2d), a sprite renderer and its UI: nothing is drawn. Sprites keep
// their sprite id, colour, scale and sorting order; text meshes keep their text; a UI item raises
// its events when the host taps it.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public int spriteId { get; private set; }
    public Color color = Color.white;
    public Vector3 scale = Vector3.one;
    public int SortingOrder { get; set; }

    public void SetSprite(int newSpriteId)
    {
        spriteId = newSpriteId;
    }
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text { get; set; } = string.Empty;
}

public class tk2dUITextInput : MonoBehaviour
{
    public tk2dTextMesh emptyDisplayLabel;

    public string Text { get; set; } = string.Empty;
}

public class tk2dUIItem : MonoBehaviour
{
    public event Action OnDown;
    public event Action OnClick;
    public event Action<tk2dUIItem> OnDownUIItem;

    /// <summary>
    /// A touch: refused (false) where the item is inactive in the hierarchy or its Collider is
    /// disabled.
    /// </summary>
    public bool Tap()
    {
        Collider collider = GetComponent<Collider>();
        if (!gameObject.activeInHierarchy || (collider != null && !collider.enabled))
        {
            return false;
        }
        OnDown?.Invoke();
        OnDownUIItem?.Invoke(this);
        OnClick?.Invoke();
        return true;
    }
}
