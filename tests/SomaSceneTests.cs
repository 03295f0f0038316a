using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Scene "soma" as the player builds it, reached from the logo scene as a person starts it.
/// </summary>
public class SomaSceneTests
{
    static UIManager StartSoma()
    {
        Play.NewMachine();
        Player.Start("logo");
        // Eight seconds outlasts the splash, which reaches soma after 1.4 + 5.3 + 0.5 seconds in
        // the first test.
        Play.Do("wait 8");
        return UnityEngine.Object.FindObjectOfType<UIManager>();
    }

    static SomaGameManager Game
    {
        get { return SomaGameManager.GetInstance(); }
    }

    /// <summary>
    /// Clicks each piece and cell of a cube given as digits, skipping '.' and cells that already
    /// hold their digit.
    /// </summary>
    static void Enter(UIManager ui, string cube)
    {
        for (int i = 0; i < 27; i++)
        {
            if (cube[i] != '.' && ui.answermap[i] != cube[i].ToString())
            {
                // Digits 1 to 7 pick Value0 to Value6, so a '3' clicks Value2 and then the cell.
                Play.Do("click Value" + (cube[i] - '1'), "click Cell" + i);
            }
        }
    }

    static void Solve(int level)
    {
        // Solves a level by loading its stored solution onto a cleaned board and checking it; the
        // 1.1-second wait outlasts the result panel.
        Play.Do("call UIManager CleanMap", "call UIManager GetStandardSolution " + level, "click CheckBtn", "wait 1.1");
    }

    static string Map(UIManager ui)
    {
        // Empty cells read as '.', the same notation Enter takes.
        return string.Concat(ui.answermap.Select(v => v == "" ? "." : v));
    }

    static string Shown(string prefix, int count)
    {
        // Gives one '1' or '0' for each object from prefix0 to prefix(count - 1), according to
        // whether it is active.
        return string.Concat(Enumerable.Range(0, count).Select(i => Player.Find(prefix + i).activeSelf ? "1" : "0"));
    }

    [Fact]
    public void SplashFillsTheLogoTurnsTheTitleThenLoadsSoma()
    {
        Play.NewMachine();
        Player.Start("logo");
        Play.Do("wait 1.4");
        Assert.InRange(Play.Get<Image>("LogoFill").fillAmount, 0.4f, 0.6f);
        Play.Do("wait 5.3");
        Assert.False(Player.Find("LogoContainer").activeSelf);
        Assert.Equal(-45, Player.Find("Title").transform.eulerAngles.z);
        Assert.Equal("logo", Engine.scene);
        Play.Do("wait 0.5");
        Assert.Equal("soma", Engine.scene);
        Assert.True(File.Exists(Application.dataPath + "/somarelative_480.txt"));
    }

    [Fact]
    public void ClickedCellsTakeThePieceFullPiecesLockAndTheCheckWaitsForAll27()
    {
        UIManager ui = StartSoma();
        Assert.False(Play.Get<Button>("Value2").interactable);
        Play.Do("click Layer1");
        // Clicking Layer1 moves MapLayer1 to the last child of Map and gives its tab a white
        // background.
        Assert.Equal("MapLayer1", Player.Find("Map").transform.Cast<Transform>().Last().gameObject.name);
        Assert.Equal(Color.white, Play.Get<Image>("LayerBg1").color);

        string cube = Game.answerdata[0];
        int[] white = Enumerable.Range(0, 27).Where(i => cube[i] == '1').ToArray();
        Play.Do("click Value0", "click Cell" + white[0], "click Cell" + white[1]);
        Assert.Equal("W", ui.blocks[white[0]].GetComponent<Renderer>().material.name);
        Assert.Equal((Color)new Color32(230, 230, 230, 255), Play.Get<Image>("CellBg" + white[0]).color);
        // The joint named a_b between two cells of one piece is active only when their indices are
        // consecutive.
        Assert.Equal(white[0] + 1 == white[1], Player.Find(white[0] + "_" + white[1]).activeSelf);
        Play.Do("click Cell" + white[2]);
        // The third white cell locks Value0, so the white piece is complete at three cells.
        Assert.False(Play.Get<Button>("Value0").interactable);
        // Value7 lies past the seven piece digits; clicking a cell with it greys the cell and
        // frees a white slot.
        Play.Do("click Value7", "click Cell" + white[2]);
        Assert.True(Play.Get<Button>("Value0").interactable);
        Assert.Equal("Grey", ui.blocks[white[2]].GetComponent<Renderer>().material.name);

        // With cell 23 left blank, 26 coded cells keep the check locked.
        Enter(ui, cube.Remove(23, 1).Insert(23, "."));
        Assert.False(Play.Get<Button>("CheckBtn").interactable);
        Enter(ui, cube);
        Assert.True(Play.Get<Button>("CheckBtn").interactable);
        // Once every piece is placed, only Value7 stays clickable.
        Assert.All(Enumerable.Range(0, 8), i => Assert.Equal(i == 7, Play.Get<Button>("Value" + i).interactable));
    }

