using UnityEngine;

/// <summary>
/// The line between two neighbouring blocks, keyed by linecode "a_b".
/// </summary>
public class BlockLine : MonoBehaviour
{
    public string linecode;

    /// <summary>
    /// -1 hides the line; any other index shows it in that material of the UIManager's matstore.
    /// </summary>
    public void SetBtnShow(int index)
    {
        gameObject.SetActive(index != -1);
        if (index != -1)
        {
            GetComponent<Renderer>().material = FindObjectOfType<UIManager>().matstore[index];
        }
    }
}
