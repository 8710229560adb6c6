// Stand-in for the touch-controls package's extension that ETCArea calls: rectTransform()
// gives the component's transform as a RectTransform.
using UnityEngine;

public static class ComponentExtensions
{
    public static RectTransform rectTransform(this Component component)
    {
        return component.transform as RectTransform;
    }
}