    [Fact]
    public void RightCubeIsSavedAndOpensItsRingWrongCubeSavesNothing()
    {
        UIManager ui = StartSoma();
        // The code of the first relation of solution 0 is a zero-based solution index.
        int related = int.Parse(Game.answerrelation[0][0].code);
        Solve(0);
        Play.Do("call UIManager CleanMap");
        Enter(ui, Game.answerdata[related]);
        Play.Do("click CheckBtn");
        Assert.True(Player.Find("Right").activeSelf);
        Play.Do("wait 1.1");
        Assert.False(Player.Find("Right").activeSelf);
        // Two of the 480 levels are now solved, and the saved record lists their indices,
        // separated by commas.
        Assert.Equal("2/480", Play.Get<Text>("Progress").text);
        Assert.Equal(2f / 480, Play.Get<Image>("ProgressFill").fillAmount);
        Assert.Equal("0," + related, PlayerPrefs.GetString("LEVELRECORD"));
        // The ring centre shows the index plus one. The first ring-count slots light and the rest
        // stay hidden, while the slot leading back to the solved solution 0 shows 1 in green.
        Assert.Equal((related + 1).ToString(), Play.Get<Text>("RelationCentre").text);
        int ring = Game.answerrelation[related].Count;
        Assert.Equal(new string('1', ring) + new string('0', 12 - ring), Shown("Ring", 12));
        int back = Game.answerrelation[related].FindIndex(r => r.code == "0");
        Assert.Equal("1", Play.Get<Text>("RingCode" + back).text);
        Assert.Equal(Color.green, Play.Get<Image>("Ring" + back).color);

        char[] wrong = Game.answerdata[0].ToCharArray();
        // Swapping cell 0 with a cell holding a different digit that is not 3 makes the cube
        // wrong.
        int other = Array.FindIndex(wrong, c => c != wrong[0] && c != '3');
        (wrong[0], wrong[other]) = (wrong[other], wrong[0]);
        Play.Do("call UIManager CleanMap");
        Enter(ui, new string(wrong));
        Play.Do("click CheckBtn");
        Assert.True(Player.Find("Wrong").activeSelf);
        Play.Do("wait 1.1");
        Assert.False(Player.Find("Wrong").activeSelf);
        Assert.Equal("2/480", Play.Get<Text>("Progress").text);
    }

    [Fact]
    public void CleanButtonMustBeHeldLongerThanThreeSeconds()
    {
        UIManager ui = StartSoma();
        Play.Do("call UIManager GetStandardSolution 4");
        // A one-second hold leaves the board as it is; a four-second hold clears all but the
        // digit-3 cells at 22, 24, 25 and 26.
        Play.Do("call UIManager PressCleanBtn", "wait 1", "call UIManager ReleaseCleanBtn");
        Assert.Equal(Game.answerdata[4], Map(ui));
        Play.Do("call UIManager PressCleanBtn", "wait 4", "call UIManager ReleaseCleanBtn");
        Assert.Equal(new string('.', 22) + "3.333", Map(ui));
    }

