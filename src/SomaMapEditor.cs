using UnityEngine;

/// <summary>
/// One cell of the map; its button writes the picked value into cell mapindex.
/// </summary>
public class SomaMapEditor : MonoBehaviour
{
    public int mapindex;
    public UIManager manager;

    public void AutoWriteMap()
    {
        manager.InputVal(mapindex);
    }
}
