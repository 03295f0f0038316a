/*
 * Shows one map button with a level code and its related levels, and sends clicks back to the UI
 * manager. Each related button is lit when its code appears in the manager's record data. Init
 * must run before any click or re-enable, because it stores the code and the manager that the
 * other methods read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RecordMapBtn : MonoBehaviour
{

    [HideInInspector]
    public UIManager manager;
    string curlevel;
    public Text levelcodetext;
    public Sprite lightpic;
    public Sprite darkpic;
    /// <summary>
    /// Holds the relation codes in the same order as the visible related buttons, so OnEnable can
    /// restyle each button by its position.
    /// </summary>
    public List<string> btnindex = new List<string>();
    public List<Button> relateitems = new List<Button>();
    public List<Text> relateitems_code = new List<Text>();

    public void SelectRecordLevel()
    {
        // The code "999" marks the placeholder button shown as "?", so a click on it does nothing.
        if (curlevel == "999")
        {
            return;
        }
        SoundManager.GetInstance().Select();
        manager.SelectTargetSolution(int.Parse(curlevel));
        manager.HideSomaMap();
    }

    public void SelectRelateLevel(int index)
    {
        SoundManager.GetInstance().Click();
        manager.SelectRelateSolution(int.Parse(curlevel), index);
        manager.HideSomaMap();
    }

    public void Init(string code, List<RelationShip> relation, UIManager _manager)
    {
        if (code == "999")
        {
            curlevel = code;
            btnindex.Clear();
            levelcodetext.text = "?";
            manager = _manager;
            for (int i = 0; i < relateitems.Count; i++)
            {
                relateitems[i].gameObject.SetActive(false);
            }
        }
        else
        {
            curlevel = code;
            btnindex.Clear();
            // The stored code counts from zero but is shown counting from one; for example, code
            // "4" is shown as "5".
            levelcodetext.text = (int.Parse(curlevel) + 1).ToString() + string.Empty;
            manager = _manager;
            // relateitems and relateitems_code must each have at least relation.Count entries, or
            // the indexing below throws.
            for (int i = 0; i < relation.Count; i++)
            {
                btnindex.Add(relation[i].code);
                relateitems[i].gameObject.SetActive(true);
                relateitems_code[i].text = relation[i].relation;
                if (manager.levelrecorddata.Contains(btnindex[i]))
                {
                    relateitems[i].image.sprite = lightpic;
                }
                else
                {
                    relateitems[i].image.sprite = darkpic;
                }
            }
            // Hides the buttons left over past the last relation, so a shorter list never shows
            // stale entries.
            for (int i = relation.Count; i < relateitems.Count; i++)
            {
                relateitems[i].gameObject.SetActive(false);
            }
        }
    }

    void OnEnable()
    {
        // Restyles the buttons because the record data may have changed while this button was
        // hidden. An empty btnindex, before Init or for the placeholder, skips reading the
        // manager.
        for (int i = 0; i < btnindex.Count; i++)
        {
            if (manager.levelrecorddata.Contains(btnindex[i]))
            {
                relateitems[i].image.sprite = lightpic;
            }
            else
            {
                relateitems[i].image.sprite = darkpic;
            }
        }
    }
}
