/*
 * Builds a relation table between stored solution strings and saves it as JSON. Start reads the
 * solution file and keeps the entries that are long enough. It then compares every pair over their
 * first 27 characters. Two solutions are linked when the characters of the first that differ from
 * the second come from at most three distinct letters. Each link is stored on both solutions with
 * those letters sorted, and the full list is written to PlayerPrefs under SOMAData and to a text
 * file in the data folder.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using LitJson;
public class CheckData : MonoBehaviour {

    
	void Start () {
        
        string path = Application.dataPath + "/somasolution_480.txt";
        string content = File.ReadAllText(path);
        // Split on ';'. Entries shorter than 27 characters, such as the empty one after a trailing
        // separator, are not solutions and are skipped.
        string[] contentlist = content.Split(';');
        List<string> allSolutions = new List<string>();
        print(contentlist.Length);
        for (int i = 0; i < contentlist.Length; i++)
        {
            if (contentlist[i].Length >= 27)
            {
                allSolutions.Add(contentlist[i]);
            }
        }

        //relation struct  
        List<List<RelatedSolution>> allrelations = new List<List<RelatedSolution>>();
        // One relation list per kept solution, at the same index, so that a link can be added to
        // both ends of a pair.
        for (int i = 0; i < allSolutions.Count; i++)
        {
            allrelations.Add(new List<RelatedSolution>());
        }

        //get relation, using 3 char to stand
        for (int i = 0; i < allSolutions.Count-1; i++)
        {
            for (int j = i+1; j < allSolutions.Count; j++)
            {
                bool isRelativeShip = true;
                string diffpieces = string.Empty;
                // Only letters from solution i are recorded. Example: i holds A, A, B where j
                // holds C, C, A, so diffpieces becomes "AB" and the pair is related; a fourth
                // distinct letter stops the scan. Identical entries leave an empty string and
                // still count as related.
                for (int k = 0; k < 27; k++)
                {
                    if (allSolutions[i][k] != allSolutions[j][k])
                    {
                        // A piece already counted adds nothing, so only distinct piece letters
                        // grow diffpieces.
                        if (diffpieces.Contains(allSolutions[i][k].ToString()))
                        {
                            
                        }
                        else
                        {
                            diffpieces += allSolutions[i][k].ToString();
                            if (diffpieces.Length > 3)
                            {
                                isRelativeShip = false;
                                break;
                            }
                        }
                        
                    }
                    else
                    {
                        
                    }
                }
                if (isRelativeShip)
                {
                    // Sorting makes the label independent of where the differences occur, e.g.
                    // "CA" and "AC" both become "AC".
                    diffpieces = SortOrder(diffpieces);
                    RelatedSolution c = new RelatedSolution();
                    c.i = j;
                    c.s = diffpieces;
                    allrelations[i].Add(c);

                    RelatedSolution d = new RelatedSolution();
                    d.i = i;
                    d.s = diffpieces;
                    allrelations[j].Add(d);
                }
                
                else
                {
                    continue;
                }
            }
        }
        ///translate to string

        JsonData records = new JsonData();
        for (int i = 0; i < allSolutions.Count; ++i)
        {
            JsonData record = new JsonData();
            record["code"] = i;//序号
            record["data"] = allSolutions[i];
            record["relation"] = new JsonData();
            // Setting the array type makes a solution with no relations still write its relation
            // field as an array.
            record["relation"].SetJsonType(JsonType.Array);
            for (int j = 0; j < allrelations[i].Count; j++)
            {
                JsonData single = new JsonData();
                single["relatecode"] = allrelations[i][j].i;
                single["relation"] = allrelations[i][j].s;
                record["relation"].Add(single);
            }
            records.Add(record);
        }

        string str = records.ToJson();
        PlayerPrefs.SetString("SOMAData", str);
        File.WriteAllText(Application.dataPath + "/somarelative_480.txt", str);
	}

    public struct RelatedSolution
    {
        public int i;
        public string s;
    }

    /// <summary>
    /// Counts the characters of total that equal single; single must be one character long to ever
    /// match.
    /// </summary>
    int CharInString(string total, string single)
    {
        int length = 0;
        for (int i = 0; i < total.Length; i++)
        {
            if (total[i].ToString() == single)
            {
                length++;
            }
        }
        return length;
    }

    /// <summary>
    /// Reverses each consecutive group of three characters, e.g. "abcdef..." becomes "cbafed..."; A
    /// needs at least 27 characters.
    /// </summary>
    string Mirror(string A)
    {
        string B= string.Empty;
        B += A[2];
        B += A[1];
        B += A[0];
        B += A[5];
        B += A[4];
        B += A[3];
        B += A[8];
        B += A[7];
        B += A[6];
        B += A[11];
        B += A[10];
        B += A[9];
        B += A[14];
        B += A[13];
        B += A[12];
        B += A[17];
        B += A[16];
        B += A[15];
        B += A[20];
        B += A[19];
        B += A[18];
        B += A[23];
        B += A[22];
        B += A[21];
        B += A[26];
        B += A[25];
        B += A[24];
        return B;
    }

    /// <summary>
    /// Swaps every A with B and every B with A through the placeholders &amp; and ^, e.g. code
    /// "AAB" with A="A" and B="B" gives "BBA". Any &amp; or ^ already in code is rewritten by the
    /// later steps as well.
    /// </summary>
    string ReplaceCode(string code,string A, string B)
    {
        string str = code;
        str = str.Replace(A, "&");
        str = str.Replace(B, "^");
        str = str.Replace("^", A);
        str = str.Replace("&", B);
        return str;
    }
    /// <summary>
    /// Upper-cases the code, then replaces W, Y, G, O, L, R and B with the digits 1 to 7 in that
    /// order, e.g. "wyb" gives "127".
    /// </summary>
    public static string ResetCode(string code)
    {
        string str = code.ToUpper();
        str = str.Replace("W","1");
        str = str.Replace("Y", "2");
        str = str.Replace("G", "3");
        str = str.Replace("O", "4");
        str = str.Replace("L", "5");
        str = str.Replace("R", "6");
        str = str.Replace("B", "7");
        return str;
    }

    void GetRelativeShip()
    {

    }

    /// <summary>
    /// Sorts the characters as one-character strings and joins them back, e.g. "CBA" gives "ABC".
    /// </summary>
    string SortOrder(string code)
    {
        string str = string.Empty;
        
        List<string> nsort = new List<string>();
        for (int i = 0; i < code.Length; i++)
        {
            nsort.Add(code[i].ToString());
        }
        nsort.Sort();
        for (int i = 0; i < code.Length; i++)
        {
            str += nsort[i];
        }
        return str;
    }
}