    [Fact]
    public void ProgressSurvivesANewStartUntilTheRecordIsCleaned()
    {
        StartSoma();
        Solve(9);
        string machine = Application.persistentDataPath;
        Player.Start("logo");
        Play.Do("wait 8");
        Assert.Equal("1/480", Play.Get<Text>("Progress").text);
        Play.Do("call UIManager CleanLevelRecord");
        Player.Start("logo");
        Play.Do("wait 8");
        // The same preferences folder is used across restarts, so the cleaned record really stayed
        // cleaned.
        Assert.Equal(machine, Application.persistentDataPath);
        Assert.Equal("0/480", Play.Get<Text>("Progress").text);

        // Cleaned and solved again in one run: the level is saved anew.
        Solve(9);
        Play.Do("call UIManager CleanLevelRecord");
        Assert.Equal("0/480", Play.Get<Text>("Progress").text);
        Solve(9);
        Player.Start("logo");
        Play.Do("wait 8");
        Assert.Equal("1/480", Play.Get<Text>("Progress").text);
    }

    [Fact]
    public void RecordMapPagesShowSolvedLevelsTheirLitRelationsAndEmptySlots()
    {
        StartSoma();
        int related = int.Parse(Game.answerrelation[0][0].code);
        // Nine levels are solved: 0, the related one, and 300 to 306.
        int[] levels = new int[] { 0, related }.Concat(Enumerable.Range(300, 7)).ToArray();
        foreach (int level in levels)
        {
            Solve(level);
        }
        Play.Do("click ShowMapBtn");
        Assert.Equal("1", Play.Get<Text>("Record0Code").text);
        // Relation 0 of solution 0 is the solved related level, so its light is on; relation 1
        // stays dark.
        Assert.Equal("light", Play.Get<Image>("Record0Relate0").sprite.name);
        Assert.Equal("dark", Play.Get<Image>("Record0Relate1").sprite.name);
        Assert.False(Play.Get<Button>("PageLast").interactable);

        Play.Do("click PageNext");
        // The second page opens with level 306, shown as 307, followed by an empty slot shown as ?
        // with no relation lights, and there is no page after it.
        Assert.Equal("307", Play.Get<Text>("Record0Code").text);
        Assert.Equal("?", Play.Get<Text>("Record1Code").text);
        Assert.Equal(new string('0', 12), Shown("Record1Relate", 12));
        Assert.False(Play.Get<Button>("PageNext").interactable);
        // Both page calls take zero-based page numbers.
        Play.Do("call UIManager SlideRecordPage 0");
        Assert.Equal("1", Play.Get<Text>("Record0Code").text);
        Play.Do("call UIManager SelectRecordMapPage 1");
        Assert.Equal("307", Play.Get<Text>("Record0Code").text);

        Play.Do("click RecordToggle");
        Assert.False(Player.Find("RecordPanel").activeSelf);
        Play.Do("click HideMapBtn");
        Assert.False(Player.Find("RecordMap").activeSelf);
    }

    [Fact]
    public void RecordButtonAndRingCentreReplayTheWholeSolution()
    {
        UIManager ui = StartSoma();
        Solve(5);
        // Record1 is an empty slot, so clicking it changes nothing and the map stays open; Record0
        // replays level 5 whole and closes the map.
        Play.Do("call UIManager CleanMap", "click ShowMapBtn", "click Record1");
        Assert.Equal(new string('.', 22) + "3.333", Map(ui));
        Assert.True(Player.Find("RecordMap").activeSelf);
        Play.Do("click Record0");
        Assert.Equal(Game.answerdata[5], Map(ui));
        Assert.False(Player.Find("RecordMap").activeSelf);

        // The ring centre does the same for the relation panel's solution and closes that panel.
        Play.Do("call UIManager CleanMap", "call UIManager GetStandardRelation 5", "click RelationCentre");
        Assert.Equal(Game.answerdata[5], Map(ui));
        Assert.False(Player.Find("RelationPanel").activeSelf);
    }

