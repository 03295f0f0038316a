/*
 * Drives the puzzle screen for a 27-cell board whose neighbour rules in CheckLineState treat it as
 * a 3x3x3 grid. The player picks a value from 1 to 7, or the eraser, and writes it into cells,
 * while this class keeps answermap, the per-value counts, block materials, background colours and
 * the line markers between equal neighbours in step. Solutions come from SomaGameManager's
 * answerdata as digit strings and are written cell by cell, each time through PickValue followed
 * by that cell button's AutoWriteMap. A correct check saves the solved code in PlayerPrefs under
 * LEVELRECORD, updates the progress text and bar, and opens a circular panel of related solutions.
 * Start must run first, because Init creates answermap and linedictionary, which InputVal and
 * CheckLineState index.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Eight value buttons indexed like curindex: 0 to 6 for values 1 to 7, and 7 for the eraser. A
    /// value's button is disabled once its count reaches its cap and enabled again when one of its
    /// cells is overwritten.
    /// </summary>
    public List<Button> valuebtns;
    /// <summary>
    /// One button per cell, 27 in all. Init gives each its cell index and this manager, and loading
    /// code writes a cell by picking a value and then calling that button's AutoWriteMap.
    /// </summary>
    public List<SomaMapEditor> blackbtns;
    /// <summary>
    /// Per-cell background images, tinted from colorstore with the same index as the picked value.
    /// </summary>
    public List<Image> blackbgs;

    /// <summary>
    /// Current value of each of the 27 cells, as a string from "1" to "7" or empty when the cell is
    /// erased. Grid neighbours differ in index by 1, 3 or 9.
    /// </summary>
    public List<string> answermap = new List<string>();

    /// <summary>
    /// Line markers between neighbouring cells. Init keys them by linecode, which must match
    /// strings such as "0_1" built from the lower and then the higher cell index.
    /// </summary>
    public BlockLine[] blocklines;

    // use to calc if every value is max 4 blocks;
    public List<int> restblocknumlist = new List<int>();
    // use to store value index to assign mat
    private List<string> valuestore = new List<string>()
    {
        "W", "Y", "G", "O", "L", "R", "B",string.Empty
        //白 ，黄， 绿，橙， 蓝， 红， 黑
    };
    /// <summary>
    /// Materials indexed by curindex, so index 7 is the material that Init and erasing put on an
    /// empty block.
    /// </summary>
    public List<Material> matstore = new List<Material>();

    /// <summary>
    /// Cell background colours, also indexed by curindex; index 7, gray, marks an empty cell.
    /// </summary>
    List<Color> colorstore = new List<Color>()
    {
        new Color32(230,230,230,255),Color.yellow,Color.green,new Color32(255,165,0,255),Color.blue,Color.red,Color.black,Color.gray
    };

    /// <summary>
    /// 3D blocks, one per cell index, whose material InputVal swaps to match the cell's value.
    /// </summary>
    public List<GameObject> blocks = new List<GameObject>();

    /// <summary>
    /// Rebuilt by Init. CheckLineState looks keys up without checking them first, so a missing key
    /// throws KeyNotFoundException.
    /// </summary>
    public Dictionary<string, BlockLine> linedictionary = new Dictionary<string, BlockLine>();

    /// <summary>
    /// Preview models: slot 0 shows the selected relation, and later slots show other solved
    /// relations that fit inside it. Start hides them all.
    /// </summary>
    [Space(20)]
    public List<SomaModelController> similarmodels = new List<SomaModelController>();

    /// <summary>
    /// Solved solution codes as strings, in the order they were solved, kept alongside the
    /// comma-separated PlayerPrefs value LEVELRECORD.
    /// </summary>
    public List<string> levelrecorddata = new List<string>();
    public GameObject recorditembtnprefab;
    public RectTransform recordlistcontainer;
    public GameObject SomaMap;
    /// <summary>
    /// Makes the first progress display in InitRecordLevelMap run only once.
    /// </summary>
    bool recordinited = false;
    public Text recordleveltext;
    public Image progressimg;

    string currecorddata;
    List<RecordMapBtn> levelrecordbtns = new List<RecordMapBtn>();

    /// <summary>
    /// Buttons of one record page; their count is the page size that every paging method divides or
    /// multiplies by.
    /// </summary>
    [Space(10)]
    public List<RecordMapBtn> recordbtns = new List<RecordMapBtn>();
    public GameObject recordpanel;
    /// <summary>
    /// Zero-based page index, kept in range by SetPageBtnInteractive.
    /// </summary>
    int currecordmapindex = 0;
    public Button page_lastbtn;
    public Button page_nextbtn;

    /// <summary>
    /// Set by the first Escape press. A second press while it is true quits, and Update clears it
    /// when escapetimer runs out.
    /// </summary>
    bool pressedescape = false;
    float escapetimer = 0;
    public GameObject escapepanel;

    string gameId = "YOUR_GAME_ID";

    /// <summary>
    /// Loads solved codes from PlayerPrefs into levelrecorddata, creating an empty LEVELRECORD
    /// entry the first time, then starts the coroutine that shows progress once the game manager is
    /// ready. Codes are appended to whatever the list already holds.
    /// </summary>
    public void GetLocalLevelMap()
    {
        string recorddata = string.Empty;
        if (PlayerPrefs.HasKey("LEVELRECORD"))
        {
            recorddata = PlayerPrefs.GetString("LEVELRECORD");
        }
        else
        {
            recorddata = string.Empty;
            PlayerPrefs.SetString("LEVELRECORD", recorddata);
        }
        // Splitting an empty string yields one empty entry, which the check below skips, so a
        // fresh save loads zero codes; "3,17" loads "3" and "17".
        string[] str = recorddata.Split(',');
        for (int i = 0; i < str.Length; i++)
        {
            if (!string.IsNullOrEmpty(str[i]))
            {
                levelrecorddata.Add(str[i]);
            }
        }

        // The progress display waits inside the coroutine until SomaGameManager reports ready.
        StartCoroutine(InitRecordLevelMap());
    }
    /// <summary>
    /// Appends a newly solved code to both the in-memory list and the comma-separated PlayerPrefs
    /// string, then refreshes the progress display. Codes already recorded return early, so neither
    /// store gets a duplicate.
    /// </summary>
    void SaveSlovedLevel(string code)
    {
        if (levelrecorddata.Contains(code))
        {
            return;
        }
        levelrecorddata.Add(code);

        string levelrecord = PlayerPrefs.GetString("LEVELRECORD");
        // The first code is stored alone so the string never starts with a comma, and later ones
        // are joined with a comma: "3", then "3,17".
        if (levelrecord == string.Empty)
        {
            levelrecord = code;
        }
        else
        {
            levelrecord = levelrecord + "," + code;
        }
        PlayerPrefs.SetString("LEVELRECORD", levelrecord);
        // Example: with 12 codes the text reads 12/480 and the fill is 12 / 480 = 0.025.
        recordleveltext.text = levelrecorddata.Count + "/480";
        progressimg.fillAmount = levelrecorddata.Count * 1f / 480;
    }
    /// <summary>
    /// //初始化关卡记录
    /// </summary>
    IEnumerator InitRecordLevelMap()
    {
        // Polls once per frame until the game manager's ready flag is set.
        while (!SomaGameManager.GetInstance().ready)
            yield return null;

        if (!recordinited)
        {
            recordinited = true;
            recordleveltext.text = levelrecorddata.Count + "/480";
            progressimg.fillAmount = levelrecorddata.Count * 1f / 480;
        }

    }

    /// <summary>
    /// Creates one record button in the scrolling list for the given code, set up with that code's
    /// standard relations, and widens the container when the records no longer fit. int.Parse
    /// throws FormatException on a non-numeric code.
    /// </summary>
    void AddNewLevelRecord(string code)
    {
        GameObject temprecordbtn = GameObject.Instantiate(recorditembtnprefab);
        temprecordbtn.transform.SetParent(recordlistcontainer, false);
        temprecordbtn.GetComponent<RecordMapBtn>().Init(
            code, SomaGameManager.GetInstance().standardrelation(int.Parse(code)), this);

        // Each entry is 100 units wide and as tall as the container.
        temprecordbtn.GetComponent<RectTransform>().sizeDelta = new Vector2(100, recordlistcontainer.rect.height);

        // Example: 8 records need 800 units. If the container is narrower, offsetMax.x becomes 800
        // minus the parent's width, which moves the container's right edge past the parent.
        if (recordlistcontainer.rect.width < levelrecorddata.Count * 100)
        {
            recordlistcontainer.offsetMax
                 = new Vector2(levelrecorddata.Count * 100 - recordlistcontainer.parent.GetComponent<RectTransform>().rect.width, 0);
        }
    }

    /// <summary>
    /// Clears the saved and in-memory records and resets the progress display; the board is left as
    /// it is.
    /// </summary>
    public void CleanLevelRecord()
    {
        PlayerPrefs.SetString("LEVELRECORD", string.Empty);
        levelrecorddata.Clear();
        recordleveltext.text = "0/480";
        progressimg.fillAmount = 0;
    }

    /// <summary>
    /// Showing the map also calls SwitchRecordMapPage(0), which keeps the current page but refills
    /// its buttons from the latest records.
    /// </summary>
    public void ShowSomaMap()
    {
        SomaMap.SetActive(true);
        SwitchRecordMapPage(0);
    }
    public void HideSomaMap()
    {
        SomaMap.SetActive(false);
    }

    /// <summary>
    /// Moves the page by a relative step (-1, 0 or +1), clamps it, and fills each record button
    /// with the code at its slot or a placeholder.
    /// </summary>
    public void SwitchRecordMapPage(int state)
    {
        currecordmapindex += state;
        SetPageBtnInteractive();

        for (int i = 0; i < recordbtns.Count; i++)
        {
            // Example: with a page size of 10, page 2 fills its slots with records 20 to 29.
            int curindex = i + currecordmapindex * recordbtns.Count;
            // Placeholder code passed, together with an empty relation list, to slots that have no
            // record.
            string curcode = "999";
            if (curindex < levelrecorddata.Count)
            {
                curcode = levelrecorddata[curindex];
                recordbtns[i].Init(curcode,
                    SomaGameManager.GetInstance().standardrelation(int.Parse(curcode)), this);
            }
            else
            {
                recordbtns[i].Init(curcode, new List<RelationShip>(), this);
            }
        }
    }

    /// <summary>
    /// Works like SwitchRecordMapPage but jumps to an absolute page index, as SlideRecordPage
    /// needs.
    /// </summary>
    public void SelectRecordMapPage(int state)
    {
        currecordmapindex = state;
        SetPageBtnInteractive();

        for (int i = 0; i < recordbtns.Count; i++)
        {
            int curindex = i + currecordmapindex * recordbtns.Count;
            string curcode = "999";
            if (curindex < levelrecorddata.Count)
            {
                curcode = levelrecorddata[curindex];
                recordbtns[i].Init(curcode,
                    SomaGameManager.GetInstance().standardrelation(int.Parse(curcode)), this);
            }
            else
            {
                recordbtns[i].Init(curcode, new List<RelationShip>(), this);
            }
        }
    }

    /// <summary>
    /// Clamps currecordmapindex to the range 0 to Count / page size and enables each page button
    /// only when the index can still move that way. It divides by recordbtns.Count, so an empty
    /// page list throws DivideByZeroException.
    /// </summary>
    void SetPageBtnInteractive()
    {
        if (currecordmapindex <= 0)
        {
            currecordmapindex = 0;
            page_lastbtn.interactable = false;
        }
        else
        {
            page_lastbtn.interactable = true;
        }
        // Example: 25 records and 10 buttons give a last page of 25 / 10 = 2, which shows records
        // 20 to 24 and five placeholders.
        if (currecordmapindex >= levelrecorddata.Count / recordbtns.Count)
        {
            currecordmapindex = levelrecorddata.Count / recordbtns.Count;
            page_nextbtn.interactable = false;
        }
        else
        {
            page_nextbtn.interactable = true;
        }

    }

    /// <summary>
    /// Maps a slider value to a page. maxindex is the page count rounded up, the product is
    /// truncated, and the buttons reload only if the page changes.
    /// </summary>
    public void SlideRecordPage(float v)
    {
        int maxindex = levelrecorddata.Count / recordbtns.Count + (levelrecorddata.Count % recordbtns.Count == 0 ? 0 : 1);


        // Example: 25 records and 10 buttons give maxindex 3. v = 0.5 gives page 1, and v = 1
        // gives 3, which SetPageBtnInteractive then pulls back to 2.
        int targetpageindex = (int)(v * (maxindex));
        targetpageindex = Mathf.Clamp(targetpageindex, 0, maxindex);

        if (targetpageindex != currecordmapindex)
        {
            SelectRecordMapPage(targetpageindex);
        }

    }

    /// <summary>
    /// Opens the relation panel for a standard solution by index without changing the board.
    /// </summary>
    public void GetStandardRelation(int index)
    {
        HideRecordMap();
        List<RelationShip> curstandardrelation = SomaGameManager.GetInstance().standardrelation(index);
        ShowRelationShip(index, curstandardrelation);
    }

    public void SwitchRecordMap()
    {
        recordpanel.SetActive(!recordpanel.activeSelf);
    }

    public void ShowRecordMap()
    {
        SwitchRecordMapPage(0);
    }

    public void HideRecordMap()
    {
    }

    /// <summary>
    /// Writes the standard solution at the index onto the board, one digit per cell. The board is
    /// not cleared first, so each cell is overwritten in place.
    /// </summary>
    public void GetStandardSolution(int index)
    {
        HideRecordMap();
        string curstandardsolution = SomaGameManager.GetInstance().answerdata[index];


        for (int i = 0; i < curstandardsolution.Length; i++)
        {
            // Each character is a digit from 1 to 7, so '3' becomes PickValue(2) and curval is "3"
            // for this cell's write. Picking again for every cell also covers curindex having been
            // set to -1 when a value reached its cap.
            int curval = int.Parse(curstandardsolution[i].ToString());
            PickValue(curval - 1);
            blackbtns[i].AutoWriteMap();
        }
    }

    // Use this for initialization
    public void Start()
    {
        // Init runs before GetLocalLevelMap and anything else that touches the board, because it
        // creates answermap and linedictionary.
        Init();
        HideRecordMap();
        GetLocalLevelMap();
        for (int i = 0; i < similarmodels.Count; i++)
        {
            similarmodels[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Escape works as a two-step exit: the first press shows the prompt for two seconds, and a
    /// second press inside that window quits.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (pressedescape)
            {
                Application.Quit();
                pressedescape = false;
                escapepanel.SetActive(false); 
            }
            else
            {
                pressedescape = true;
                escapetimer = 2;
                escapepanel.SetActive(true); 
            }
        }
        if (pressedescape)
        {
            // Counts the window down frame by frame; once it passes zero the prompt hides and the
            // next Escape starts over.
            escapetimer -= Time.deltaTime;
            if (escapetimer < 0)
            {
                pressedescape = false;
                escapepanel.SetActive(false);
            }
        }
    }
    //退出游戏
    public void QuitGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// Resets the board from scratch: 27 empty answer slots, each cell button bound to its index
    /// and this manager, all blocks on the empty material, seven zeroed counts, all eight value
    /// buttons enabled and a fresh linedictionary. It then applies CleanMap's fixed cells.
    /// </summary>
    public void Init()
    {
        // The eraser is picked before the loop so every AutoWriteMap below runs with an empty
        // value.
        PickValue(7);
        answermap.Clear();
        for (int i = 0; i < 27; i++)
        {
            // The slot is added before the button writes, so answermap[i] already exists.
            answermap.Add(string.Empty);
            blackbtns[i].mapindex = i;
            blackbtns[i].manager = this;
            blackbtns[i].AutoWriteMap();
        }
        for (int i = 0; i < blocks.Count; i++)
        {
            blocks[i].GetComponent<Renderer>().material = matstore[7];
        }
        restblocknumlist.Clear();
        // One counter for each value from 1 to 7, indexed like curindex.
        for (int i = 0; i < 7; i++)
        {
            restblocknumlist.Add(0);
        }

        for (int i = 0; i < 8; i++)
        {
            valuebtns[i].interactable = true;
        }
        // Dictionary.Add throws ArgumentException if two BlockLines share a linecode.
        linedictionary = new Dictionary<string, BlockLine>();
        for (int i = 0; i < blocklines.Length; i++)
        {
            linedictionary.Add(blocklines[i].linecode, blocklines[i]);
        }

        CleanMap();
    }

    /// <summary>
    /// Erases all 27 cells, then fixes value 3 in cells 22, 24, 25 and 26 and locks that value's
    /// button with its count set to 4, so those four cells count as a full set of that value.
    /// </summary>
    public void CleanMap()
    {
        PickValue(7);
        for (int i = 0; i < 27; i++)
        {
            blackbtns[i].AutoWriteMap();
        }
        // Index 2 selects the value "3".
        PickValue(2);

        blackbtns[22].AutoWriteMap();
        blackbtns[24].AutoWriteMap();
        blackbtns[25].AutoWriteMap();
        blackbtns[26].AutoWriteMap();

        // Assigned directly, so the count is exactly 4 after this method whatever the board held
        // before.
        restblocknumlist[2] = 4;
        valuebtns[2].interactable = false;
    }

    float cleantimer;
    /// <summary>
    /// Records the press time. ReleaseCleanBtn clears the board only if the button was held for
    /// more than three seconds.
    /// </summary>
    public void PressCleanBtn()
    {
        cleantimer = Time.time;
    }
    public void ReleaseCleanBtn()
    {
        if (Time.time - cleantimer > 3)
        {
            CleanMap();
        }
    }
    public string curval;
    public int curindex;
    public Image[] bgValueBtns;
    public Button checkAnswerBtn;
    public Button showRelationBtn;
    /// <summary>
    /// Selects the value for the next writes: index 0 to 6 gives curval "1" to "7", and index 7
    /// gives the empty string, the eraser. Only that value's background is highlighted, and index
    /// must lie within bgValueBtns.
    /// </summary>
    public void PickValue(int index)
    {
        curindex = index;
        if (curindex == 7)
        {
            curval = string.Empty;
        }
        else
        {
            curval = (index + 1).ToString();
        }
        for (int i = 0; i < bgValueBtns.Length; i++)
        {
            bgValueBtns[i].color = hidelayerbgcolor;
        }
        bgValueBtns[index].color = showlayerbgcolor;
    }

    /// <summary>
    /// Writes curval into a cell and keeps everything derived from it in step: the count and button
    /// of the value being replaced, the block material and background colour, the line markers to
    /// the neighbours, the count and cap of the new value, and whether the check button is enabled.
    /// </summary>
    public void InputVal(int index)
    {
        // -1 means no value is picked, which is the state after the picked value reached its cap.
        if (curindex == -1)
        {
            return;
        }
        // Writing the same value again changes nothing, so a cell is never counted twice, and
        // erasing an empty cell is a no-op.
        if (answermap[index] == curval)
        {
            return;
        }


        // The replaced value gets back one of its slots and its button becomes usable again.
        // Example: overwriting "2" with "5" lowers restblocknumlist[1] and enables valuebtns[1].
        if (answermap[index] != string.Empty)
        {
            if (answermap[index] == "1")
            {
                restblocknumlist[0]--;
                valuebtns[0].interactable = true;
            }
            else if (answermap[index] == "2")
            {
                restblocknumlist[1]--;
                valuebtns[1].interactable = true;
            }
            else if (answermap[index] == "3")
            {
                restblocknumlist[2]--;
                valuebtns[2].interactable = true;
            }
            else if (answermap[index] == "4")
            {
                restblocknumlist[3]--;
                valuebtns[3].interactable = true;
            }
            else if (answermap[index] == "5")
            {
                restblocknumlist[4]--;
                valuebtns[4].interactable = true;
            }
            else if (answermap[index] == "6")
            {
                restblocknumlist[5]--;
                valuebtns[5].interactable = true;
            }
            else if (answermap[index] == "7")
            {
                restblocknumlist[6]--;
                valuebtns[6].interactable = true;
            }
        }
        answermap[index] = curval;
        // matstore and colorstore are indexed by curindex, so index 7 gives an erased cell the
        // empty look.
        blocks[index].GetComponent<Renderer>().material = matstore[curindex];
        blackbgs[index].color = colorstore[curindex];

        // Erasing leaves the board incomplete, so the check button is turned off, and no count is
        // raised for the eraser.
        if (curindex == 7)
        {
            checkAnswerBtn.interactable = false;
            CheckLineState(index);
            return;
        }

        // This must run before the cap check below, which can set curindex to -1, because
        // CheckLineState passes curindex to the line markers.
        CheckLineState(index);

        // Value 1 is capped at 3 cells and values 2 to 7 at 4. Example: writing the fourth "2"
        // makes restblocknumlist[1] 4, disables valuebtns[1] and clears the pick, so later writes
        // do nothing until a value is picked again.
        restblocknumlist[curindex]++;
        if (curindex == 0 && restblocknumlist[curindex] >= 3)
        {
            valuebtns[0].interactable = false;
            curindex = -1;
            curval = string.Empty;
        }
        else if (restblocknumlist[curindex] >= 4)
        {
            valuebtns[curindex].interactable = false;
            curindex = -1;
            curval = string.Empty;
        }


        // The check button is enabled only when all 27 cells hold a value.
        bool value = true;
        for (int i = 0; i < answermap.Count; i++)
        {
            if (string.IsNullOrEmpty(answermap[i]))
                value = false;
        }
        checkAnswerBtn.interactable = value;
    }

    public Transform[] maplayer;
    public Image[] bgLayer;
    public Color hidelayerbgcolor;
    public Color showlayerbgcolor;
    /// <summary>
    /// Moves the chosen layer panel to the end of its parent so Unity UI draws it on top, and
    /// highlights only that layer's tab background.
    /// </summary>
    public void SelectMapLayer(int index)
    {
        maplayer[index].SetAsLastSibling();
        for (int i = 0; i < bgLayer.Length; i++)
        {
            bgLayer[i].color = hidelayerbgcolor;
        }
        bgLayer[index].color = showlayerbgcolor;
    }

    /// <summary>
    /// Passes a copy of answermap to the game manager's check, then starts the result display.
    /// </summary>
    public void CheckAnswer()
    {
        List<string> playmap = new List<string>();
        for (int i = 0; i < answermap.Count; i++)
        {
            playmap.Add(answermap[i]);
        }

        bool issame = SomaGameManager.GetInstance().CheckSomaAnswer(playmap);
        StartCoroutine(ShowCheckResult(issame));

    }

    public GameObject[] checkresults;
    /// <summary>
    /// Shows the right or wrong indicator for one second, then hides both. On success it either
    /// returns to the relation being studied or records the solution and opens its relations.
    /// </summary>
    IEnumerator ShowCheckResult(bool val)
    {
        if (val)
        {
            checkresults[0].SetActive(true);
            checkresults[1].SetActive(false);
        }
        else
        {
            checkresults[1].SetActive(true);
            checkresults[0].SetActive(false);
        }
        yield return new WaitForSeconds(1);

        checkresults[0].SetActive(false);
        checkresults[1].SetActive(false);

        if (val)
        {
            int index = SomaGameManager.GetInstance().curansindex;
            // If the solved code was already recorded and the board was loaded from a relation
            // view, the player goes back to that same relation instead of the relation panel.
            if (levelrecorddata.Contains(index.ToString()) && relating)
            {
                TurnToLastSelectRelation();
            }
            else
            {
                // curansindex and currelation are read after CheckSomaAnswer. The code is saved
                // before ShowRelationShip, which tints each relation by whether its code is
                // recorded.
                SaveSlovedLevel(index.ToString());
                List<RelationShip> curstandardrelation = SomaGameManager.GetInstance().currelation;
                ShowRelationShip(index, curstandardrelation);
            }
        }
    }

    public GameObject relativePanel;
    public Text myitem;
    public List<GameObject> relateitems;
    public List<Text> relateitems_code;
    public List<Text> relateitems_relative;
    List<RelationShip> myrelations;
    int curselectsolution = 0;
    /// <summary>
    /// Fills the relation panel for a solution: the centre label shows index + 1, and each relation
    /// becomes an item on a circle showing its 1-based code and relation text, tinted green when
    /// that code is solved. relateitems and both text lists need at least relation.Count entries.
    /// </summary>
    void ShowRelationShip(int index, List<RelationShip> relation)
    {
        curselectsolution = index;
        // A new list is built, so later changes to the caller's list do not reach myrelations.
        myrelations = new List<RelationShip>(relation);
        ShowRelationShip();
        myitem.text = (index + 1).ToString();
        int relationcount = relation.Count;

        // Items are spread evenly. Example: 4 relations on a screen whose smaller side is 1080
        // pixels sit 90 degrees apart at radius 324, so item 1 is at (0, 324).
        float angle = 360f / relationcount;
        float raduis = Mathf.Min(Screen.width, Screen.height) * 0.3f;
        for (int i = 0; i < relation.Count; i++)
        {
            relateitems[i].SetActive(true);

            // Codes are stored zero-based and shown one-based.
            relateitems_code[i].text = (int.Parse(myrelations[i].code) + 1).ToString();
            if (levelrecorddata.Contains(myrelations[i].code))
            {
                relateitems[i].GetComponent<Image>().color = Color.green;
            }
            else
            {
                relateitems[i].GetComponent<Image>().color = Color.white;
            }
            relateitems_relative[i].text = myrelations[i].relation;

            float curangle = Mathf.Deg2Rad * angle * i;

            relateitems[i].GetComponent<RectTransform>().anchoredPosition =
                new Vector2(raduis * Mathf.Cos(curangle), raduis * Mathf.Sin(curangle));
        }

        // Hides items left over from an earlier, longer relation list.
        for (int i = relation.Count; i < relateitems.Count; i++)
        {
            relateitems[i].SetActive(false);
        }
    }

    public void ShowRelationShip()
    {
        relativePanel.SetActive(true);
    }

    public void HideRelationShip()
    {
        relativePanel.SetActive(false);
    }

    /// <summary>
    /// Stores the chosen solution index and loads that solution onto the board.
    /// </summary>
    public void SelectTargetSolution(int code)
    {
        curselectsolution = code;
        SelectTargetSolution();
    }

    /// <summary>
    /// Clears the board, writes the selected solution digit by digit and closes the panel. relating
    /// is cleared, so a later correct check saves the solution and shows its relations instead of
    /// returning to a relation view.
    /// </summary>
    public void SelectTargetSolution()
    {
        relating = false;
        CleanMap();
        string thetargetsolution = SomaGameManager.GetInstance().answerdata[curselectsolution];
        for (int i = 0; i < thetargetsolution.Length; i++)
        {
            int curval = int.Parse(thetargetsolution[i].ToString());
            PickValue(curval - 1);
            blackbtns[i].AutoWriteMap();
        }

        HideRelationShip();
    }
    int lasttargetrecordindex;
    int lasttargetrelateindex;
    bool relating = false;
    void TurnToLastSelectRelation()
    {
        SelectRelateSolution(lasttargetrecordindex, lasttargetrelateindex);
    }

    /// <summary>
    /// Shows one relation of a solution as a partial puzzle. The full solution is written, every
    /// cell whose value appears in the relation string is erased, and the preview models show this
    /// relation plus every other solved relation of the same solution whose values all lie within
    /// it. The two indexes are kept so TurnToLastSelectRelation can reopen this view after a
    /// correct check.
    /// </summary>
    public void SelectRelateSolution(int recordindex, int relateindex)
    {
        relating = true;
        lasttargetrecordindex = recordindex;
        lasttargetrelateindex = relateindex;

        CleanMap();
        curselectsolution = recordindex;
        string thestandardsolution = SomaGameManager.GetInstance().answerdata[curselectsolution];
        for (int i = 0; i < thestandardsolution.Length; i++)
        {
            int curval = int.Parse(thestandardsolution[i].ToString());
            PickValue(curval - 1);
            blackbtns[i].AutoWriteMap();
        }


        RelationShip curtarget = SomaGameManager.GetInstance().answerrelation[curselectsolution][relateindex];

        // The relation string lists value digits. Example: "25" erases every cell holding "2" or
        // "5", which leaves those pieces for the player to place.
        string curtargetrelation = curtarget.relation;
        PickValue(7);
        for (int i = 0; i < curtargetrelation.Length; i++)
        {
            for (int j = 0; j < answermap.Count; j++)
            {
                if (answermap[j] == curtargetrelation[i].ToString())
                {
                    blackbtns[j].AutoWriteMap();
                }
            }
        }


        HideRelationShip();
        // Slot 0 always shows the selected relation, and the other slots are filled from index 1
        // onward.
        similarmodels[0].gameObject.SetActive(true);
        similarmodels[0].CleanModel();
        similarmodels[0].ShowPartPuzzle(thestandardsolution, curtargetrelation);

        int modelIndex = 1;

        SomaGameManager mygamemanager = SomaGameManager.GetInstance();

        for (int i = 0; i < mygamemanager.answerrelation[curselectsolution].Count; i++)
        {
            if (i != relateindex)
            {
                bool showable = true;
                RelationShip tempRelation = mygamemanager.answerrelation[curselectsolution][i];
                // Only relations whose code is already solved are candidates.
                if (levelrecorddata.Contains(tempRelation.code))
                {
                    string temprelation = tempRelation.relation;
                    // A candidate is shown only if each of its value digits appears in the
                    // selected relation. Example: "2" fits "25", but "26" does not.
                    for (int j = 0; j < temprelation.Length; j++)
                    {
                        if (!curtargetrelation.Contains(temprelation[j].ToString()))
                        {
                            showable = false;
                            break;
                        }
                    }

                    if (showable)
                    {
                        similarmodels[modelIndex].gameObject.SetActive(true);
                        similarmodels[modelIndex].CleanModel();
                        similarmodels[modelIndex].ShowPartPuzzle(
                            mygamemanager.answerdata[int.Parse(tempRelation.code)], curtargetrelation);
                        modelIndex++;
                    }


                }
            }

        }
        // Hides preview slots left from an earlier, longer list. similarmodels must have a slot
        // for every match.
        for (int i = modelIndex; i < similarmodels.Count; i++)
        {
            similarmodels[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Opens a relation of the solution currently selected in the relation panel.
    /// </summary>
    public void SelectRelateSolution(int val)
    {
        SelectRelateSolution(curselectsolution, val);
    }

    /// <summary>
    /// After a cell changes, compares it with each grid neighbour (index differing by 1 along a
    /// row, 3 along a column and 9 between layers) and sets the shared line marker to curindex when
    /// the two cells hold the same string, or -1 otherwise. Keys name the lower index first, so
    /// both cells of a pair update the same marker.
    /// </summary>
    void CheckLineState(int index)
    {

        switch (index)
        {
            case 0:
                // Example: writing "4" into cell 0 while cell 1 holds "4" shows line "0_1" with
                // index 3. Erasing cell 0 next to an empty cell also counts as a match, so that
                // line is shown with index 7.
                if (answermap[1] == answermap[0])
                    linedictionary["0_1"].SetBtnShow(curindex);
                else
                    linedictionary["0_1"].SetBtnShow(-1);

                if (answermap[3] == answermap[0])
                    linedictionary["0_3"].SetBtnShow(curindex);
                else
                    linedictionary["0_3"].SetBtnShow(-1);

                if (answermap[9] == answermap[0])
                    linedictionary["0_9"].SetBtnShow(curindex);
                else
                    linedictionary["0_9"].SetBtnShow(-1);
                break;
            case 1:
                if (answermap[0] == answermap[1])
                    linedictionary["0_1"].SetBtnShow(curindex);
                else
                    linedictionary["0_1"].SetBtnShow(-1);

                if (answermap[2] == answermap[1])
                    linedictionary["1_2"].SetBtnShow(curindex);
                else
                    linedictionary["1_2"].SetBtnShow(-1);

                if (answermap[4] == answermap[1])
                    linedictionary["1_4"].SetBtnShow(curindex);
                else
                    linedictionary["1_4"].SetBtnShow(-1);

                if (answermap[10] == answermap[1])
                    linedictionary["1_10"].SetBtnShow(curindex);
                else
                    linedictionary["1_10"].SetBtnShow(-1);

                break;
            case 2:
                if (answermap[1] == answermap[2])
                    linedictionary["1_2"].SetBtnShow(curindex);
                else
                    linedictionary["1_2"].SetBtnShow(-1);
                if (answermap[5] == answermap[2])
                    linedictionary["2_5"].SetBtnShow(curindex);
                else
                    linedictionary["2_5"].SetBtnShow(-1);
                if (answermap[11] == answermap[2])
                    linedictionary["2_11"].SetBtnShow(curindex);
                else
                    linedictionary["2_11"].SetBtnShow(-1);
                break;
            case 3:
                if (answermap[0] == answermap[3])
                    linedictionary["0_3"].SetBtnShow(curindex);
                else
                    linedictionary["0_3"].SetBtnShow(-1);
                if (answermap[4] == answermap[3])
                    linedictionary["3_4"].SetBtnShow(curindex);
                else
                    linedictionary["3_4"].SetBtnShow(-1);
                if (answermap[6] == answermap[3])
                    linedictionary["3_6"].SetBtnShow(curindex);
                else
                    linedictionary["3_6"].SetBtnShow(-1);
                if (answermap[12] == answermap[3])
                    linedictionary["3_12"].SetBtnShow(curindex);
                else
                    linedictionary["3_12"].SetBtnShow(-1);
                break;
            case 4:
                if (answermap[1] == answermap[4])
                    linedictionary["1_4"].SetBtnShow(curindex);
                else
                    linedictionary["1_4"].SetBtnShow(-1);
                if (answermap[3] == answermap[4])
                    linedictionary["3_4"].SetBtnShow(curindex);
                else
                    linedictionary["3_4"].SetBtnShow(-1);
                if (answermap[5] == answermap[4])
                    linedictionary["4_5"].SetBtnShow(curindex);
                else
                    linedictionary["4_5"].SetBtnShow(-1);
                if (answermap[7] == answermap[4])
                    linedictionary["4_7"].SetBtnShow(curindex);
                else
                    linedictionary["4_7"].SetBtnShow(-1);
                if (answermap[13] == answermap[4])
                    linedictionary["4_13"].SetBtnShow(curindex);
                else
                    linedictionary["4_13"].SetBtnShow(-1);
                break;
            case 5:
                if (answermap[2] == answermap[5])
                    linedictionary["2_5"].SetBtnShow(curindex);
                else
                    linedictionary["2_5"].SetBtnShow(-1);
                if (answermap[4] == answermap[5])
                    linedictionary["4_5"].SetBtnShow(curindex);
                else
                    linedictionary["4_5"].SetBtnShow(-1);
                if (answermap[8] == answermap[5])
                    linedictionary["5_8"].SetBtnShow(curindex);
                else
                    linedictionary["5_8"].SetBtnShow(-1);
                if (answermap[14] == answermap[5])
                    linedictionary["5_14"].SetBtnShow(curindex);
                else
                    linedictionary["5_14"].SetBtnShow(-1);
                break;
            case 6:
                if (answermap[3] == answermap[6])
                    linedictionary["3_6"].SetBtnShow(curindex);
                else
                    linedictionary["3_6"].SetBtnShow(-1);
                if (answermap[7] == answermap[6])
                    linedictionary["6_7"].SetBtnShow(curindex);
                else
                    linedictionary["6_7"].SetBtnShow(-1);
                if (answermap[15] == answermap[6])
                    linedictionary["6_15"].SetBtnShow(curindex);
                else
                    linedictionary["6_15"].SetBtnShow(-1);
                break;
            case 7:
                if (answermap[4] == answermap[7])
                    linedictionary["4_7"].SetBtnShow(curindex);
                else
                    linedictionary["4_7"].SetBtnShow(-1);
                if (answermap[6] == answermap[7])
                    linedictionary["6_7"].SetBtnShow(curindex);
                else
                    linedictionary["6_7"].SetBtnShow(-1);
                if (answermap[8] == answermap[7])
                    linedictionary["7_8"].SetBtnShow(curindex);
                else
                    linedictionary["7_8"].SetBtnShow(-1);
                if (answermap[16] == answermap[7])
                    linedictionary["7_16"].SetBtnShow(curindex);
                else
                    linedictionary["7_16"].SetBtnShow(-1);
                break;
            case 8:
                if (answermap[5] == answermap[8])
                    linedictionary["5_8"].SetBtnShow(curindex);
                else
                    linedictionary["5_8"].SetBtnShow(-1);
                if (answermap[7] == answermap[8])
                    linedictionary["7_8"].SetBtnShow(curindex);
                else
                    linedictionary["7_8"].SetBtnShow(-1);
                if (answermap[17] == answermap[8])
                    linedictionary["8_17"].SetBtnShow(curindex);
                else
                    linedictionary["8_17"].SetBtnShow(-1);
                break;
            case 9:
                if (answermap[0] == answermap[9])
                    linedictionary["0_9"].SetBtnShow(curindex);
                else
                    linedictionary["0_9"].SetBtnShow(-1);
                if (answermap[10] == answermap[9])
                    linedictionary["9_10"].SetBtnShow(curindex);
                else
                    linedictionary["9_10"].SetBtnShow(-1);
                if (answermap[12] == answermap[9])
                    linedictionary["9_12"].SetBtnShow(curindex);
                else
                    linedictionary["9_12"].SetBtnShow(-1);
                if (answermap[18] == answermap[9])
                    linedictionary["9_18"].SetBtnShow(curindex);
                else
                    linedictionary["9_18"].SetBtnShow(-1);
                break;
            case 10:
                if (answermap[1] == answermap[10])
                    linedictionary["1_10"].SetBtnShow(curindex);
                else
                    linedictionary["1_10"].SetBtnShow(-1);
                if (answermap[9] == answermap[10])
                    linedictionary["9_10"].SetBtnShow(curindex);
                else
                    linedictionary["9_10"].SetBtnShow(-1);
                if (answermap[11] == answermap[10])
                    linedictionary["10_11"].SetBtnShow(curindex);
                else
                    linedictionary["10_11"].SetBtnShow(-1);
                if (answermap[13] == answermap[10])
                    linedictionary["10_13"].SetBtnShow(curindex);
                else
                    linedictionary["10_13"].SetBtnShow(-1);
                if (answermap[19] == answermap[10])
                    linedictionary["10_19"].SetBtnShow(curindex);
                else
                    linedictionary["10_19"].SetBtnShow(-1);
                break;
            case 11:
                if (answermap[2] == answermap[11])
                    linedictionary["2_11"].SetBtnShow(curindex);
                else
                    linedictionary["2_11"].SetBtnShow(-1);
                if (answermap[10] == answermap[11])
                    linedictionary["10_11"].SetBtnShow(curindex);
                else
                    linedictionary["10_11"].SetBtnShow(-1);
                if (answermap[14] == answermap[11])
                    linedictionary["11_14"].SetBtnShow(curindex);
                else
                    linedictionary["11_14"].SetBtnShow(-1);
                if (answermap[20] == answermap[11])
                    linedictionary["11_20"].SetBtnShow(curindex);
                else
                    linedictionary["11_20"].SetBtnShow(-1);
                break;
            case 12:
                if (answermap[3] == answermap[12])
                    linedictionary["3_12"].SetBtnShow(curindex);
                else
                    linedictionary["3_12"].SetBtnShow(-1);
                if (answermap[9] == answermap[12])
                    linedictionary["9_12"].SetBtnShow(curindex);
                else
                    linedictionary["9_12"].SetBtnShow(-1);
                if (answermap[13] == answermap[12])
                    linedictionary["12_13"].SetBtnShow(curindex);
                else
                    linedictionary["12_13"].SetBtnShow(-1);
                if (answermap[15] == answermap[12])
                    linedictionary["12_15"].SetBtnShow(curindex);
                else
                    linedictionary["12_15"].SetBtnShow(-1);
                if (answermap[21] == answermap[12])
                    linedictionary["12_21"].SetBtnShow(curindex);
                else
                    linedictionary["12_21"].SetBtnShow(-1);
                break;
            case 13:
                if (answermap[4] == answermap[13])
                    linedictionary["4_13"].SetBtnShow(curindex);
                else
                    linedictionary["4_13"].SetBtnShow(-1);
                if (answermap[10] == answermap[13])
                    linedictionary["10_13"].SetBtnShow(curindex);
                else
                    linedictionary["10_13"].SetBtnShow(-1);
                if (answermap[12] == answermap[13])
                    linedictionary["12_13"].SetBtnShow(curindex);
                else
                    linedictionary["12_13"].SetBtnShow(-1);
                if (answermap[14] == answermap[13])
                    linedictionary["13_14"].SetBtnShow(curindex);
                else
                    linedictionary["13_14"].SetBtnShow(-1);
                if (answermap[16] == answermap[13])
                    linedictionary["13_16"].SetBtnShow(curindex);
                else
                    linedictionary["13_16"].SetBtnShow(-1);
                if (answermap[22] == answermap[13])
                    linedictionary["13_22"].SetBtnShow(curindex);
                else
                    linedictionary["13_22"].SetBtnShow(-1);
                break;
            case 14:
                if (answermap[5] == answermap[14])
                    linedictionary["5_14"].SetBtnShow(curindex);
                else
                    linedictionary["5_14"].SetBtnShow(-1);
                if (answermap[11] == answermap[14])
                    linedictionary["11_14"].SetBtnShow(curindex);
                else
                    linedictionary["11_14"].SetBtnShow(-1);
                if (answermap[13] == answermap[14])
                    linedictionary["13_14"].SetBtnShow(curindex);
                else
                    linedictionary["13_14"].SetBtnShow(-1);
                if (answermap[17] == answermap[14])
                    linedictionary["14_17"].SetBtnShow(curindex);
                else
                    linedictionary["14_17"].SetBtnShow(-1);
                if (answermap[23] == answermap[14])
                    linedictionary["14_23"].SetBtnShow(curindex);
                else
                    linedictionary["14_23"].SetBtnShow(-1);
                break;
            case 15:
                if (answermap[6] == answermap[15])
                    linedictionary["6_15"].SetBtnShow(curindex);
                else
                    linedictionary["6_15"].SetBtnShow(-1);
                if (answermap[12] == answermap[15])
                    linedictionary["12_15"].SetBtnShow(curindex);
                else
                    linedictionary["12_15"].SetBtnShow(-1);
                if (answermap[16] == answermap[15])
                    linedictionary["15_16"].SetBtnShow(curindex);
                else
                    linedictionary["15_16"].SetBtnShow(-1);
                if (answermap[24] == answermap[15])
                    linedictionary["15_24"].SetBtnShow(curindex);
                else
                    linedictionary["15_24"].SetBtnShow(-1);
                break;
            case 16:
                if (answermap[7] == answermap[16])
                    linedictionary["7_16"].SetBtnShow(curindex);
                else
                    linedictionary["7_16"].SetBtnShow(-1);
                if (answermap[13] == answermap[16])
                    linedictionary["13_16"].SetBtnShow(curindex);
                else
                    linedictionary["13_16"].SetBtnShow(-1);
                if (answermap[15] == answermap[16])
                    linedictionary["15_16"].SetBtnShow(curindex);
                else
                    linedictionary["15_16"].SetBtnShow(-1);
                if (answermap[17] == answermap[16])
                    linedictionary["16_17"].SetBtnShow(curindex);
                else
                    linedictionary["16_17"].SetBtnShow(-1);
                if (answermap[25] == answermap[16])
                    linedictionary["16_25"].SetBtnShow(curindex);
                else
                    linedictionary["16_25"].SetBtnShow(-1);
                break;
            case 17:
                if (answermap[8] == answermap[17])
                    linedictionary["8_17"].SetBtnShow(curindex);
                else
                    linedictionary["8_17"].SetBtnShow(-1);
                if (answermap[14] == answermap[17])
                    linedictionary["14_17"].SetBtnShow(curindex);
                else
                    linedictionary["14_17"].SetBtnShow(-1);
                if (answermap[16] == answermap[17])
                    linedictionary["16_17"].SetBtnShow(curindex);
                else
                    linedictionary["16_17"].SetBtnShow(-1);
                if (answermap[26] == answermap[17])
                    linedictionary["17_26"].SetBtnShow(curindex);
                else
                    linedictionary["17_26"].SetBtnShow(-1);
                break;
            case 18:
                if (answermap[9] == answermap[18])
                    linedictionary["9_18"].SetBtnShow(curindex);
                else
                    linedictionary["9_18"].SetBtnShow(-1);
                if (answermap[19] == answermap[18])
                    linedictionary["18_19"].SetBtnShow(curindex);
                else
                    linedictionary["18_19"].SetBtnShow(-1);
                if (answermap[21] == answermap[18])
                    linedictionary["18_21"].SetBtnShow(curindex);
                else
                    linedictionary["18_21"].SetBtnShow(-1);
                break;
            case 19:
                if (answermap[10] == answermap[19])
                    linedictionary["10_19"].SetBtnShow(curindex);
                else
                    linedictionary["10_19"].SetBtnShow(-1);
                if (answermap[18] == answermap[19])
                    linedictionary["18_19"].SetBtnShow(curindex);
                else
                    linedictionary["18_19"].SetBtnShow(-1);
                if (answermap[20] == answermap[19])
                    linedictionary["19_20"].SetBtnShow(curindex);
                else
                    linedictionary["19_20"].SetBtnShow(-1);
                if (answermap[22] == answermap[19])
                    linedictionary["19_22"].SetBtnShow(curindex);
                else
                    linedictionary["19_22"].SetBtnShow(-1);
                break;
            case 20:
                if (answermap[11] == answermap[20])
                    linedictionary["11_20"].SetBtnShow(curindex);
                else
                    linedictionary["11_20"].SetBtnShow(-1);
                if (answermap[19] == answermap[20])
                    linedictionary["19_20"].SetBtnShow(curindex);
                else
                    linedictionary["19_20"].SetBtnShow(-1);
                if (answermap[23] == answermap[20])
                    linedictionary["20_23"].SetBtnShow(curindex);
                else
                    linedictionary["20_23"].SetBtnShow(-1);
                break;
            case 21:
                if (answermap[12] == answermap[21])
                    linedictionary["12_21"].SetBtnShow(curindex);
                else
                    linedictionary["12_21"].SetBtnShow(-1);
                if (answermap[18] == answermap[21])
                    linedictionary["18_21"].SetBtnShow(curindex);
                else
                    linedictionary["18_21"].SetBtnShow(-1);
                if (answermap[22] == answermap[21])
                    linedictionary["21_22"].SetBtnShow(curindex);
                else
                    linedictionary["21_22"].SetBtnShow(-1);
                if (answermap[24] == answermap[21])
                    linedictionary["21_24"].SetBtnShow(curindex);
                else
                    linedictionary["21_24"].SetBtnShow(-1);
                break;
            case 22:
                if (answermap[13] == answermap[22])
                    linedictionary["13_22"].SetBtnShow(curindex);
                else
                    linedictionary["13_22"].SetBtnShow(-1);
                if (answermap[19] == answermap[22])
                    linedictionary["19_22"].SetBtnShow(curindex);
                else
                    linedictionary["19_22"].SetBtnShow(-1);
                if (answermap[21] == answermap[22])
                    linedictionary["21_22"].SetBtnShow(curindex);
                else
                    linedictionary["21_22"].SetBtnShow(-1);
                if (answermap[23] == answermap[22])
                    linedictionary["22_23"].SetBtnShow(curindex);
                else
                    linedictionary["22_23"].SetBtnShow(-1);
                if (answermap[25] == answermap[22])
                    linedictionary["22_25"].SetBtnShow(curindex);
                else
                    linedictionary["22_25"].SetBtnShow(-1);
                break;
            case 23:
                if (answermap[14] == answermap[23])
                    linedictionary["14_23"].SetBtnShow(curindex);
                else
                    linedictionary["14_23"].SetBtnShow(-1);
                if (answermap[20] == answermap[23])
                    linedictionary["20_23"].SetBtnShow(curindex);
                else
                    linedictionary["20_23"].SetBtnShow(-1);
                if (answermap[22] == answermap[23])
                    linedictionary["22_23"].SetBtnShow(curindex);
                else
                    linedictionary["22_23"].SetBtnShow(-1);
                if (answermap[26] == answermap[23])
                    linedictionary["23_26"].SetBtnShow(curindex);
                else
                    linedictionary["23_26"].SetBtnShow(-1);
                break;
            case 24:
                if (answermap[15] == answermap[24])
                    linedictionary["15_24"].SetBtnShow(curindex);
                else
                    linedictionary["15_24"].SetBtnShow(-1);
                if (answermap[21] == answermap[24])
                    linedictionary["21_24"].SetBtnShow(curindex);
                else
                    linedictionary["21_24"].SetBtnShow(-1);
                if (answermap[25] == answermap[24])
                    linedictionary["24_25"].SetBtnShow(curindex);
                else
                    linedictionary["24_25"].SetBtnShow(-1);
                break;
            case 25:
                if (answermap[16] == answermap[25])
                    linedictionary["16_25"].SetBtnShow(curindex);
                else
                    linedictionary["16_25"].SetBtnShow(-1);
                if (answermap[22] == answermap[25])
                    linedictionary["22_25"].SetBtnShow(curindex);
                else
                    linedictionary["22_25"].SetBtnShow(-1);
                if (answermap[24] == answermap[25])
                    linedictionary["24_25"].SetBtnShow(curindex);
                else
                    linedictionary["24_25"].SetBtnShow(-1);
                if (answermap[26] == answermap[25])
                    linedictionary["25_26"].SetBtnShow(curindex);
                else
                    linedictionary["25_26"].SetBtnShow(-1);
                break;
            case 26:
                if (answermap[17] == answermap[26])
                    linedictionary["17_26"].SetBtnShow(curindex);
                else
                    linedictionary["17_26"].SetBtnShow(-1);
                if (answermap[23] == answermap[26])
                    linedictionary["23_26"].SetBtnShow(curindex);
                else
                    linedictionary["23_26"].SetBtnShow(-1);
                if (answermap[25] == answermap[26])
                    linedictionary["25_26"].SetBtnShow(curindex);
                else
                    linedictionary["25_26"].SetBtnShow(-1);
                break;
            // An index outside 0 to 26 changes no markers.
            default:
                break;
        }
    }
}
