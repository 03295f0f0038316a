using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Scene "maptool" as the player builds it; the board starts 8 long, 5 wide and 3 high.
/// </summary>
public class MapToolTests
{
    static void StartMapTool()
    {
        Play.NewMachine();
        Player.Start("maptool");
    }

    /// <summary>
    /// The tile of cell (x, z): row 0 and column 0 hold the labels.
    /// </summary>
    static string Tile(int x, int z, int length = 8)
    {
        // Each row is length + 1 tiles wide, counting from the label row. On the 8-long board,
        // Tile(0, 0) is Tile#10 and Tile(2, 1) is Tile#21; with length 2, Tile(0, 0, 2) is Tile#4.
        return "Tile#" + ((z + 1) * (length + 1) + x + 1);
    }

    static string TextOf(string tile)
    {
        return Player.Find(tile).GetComponent<BoardTile>().mytext.text;
    }

    static GameObject[] Cubes()
    {
        return Player.Find("CubeAnchor").transform.Cast<Transform>().Select(t => t.gameObject).ToArray();
    }

    static GameObject CubeAt(float x, float layer, float z)
    {
        // Positions must match exactly; Single fails the test if no cube, or more than one, sits
        // there.
        return Cubes().Single(c => c.transform.localPosition.Equals(new Vector3(x, layer, z)));
    }

    [Fact]
    public void SizeButtonsClampAndClosingSettingsWithANewSizeRebuildsTheBoard()
    {
        StartMapTool();
        // Opening and closing settings with no change keeps the painted cube.
        Play.Do("key Alpha1", "click " + Tile(0, 0), "key S", "key S");
        Assert.Single(Cubes());
        Play.Do("key S");
        Assert.True(Player.Find("SettingsPanel").activeSelf);
        // Twenty-five presses drive length down to its floor of 1 and height up to its ceiling of
        // 20.
        for (int i = 0; i < 25; i++)
        {
            Play.Do("click LengthSmall", "click HeightLarge");
        }
        Assert.Equal("1", Play.Get<Text>("LengthText").text);
        Assert.Equal("20", Play.Get<Text>("HeightText").text);
        Play.Do("click LengthLarge", "key S");
        Assert.Empty(Cubes());
        Assert.Equal("A", TextOf("Tile#3"));
        // With length 2 and width 5, the label row and column give 3 × 6 active tiles, and Tile#3
        // is the label that opens the first board row.
        Assert.Equal(6 * 3, Engine.objects.Count(o => o.name == "Tile" && o.activeSelf));

        // Widened past the tiles made so far while layer 2 is shown: the board starts on layer 1.
        Play.Do("key RightArrow", "key S");
        for (int i = 0; i < 15; i++)
        {
            Play.Do("click WidthLarge");
        }
        Play.Do("key S", "key Alpha1", "click " + Tile(0, 0, 2));
        Assert.Equal("L1", TextOf("Tile#0"));
        Assert.True(CubeAt(0, 0, 0).activeSelf);
    }

    [Fact]
    public void PaintedTileMakesACubeInItsMaterialAndZeroHidesIt()
    {
        StartMapTool();
        Play.Do("key Alpha5", "click " + Tile(2, 1));
        Assert.Equal("5", TextOf(Tile(2, 1)));
        Assert.Equal(Color.blue, Player.Find(Tile(2, 1)).GetComponent<BoardTile>().bgimage.color);
        Assert.Equal("L", CubeAt(2, 0, 1).GetComponent<Renderer>().material.name);
        // Paint0 erases the cell; clicking the label tile Tile#1 afterwards leaves its text alone.
        Play.Do("click Paint0", "click " + Tile(2, 1), "click Tile#1");
        Assert.Equal("", TextOf(Tile(2, 1)));
        Assert.False(CubeAt(2, 0, 1).activeSelf);
        Assert.Equal("1", TextOf("Tile#1"));
    }

    [Fact]
    public void HoleOnTheGroundHolesThePaintedCellsAboveAndRefusesPaintUpstairs()
    {
        StartMapTool();
        Play.Do("key Alpha2", "click " + Tile(1, 1), "key RightArrow", "key Alpha3", "click " + Tile(1, 1));
        // After X, a layer-2 tile over an empty ground cell still takes paint 4.
        Play.Do("key Alpha4", "key X", "click " + Tile(2, 2));
        Assert.Equal("4", TextOf(Tile(2, 2)));
        // Back on layer 1, X and a click on painted cell (1, 1) hide its background, its cube and
        // the cube above it.
        Play.Do("key LeftArrow", "key X", "click " + Tile(1, 1));
        Assert.False(Player.Find(Tile(1, 1)).GetComponent<BoardTile>().bgimage.gameObject.activeSelf);
        Assert.False(CubeAt(1, 0, 1).activeSelf);
        Assert.False(CubeAt(1, 1, 1).activeSelf);
        // Painting above that hole on layer 2 is refused.
        Play.Do("key RightArrow", "key Alpha4", "click " + Tile(1, 1));
        Assert.Equal("", TextOf(Tile(1, 1)));
        Assert.False(CubeAt(1, 1, 1).activeSelf);
    }

