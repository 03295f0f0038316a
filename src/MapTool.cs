/*
 * Runs a layered grid editor. A 2D panel of cells shows one horizontal layer of a box that is
 * length by width by height cells, and each painted value also drives a cube in a 3D model.
 * MapData and CubeModel are both keyed by (x, layer, z) and gain keys together in FillBoard, so
 * every painted position has a cube. ShowBoard builds or reuses cells sized to the panel, and
 * FillMap repaints them from MapData for the current layer. Update maps keys to paint values,
 * layers, cameras, panels and screenshots.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MapTool : MonoBehaviour {
    /// <summary>
    /// Set in Awake; every BoardTile click reaches the editor through this field.
    /// </summary>
    public static MapTool _instance;

    /// <summary>
    /// Box size in cells along x, z and y. The step methods clamp each one to boardmin..boardmax.
    /// </summary>
    int boardlength = 8, boardwidth= 5, boardheight=3;
    int boardmin = 1, boardmax = 20;
    public Text text_length, text_width, text_height;
    /// <summary>
    /// boardchanged forces ShowBoard to rebuild its layout; boardinited records that a layout
    /// already exists.
    /// </summary>
    bool boardchanged = true, boardinited = false;

    public GameObject mappanel,setpanel, helppanel,UIPanel;
    public GameObject maplineprefab;
    public GameObject maptextprefab;

    List<GameObject> maplines = new List<GameObject>();
    /// <summary>
    /// Pooled grid cells, stored row by row: the cell at column i and row z sits at
    /// z*(boardlength+1)+i. Row 0 and column 0 are headers. Cells left over from a larger earlier
    /// board stay in the pool, inactive.
    /// </summary>
    List<GameObject> maptexts = new List<GameObject>();
    GameObject horzontalline, verticalline;

    //Data
    Dictionary<Vector3, int> MapData = new Dictionary<Vector3, int>();
    /// <summary>
    /// Current layer, counted from 0; layer 0 also holds the -1 markers for absent positions.
    /// MapData above stores values by (x, layer, z), with x and z starting at 0 inside the headers.
    /// </summary>
    int curlayer;
    int curvalue=0;

    //ssoutput
    public GameObject cubeprefab;
    /// <summary>
    /// One cube per painted key, parented to CubeAnchor at a local position equal to the key, so
    /// each cell maps to one unit cube.
    /// </summary>
    Dictionary<Vector3, GameObject> CubeModel =new Dictionary<Vector3, GameObject>();
    /// <summary>
    /// Indexed by painted value 0 to 7; index 0 is also the single material used in black-and-white
    /// mode.
    /// </summary>
    public Material[] MatLab;
    public Transform CubeAnchor;

    //namestore
    List<Color> colorstore;

    //output color
    bool colorful = true;
    /// <summary>
    /// Same colour list as BoardTile; here it only colours the layer label.
    /// </summary>
    public MapTool()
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
    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// These setters store the size without clamping and without setting boardchanged, so the grid
    /// keeps its layout until a rebuild is forced.
    /// </summary>
    public void SetBoardLength(int v)
    {
        this.boardlength = v;
    }

    public void SetBoardWidth(int v)
    {
       this.boardwidth = v;
    }

    public void SetBoardHeight(int v)
    {
        this.boardheight = v;
    }

    /// <summary>
    /// Each step method moves one size by 1, clamps it to 1..20, shows it in its label and flags
    /// the grid for a rebuild on the next ShowBoard.
    /// </summary>
    public void SmallValueForLength()
    {
        this.boardlength--;
        if (boardlength <= boardmin)
        {
            boardlength = boardmin;
        }
        this.text_length.text = string.Empty + boardlength;
        this.boardchanged = true;
    }
    public void LargeValueForLength()
    {
        this.boardlength++;
        if (boardlength >= boardmax)
        {
            boardlength = boardmax;
        }
        this.text_length.text = string.Empty + boardlength;
        this.boardchanged = true;
    }
    public void SmallValueForWidth()
    {
        this.boardwidth--;
        if (boardwidth <= boardmin)
        {
            boardwidth = boardmin;
        }
        this.text_width.text = string.Empty + boardwidth;
        this.boardchanged = true;
    }
    public void LargeValueForWidth()
    {
        this.boardwidth++;
        if (boardwidth >= boardmax)
        {
            boardwidth = boardmax;
        }
        this.text_width.text = string.Empty + boardwidth;
        this.boardchanged = true;
    }
    public void SmallValueForHeight()
    {
        this.boardheight--;
        if (boardheight <= boardmin)
        {
            boardheight = boardmin;
        }
        this.text_height.text = string.Empty + boardheight;
        this.boardchanged = true;
    }
    public void LargeValueForHeight()
    {
        this.boardheight++;
        if (boardheight >= boardmax)
        {
            boardheight = boardmax;
        }
        this.text_height.text = string.Empty + boardheight;
        this.boardchanged = true;
    }

    void ChangeBoard()
    {
    }

    /// <summary>
    /// Recentres the cube model on every call, but rebuilds the grid only when none exists yet or a
    /// size has changed. A rebuild resets every cell to editable value 0 and fills the header row
    /// with 1..length and the header column with letters. MapData is left untouched.
    /// </summary>
    void ShowBoard()
    {
        mappanel.SetActive(true);
        // Shifting the anchor back by half of each size centres the box on the origin, e.g. length
        // 8 puts cube x positions from -4 to 3.
        CubeAnchor.position = new Vector3(-boardlength * 0.5f, -boardheight * 0.5f, -boardwidth * 0.5f);
        if (boardinited && !boardchanged)
        {
            return;
        }

        RectTransform boardrect = mappanel.transform.parent.GetComponent<RectTransform>();
        RectTransform boardrectest = this.mappanel.GetComponent<RectTransform>();
        // Cell size in pixels is the largest square that fits length+1 columns and width+1 rows,
        // rounded down to a multiple of 10. Example: a 900 by 620 parent with 8 by 5 gives
        // min(100, 103.3), which is 100; a result of 97 would become 90.
        int x = (int)Mathf.Min((boardrect.rect.width / (boardlength + 1)), (boardrect.rect.height / (boardwidth + 1)));
        x -= x % 10;
        boardrectest.anchorMax = new Vector2(0.5f, 0.5f);
        boardrectest.anchorMin = new Vector2(0.5f, 0.5f);
        boardrectest.sizeDelta = new Vector2(x * boardlength + x, x * boardwidth + x);

        if (this.horzontalline == null)
        {
            this.horzontalline = Instantiate(maplineprefab);
        }
        this.horzontalline.SetActive(true);
        RectTransform horzR = this.horzontalline.GetComponent<RectTransform>();
        horzR.SetParent(mappanel.transform);
        // A 4-pixel bar stretched over the full panel height at the first column boundary,
        // separating the header column.
        horzR.anchorMax = new Vector2((1) / (float)(boardlength + 1), 1);
        horzR.anchorMin = new Vector2((1) / (float)(boardlength + 1), 0);
        horzR.sizeDelta = new Vector2(4, 0);
        horzR.anchoredPosition = Vector2.zero;
        this.horzontalline.GetComponent<Image>().color = Color.green;

        if (this.verticalline == null)
        {
            this.verticalline = Instantiate(maplineprefab);
        }
        this.verticalline.SetActive(true);
        RectTransform verticR = this.verticalline.GetComponent<RectTransform>();
        verticR.SetParent(mappanel.transform);
        // A full-width 4-pixel bar at the first row boundary. It separates the header row, which
        // sits at the bottom because row z is anchored from z/(width+1).
        verticR.anchorMax = new Vector2(1, (1) / (float)(boardwidth + 1));
        verticR.anchorMin = new Vector2(0, (1) / (float)(boardwidth + 1));
        verticR.sizeDelta = new Vector2(0, 4);
        verticR.anchoredPosition = Vector2.zero;
        this.verticalline.GetComponent<Image>().color = Color.red;

        for (int z = 0; z < boardwidth + 1; z++)
        {
            for (int i = 0; i < boardlength + 1; i++)
            {
                // A cell is reused when the pool already has that index and is created otherwise.
                // Either way it is anchored to column i and row z and shrunk by 10 pixels.
                if (maptexts.Count > (z * boardlength + z + i))
                {
                    maptexts[z * boardlength + z + i].SetActive(true);
                    RectTransform textTran = maptexts[z * boardlength + z + i].GetComponent<RectTransform>();
                    textTran.anchorMax = new Vector2((1 + i) / (float)(boardlength + 1), (1 + z) / (float)(boardwidth + 1));
                    textTran.anchorMin = new Vector2(i / (float)(boardlength + 1), z / (float)(boardwidth + 1));
                    textTran.sizeDelta = new Vector2(-10, -10);
                    textTran.anchoredPosition = Vector2.zero;
                }
                else
                {
                    GameObject texttos = Instantiate(maptextprefab);
                    texttos.SetActive(true);
                    maptexts.Add(texttos);
                    RectTransform textTran = texttos.GetComponent<RectTransform>();
                    textTran.SetParent(mappanel.transform);
                    textTran.anchorMax = new Vector2((1 + i) / (float)(boardlength + 1), (1 + z) / (float)(boardwidth + 1));
                    textTran.anchorMin = new Vector2(i / (float)(boardlength + 1), z / (float)(boardwidth + 1));
                    textTran.sizeDelta = new Vector2(-10, -10);
                    textTran.anchoredPosition = Vector2.zero;
                    
                } 
                
                //关联
                maptexts[z * boardlength + z + i].GetComponent<BoardTile>().z = z - 1;
                // The header offset is removed, so header cells get -1 and the first playable cell
                // is (0, 0).
                maptexts[z * boardlength + z + i].GetComponent<BoardTile>().x = i - 1;
                maptexts[z * boardlength + z + i].GetComponent<BoardTile>().editable = true;
                maptexts[z * boardlength + z + i].GetComponent<BoardTile>().InputValue(0);
            }                 
        }

        // Cells beyond the current grid are hidden rather than destroyed, so shrinking and
        // regrowing the board reuses them.
        for (int i = (boardwidth + 1) * (boardlength + 1); i < maptexts.Count; i++)
        {
            maptexts[i].SetActive(false);
        }

        // Tile 0 is the corner that shows the current layer. It and the header tiles are not
        // editable. A rebuilt board starts again on layer 1.
        curlayer = 0;
        maptexts[0].GetComponent<BoardTile>().InputValue("L1");
        maptexts[0].GetComponent<BoardTile>().bgimage.color = colorstore[1];
        maptexts[0].GetComponent<BoardTile>().bgimage.gameObject.SetActive(true);
        maptexts[0].GetComponent<BoardTile>().bgframe.gameObject.SetActive(true);
        maptexts[0].GetComponent<BoardTile>().editable = false;//layerchange
        for (int i = 1; i < boardlength + 1; i++)
        {
            maptexts[i].GetComponent<BoardTile>().InputValue(string.Empty + i);
            maptexts[i].GetComponent<BoardTile>().editable = false;//layerchange
        }

        for (int i = 1; i < boardwidth + 1; i++)
        {
            // Column header at index i*(length+1); (char)(i + 64) gives A for row 1, B for row 2
            // and so on.
            maptexts[i * boardlength + i].GetComponent<BoardTile>().InputValue(string.Empty + (char)(i + 64));
            maptexts[i * boardlength + i].GetComponent<BoardTile>().editable = false;//layerchange
        }
        boardchanged = false;
        boardinited = true;
    }

    /// <summary>
    /// Setting boardchanged makes ShowBoard rebuild even when the sizes match.
    /// </summary>
    public void RedrawBoard()
    {
        boardchanged = true;
        ShowBoard();
    }

	// Use this for initialization
	void Start () {
        text_length.text = string.Empty + boardlength;
        text_width.text = string.Empty + boardwidth;
        text_height.text = string.Empty + boardheight;
        ShowBoard();

    }
	
    public void SelectLayer(int v)
    {
        curlayer = v;
        FillMap();
    }

    public void PickValue(int v)
    {
        curvalue = v;
    }
    /// <summary>
    /// Repaints the whole grid from MapData. It clears every cell to 0, restores the layer label
    /// and the headers, then draws each value stored for curlayer. A -1 stored on layer 0 is drawn
    /// on every layer, so absent positions stay hidden while other layers are edited.
    /// </summary>
    public void FillMap()
    {
        for (int i = 0; i < maptexts.Count; i++)
        {
            maptexts[i].GetComponent<BoardTile>().InputValue(0);
        }
        maptexts[0].GetComponent<BoardTile>().InputValue("L" + (curlayer + 1));
        // The label colour follows the layer: layer 0 uses entry 1, layer 1 uses entry 2, and
        // layer 8 wraps to entry 0.
        maptexts[0].GetComponent<BoardTile>().bgimage.color = colorstore[(curlayer+1) % colorstore.Count];
        maptexts[0].GetComponent<BoardTile>().bgimage.gameObject.SetActive(true);
        maptexts[0].GetComponent<BoardTile>().bgframe.gameObject.SetActive(true);
        for (int i = 1; i < boardlength + 1; i++)
        {
            maptexts[i].GetComponent<BoardTile>().InputValue(string.Empty + i);
        }

        for (int i = 1; i < boardwidth + 1; i++)
        {
            maptexts[i * boardlength + i].GetComponent<BoardTile>().InputValue(string.Empty + (char)(i + 64));
        }
        foreach (var item in MapData.Keys)
        {
            // Key to cell index is row z+1, column x+1. Example: length 8 and key (2, y, 1) give
            // 2*9 + 3 = 21.
            int n = (int)(item.z + 1) * (boardlength + 1) + (int)(item.x + 1);
            if (item.y == this.curlayer)
            {            
                int v = MapData[item];
                if (n < maptexts.Count)
                {
                    maptexts[n].GetComponent<BoardTile>().InputValue(v);
                }
            }
            else if (item.y == 0&&MapData[item]==-1)
            {
                maptexts[n].GetComponent<BoardTile>().InputValue(-1);
            }    
        }
    }

    /// <summary>
    /// Paints curvalue at (x, z) on curlayer. Above layer 0, -1 cannot be painted, and positions
    /// marked -1 on layer 0 are locked. The first paint at a key also creates its cube, keeping the
    /// keys of MapData and CubeModel the same.
    /// </summary>
    public void FillBoard(int x,int z)
    {
        if (curlayer != 0)
        {
            if (curvalue == -1)
            {
                return;
            }
            else if(MapData.ContainsKey(new Vector3(x,0,z))&& MapData[new Vector3(x, 0, z)] == -1)
            {
                return;
            }
        }
        Vector3 key = new Vector3(x, curlayer, z);
        MapData[key] = curvalue;
        if (!CubeModel.ContainsKey(key))
        {
            GameObject cube = Instantiate(cubeprefab);
            cube.transform.SetParent(CubeAnchor);
            cube.transform.localPosition = key;
            CubeModel.Add(key, cube);
        }
        // Same cell index as in FillMap, written out as (z+1)*(length+1) + (x+1); with length 8,
        // (0, 0) gives 10.
        int index = z * boardlength + boardlength + z + 1 + x + 1;
        maptexts[index].GetComponent<BoardTile>().InputValue(curvalue);
        switch (curvalue)
        {
            // Value 0 keeps the cube but hides it, so a later paint at the same key reuses it.
            case 0:
                CubeModel[key].SetActive(false);
                CubeModel[key].GetComponent<Renderer>().material = MatLab[0];
                break;
            case 1:
                CubeModel[key].SetActive(true);
                CubeModel[key].GetComponent<Renderer>().material = MatLab[1];
                break;
            case 2:
                CubeModel[key].SetActive(true);
                CubeModel[key].GetComponent<Renderer>().material = MatLab[2];
                break;
            case 3:
                CubeModel[key].SetActive (true);
                CubeModel[key].GetComponent<Renderer>().material = MatLab[3];
                break;
            case 4:
                CubeModel[key].SetActive(true);
                CubeModel[key].GetComponent<Renderer>().material = MatLab[4];
                break;
            case 5:
                CubeModel[key].SetActive(true);
                CubeModel[key].GetComponent<Renderer>().material = MatLab[5];
                break;
            case 6:
                CubeModel[key].SetActive(true);
                CubeModel[key].GetComponent<Renderer>().material = MatLab[6];
                break;
            case 7:
                CubeModel[key].SetActive(true);
                CubeModel[key].GetComponent<Renderer>().material = MatLab[7];
                break;
            // Marking a layer-0 position absent also marks every already painted position above it
            // as -1 and hides those cubes. Positions above that were never painted get no marker,
            // and FillBoard's layer-0 check refuses them later.
            case -1:
                CubeModel[key].SetActive(false);
                for (int i = 1; i < boardheight; i++)
                {
                    Vector3 above = new Vector3(key.x, i, key.z);
                    if (MapData.ContainsKey(above))
                    {
                        MapData[above] = -1;
                        CubeModel[above].SetActive(false);
                    }
                }
                
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Empties both maps together and destroys the cubes, keeping the maps in step, then repaints
    /// the current layer as blank.
    /// </summary>
    public void CleanBoard()
    {
        MapData.Clear();
        foreach (var item in CubeModel.Values)
        {
            Destroy(item);
        }
        CubeModel.Clear();
        FillMap();
    }

    /// <summary>
    /// Gives every visible cube material 0; the O key uses colorful to toggle between this and
    /// PaintCubeColorful.
    /// </summary>
    public void PaintCubeBlackAndWrite()
    {
        colorful = false;
        foreach (var item in CubeModel.Values)
        {
            if (item.activeSelf)
            {
                item.GetComponent<Renderer>().material = MatLab[0];
            }
        }
    }
    /// <summary>
    /// Restores each cube's material from its MapData value. Every CubeModel key has a MapData
    /// entry, and values 0 and -1 are skipped because those cubes are hidden.
    /// </summary>
    public void PaintCubeColorful()
    {
        colorful = true;
        foreach (var item in CubeModel.Keys)
        {
            if (MapData[item] != 0 && MapData[item] != -1)
            {
                CubeModel[item].GetComponent<Renderer>().material = MatLab[MapData[item]];
            }
        }
    }

    /// <summary>
    /// Keyboard control. Digits 0 to 7 choose the paint value, and X chooses -1 only on layer 0. Up
    /// and down zoom the cameras; M, S and H toggle panels; C clears; O toggles colour mode; P
    /// saves a screenshot.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            PickValue(1);
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            PickValue(2);
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            PickValue(3);
        }
        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            PickValue(4);
        }
        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            PickValue(5);
        }
        if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            PickValue(6);
        }
        if (Input.GetKeyDown(KeyCode.Alpha7))
        {
            PickValue(7);
        }
        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            PickValue(0);
        }
        if (Input.GetKeyDown(KeyCode.X)&& curlayer == 0)
        {
            PickValue(-1);
        }

        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            FindObjectOfType<CameraController>().ZoomOut();
        }
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            FindObjectOfType<CameraController>().ZoomIn();
        }

        // While the UI panel is shown, the left and right arrows change the layer; otherwise they
        // cycle through the cameras.
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            if (UIPanel.activeSelf)
            {
                curlayer--;
                curlayer = Mathf.Clamp(curlayer, 0, boardheight);
                this.SelectLayer(curlayer);
            }
            else
            {
                FindObjectOfType<CameraController>().LastCamera();
            }
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            if (UIPanel.activeSelf)
            {
                curlayer++;
                curlayer = Mathf.Clamp(curlayer, 0, boardheight - 1);
                this.SelectLayer(curlayer);
            }
            else
            {
                FindObjectOfType<CameraController>().NextCamera();
            }
        }

        if (Input.GetKeyDown(KeyCode.M))
        {
            UIPanel.SetActive(!UIPanel.activeSelf);
        }
        // Opening the settings panel records the current sizes. Closing it compares the sizes
        // against that record, and if any changed it rebuilds the grid and clears all painted
        // data.
        if (Input.GetKeyDown(KeyCode.S))
        {
            if (setpanel.activeSelf)
            {
                if (recordwidth != boardwidth|| recordheight != boardheight|| recordlength != boardlength)
                {
                    this.RedrawBoard();
                    CleanBoard();
                    print("change board");
                }
            }
            else
            {
                recordwidth = boardwidth;
                recordheight = boardheight;
                recordlength = boardlength;
            }
            setpanel.SetActive(!setpanel.activeSelf);
        }
        if (Input.GetKeyDown(KeyCode.H))
        {
            helppanel.SetActive(!helppanel.activeSelf);
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            CleanBoard();
        }
        if (Input.GetKeyDown(KeyCode.O))
        {
            if (colorful)
            {
                PaintCubeBlackAndWrite();
            }
            else
            {
                PaintCubeColorful();
            }
        }
        if (Input.GetKeyDown(KeyCode.P))
        {
            Capture();
        }
    }

    //-------------------------------------------
    int recordlength, recordwidth, recordheight;
    /// <summary>
    /// Saves a screenshot to the folder from DefaultDirectory, named Soma followed by month, day
    /// and 12-hour clock time.
    /// </summary>
    void Capture()
    {
         string filepath = DefaultDirectory()+ "/Soma" + System.DateTime.Now.ToString("MMdd_hhmmss") + ".png";
         Application.CaptureScreenshot(filepath, 0);
    }


    /// <summary>
    /// Copies the given rectangle of the active render target into a texture and writes it as a
    /// PNG, named the same way as in Capture.
    /// </summary>
    void CaptureScreen(Rect rect)
    {
        Texture2D png = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        png.ReadPixels(rect, 0, 0);
        png.Apply();

        byte[] bytes = png.EncodeToPNG();
        string filename = DefaultDirectory()+ "/Soma" + System.DateTime.Now.ToString("MMdd_hhmmss") + ".png";
        System.IO.File.WriteAllBytes(filename, bytes);
        Debug.Log(string.Format("截屏了一张图片: {0}", filename));

    }

    /// <summary>
    /// Renders the camera that FindObjectOfType returns into a temporary RenderTexture of the
    /// rectangle's size and reads it back. It then restores the camera target and the active
    /// texture and destroys the RenderTexture before writing the PNG.
    /// </summary>
    void CaptureCamera(Rect rect)
    {
        Camera camera = FindObjectOfType<Camera>();
        RenderTexture rt = new RenderTexture((int)(rect.width), (int)(rect.height), 0);
        camera.targetTexture = rt;
        camera.Render();
        RenderTexture.active = rt;

        Texture2D png = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        png.ReadPixels(rect, 0, 0);
        png.Apply();
        camera.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);
        byte[] bytes = png.EncodeToPNG();
        string filename = DefaultDirectory()+"/Soma" + System.DateTime.Now.ToString("MMdd_hhmmss") + ".png";
        System.IO.File.WriteAllBytes(filename, bytes);
    }

    /// <summary>
    /// Returns the user's desktop on macOS and Windows, and the app's persistent data folder on
    /// Android.
    /// </summary>
    public static string DefaultDirectory()
    {
        string info = string.Empty;
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
        {
            info = System.Environment.GetEnvironmentVariable("HOME") + "/Desktop";
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            info = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            info = Application.persistentDataPath;
        }
        return info;
    }
}
