// Stand-in for EZ GUI, the menu package the scripts use: buttons drawn through the engine's GUI,
// labels, the panel manager that brings a panel's buttons in and out, and the animator.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public string Text;
    // A click calls this method by name on this script
    public MonoBehaviour target;
    public string method;
    // Shown only while this panel is brought in, when set
    public string panel;

    void OnGUI()
    {
        if (panel != null && UIPanelManager.instance.current != panel)
            return;
        if (GUI.Button(new Rect(), Text) && target != null)
            Engine.Send(target, method);
    }
}

public class SpriteText : MonoBehaviour
{
    public string Text;
}

public class UIPanelManager : MonoBehaviour
{
    public enum MENU_DIRECTION { Auto, Forwards, Backwards }

    public static UIPanelManager instance;
    public string current;

    void Awake()
    {
        instance = this;
    }

    public void BringIn(string panel, MENU_DIRECTION direction)
    {
        current = panel;
    }

    public void Dismiss(MENU_DIRECTION direction)
    {
        current = null;
    }
}

// The stand-in animates nothing, so there is nothing to end.
public class EZAnimator
{
    public static EZAnimator instance = new EZAnimator();

    public void EndAll()
    {
    }
}
