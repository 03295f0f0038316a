/*
 * A single cell of the layer grid. It shows either a numbered value on a background colour from a
 * fixed list, or a grey text label with its background hidden. MapTool creates the cells, sets
 * their x and z and fills them. A click calls FillTheBoard, which hands the cell's coordinates
 * back to MapTool.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class BoardTile : MonoBehaviour {
    public int x, z;
    public Image bgimage, bgframe;
    public Text mytext;
    [HideInInspector]
    public bool editable = true;
    /// <summary>
    /// Indexed by the painted value, so InputValue(int) accepts -1 up to 8, the last index of this
    /// list.
    /// </summary>
    List<Color> colorstore;
    public BoardTile()
    {
        List<Color> colors = new List<Color>();
        colors.Add(new Color32(180, 180, 180, 255));
        colors.Add(new Color32(230, 230, 230, 255));
        colors.Add(Color.yellow);
        colors.Add(Color.green);
        colors.Add(new Color32(255, 165, 0, 255));
        colors.Add(Color.blue);
        colors.Add(Color.red);
        colors.Add(Color.black);
        colors.Add(Color.gray);
        colorstore = colors;
    }
	
	public void FillTheBoard()
    {
        // MapTool marks the header cells and the layer-label cell as not editable, so clicks on
        // them do nothing.
        if (!editable)
        {
            return;
        }
        MapTool._instance.FillBoard(this.x, this.z);
    }

    public void InputValue(int v)
    {
        this.bgimage.gameObject.SetActive(true);
        this.bgframe.gameObject.SetActive(true);
        this.mytext.text = string.Empty + v;
        if (v != -1)
        {
            this.bgimage.color = colorstore[v];
            this.mytext.color = Color.white;
        }
        // Value 0 keeps the first colour as background but shows no number; -1 hides the
        // background, the frame and the text.
        if (v == 0)
        {
            this.mytext.text = string.Empty;
        }
        else if (v == -1)
        {
            this.mytext.text = string.Empty;
            this.bgimage.gameObject.SetActive(false);
            this.bgframe.gameObject.SetActive(false);
        }

    }

    public void InputValue(string s)
    {
        this.mytext.text = s;
        this.mytext.color = Color.grey;
        this.bgimage.gameObject.SetActive(false);
        this.bgframe.gameObject.SetActive(false);
    }
    
}