    [Fact]
    public void ArrowsChangeLayerWhileTheUIPanelIsOpen()
    {
        StartMapTool();
        // While the UI panel is open, RightArrow steps the layer up, stopping at L3 on this
        // three-high board.
        Play.Do("key Alpha6", "click " + Tile(0, 0), "key RightArrow");
        Assert.Equal("L2", TextOf("Tile#0"));
        Assert.Equal("", TextOf(Tile(0, 0)));
        Play.Do("key RightArrow", "key RightArrow");
        Assert.Equal("L3", TextOf("Tile#0"));
        // SelectLayer takes a zero-based index, so 0 shows L1.
        Play.Do("call MapTool SelectLayer 0");
        Assert.Equal("L1", TextOf("Tile#0"));
        Assert.Equal("6", TextOf(Tile(0, 0)));
    }

    [Fact]
    public void CKeyCleansTheBoard()
    {
        StartMapTool();
        Play.Do("key Alpha7", "click " + Tile(3, 3), "key C");
        Assert.Empty(Cubes());
        Assert.Equal("", TextOf(Tile(3, 3)));
    }

    [Fact]
    public void OKeyTogglesBlackAndWhiteAndBack()
    {
        StartMapTool();
        // O gives every cube the Plain material; a second O restores each cube's own material.
        Play.Do("key Alpha1", "click " + Tile(0, 0), "key Alpha6", "click " + Tile(1, 0), "key O");
        Assert.All(Cubes(), c => Assert.Equal("Plain", c.GetComponent<Renderer>().material.name));
        Play.Do("key O");
        Assert.Equal("W", CubeAt(0, 0, 0).GetComponent<Renderer>().material.name);
        Assert.Equal("R", CubeAt(1, 0, 0).GetComponent<Renderer>().material.name);
    }

    [Fact]
    public void PKeyWritesABlankScreenshotOfTheScreensSize()
    {
        StartMapTool();
        // Screenshots land in the file system root under a Soma*.png name, so the test diffs the
        // file lists to find the new one.
        string[] before = Directory.GetFiles("/", "Soma*.png");
        Play.Do("key P");
        string shot = Directory.GetFiles("/", "Soma*.png").Except(before).Single();
        byte[] png = File.ReadAllBytes(shot);
        File.Delete(shot);
        Assert.Matches(@"^/Soma\d{4}_\d{6}\.png$", shot);
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
        // After the PNG signature, bytes 16 to 23 hold the IHDR width and height as big-endian
        // integers: 5 × 256 = 1280 and 2 × 256 + 208 = 720, the stub screen's size.
        Assert.Equal(new byte[] { 0, 0, 5, 0, 0, 0, 2, 208 }, png.Skip(16).Take(8));
    }

    [Fact]
    public void CameraKeysZoomWithinTwoToTwentyAndSwitchBetweenCameras()
    {
        StartMapTool();
        Camera[] cameras = { Play.Get<Camera>("Camera0"), Play.Get<Camera>("Camera1") };
        // Ten UpArrow presses bring both cameras down to the floor of 2; twenty DownArrow presses
        // reach the cap of 20.
        for (int i = 0; i < 10; i++)
        {
            Play.Do("key UpArrow");
        }
        Assert.All(cameras, c => Assert.Equal(2, c.orthographicSize));
        for (int i = 0; i < 20; i++)
        {
            Play.Do("key DownArrow");
        }
        Assert.All(cameras, c => Assert.Equal(20, c.orthographicSize));
        // Once M hides the UI panel, the arrows switch between the two cameras instead of changing
        // layer, so the label stays L1.
        Play.Do("key M", "key RightArrow");
        Assert.Equal(new[] { false, true }, cameras.Select(c => c.gameObject.activeSelf));
        Play.Do("key RightArrow");
        Assert.Equal(new[] { true, false }, cameras.Select(c => c.gameObject.activeSelf));
        Play.Do("key LeftArrow");
        Assert.Equal(new[] { false, true }, cameras.Select(c => c.gameObject.activeSelf));
        Assert.Equal("L1", TextOf("Tile#0"));
    }

    [Fact]
    public void MAndHToggleTheirPanels()
    {
        StartMapTool();
        // M toggles the UI panel and H the help panel; a second press puts each back.
        Play.Do("key M", "key H");
        Assert.False(Player.Find("UIPanel").activeSelf);
        Assert.True(Player.Find("HelpPanel").activeSelf);
        Play.Do("key M", "key H");
        Assert.True(Player.Find("UIPanel").activeSelf);
        Assert.False(Player.Find("HelpPanel").activeSelf);
    }
}
