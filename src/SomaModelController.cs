/*
 * Colours a 27-block model by a solution string and shows the joints between neighbouring blocks
 * that belong to the same piece. CleanModel resets every block to one material, rebuilds
 * linedictionary from blocklines and sets every line to -1. ShowPartPuzzle then fills answermap
 * with the pieces named in partcode, colours those blocks and calls CheckLineState for each one.
 * CheckLineState compares the block with each neighbour and sets the shared line. CleanModel has
 * to run first, since linedictionary starts empty and ShowPartPuzzle never resets blocks or lines
 * of pieces outside partcode.
 */
using System.Collections.Generic;
using UnityEngine;

public class SomaModelController : MonoBehaviour {
	/// <summary>
	/// Lines between neighbouring blocks; each linecode becomes a key in linedictionary, so every
	/// code must be unique or Add in CleanModel throws.
	/// </summary>
	public BlockLine[] blocklines;
	/// <summary>
	/// Blocks indexed by position in the solution string; position i = 9*layer + 3*row + column, so
	/// index 13 is the centre of a 3x3x3 grid.
	/// </summary>
	public List<GameObject> blocks = new List<GameObject>();
	/// <summary>
	/// Supplies matstore, the materials array: entry 7 is the reset material and the entries before
	/// it colour the pieces.
	/// </summary>
	public UIManager manager;

	/// <summary>
	/// Maps a pair code such as "4_13" to the line joining those two blocks; the lower index always
	/// comes first in the key.
	/// </summary>
	public Dictionary<string,BlockLine> linedictionary = new Dictionary<string,BlockLine>();

	/// <summary>
	/// One entry per block: the piece digit as a string for blocks shown in the current call,
	/// string.Empty for all others.
	/// </summary>
	List<string> answermap = new List<string>();

	/// <summary>
	/// Material index of the block being placed; ShowPartPuzzle sets it just before CheckLineState
	/// reads it, so the line takes the colour of that piece.
	/// </summary>
	int curindex;

	/// <summary>
	/// Returns the model to a blank state and must run before ShowPartPuzzle, because that method
	/// looks up keys in linedictionary without checking that they exist.
	/// </summary>
	public void CleanModel() {
		for (int i = 0; i < blocks.Count; i++) {
			// Every block gets matstore[7], whether or not it is in the next puzzle.
			blocks [i].GetComponent<Renderer> ().material = manager.matstore [7];
		}
		// A new dictionary is built on each call, so calling CleanModel again does not hit
		// duplicate-key errors from the previous fill.
		linedictionary = new Dictionary<string,BlockLine> ();
		for (int i = 0; i < blocklines.Length; i++) {
			linedictionary.Add (blocklines [i].linecode, blocklines [i]);
		}
		foreach (BlockLine b in linedictionary.Values) {
			// -1 is the value passed whenever two neighbours are not joined, so every line starts
			// in that state.
			b.SetBtnShow (-1);
		}
	}

	/// <summary>
	/// solutioncode holds one digit per block and partcode lists the digits to show; each position
	/// whose digit is in partcode is coloured and has its lines checked.
	/// </summary>
	public void ShowPartPuzzle(string solutioncode, string partcode) {
		// answermap is rebuilt each call, so pieces shown by an earlier call count as empty here
		// and their joints with the new blocks get -1.
		answermap.Clear ();
		for (int i = 0; i < 27; i++) {
			answermap.Add (string.Empty);
		}
		// solutioncode must be no longer than 27 characters and no longer than blocks, or the
		// indexing below throws.
		for (int i = 0; i < solutioncode.Length; i++) {
			// Contains is given a single-character string, so partcode "13" shows pieces 1 and 3
			// and skips piece 2.
			if (partcode.Contains (solutioncode [i].ToString ())) {
				string x = solutioncode [i].ToString ();
				// Digit to material index: '1' gives 0, '3' gives 2; a non-digit character makes
				// int.Parse throw.
				curindex = int.Parse (x) - 1;
				blocks [i].GetComponent<Renderer> ().material = manager.matstore [curindex];
				// answermap[i] has to be set before CheckLineState, which compares this entry with
				// its neighbours.
				answermap [i] = solutioncode [i].ToString ();
				// The line to an unfilled neighbour is set to -1 now and set again when that
				// neighbour is placed; as the later block of each pair decides last, the final
				// state is right. With "11..." and partcode "1", block 0 first sets "0_1" to -1
				// because answermap[1] is empty, then block 1 finds answermap[0] == "1" and sets
				// "0_1" to 0.
				CheckLineState (i);
			}
		}
	}

