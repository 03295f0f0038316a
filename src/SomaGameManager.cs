/*
 * Keeps the table of accepted cube fillings and checks player input against it. Start loads the
 * answers and their relations from a JSON string in PlayerPrefs, then creates 27 empty cell slots.
 * SetSoluteCode fills those slots one at a time and enables the check button only once every slot
 * is set. CheckAnswer turns the filled cube into a standard orientation using its G cells, then
 * looks it up as it is, mirrored, with R and L swapped, and both. The other readers and generators
 * rebuild answer and relation text from files and cache it in PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Linq;
using LitJson;

public class SomaGameManager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so GetInstance returns null until an instance has woken, and the last instance
    /// to wake replaces any earlier one.
    /// </summary>
    static SomaGameManager _instance;
    public string dataformat;

    string curansname;
    public int curansindex;
    /// <summary>
    /// Becomes true only at the end of Start, after the answers are loaded and the 27 slots exist.
    /// </summary>
    public bool ready;
    public List<RelationShip> currelation;

    public Dictionary<string,string> AnswerMap = new Dictionary<string, string>();

    /// <summary>
    /// answernick, answerdata and answerrelation are parallel lists: ReadAnswerData adds one entry
    /// to each per JSON object, so one index names one answer.
    /// </summary>
    List<string> answernick = new List<string>();
    public List<string> answerdata = new List<string>();
    List<string> answerrelative = new List<string>();
    public List<List<RelationShip>> answerrelation = new List<List<RelationShip>>();
    /// <summary>
    /// One code per cube cell, indexed 0 to 26. Start adds all 27 as empty strings, and
    /// SetSoluteCode writes into them.
    /// </summary>
    List<string> answercodelist = new List<string>();
    public Button checkBtn;

    public SomaGameManager()
    {
    }

    public static SomaGameManager GetInstance()
    {
        return _instance;
    }

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        ReadAnswerData();
        for (int i = 0; i < 27; i++)
        {
            answercodelist.Add(string.Empty);
        }
        ready = true;
    }

    public List<RelationShip> standardrelation(int index)
    {
        // Throws if the index is outside the loaded answers, since there is no range check.
        return answerrelation[index];
    }

    public bool CheckSomaAnswer(List<string> playmap)
    {
        // Joins the cells with no separator, so the result must equal a stored data string
        // character for character.
        string adata = Utils.Join(playmap, string.Empty);
        // FindAnswer changes curansindex only on a match. A miss keeps the previous index, which
        // is why currelation is read only after the Contains check below.
        FindAnswer(adata);
        if (!answerdata.Contains(adata))
        {
            return false;
        }
        currelation = answerrelation[curansindex];
        return true;
    }

    void ReadAnswerData()
    {
        // Without a saved key, the empty JSON array gives an empty answer table rather than an
        // error.
        string stringr = "[]";
        if (PlayerPrefs.HasKey("SOMAData"))
        {
            stringr = PlayerPrefs.GetString("SOMAData");
        }

        answernick.Clear();
        answerdata.Clear();
        answerrelation.Clear();

        // Each array element needs "code", "data" and a "relation" array whose objects carry
        // "relatecode" and "relation". A missing key makes the lookup fail.
        JsonData jsonDatas = JsonMapper.ToObject(stringr);
        for (int i = 0; i < jsonDatas.Count; i++)
        {
            answernick.Add(jsonDatas[i]["code"].ToString());
            answerdata.Add(jsonDatas[i]["data"].ToString());
            List<RelationShip> relationList = new List<RelationShip>();
            for (int j = 0; j < jsonDatas[i]["relation"].Count; j++)
            {
                RelationShip relation = new RelationShip(jsonDatas[i]["relation"][j]["relatecode"].ToString(), jsonDatas[i]["relation"][j]["relation"].ToString());
                relationList.Add(relation);
            }
            answerrelation.Add(relationList);
        }
    }

    void ReadAnswerStore()
    {
        string stringr = string.Empty;
        if (PlayerPrefs.HasKey("SOMASolution"))
        {
            stringr = PlayerPrefs.GetString("SOMASolution");
        }
        else
        {
            // On the first run without the key, the text is read from the data folder and cached.
            // Later calls use the cache even if the file changes.
            string str = Application.dataPath + "/somasolution_480.txt";
            stringr = System.IO.File.ReadAllText(str);
            PlayerPrefs.SetString("SOMASolution", stringr);
        }

        answernick.Clear();
        answerdata.Clear();

        // RemoveEmptyEntries keeps a trailing or doubled ';' from adding an empty answer.
        string[] stringss = stringr.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < stringss.Length; i++)
        {
            answerdata.Add(stringss[i]);
        }
    }

    void ReadAnswerRelationship()
    {
        string stringr = string.Empty;
        if (PlayerPrefs.HasKey("SOMARelative"))
        {
            stringr = PlayerPrefs.GetString("SOMARelative");
        }
        else
        {
            string str = Application.dataPath + "/somarelative_480.txt";
            stringr = System.IO.File.ReadAllText(str);
            PlayerPrefs.SetString("SOMARelative", stringr);
        }

        answerrelative.Clear();
        string[] stringss = stringr.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < stringss.Length; i++)
        {
            // Strips the five-character prefix that GetRelativeShip writes, "_" plus three digits
            // plus "_". For example, "_007_3:XY," becomes "3:XY,". An entry shorter than five
            // characters throws.
            stringss[i] = stringss[i].Remove(0, 5);
            answerrelative.Add(stringss[i]);
        }
    }

    void FindAnswer(string adata)
    {
        if (answerdata.Contains(adata))
        {
            print("This is a correct answer.");
            // IndexOf returns the first match, so with duplicate data strings the earliest answer
            // and its name win.
            curansindex = answerdata.IndexOf(adata);
            curansname = answernick[curansindex];
        }
        else
        {
            print("This is not a correct answer.");
        }
    }

    void SelectAnswer(string anick)
    {

    }



    void GetRelativeShip()
    {
        // Starts one entry per answer with a prefix holding the index padded to three digits, for
        // example "_042_" for answer 42.
        answerrelative.Clear();
        for (int i = 0; i < answerdata.Count; i++)
        {
            answerrelative.Add("_" + i.ToString("D3") + "_");
        }
        print(answerdata.Count);
        for (int i = 0; i < answerdata.Count - 1; i++)
        {
            for (int j = i + 1; j < answerdata.Count; j++)
            {
                bool isRelativeShip = true;
                string diffpieces = string.Empty;
                // Compares only the first 27 characters, one per cell; each answer string must be
                // at least that long.
                for (int k = 0; k < 27; k++)
                {
                    if (answerdata[i][k] != answerdata[j][k])
                    {
                        // Collects the distinct characters that answer i has at cells where the
                        // two answers differ. A fourth distinct character marks the pair as
                        // unrelated, and the break leaves only this inner loop.
                        if (!diffpieces.Contains(answerdata[i][k].ToString()))
                        {
                            diffpieces += answerdata[i][k].ToString();
                            if (diffpieces.Length > 3)
                            {
                                isRelativeShip = false;
                                break;
                            }
                        }
                    }
                }

                if (isRelativeShip)
                {
                    // Records the link both ways. If answers 2 and 5 differ only in pieces X and
                    // Y, entry 2 gains "5:XY," and entry 5 gains "2:XY,".
                    answerrelative[i] += (j + ":" + diffpieces + ",");
                    answerrelative[j] += (i + ":" + diffpieces + ",");
                }
            }
        }

        // Saves the joined text to PlayerPrefs and to the file that ReadAnswerRelationship reads
        // when no cached key exists.
        string result = Utils.Join(answerrelative, ";");
        PlayerPrefs.SetString("SOMARelative", result);
        System.IO.File.WriteAllText(Application.dataPath + "/somarelative_480.txt", result);
    }

    void ReadOrignalData()
    {
        string str = Application.streamingAssetsPath + "/soma.txt";
        string oristring = System.IO.File.ReadAllText(str);

        answernick.Clear();
        answerdata.Clear();


        // Turns line breaks into spaces. Splitting with RemoveEmptyEntries then drops any runs of
        // spaces this single pass leaves behind.
        oristring = oristring.Replace("\n", " ");
        oristring = oristring.Replace("\r", " ");
        oristring = oristring.Replace("  ", " ");


        string[] stringss = oristring.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);

        print(stringss.Count());

        // Each answer is built from nine tokens, so the answer count is the token count divided by
        // nine.
        for (int j = 0; j < stringss.Length / 9; j++)
        {
            answerdata.Add(string.Empty);
            // Tokens come in blocks of 135, nine rows of 15. Answer j takes column j%15 of block
            // j/15, one token per row, 15 apart. For j=17: block 1, column 2, so position 137,
            // then tokens 137, 152 and so on to 257. A partial last block would index past the
            // end.
            int position = (j / 15) * 135 + (j % 15);
            answerdata[j] += stringss[position];
            answerdata[j] += stringss[position + 15];
            answerdata[j] += stringss[position + 15 + 15];
            answerdata[j] += stringss[position + 15 + 15 + 15];
            answerdata[j] += stringss[position + 15 + 15 + 15 + 15];
            answerdata[j] += stringss[position + 15 + 15 + 15 + 15 + 15];
            answerdata[j] += stringss[position + 15 + 15 + 15 + 15 + 15 + 15];
            answerdata[j] += stringss[position + 15 + 15 + 15 + 15 + 15 + 15 + 15];
            answerdata[j] += stringss[position + 15 + 15 + 15 + 15 + 15 + 15 + 15 + 15];
        }

        string result = Utils.Join(answerdata, ";");
        PlayerPrefs.SetString("SOMASolution", result);
        System.IO.File.WriteAllText(Application.dataPath + "/somasolution_480.txt", result);

        print(answerdata.Count);
    }

    /// <summary>
    /// Sets the solute code.
    /// </summary>
    /// <param name="posindex">Posindex.</param>
    /// <param name="code">Code. 0 => W; 1 => R; 2 => B; 3 => L; 4 => O; 5 => Y; 6 => G</param>
    public void SetSoluteCode(int posindex, string code)
    {
        // Upper-casing lets lowercase letters match. Digits 0 to 6 become letters; any other value
        // is stored upper-cased as it is.
        code = code.ToUpper();

        switch (code)
        {
            case "0":
                code = "W";
                break;
            case "1":
                code = "R";
                break;
            case "2":
                code = "B";
                break;
            case "3":
                code = "L";
                break;
            case "4":
                code = "O";
                break;
            case "5":
                code = "Y";
                break;
            case "6":
                code = "G";
                break;
            default:
                break;
        }

        // posindex must be 0 to 26, and Start must have run first, or this index throws.
        answercodelist[posindex] = code;

        bool allfilled = true;
        // Any null or empty slot keeps the check button disabled. The loop does not stop early,
        // but the result is the same.
        for (int i = 0; i < answercodelist.Count; i++)
        {
            if (string.IsNullOrEmpty(answercodelist[i]))
            {
                allfilled = false;
            }
        }
        checkBtn.interactable = allfilled;
    }

    public void CheckButtonClick()
    {
        bool isanswer = CheckAnswer();
        print("This is answer ? => " + isanswer);
    }

    public bool CheckAnswer()
    {
        List<string> codelist = new List<string>();
        // Works on a copy, so the rotations below leave the player's slots untouched.
        codelist.AddRange(answercodelist);
        print(codelist.Count);

        // Index 13 is the one cell that every rotation and the mirror below keep in place, so a G
        // there is rejected at once.
        if (codelist[13] == "G")
            return false;

        // Count the number of "G"
        int sum = 0;
        int gindex = 0;
        int rotaplace = 0;

        // Each G adds 1 at an even index and 10 at an odd index. Four G cells summing to 13 means
        // exactly three even cells and one odd cell (3×1 + 10).
        for (int i = 0; i < codelist.Count; i++)
        {
            if (codelist[i] == "G")
            {
                gindex++;
                if (i % 2 == 0)
                {
                    sum +=1;
                }
                else
                {
                    sum += 10;
                }

                // A G on one of these six cells adds its own weight. The total then picks the turn
                // that moves that cell to index 22.
                if (i == 4)
                {
                    rotaplace += 10;
                }
                else if (i == 10)
                {
                    rotaplace += 20;
                }
                else if (i == 12)
                {
                    rotaplace += 30;
                }
                else if (i == 14)
                {
                    rotaplace += 40;
                }
                else if (i == 16)
                {
                    rotaplace += 50;
                }
                else if (i == 22)
                {
                    rotaplace += 60;
                }
            }
        }
        if (gindex != 4 || sum != 13)
        {
            print("图形错误");
            return false;
        }

        // A total of 60 means the G is already at index 22 and needs no turn. Any total not listed
        // fails the check.
        switch (rotaplace)
        {
            case 10:
                codelist = RotateTopToBottom(codelist);
                print("旋转顶部到底部");
                break;
            case 20:
                codelist = RotateToFront(codelist);
                print("旋转向前");
                break;
            case 30:
                codelist = RotateToLeft(codelist);
                print("旋转向左");
                break;
            case 40:
                codelist = RotateToRight(codelist);
                print("旋转向右");
                break;
            case 50:
                codelist = RotateToBack(codelist);
                print("旋转向后");
                break;
            case 60:
                break;
            default:
                return false;
        }

        print(codelist.Count);

        // Rotate cube to left or right 
        gindex = 0;
        // After the first turn, G cells among indices 18, 20, 24 and 26 add 10, 20, 30 and 40. The
        // pair total picks a turn about the vertical axis. For example, G at 18 and 20 gives 30, a
        // 180-degree turn; G at 24 and 26 gives 70, no turn.
        for (int i = 0; i < codelist.Count; i++)
        {
            if (codelist[i] == "G")
            {
                if (i == 18)
                {
                    gindex += 10;
                }
                else if (i == 20)
                {
                    gindex += 20;
                }
                else if (i == 24)
                {
                    gindex += 30;
                }
                else if (i == 26)
                {
                    gindex += 40;
                }
            }
        }
        switch (gindex)
        {
            case 30:
                codelist = RotateHorizontal180(codelist);
                print("旋转180度");
                break;
            case 40:
                codelist = RotateHorizontal270(codelist);
                print("旋转270度");
                break;
            case 60:
                codelist = RotateHorizontal90(codelist);
                print("旋转90度");
                break;
            case 70:
                break;
            default:
                return false;
        }

        print(codelist.Count);
        // Concatenates the 27 codes in index order, the same layout the stored answers use.
        string finaldata = string.Empty;
        for (int i = 0; i < codelist.Count; i++)
        {
            finaldata += codelist[i];
        }
        print("code : " + finaldata);

        // Compares the string returned by CheckData.ResetCode against the table. Four forms are
        // tried in order: as is, mirrored, with R and L swapped, and mirrored with the swap. The
        // first match returns true.
        if (answerdata.Contains(CheckData.ResetCode(finaldata)))
        {
            print("has answer");
            return true;
        }
        else
        {
            string mirrordata = string.Empty;
            List<string> mirrorlist = Mirror(codelist);
            for (int i = 0; i < mirrorlist.Count; i++)
            {
                mirrordata += mirrorlist[i];
            }

            print("mcode : " + mirrordata);
            if (answerdata.Contains(CheckData.ResetCode(mirrordata)))
            {
                print("has mirror answer");
                return true;
            }
            else
            {
                // Swaps every R with L and every L with R across the whole string.
                string RightChange = ReplaceCode(finaldata, "R", "L");
                if (answerdata.Contains(CheckData.ResetCode(RightChange)))
                {
                    print("has replace answer");
                    return true;
                }
                else
                {
                    string MirrorRightChange = ReplaceCode(mirrordata, "R", "L");
                    if (answerdata.Contains(CheckData.ResetCode(MirrorRightChange)))
                    {
                        print("has replace mirror answer");
                        return true;
                    }
                }
            }
        }
        return false;
    }


    List<T> RotateTopToBottom<T>(List<T> A)
    {
        // Fills 27 copies of A[0] so each index can then be assigned. A must have at least 27
        // items. Every transform below builds a new list in the same way.
        List<T> result = new List<T>(27);
        for (int i = 0; i < 27; i++)
        {
            result.Add(A[0]);
        }

        // The first and last nine-cell layers trade places, and every row of three in each layer
        // is reversed; index 13 stays put.
        result[0] = A[20];
        result[1] = A[19];
        result[2] = A[18];
        result[3] = A[23];
        result[4] = A[22];
        result[5] = A[21];
        result[6] = A[26];
        result[7] = A[25];
        result[8] = A[24];
        result[9] = A[11];
        result[10] = A[10];
        result[11] = A[9];
        result[12] = A[14];
        result[13] = A[13];
        result[14] = A[12];
        result[15] = A[17];
        result[16] = A[16];
        result[17] = A[15];
        result[18] = A[2];
        result[19] = A[1];
        result[20] = A[0];
        result[21] = A[5];
        result[22] = A[4];
        result[23] = A[3];
        result[24] = A[8];
        result[25] = A[7];
        result[26] = A[6];

        return result;
    }

    /// <summary>
    /// Rotates to left.
    /// </summary>
    List<T> RotateToLeft<T>(List<T> A)
    {
        List<T> result = new List<T>(27);
        for (int i = 0; i < 27; i++)
        {
            result.Add(A[0]);
        }

        // This map and RotateToRight are inverses: applying one after the other returns every cell
        // to its start.
        result[0] = A[2];
        result[1] = A[11];
        result[2] = A[20];
        result[3] = A[5];
        result[4] = A[14];
        result[5] = A[23];
        result[6] = A[8];
        result[7] = A[17];
        result[8] = A[26];
        result[9] = A[1];
        result[10] = A[10];
        result[11] = A[19];
        result[12] = A[4];
        result[13] = A[13];
        result[14] = A[22];
        result[15] = A[7];
        result[16] = A[16];
        result[17] = A[25];
        result[18] = A[0];
        result[19] = A[9];
        result[20] = A[18];
        result[21] = A[3];
        result[22] = A[12];
        result[23] = A[21];
        result[24] = A[6];
        result[25] = A[15];
        result[26] = A[24];

        return result;
    }

    /// <summary>
    /// Rotates to right.
    /// </summary>
    List<T> RotateToRight<T>(List<T> A)
    {
        List<T> result = new List<T>(27);
        for (int i = 0; i < 27; i++)
        {
            result.Add(A[0]);
        }

        result[0] = A[18];
        result[1] = A[9];
        result[2] = A[0];
        result[3] = A[21];
        result[4] = A[12];
        result[5] = A[3];
        result[6] = A[24];
        result[7] = A[15];
        result[8] = A[6];
        result[9] = A[19];
        result[10] = A[10];
        result[11] = A[1];
        result[12] = A[22];
        result[13] = A[13];
        result[14] = A[4];
        result[15] = A[25];
        result[16] = A[16];
        result[17] = A[7];
        result[18] = A[20];
        result[19] = A[11];
        result[20] = A[2];
        result[21] = A[23];
        result[22] = A[14];
        result[23] = A[5];
        result[24] = A[26];
        result[25] = A[17];
        result[26] = A[8];

        return result;
    }

    /// <summary>
    /// Rotates to front.
    /// </summary>
    // Rotate cube to front
    List<T> RotateToFront<T>(List<T> A)
    {
        List<T> result = new List<T>(27);
        for (int i = 0; i < 27; i++)
        {
            result.Add(A[0]);
        }

        // The three nine-cell layers rotate as a ring. Input rows 6–8, 15–17 and 24–26 become the
        // first layer, and 0–2 moves to 18–20; 12, 13 and 14 stay put.
        result[0] = A[6];
        result[1] = A[7];
        result[2] = A[8];
        result[3] = A[15];
        result[4] = A[16];
        result[5] = A[17];
        result[6] = A[24];
        result[7] = A[25];
        result[8] = A[26];
        result[9] = A[3];
        result[10] = A[4];
        result[11] = A[5];
        result[12] = A[12];
        result[13] = A[13];
        result[14] = A[14];
        result[15] = A[21];
        result[16] = A[22];
        result[17] = A[23];
        result[18] = A[0];
        result[19] = A[1];
        result[20] = A[2];
        result[21] = A[9];
        result[22] = A[10];
        result[23] = A[11];
        result[24] = A[18];
        result[25] = A[19];
        result[26] = A[20];


        return result;
    }

    /// <summary>
    /// Rotates to back.
    /// </summary>
    // Rotate cube to back
    List<T> RotateToBack<T>(List<T> A)
    {
        List<T> result = new List<T>(27);
        for (int i = 0; i < 27; i++)
        {
            result.Add(A[0]);
        }

        // Undoes RotateToFront. For example, the cell RotateToFront moves from 0 to 18 comes back
        // from 18 to 0.
        result[0] = A[18];
        result[1] = A[19];
        result[2] = A[20];
        result[3] = A[9];
        result[4] = A[10];
        result[5] = A[11];
        result[6] = A[0];
        result[7] = A[1];
        result[8] = A[2];
        result[9] = A[21];
        result[10] = A[22];
        result[11] = A[23];
        result[12] = A[12];
        result[13] = A[13];
        result[14] = A[14];
        result[15] = A[3];
        result[16] = A[4];
        result[17] = A[5];
        result[18] = A[24];
        result[19] = A[25];
        result[20] = A[26];
        result[21] = A[15];
        result[22] = A[16];
        result[23] = A[17];
        result[24] = A[6];
        result[25] = A[7];
        result[26] = A[8];


        return result;
    }

    /// <summary>
    /// Rotates to right 90 degree.
    /// </summary>
    // Rotate cube to right 90 degree
    List<T> RotateHorizontal90<T>(List<T> A)
    {
        List<T> result = new List<T>(27);
        for (int i = 0; i < 27; i++)
        {
            result.Add(A[0]);
        }

        // Turns each nine-cell layer within itself, keeping 4, 13 and 22 fixed.
        // RotateHorizontal270 undoes this map.
        result[0] = A[6];
        result[1] = A[3];
        result[2] = A[0];
        result[3] = A[7];
        result[4] = A[4];
        result[5] = A[1];
        result[6] = A[8];
        result[7] = A[5];
        result[8] = A[2];
        result[9] = A[15];
        result[10] = A[12];
        result[11] = A[9];
        result[12] = A[16];
        result[13] = A[13];
        result[14] = A[10];
        result[15] = A[17];
        result[16] = A[14];
        result[17] = A[11];
        result[18] = A[24];
        result[19] = A[21];
        result[20] = A[18];
        result[21] = A[25];
        result[22] = A[22];
        result[23] = A[19];
        result[24] = A[26];
        result[25] = A[23];
        result[26] = A[20];

        return result;
    }

    /// <summary>
    /// Rotates to right 180 degree.
    /// </summary>
    // Rotate cube to right 180 degree
    List<T> RotateHorizontal180<T>(List<T> A)
    {
        List<T> result = new List<T>(27);
        for (int i = 0; i < 27; i++)
        {
            result.Add(A[0]);
        }

        // Reverses the order inside each nine-cell layer, so 0↔8, 9↔17 and 18↔26, with 4, 13 and
        // 22 fixed.
        result[0] = A[8];
        result[1] = A[7];
        result[2] = A[6];
        result[3] = A[5];
        result[4] = A[4];
        result[5] = A[3];
        result[6] = A[2];
        result[7] = A[1];
        result[8] = A[0];
        result[9] = A[17];
        result[10] = A[16];
        result[11] = A[15];
        result[12] = A[14];
        result[13] = A[13];
        result[14] = A[12];
        result[15] = A[11];
        result[16] = A[10];
        result[17] = A[9];
        result[18] = A[26];
        result[19] = A[25];
        result[20] = A[24];
        result[21] = A[23];
        result[22] = A[22];
        result[23] = A[21];
        result[24] = A[20];
        result[25] = A[19];
        result[26] = A[18];

        return result;
    }

    /// <summary>
    /// Rotates to right 270 degree.
    /// </summary>
    // Rotate cube to right 270 degree
    List<T> RotateHorizontal270<T>(List<T> A)
    {
        List<T> result = new List<T>(27);
        for (int i = 0; i < 27; i++)
        {
            result.Add(A[0]);
        }

        result[0] = A[2];
        result[1] = A[5];
        result[2] = A[8];
        result[3] = A[1];
        result[4] = A[4];
        result[5] = A[7];
        result[6] = A[0];
        result[7] = A[3];
        result[8] = A[6];
        result[9] = A[11];
        result[10] = A[14];
        result[11] = A[17];
        result[12] = A[10];
        result[13] = A[13];
        result[14] = A[16];
        result[15] = A[9];
        result[16] = A[12];
        result[17] = A[15];
        result[18] = A[20];
        result[19] = A[23];
        result[20] = A[26];
        result[21] = A[19];
        result[22] = A[22];
        result[23] = A[25];
        result[24] = A[18];
        result[25] = A[21];
        result[26] = A[24];

        return result;
    }


    List<T> Mirror<T>(List<T> A)
    {
        List<T> result = new List<T>(27);
        for (int i = 0; i < 27; i++)
        {
            result.Add(A[0]);
        }

        // Reverses each row of three, so 0↔2, 3↔5 and so on. The middle column, including 13,
        // stays put.
        result[0] = A[2];
        result[1] = A[1];
        result[2] = A[0];
        result[3] = A[5];
        result[4] = A[4];
        result[5] = A[3];
        result[6] = A[8];
        result[7] = A[7];
        result[8] = A[6];
        result[9] = A[11];
        result[10] = A[10];
        result[11] = A[9];
        result[12] = A[14];
        result[13] = A[13];
        result[14] = A[12];
        result[15] = A[17];
        result[16] = A[16];
        result[17] = A[15];
        result[18] = A[20];
        result[19] = A[19];
        result[20] = A[18];
        result[21] = A[23];
        result[22] = A[22];
        result[23] = A[21];
        result[24] = A[26];
        result[25] = A[25];
        result[26] = A[24];

        return result;
    }

    string Mirror(string A)
    {
        // Applies the same row-reversing permutation to the characters of a string, which must be
        // at least 27 characters long.
        string result = string.Empty;

        result += A[2];
        result += A[1];
        result += A[0];
        result += A[5];
        result += A[4];
        result += A[3];
        result += A[8];
        result += A[7];
        result += A[6];
        result += A[11];
        result += A[10];
        result += A[9];
        result += A[14];
        result += A[13];
        result += A[12];
        result += A[17];
        result += A[16];
        result += A[15];
        result += A[20];
        result += A[19];
        result += A[18];
        result += A[23];
        result += A[22];
        result += A[21];
        result += A[26];
        result += A[25];
        result += A[24];

        return result;
    }

    string ReplaceCode(string code, string A, string B)
    {
        string result = code;
        // Uses two placeholder characters so the two swaps do not undo each other. For example,
        // "RLW" becomes "&LW", then "&^W", then "&RW", then "LRW". Any '&' or '^' already in the
        // code also ends up changed.
        result = result.Replace(A, "&");
        result = result.Replace(B, "^");
        result = result.Replace("^", A);
        result = result.Replace("&", B);

        return result;
    }
}