    [Fact]
    public void RelatedPuzzleErasesTheRelatedPiecesShowsTheSideModelsAndComesBackWhenSolved()
    {
        UIManager ui = StartSoma();
        // Relation j of solution 0 whose pieces hold those of another relation k.
        var relations = Game.answerrelation[0];
        // j is a relation whose pieces include all of another relation's pieces, and k is that
        // other relation, whose level is solved first.
        int j = relations.FindIndex(a => relations.Any(b => b != a && b.relation.All(a.relation.Contains)));
        int k = relations.FindIndex(b => b != relations[j] && b.relation.All(relations[j].relation.Contains));
        Solve(0);
        Solve(int.Parse(relations[k].code));
        Play.Do("click ShowMapBtn", "click Record0Relate" + j);

        string cube = Game.answerdata[0];
        // Opening relation j erases its pieces from solution 0 and shows the first two side
        // models. Model 0 keeps those pieces' colours and gives every other block a material
        // starting with G.
        string part = string.Concat(cube.Select(c => relations[j].relation.Contains(c) ? '.' : c));
        Assert.Equal(part, Map(ui));
        Assert.Equal("11000", Shown("Model", 5));
        string model = string.Concat(ui.similarmodels[0].blocks.Select(b => b.GetComponent<Renderer>().material.name[0]));
        Assert.Equal(string.Concat(cube.Select(c => relations[j].relation.Contains(c) ? "WYGOLRB"[c - '1'] : 'G')), model);

        Enter(ui, cube);
        // Solving the whole cube brings the relation puzzle back, and solution 0, already counted,
        // leaves progress at 2.
        Play.Do("click CheckBtn", "wait 1.1");
        Assert.Equal(part, Map(ui));
        Assert.Equal("2/480", Play.Get<Text>("Progress").text);

        // Clicking ring slot j opens the same puzzle.
        Play.Do("call UIManager GetStandardRelation 0", "click Ring" + j);
        Assert.Equal(part, Map(ui));
    }

    [Fact]
    public void StoredSolutionAndItsRelationsShowByIndex()
    {
        UIManager ui = StartSoma();
        Play.Do("call UIManager GetStandardSolution 42");
        Assert.Equal(Game.answerdata[42], Map(ui));
        Play.Do("call UIManager GetStandardRelation 42");
        // The centre shows the index plus one and ring slot 0 shows the relation's text; showing a
        // stored solution adds no progress.
        Assert.Equal("43", Play.Get<Text>("RelationCentre").text);
        Assert.Equal(Game.answerrelation[42][0].relation, Play.Get<Text>("RingRelation0").text);
        Assert.Equal("0/480", Play.Get<Text>("Progress").text);
    }

    [Fact]
    public void EscapeTwiceWithinTwoSecondsQuits()
    {
        StartSoma();
        // The first Escape opens the quit prompt, which closes on its own within 2.1 seconds; two
        // presses a second apart quit.
        Play.Do("key Escape");
        Assert.True(Player.Find("QuitPanel").activeSelf);
        Play.Do("wait 2.1");
        Assert.False(Player.Find("QuitPanel").activeSelf);
        Assert.False(Engine.quit);
        Play.Do("key Escape", "wait 1", "key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void RecordButtonsPlayTheirSounds()
    {
        StartSoma();
        Solve(0);
        StringWriter heard = new StringWriter();
        TextWriter screen = Console.Out;
        // Sounds are caught as console lines starting with sound; the four clicks yield just two
        // of them, select and then click.
        Console.SetOut(heard);
        Play.Do("click ShowMapBtn", "click Record0", "click ShowMapBtn", "click Record0Relate0");
        Console.SetOut(screen);
        Assert.Equal(new[] { "sound: select", "sound: click" }, heard.ToString().Split('\n').Where(l => l.StartsWith("sound")).ToArray());
    }
}
