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

        int other = solution.IndexOf(solution.First(c => c != solution[0]));
        Assert.False(manager.CheckSomaAnswer(Cells(solution, 0, other)));
    }
}
