/*
 * Builds each scene as a tree of objects in code: Register maps scene names to builder methods,
 * which Engine.Load runs by name. Make, Add, ButtonOf and Hidden create parented objects with the
 * needed components. Each builder stores these in its scripts' public fields and attaches click
 * listeners, often lambdas that carry a button's index. Cube makes the 27 blocks and the lines
 * between them for the main cube and for each model.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code from the real scripts, names its objects and wires their fields and
/// button clicks as the scene would.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // A name not registered here makes the dictionary lookup in Engine.Load throw.
        Engine.scenes["logo"] = Logo;
        Engine.scenes["soma"] = Soma;
        Engine.scenes["maptool"] = MapToolScene;
    }

    static GameObject Make(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        // The RectTransform is added before SetParent because adding a transform replaces the
        // object's transform; parenting first would leave the new transform without a parent while
        // the parent still lists the discarded one.
        go.AddComponent<RectTransform>();
        go.transform.SetParent(parent);
        return go;
    }

    /// <summary>
    /// Each component gets its own new child object, so a button's background image and texts are
    /// children, not extra components on the button.
    /// </summary>
    static T Add<T>(string name, Transform parent) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Each button gets an Image too; with a null click the caller adds the listener itself, once
    /// the component that handles it exists.
    /// </summary>
    static Button ButtonOf(string name, Transform parent, Action click)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        if (click != null)
        {
            button.onClick.AddListener(click);
        }
        return button;
    }

    static GameObject Hidden(string name, Transform parent)
    {
        GameObject go = Make(name, parent);
        // Deactivated while the scene loads, so Engine.Load's wake-up skips it and it gets no
        // Awake or OnEnable until something activates it.
        go.SetActive(false);
        return go;
    }

    static List<Material> Materials(params string[] names)
    {
        List<Material> list = new List<Material>();
        foreach (string name in names)
        {
            // Only the name is set; it is what Show prints for a renderer, and the list position
            // is the index other code uses, such as BlockLine.SetBtnShow's matstore lookup.
            list.Add(new Material { name = name });
        }
        return list;
    }

    static void Logo()
    {
        GameObject logo = Make("Logo", null);
        LogoAnimate animate = logo.AddComponent<LogoAnimate>();
        animate.logocontainer = Make("LogoContainer", logo.transform);
        animate.logotran = Add<Image>("LogoFill", animate.logocontainer.transform);
        animate.tran = Add<Text>("Title", logo.transform).GetComponent<RectTransform>();
        animate.tran.GetComponent<Text>().text = "SOMA";
        // CheckData sits on a root object of its own, beside Logo rather than under it.
        new GameObject("CheckData").AddComponent<CheckData>();
    }

    static void Soma()
    {
        UIManager manager = new GameObject("UIManager").AddComponent<UIManager>();
        manager.matstore = Materials("W", "Y", "G", "O", "L", "R", "B", "Grey");
        manager.hidelayerbgcolor = Color.gray;
        manager.showlayerbgcolor = Color.white;
        Transform canvas = Make("Canvas", null).transform;

        manager.valuebtns = new List<Button>();
        manager.bgValueBtns = new Image[8];
        for (int i = 0; i < 8; i++)
        {
            // The index goes in as a parameter, so each button's lambda keeps its own value.
            ValueButton(manager, canvas, i);
        }
        Transform map = Make("Map", canvas).transform;
        manager.maplayer = new Transform[3];
        manager.bgLayer = new Image[3];
        for (int z = 0; z < 3; z++)
        {
            LayerButton(manager, canvas, map, z);
        }
        manager.blackbtns = new List<SomaMapEditor>();
        manager.blackbgs = new List<Image>();
        for (int i = 0; i < 27; i++)
        {
            // Cell i goes under layer i / 9: cells 0 to 8 in layer 0, 9 to 17 in layer 1 and 18 to
            // 26 in layer 2, so Cell13 is in MapLayer1.
            Button cell = ButtonOf("Cell" + i, manager.maplayer[i / 9], null);
            SomaMapEditor editor = cell.gameObject.AddComponent<SomaMapEditor>();
            // The listener is added after the SomaMapEditor exists, since it is that component's
            // method.
            cell.onClick.AddListener(editor.AutoWriteMap);
            manager.blackbtns.Add(editor);
            // blackbgs keeps the same order as blackbtns, so index i of both belongs to Cell i.
            manager.blackbgs.Add(Add<Image>("CellBg" + i, cell.transform));
        }
        // Cube fills manager.blocks with the 27 blocks and returns the 54 lines.
        manager.blocklines = Cube(new GameObject("Cube").transform, manager.blocks);

        manager.checkAnswerBtn = ButtonOf("CheckBtn", canvas, manager.CheckAnswer);
        manager.checkresults = new GameObject[] { Hidden("Right", canvas), Hidden("Wrong", canvas) };

        manager.relativePanel = Hidden("RelationPanel", canvas);
        Button centre = ButtonOf("RelationCentre", manager.relativePanel.transform, manager.SelectTargetSolution);
        manager.myitem = centre.gameObject.AddComponent<Text>();
        ButtonOf("RelationClose", manager.relativePanel.transform, manager.HideRelationShip);
        manager.relateitems = new List<GameObject>();
        manager.relateitems_code = new List<Text>();
        manager.relateitems_relative = new List<Text>();
        for (int i = 0; i < 12; i++)
        {
            RingItem(manager, i);
        }
        for (int i = 0; i < 5; i++)
        {
            // Each of the five models gets a full cube of its own under its own transform.
            SomaModelController model = new GameObject("Model" + i).AddComponent<SomaModelController>();
            model.manager = manager;
            model.blocklines = Cube(model.transform, model.blocks);
            manager.similarmodels.Add(model);
        }

        ButtonOf("ShowMapBtn", canvas, manager.ShowSomaMap);
        manager.SomaMap = Hidden("RecordMap", canvas);
        Transform recordmap = manager.SomaMap.transform;
        ButtonOf("HideMapBtn", recordmap, manager.HideSomaMap);
        manager.page_lastbtn = ButtonOf("PageLast", recordmap, () => manager.SwitchRecordMapPage(-1));
        manager.page_nextbtn = ButtonOf("PageNext", recordmap, () => manager.SwitchRecordMapPage(1));
        ButtonOf("RecordToggle", recordmap, manager.SwitchRecordMap);
        manager.recordpanel = Make("RecordPanel", recordmap);
        // One light and one dark sprite are shared by all eight record buttons.
        Sprite light = new Sprite { name = "light" };
        Sprite dark = new Sprite { name = "dark" };
        for (int i = 0; i < 8; i++)
        {
            manager.recordbtns.Add(RecordButton(manager.recordpanel.transform, i, light, dark));
        }

        manager.recordleveltext = Add<Text>("Progress", canvas);
        manager.progressimg = Add<Image>("ProgressFill", canvas);
        // Starts empty, so screen prints fill=0 until the game changes it.
        manager.progressimg.fillAmount = 0;
        manager.escapepanel = Hidden("QuitPanel", canvas);
        ButtonOf("QuitBtn", canvas, manager.QuitGame);

        SomaGameManager game = new GameObject("GameManager").AddComponent<SomaGameManager>();
        game.checkBtn = ButtonOf("CodeCheckBtn", canvas, game.CheckButtonClick);
        // The code check button starts disabled, so click CodeCheckBtn does nothing until game
        // code makes it interactable.
        game.checkBtn.interactable = false;

        SoundManager sound = new GameObject("Sound").AddComponent<SoundManager>();
        sound.source = sound.gameObject.AddComponent<AudioSource>();
        sound.selectclip = new AudioClip { name = "select" };
        sound.clickclip = new AudioClip { name = "click" };
    }

    static void ValueButton(UIManager manager, Transform canvas, int index)
    {
        Button button = ButtonOf("Value" + index, canvas, () => manager.PickValue(index));
        manager.valuebtns.Add(button);
        manager.bgValueBtns[index] = Add<Image>("ValueBg" + index, button.transform);
    }

    static void LayerButton(UIManager manager, Transform canvas, Transform map, int index)
    {
        // The layer holding the cells sits under Map, while its selector button sits on the
        // canvas.
        manager.maplayer[index] = Make("MapLayer" + index, map).transform;
        Button button = ButtonOf("Layer" + index, canvas, () => manager.SelectMapLayer(index));
        manager.bgLayer[index] = Add<Image>("LayerBg" + index, button.transform);
    }

    static void RingItem(UIManager manager, int index)
    {
        // Ring items are children of the relation panel, so they stay hidden while it is.
        Button item = ButtonOf("Ring" + index, manager.relativePanel.transform, () => manager.SelectRelateSolution(index));
        manager.relateitems.Add(item.gameObject);
        manager.relateitems_code.Add(Add<Text>("RingCode" + index, item.transform));
        manager.relateitems_relative.Add(Add<Text>("RingRelation" + index, item.transform));
    }

    static RecordMapBtn RecordButton(Transform panel, int index, Sprite light, Sprite dark)
    {
        Button button = ButtonOf("Record" + index, panel, null);
        RecordMapBtn record = button.gameObject.AddComponent<RecordMapBtn>();
        button.onClick.AddListener(record.SelectRecordLevel);
        record.levelcodetext = Add<Text>("Record" + index + "Code", button.transform);
        record.lightpic = light;
        record.darkpic = dark;
        for (int j = 0; j < 12; j++)
        {
            // relate copies j because all lambdas made in a for loop share its one variable;
            // capturing j would give every button the value 12 it ends with.
            int relate = j;
            Button item = ButtonOf("Record" + index + "Relate" + j, button.transform, () => record.SelectRelateLevel(relate));
            record.relateitems.Add(item);
            record.relateitems_code.Add(Add<Text>("Record" + index + "RelateCode" + j, item.transform));
        }
        return record;
    }

    /// <summary>
    /// 27 blocks at (x, y, z) for cell x + 3y + 9z, and a hidden line "a_b" between each pair of
    /// face neighbours a &lt; b.
    /// </summary>
    static BlockLine[] Cube(Transform parent, List<GameObject> blocks)
    {
        List<BlockLine> lines = new List<BlockLine>();
        for (int i = 0; i < 27; i++)
        {
            GameObject block = new GameObject("Block" + i);
            block.transform.SetParent(parent);
            // Block i sits at x = i % 3, y = i / 3 % 3, z = i / 9; for example Block14 is at (2,
            // 1, 1), and 2 + 3 + 9 = 14.
            block.transform.localPosition = new Vector3(i % 3, i / 3 % 3, i / 9);
            block.AddComponent<Renderer>();
            blocks.Add(block);
        }
        for (int a = 0; a < 27; a++)
        {
            foreach (int step in new int[] { 1, 3, 9 })
            {
                // along is a's coordinate on the axis of step; only below 2 does a neighbour
                // exist, so a = 2 with step 1 makes no line to 3, which starts the next row. Each
                // axis gives 18 lines, 54 in all.
                int along = step == 1 ? a % 3 : step == 3 ? a / 3 % 3 : a / 9;
                if (along < 2)
                {
                    // The name puts the lower index first, such as 4_13 for block 4 and the next
                    // block along z.
                    GameObject line = new GameObject(a + "_" + (a + step));
                    line.transform.SetParent(parent);
                    Vector3 from = blocks[a].transform.localPosition;
                    // The line sits midway between its two blocks, half a unit along the step's
                    // axis.
                    line.transform.localPosition = new Vector3(from.x + (step == 1 ? 0.5f : 0), from.y + (step == 3 ? 0.5f : 0), from.z + (step == 9 ? 0.5f : 0));
                    line.AddComponent<Renderer>();
                    BlockLine blockline = line.AddComponent<BlockLine>();
                    blockline.linecode = line.name;
                    // Lines start hidden; BlockLine.SetBtnShow shows one in a chosen material.
                    line.SetActive(false);
                    lines.Add(blockline);
                }
            }
        }
        return lines.ToArray();
    }

    static void MapToolScene()
    {
        MapTool tool = new GameObject("MapTool").AddComponent<MapTool>();
        // Here index 0 is Plain and the colours follow at 1 to 7, one place later than in the soma
        // scene's list.
        tool.MatLab = Materials("Plain", "W", "Y", "G", "O", "L", "R", "B").ToArray();
        tool.CubeAnchor = new GameObject("CubeAnchor").transform;
        Transform canvas = Make("Canvas", null).transform;
        RectTransform board = Make("Board", canvas).GetComponent<RectTransform>();
        // RectTransform.rect reads sizeDelta, so the board reports 900 by 600.
        board.sizeDelta = new Vector2(900, 600);
        tool.mappanel = Make("MapPanel", board);
        tool.UIPanel = Make("UIPanel", canvas);
        tool.setpanel = Hidden("SettingsPanel", canvas);
        tool.helppanel = Hidden("HelpPanel", canvas);

        Transform settings = tool.setpanel.transform;
        tool.text_length = Add<Text>("LengthText", settings);
        tool.text_width = Add<Text>("WidthText", settings);
        tool.text_height = Add<Text>("HeightText", settings);
        ButtonOf("LengthSmall", settings, tool.SmallValueForLength);
        ButtonOf("LengthLarge", settings, tool.LargeValueForLength);
        ButtonOf("WidthSmall", settings, tool.SmallValueForWidth);
        ButtonOf("WidthLarge", settings, tool.LargeValueForWidth);
        ButtonOf("HeightSmall", settings, tool.SmallValueForHeight);
        ButtonOf("HeightLarge", settings, tool.LargeValueForHeight);
        for (int i = 0; i < 8; i++)
        {
            int value = i;
            ButtonOf("Paint" + i, tool.UIPanel.transform, () => tool.PickValue(value));
        }
        ButtonOf("CleanBoard", tool.UIPanel.transform, tool.CleanBoard);
        ButtonOf("BlackWhite", tool.UIPanel.transform, tool.PaintCubeBlackAndWrite);
        ButtonOf("Colorful", tool.UIPanel.transform, tool.PaintCubeColorful);

        // Each prefab is built once and taken out of the scene; Instantiate runs the same builder
        // again for each copy.
        tool.maplineprefab = Engine.Prefab(() => Add<Image>("Line", null).gameObject);
        tool.maptextprefab = Engine.Prefab(Tile);
        tool.cubeprefab = Engine.Prefab(() => new GameObject("Cube").AddComponent<Renderer>().gameObject);

        CameraController cameras = new GameObject("Cameras").AddComponent<CameraController>();
        cameras.cameras = new Transform[2];
        for (int i = 0; i < 2; i++)
        {
            Camera camera = new GameObject("Camera" + i).AddComponent<Camera>();
            // Camera 0 is at (0, 10, -10) and camera 1 at (10, 10, 0); only camera 0 starts
            // active.
            camera.transform.position = i == 0 ? new Vector3(0, 10, -10) : new Vector3(10, 10, 0);
            camera.gameObject.SetActive(i == 0);
            cameras.cameras[i] = camera.transform;
        }
    }

    /// <summary>
    /// A board tile: background, frame and text, and a button that fills this tile's cell.
    /// </summary>
    static GameObject Tile()
    {
        BoardTile tile = Make("Tile", null).AddComponent<BoardTile>();
        tile.bgimage = Add<Image>("TileBg", tile.transform);
        tile.bgframe = Add<Image>("TileFrame", tile.transform);
        tile.mytext = Add<Text>("TileText", tile.transform);
        tile.gameObject.AddComponent<Button>().onClick.AddListener(tile.FillTheBoard);
        return tile.gameObject;
    }
}
