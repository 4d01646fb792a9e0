// Stand-in for the registration scene, whose code this source does not hold: the copy is
// unregistered and there is no way to register; while the trial lasts the player may go on.
using UnityEngine;

public class Registration : MonoBehaviour
{
    void OnGUI()
    {
        GUI.Label(new Rect(0, 0, 300, 30), "unregistered");
        if (Config.m_bgt)
            GUI.Label(new Rect(0, 30, 300, 30), "trial used up");
        else if (GUI.Button(new Rect(0, 60, 300, 30), "continue"))
            Application.LoadLevel(bz.aE());
    }
}
