using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameManagerTests
{
    /// <summary>
    /// CheckData runs in a first scene, as in the logo scene; SomaGameManager in the next one.
    /// </summary>
    static SomaGameManager LoadData()
    {
        Play.NewMachine();
        SomaGameManager manager = null;
        Engine.scenes["data"] = () => new GameObject("CheckData").AddComponent<CheckData>();
        Engine.scenes["game"] = () =>
        {
            manager = new GameObject("GameManager").AddComponent<SomaGameManager>();
            // The button is attached inside the builder, so the manager already holds it when the
            // following frame runs.
            manager.checkBtn = new GameObject("CheckBtn").AddComponent<Button>();
        };
        Engine.Load("data");
        Engine.Frame();
        Engine.Load("game");
        Engine.Frame();
        return manager;
    }

    static List<string> Cells(string solution, int a, int b)
    {
        // Splits a solution into one-character cells and swaps two of them; equal indices, as at
        // the first check below, leave the solution unchanged.
        List<string> cells = solution.Select(c => c.ToString()).ToList();
        (cells[a], cells[b]) = (cells[b], cells[a]);
        return cells;
    }

    [Fact]
    public void ShippedSolutionsAndTheirRelationsLoadAndAreFound()
    {
        SomaGameManager manager = LoadData();

        Assert.True(manager.ready);
        Assert.Equal(480, manager.answerdata.Count);
        Assert.Equal(2 * 1476, manager.answerrelation.Sum(r => r.Count));
        Assert.Equal(2, manager.answerrelation.Count(r => r.Count == 0));
        Assert.True(File.Exists(Application.dataPath + "/somarelative_480.txt"));

        string solution = manager.answerdata[7];
        Assert.True(manager.CheckSomaAnswer(Cells(solution, 0, 0)));
        Assert.Equal(7, manager.curansindex);
        Assert.Same(manager.answerrelation[7], manager.currelation);

        // This is the first cell whose piece differs from cell 0's, so the swap really changes the
        // cube.
        int other = solution.IndexOf(solution.First(c => c != solution[0]));
        Assert.False(manager.CheckSomaAnswer(Cells(solution, 0, other)));

        // A data file saved with a separator and a line end after the last solution.
        string shipped = Application.dataPath;
        Application.dataPath = Directory.CreateTempSubdirectory("soma").FullName;
        try
        {
            // Appends a separator and a line end to the shipped text; the loaded count must still
            // be 480.
            File.WriteAllText(Application.dataPath + "/somasolution_480.txt", File.ReadAllText(shipped + "/somasolution_480.txt") + ";\n");
            Assert.Equal(480, LoadData().answerdata.Count);
        }
        finally
        {
            Application.dataPath = shipped;
        }

        // A first start at the game scene, before any data is stored.
        Play.NewMachine();
        // With a new, empty preferences folder and no data scene, the game scene alone must still
        // become ready.
        Engine.Load("game");
        Engine.Frame();
        Assert.True(SomaGameManager.GetInstance().ready);
    }

    [Fact]
    public void CodeCheckWaitsForAll27CellsAndFindsATurnedSolution()
    {
        SomaGameManager manager = LoadData();
        string solution = manager.answerdata[100];
        // Held turned a quarter about the x axis: cell (x, y, z) moves to (x, 2 - z, y).
        string[] turned = new string[27];
        for (int i = 0; i < 27; i++)
        {
            // Cell i has x = i % 3, y = i / 3 % 3 and z = i / 9, and it goes to x + 3(2 - z) + 9y,
            // so cell 1 lands on 7. Digit d becomes letter d - 1 of WYGOLRB.
            turned[i % 3 + 3 * (2 - i / 9) + 9 * (i / 3 % 3)] = "WYGOLRB"[solution[i] - '1'].ToString();
        }
        for (int i = 0; i < 27; i++)
        {
            manager.SetSoluteCode(i, turned[i]);
            // The button stays locked until cell 26, the last one, is set.
            Assert.Equal(i == 26, manager.checkBtn.interactable);
        }
        Assert.True(manager.CheckAnswer());

        int other = System.Array.FindIndex(turned, code => code != turned[0] && code != "G");
        manager.SetSoluteCode(0, turned[other]);
        manager.SetSoluteCode(other, turned[0]);
        Assert.False(manager.CheckAnswer());
    }
}
