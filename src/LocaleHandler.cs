using UnityEngine;
using System.Collections.Generic;

// The menus' strings, read from a file in the data folder, one "id=text" a line; ids are Prefs' values.
public class LocaleHandler : MonoBehaviour
{
    private Dictionary<int, string> m_strings = new Dictionary<int, string>();

    public void loadStrings(string strName)
    {
        m_strings.Clear();
        foreach (string strLine in System.IO.File.ReadAllLines(Application.dataPath + "/Data/" + strName))
        {
            int nSplit = strLine.IndexOf('=');
            if (nSplit > 0)
                m_strings[int.Parse(strLine.Substring(0, nSplit))] = strLine.Substring(nSplit + 1);
        }
    }

    public string getString(int nID)
    {
        string str;
        return m_strings.TryGetValue(nID, out str) ? str : string.Empty;
    }
}