	/// <summary>
	/// Only called for filled positions, so an empty neighbour never equals answermap[index] and
	/// its line is set to -1; neighbours differ by 1 along a row, 3 along a column and 9 between
	/// layers.
	/// </summary>
	void CheckLineState(int index) {
		switch (index) {
		// Corner of layer 0: right neighbour 1, next row 3, next layer 9.
		case 0:
			if (answermap [1] == answermap [0]) {
				linedictionary ["0_1"].SetBtnShow (curindex);
			} else {
				linedictionary ["0_1"].SetBtnShow (-1);
			}
			if (answermap [3] == answermap [0]) {
				linedictionary ["0_3"].SetBtnShow (curindex);
			} else {
				linedictionary ["0_3"].SetBtnShow (-1);
			}
			if (answermap [9] == answermap [0]) {
				linedictionary ["0_9"].SetBtnShow (curindex);
			} else {
				linedictionary ["0_9"].SetBtnShow (-1);
			}
			break;
		// Middle of the first row of layer 0: left 0, right 2, next row 4, next layer 10.
		case 1:
			if (answermap [0] == answermap [1]) {
				linedictionary ["0_1"].SetBtnShow (curindex);
			} else {
				linedictionary ["0_1"].SetBtnShow (-1);
			}
			if (answermap [2] == answermap [1]) {
				linedictionary ["1_2"].SetBtnShow (curindex);
			} else {
				linedictionary ["1_2"].SetBtnShow (-1);
			}
			if (answermap [4] == answermap [1]) {
				linedictionary ["1_4"].SetBtnShow (curindex);
			} else {
				linedictionary ["1_4"].SetBtnShow (-1);
			}
			if (answermap [10] == answermap [1]) {
				linedictionary ["1_10"].SetBtnShow (curindex);
			} else {
				linedictionary ["1_10"].SetBtnShow (-1);
			}
			break;
		// Right corner of layer 0; there is no index+1 neighbour because 3 would be in the next
		// row.
		case 2:
			if (answermap [1] == answermap [2]) {
				linedictionary ["1_2"].SetBtnShow (curindex);
			} else {
				linedictionary ["1_2"].SetBtnShow (-1);
			}
			if (answermap [5] == answermap [2]) {
				linedictionary ["2_5"].SetBtnShow (curindex);
			} else {
				linedictionary ["2_5"].SetBtnShow (-1);
			}
			if (answermap [11] == answermap [2]) {
				linedictionary ["2_11"].SetBtnShow (curindex);
			} else {
				linedictionary ["2_11"].SetBtnShow (-1);
			}
			break;
		// Start of the middle row of layer 0: row above 0, right 4, row below 6, next layer 12.
		case 3:
			if (answermap [0] == answermap [3]) {
				linedictionary ["0_3"].SetBtnShow (curindex);
			} else {
				linedictionary ["0_3"].SetBtnShow (-1);
			}
			if (answermap [4] == answermap [3]) {
				linedictionary ["3_4"].SetBtnShow (curindex);
			} else {
				linedictionary ["3_4"].SetBtnShow (-1);
			}
			if (answermap [6] == answermap [3]) {
				linedictionary ["3_6"].SetBtnShow (curindex);
			} else {
				linedictionary ["3_6"].SetBtnShow (-1);
			}
			if (answermap [12] == answermap [3]) {
				linedictionary ["3_12"].SetBtnShow (curindex);
			} else {
				linedictionary ["3_12"].SetBtnShow (-1);
			}
			break;
		// Centre of layer 0, with four neighbours in its layer plus 13 in the next.
		case 4:
			if (answermap [1] == answermap [4]) {
				linedictionary ["1_4"].SetBtnShow (curindex);
			} else {
				linedictionary ["1_4"].SetBtnShow (-1);
			}
			if (answermap [3] == answermap [4]) {
				linedictionary ["3_4"].SetBtnShow (curindex);
			} else {
				linedictionary ["3_4"].SetBtnShow (-1);
			}
			if (answermap [5] == answermap [4]) {
				linedictionary ["4_5"].SetBtnShow (curindex);
			} else {
				linedictionary ["4_5"].SetBtnShow (-1);
			}
			if (answermap [7] == answermap [4]) {
				linedictionary ["4_7"].SetBtnShow (curindex);
			} else {
				linedictionary ["4_7"].SetBtnShow (-1);
			}
			if (answermap [13] == answermap [4]) {
				linedictionary ["4_13"].SetBtnShow (curindex);
			} else {
				linedictionary ["4_13"].SetBtnShow (-1);
			}
			break;
		// End of the middle row of layer 0: 2 above, 4 left, 8 below, 14 in the next layer.
		case 5:
			if (answermap [2] == answermap [5]) {
				linedictionary ["2_5"].SetBtnShow (curindex);
			} else {
				linedictionary ["2_5"].SetBtnShow (-1);
			}
			if (answermap [4] == answermap [5]) {
				linedictionary ["4_5"].SetBtnShow (curindex);
			} else {
				linedictionary ["4_5"].SetBtnShow (-1);
			}
			if (answermap [8] == answermap [5]) {
				linedictionary ["5_8"].SetBtnShow (curindex);
			} else {
				linedictionary ["5_8"].SetBtnShow (-1);
			}
			if (answermap [14] == answermap [5]) {
				linedictionary ["5_14"].SetBtnShow (curindex);
			} else {
				linedictionary ["5_14"].SetBtnShow (-1);
			}
			break;
		// Start of the last row of layer 0: 3 above, 7 right, 15 in the next layer.
		case 6:
			if (answermap [3] == answermap [6]) {
				linedictionary ["3_6"].SetBtnShow (curindex);
			} else {
				linedictionary ["3_6"].SetBtnShow (-1);
			}
			if (answermap [7] == answermap [6]) {
				linedictionary ["6_7"].SetBtnShow (curindex);
			} else {
				linedictionary ["6_7"].SetBtnShow (-1);
			}
			if (answermap [15] == answermap [6]) {
				linedictionary ["6_15"].SetBtnShow (curindex);
			} else {
				linedictionary ["6_15"].SetBtnShow (-1);
			}
			break;
		// Middle of the last row of layer 0: 4 above, 6 left, 8 right, 16 in the next layer.
		case 7:
			if (answermap [4] == answermap [7]) {
				linedictionary ["4_7"].SetBtnShow (curindex);
			} else {
				linedictionary ["4_7"].SetBtnShow (-1);
			}
			if (answermap [6] == answermap [7]) {
				linedictionary ["6_7"].SetBtnShow (curindex);
			} else {
				linedictionary ["6_7"].SetBtnShow (-1);
			}
			if (answermap [8] == answermap [7]) {
				linedictionary ["7_8"].SetBtnShow (curindex);
			} else {
				linedictionary ["7_8"].SetBtnShow (-1);
			}
			if (answermap [16] == answermap [7]) {
				linedictionary ["7_16"].SetBtnShow (curindex);
			} else {
				linedictionary ["7_16"].SetBtnShow (-1);
			}
			break;
		// Last corner of layer 0: 5 above, 7 left, 17 in the next layer.
		case 8:
			if (answermap [5] == answermap [8]) {
				linedictionary ["5_8"].SetBtnShow (curindex);
			} else {
				linedictionary ["5_8"].SetBtnShow (-1);
			}
			if (answermap [7] == answermap [8]) {
				linedictionary ["7_8"].SetBtnShow (curindex);
			} else {
				linedictionary ["7_8"].SetBtnShow (-1);
			}
			if (answermap [17] == answermap [8]) {
				linedictionary ["8_17"].SetBtnShow (curindex);
			} else {
				linedictionary ["8_17"].SetBtnShow (-1);
			}
			break;
		// Layer 1 checks index-9 as well as index+9, so its blocks have one more neighbour than
		// the same spot in layer 0.
		case 9:
			if (answermap [0] == answermap [9]) {
				linedictionary ["0_9"].SetBtnShow (curindex);
			} else {
				linedictionary ["0_9"].SetBtnShow (-1);
			}
			if (answermap [10] == answermap [9]) {
				linedictionary ["9_10"].SetBtnShow (curindex);
			} else {
				linedictionary ["9_10"].SetBtnShow (-1);
			}
			if (answermap [12] == answermap [9]) {
				linedictionary ["9_12"].SetBtnShow (curindex);
			} else {
				linedictionary ["9_12"].SetBtnShow (-1);
			}
			if (answermap [18] == answermap [9]) {
				linedictionary ["9_18"].SetBtnShow (curindex);
			} else {
				linedictionary ["9_18"].SetBtnShow (-1);
			}
			break;
		// Middle of the first row of layer 1: 1 below it in layer 0, 9 and 11 beside it, 13 in the
		// next row, 19 in layer 2.
		case 10:
			if (answermap [1] == answermap [10]) {
				linedictionary ["1_10"].SetBtnShow (curindex);
			} else {
				linedictionary ["1_10"].SetBtnShow (-1);
			}
			if (answermap [9] == answermap [10]) {
				linedictionary ["9_10"].SetBtnShow (curindex);
			} else {
				linedictionary ["9_10"].SetBtnShow (-1);
			}
			if (answermap [11] == answermap [10]) {
				linedictionary ["10_11"].SetBtnShow (curindex);
			} else {
				linedictionary ["10_11"].SetBtnShow (-1);
			}
			if (answermap [13] == answermap [10]) {
				linedictionary ["10_13"].SetBtnShow (curindex);
			} else {
				linedictionary ["10_13"].SetBtnShow (-1);
			}
			if (answermap [19] == answermap [10]) {
				linedictionary ["10_19"].SetBtnShow (curindex);
			} else {
				linedictionary ["10_19"].SetBtnShow (-1);
			}
			break;
		// Right corner of layer 1: 2 in layer 0, 10 left, 14 below, 20 in layer 2.
		case 11:
			if (answermap [2] == answermap [11]) {
				linedictionary ["2_11"].SetBtnShow (curindex);
			} else {
				linedictionary ["2_11"].SetBtnShow (-1);
			}
			if (answermap [10] == answermap [11]) {
				linedictionary ["10_11"].SetBtnShow (curindex);
			} else {
				linedictionary ["10_11"].SetBtnShow (-1);
			}
			if (answermap [14] == answermap [11]) {
				linedictionary ["11_14"].SetBtnShow (curindex);
			} else {
				linedictionary ["11_14"].SetBtnShow (-1);
			}
			if (answermap [20] == answermap [11]) {
				linedictionary ["11_20"].SetBtnShow (curindex);
			} else {
				linedictionary ["11_20"].SetBtnShow (-1);
			}
			break;
		// Start of the middle row of layer 1: 3, 9, 13, 15 and 21.
		case 12:
			if (answermap [3] == answermap [12]) {
				linedictionary ["3_12"].SetBtnShow (curindex);
			} else {
				linedictionary ["3_12"].SetBtnShow (-1);
			}
			if (answermap [9] == answermap [12]) {
				linedictionary ["9_12"].SetBtnShow (curindex);
			} else {
				linedictionary ["9_12"].SetBtnShow (-1);
			}
			if (answermap [13] == answermap [12]) {
				linedictionary ["12_13"].SetBtnShow (curindex);
			} else {
				linedictionary ["12_13"].SetBtnShow (-1);
			}
			if (answermap [15] == answermap [12]) {
				linedictionary ["12_15"].SetBtnShow (curindex);
			} else {
				linedictionary ["12_15"].SetBtnShow (-1);
			}
			if (answermap [21] == answermap [12]) {
				linedictionary ["12_21"].SetBtnShow (curindex);
			} else {
				linedictionary ["12_21"].SetBtnShow (-1);
			}
			break;
		// Centre block of the whole grid, the only index with six neighbours and six lines.
		case 13:
			if (answermap [4] == answermap [13]) {
				linedictionary ["4_13"].SetBtnShow (curindex);
			} else {
				linedictionary ["4_13"].SetBtnShow (-1);
			}
			if (answermap [10] == answermap [13]) {
				linedictionary ["10_13"].SetBtnShow (curindex);
			} else {
				linedictionary ["10_13"].SetBtnShow (-1);
			}
			if (answermap [12] == answermap [13]) {
				linedictionary ["12_13"].SetBtnShow (curindex);
			} else {
				linedictionary ["12_13"].SetBtnShow (-1);
			}
			if (answermap [14] == answermap [13]) {
				linedictionary ["13_14"].SetBtnShow (curindex);
			} else {
				linedictionary ["13_14"].SetBtnShow (-1);
			}
			if (answermap [16] == answermap [13]) {
				linedictionary ["13_16"].SetBtnShow (curindex);
			} else {
				linedictionary ["13_16"].SetBtnShow (-1);
			}
			if (answermap [22] == answermap [13]) {
				linedictionary ["13_22"].SetBtnShow (curindex);
			} else {
				linedictionary ["13_22"].SetBtnShow (-1);
			}
			break;
		// End of the middle row of layer 1: 5, 11, 13, 17 and 23.
		case 14:
			if (answermap [5] == answermap [14]) {
				linedictionary ["5_14"].SetBtnShow (curindex);
			} else {
				linedictionary ["5_14"].SetBtnShow (-1);
			}
			if (answermap [11] == answermap [14]) {
				linedictionary ["11_14"].SetBtnShow (curindex);
			} else {
				linedictionary ["11_14"].SetBtnShow (-1);
			}
			if (answermap [13] == answermap [14]) {
				linedictionary ["13_14"].SetBtnShow (curindex);
			} else {
				linedictionary ["13_14"].SetBtnShow (-1);
			}
			if (answermap [17] == answermap [14]) {
				linedictionary ["14_17"].SetBtnShow (curindex);
			} else {
				linedictionary ["14_17"].SetBtnShow (-1);
			}
			if (answermap [23] == answermap [14]) {
				linedictionary ["14_23"].SetBtnShow (curindex);
			} else {
				linedictionary ["14_23"].SetBtnShow (-1);
			}
			break;
		// Start of the last row of layer 1: 6 in layer 0, 12 above, 16 right, 24 in layer 2.
		case 15:
			if (answermap [6] == answermap [15]) {
				linedictionary ["6_15"].SetBtnShow (curindex);
			} else {
				linedictionary ["6_15"].SetBtnShow (-1);
			}
			if (answermap [12] == answermap [15]) {
				linedictionary ["12_15"].SetBtnShow (curindex);
			} else {
				linedictionary ["12_15"].SetBtnShow (-1);
			}
			if (answermap [16] == answermap [15]) {
				linedictionary ["15_16"].SetBtnShow (curindex);
			} else {
				linedictionary ["15_16"].SetBtnShow (-1);
			}
			if (answermap [24] == answermap [15]) {
				linedictionary ["15_24"].SetBtnShow (curindex);
			} else {
				linedictionary ["15_24"].SetBtnShow (-1);
			}
			break;
		// Middle of the last row of layer 1: 7, 13, 15, 17 and 25.
		case 16:
			if (answermap [7] == answermap [16]) {
				linedictionary ["7_16"].SetBtnShow (curindex);
			} else {
				linedictionary ["7_16"].SetBtnShow (-1);
			}
			if (answermap [13] == answermap [16]) {
				linedictionary ["13_16"].SetBtnShow (curindex);
			} else {
				linedictionary ["13_16"].SetBtnShow (-1);
			}
			if (answermap [15] == answermap [16]) {
				linedictionary ["15_16"].SetBtnShow (curindex);
			} else {
				linedictionary ["15_16"].SetBtnShow (-1);
			}
			if (answermap [17] == answermap [16]) {
				linedictionary ["16_17"].SetBtnShow (curindex);
			} else {
				linedictionary ["16_17"].SetBtnShow (-1);
			}
			if (answermap [25] == answermap [16]) {
				linedictionary ["16_25"].SetBtnShow (curindex);
			} else {
				linedictionary ["16_25"].SetBtnShow (-1);
			}
			break;
		// Last corner of layer 1: 8 in layer 0, 14 above, 16 left, 26 in layer 2.
		case 17:
			if (answermap [8] == answermap [17]) {
				linedictionary ["8_17"].SetBtnShow (curindex);
			} else {
				linedictionary ["8_17"].SetBtnShow (-1);
			}
			if (answermap [14] == answermap [17]) {
				linedictionary ["14_17"].SetBtnShow (curindex);
			} else {
				linedictionary ["14_17"].SetBtnShow (-1);
			}
			if (answermap [16] == answermap [17]) {
				linedictionary ["16_17"].SetBtnShow (curindex);
			} else {
				linedictionary ["16_17"].SetBtnShow (-1);
			}
			if (answermap [26] == answermap [17]) {
				linedictionary ["17_26"].SetBtnShow (curindex);
			} else {
				linedictionary ["17_26"].SetBtnShow (-1);
			}
			break;
		// Layer 2 is the last, so from here on only index-9 is checked between layers.
		case 18:
			if (answermap [9] == answermap [18]) {
				linedictionary ["9_18"].SetBtnShow (curindex);
			} else {
				linedictionary ["9_18"].SetBtnShow (-1);
			}
			if (answermap [19] == answermap [18]) {
				linedictionary ["18_19"].SetBtnShow (curindex);
			} else {
				linedictionary ["18_19"].SetBtnShow (-1);
			}
			if (answermap [21] == answermap [18]) {
				linedictionary ["18_21"].SetBtnShow (curindex);
			} else {
				linedictionary ["18_21"].SetBtnShow (-1);
			}
			break;
		// Middle of the first row of layer 2: 10 in layer 1, 18 and 20 beside it, 22 below.
		case 19:
			if (answermap [10] == answermap [19]) {
				linedictionary ["10_19"].SetBtnShow (curindex);
			} else {
				linedictionary ["10_19"].SetBtnShow (-1);
			}
			if (answermap [18] == answermap [19]) {
				linedictionary ["18_19"].SetBtnShow (curindex);
			} else {
				linedictionary ["18_19"].SetBtnShow (-1);
			}
			if (answermap [20] == answermap [19]) {
				linedictionary ["19_20"].SetBtnShow (curindex);
			} else {
				linedictionary ["19_20"].SetBtnShow (-1);
			}
			if (answermap [22] == answermap [19]) {
				linedictionary ["19_22"].SetBtnShow (curindex);
			} else {
				linedictionary ["19_22"].SetBtnShow (-1);
			}
			break;
		// Right corner of layer 2: 11 in layer 1, 19 left, 23 below.
		case 20:
			if (answermap [11] == answermap [20]) {
				linedictionary ["11_20"].SetBtnShow (curindex);
			} else {
				linedictionary ["11_20"].SetBtnShow (-1);
			}
			if (answermap [19] == answermap [20]) {
				linedictionary ["19_20"].SetBtnShow (curindex);
			} else {
				linedictionary ["19_20"].SetBtnShow (-1);
			}
			if (answermap [23] == answermap [20]) {
				linedictionary ["20_23"].SetBtnShow (curindex);
			} else {
				linedictionary ["20_23"].SetBtnShow (-1);
			}
			break;
		// Start of the middle row of layer 2: 12, 18, 22 and 24.
		case 21:
			if (answermap [12] == answermap [21]) {
				linedictionary ["12_21"].SetBtnShow (curindex);
			} else {
				linedictionary ["12_21"].SetBtnShow (-1);
			}
			if (answermap [18] == answermap [21]) {
				linedictionary ["18_21"].SetBtnShow (curindex);
			} else {
				linedictionary ["18_21"].SetBtnShow (-1);
			}
			if (answermap [22] == answermap [21]) {
				linedictionary ["21_22"].SetBtnShow (curindex);
			} else {
				linedictionary ["21_22"].SetBtnShow (-1);
			}
			if (answermap [24] == answermap [21]) {
				linedictionary ["21_24"].SetBtnShow (curindex);
			} else {
				linedictionary ["21_24"].SetBtnShow (-1);
			}
			break;
		// Centre of layer 2: 13 in layer 1 and four neighbours in its layer.
		case 22:
			if (answermap [13] == answermap [22]) {
				linedictionary ["13_22"].SetBtnShow (curindex);
			} else {
				linedictionary ["13_22"].SetBtnShow (-1);
			}
			if (answermap [19] == answermap [22]) {
				linedictionary ["19_22"].SetBtnShow (curindex);
			} else {
				linedictionary ["19_22"].SetBtnShow (-1);
			}
			if (answermap [21] == answermap [22]) {
				linedictionary ["21_22"].SetBtnShow (curindex);
			} else {
				linedictionary ["21_22"].SetBtnShow (-1);
			}
			if (answermap [23] == answermap [22]) {
				linedictionary ["22_23"].SetBtnShow (curindex);
			} else {
				linedictionary ["22_23"].SetBtnShow (-1);
			}
			if (answermap [25] == answermap [22]) {
				linedictionary ["22_25"].SetBtnShow (curindex);
			} else {
				linedictionary ["22_25"].SetBtnShow (-1);
			}
			break;
		// End of the middle row of layer 2: 14, 20, 22 and 26.
		case 23:
			if (answermap [14] == answermap [23]) {
				linedictionary ["14_23"].SetBtnShow (curindex);
			} else {
				linedictionary ["14_23"].SetBtnShow (-1);
			}
			if (answermap [20] == answermap [23]) {
				linedictionary ["20_23"].SetBtnShow (curindex);
			} else {
				linedictionary ["20_23"].SetBtnShow (-1);
			}
			if (answermap [22] == answermap [23]) {
				linedictionary ["22_23"].SetBtnShow (curindex);
			} else {
				linedictionary ["22_23"].SetBtnShow (-1);
			}
			if (answermap [26] == answermap [23]) {
				linedictionary ["23_26"].SetBtnShow (curindex);
			} else {
				linedictionary ["23_26"].SetBtnShow (-1);
			}
			break;
		// Start of the last row of layer 2: 15 in layer 1, 21 above, 25 right.
		case 24:
			if (answermap [15] == answermap [24]) {
				linedictionary ["15_24"].SetBtnShow (curindex);
			} else {
				linedictionary ["15_24"].SetBtnShow (-1);
			}
			if (answermap [21] == answermap [24]) {
				linedictionary ["21_24"].SetBtnShow (curindex);
			} else {
				linedictionary ["21_24"].SetBtnShow (-1);
			}
			if (answermap [25] == answermap [24]) {
				linedictionary ["24_25"].SetBtnShow (curindex);
			} else {
				linedictionary ["24_25"].SetBtnShow (-1);
			}
			break;
		// Middle of the last row of layer 2: 16, 22, 24 and 26.
		case 25:
			if (answermap [16] == answermap [25]) {
				linedictionary ["16_25"].SetBtnShow (curindex);
			} else {
				linedictionary ["16_25"].SetBtnShow (-1);
			}
			if (answermap [22] == answermap [25]) {
				linedictionary ["22_25"].SetBtnShow (curindex);
			} else {
				linedictionary ["22_25"].SetBtnShow (-1);
			}
			if (answermap [24] == answermap [25]) {
				linedictionary ["24_25"].SetBtnShow (curindex);
			} else {
				linedictionary ["24_25"].SetBtnShow (-1);
			}
			if (answermap [26] == answermap [25]) {
				linedictionary ["25_26"].SetBtnShow (curindex);
			} else {
				linedictionary ["25_26"].SetBtnShow (-1);
			}
			break;
		// Final corner, index 26: 17 in layer 1, 23 above, 25 left.
		case 26:
			if (answermap [17] == answermap [26]) {
				linedictionary ["17_26"].SetBtnShow (curindex);
			} else {
				linedictionary ["17_26"].SetBtnShow (-1);
			}
			if (answermap [23] == answermap [26]) {
				linedictionary ["23_26"].SetBtnShow (curindex);
			} else {
				linedictionary ["23_26"].SetBtnShow (-1);
			}
			if (answermap [25] == answermap [26]) {
				linedictionary ["25_26"].SetBtnShow (curindex);
			} else {
				linedictionary ["25_26"].SetBtnShow (-1);
			}
			break;
		}
	}
}
