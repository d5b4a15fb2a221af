/*
 * Builds a fixed table of level layouts as a three-dimensional integer array, filled from
 * hard-coded index assignments when Unity starts the component. Start allocates levelArray and
 * writes the 200 cells itself. It then calls four helper methods in a fixed order, each writing
 * its own value (300, 400, 50, and 500 to 503) into chosen cells. Because every write is a plain
 * assignment, a cell ends with the value of its last writer, and cells nobody writes keep the
 * integer default 0. The table lives in a public field that is null until Start runs, so it holds
 * the filled values only after that.
 */
using UnityEngine;
using System.Collections.Generic;                // For Lists and iEnumerators

/// <summary>
/// Unity calls Start only on an instance attached to a GameObject. All filling happens in that
/// call; the class has no other entry point.
/// </summary>
public class levelArrays : MonoBehaviour {

	/// <summary>
	/// The first index picks one of 80 levels (0 to 79), the second runs 0 to 5 and the third 0 to
	/// 6, so each level is a 6 by 7 grid of integer codes. An index outside these bounds throws
	/// IndexOutOfRangeException, so a larger grid needs a change to the allocation in Start.
	/// </summary>
	public int[,,] levelArray;
	/// <summary>
	/// Jagged array whose elements are separate two-dimensional grids. Nothing in this class
	/// assigns it, so it stays null unless it is set from outside.
	/// </summary>
	public int[][,] levelf;
	// Use this for initialization
	void Start () {
		// Allocating here means each call of Start replaces the whole table with a fresh
		// zero-filled one of 80 × 6 × 7 = 3360 cells before any writes below. Levels 0, 1, 5, 16,
		// 31 and 76 to 79 get no writes anywhere in this class, so they stay entirely 0.
		levelArray = new int[80,6,7];

		// Each statement sets one cell to 200, and statements are grouped by level. These writes
		// must come before the helper calls at the end of Start, because a later write to the same
		// cell replaces an earlier one. For example, level 2 gets [2,0,4], [2,1,4], [2,4,4] and
		// [2,5,4], while [2,2,4] and [2,3,4] stay 0.
		levelArray [2,0,4] = 200; levelArray [2,1,4] = 200; levelArray [2,4,4] = 200; levelArray [2,5,4] = 200;
		levelArray [3,2,3] = 200; levelArray [3,3,3] = 200;
		levelArray [4,0,0] = 200; levelArray [4,5,0] = 200; levelArray [4,0,5] = 200; levelArray [4,1,5] = 200;
		levelArray [4,5,5] = 200; levelArray [4,4,5] = 200; levelArray [4,1,6] = 200; levelArray [4,4,6] = 200;
		levelArray [6,2,0] = 200; levelArray [6,3,0] = 200; levelArray [6,2,4] = 200; levelArray [6,3,4] = 200;
		levelArray [7,1,1] = 200; levelArray [7,4,1] = 200; levelArray [7,1,5] = 200; levelArray [7,4,5] = 200;
		levelArray [8,1,0] = 200; levelArray [8,2,0] = 200; levelArray [8,3,0] = 200; levelArray [8,2,1] = 200;
		levelArray [8,3,5] = 200; levelArray [8,2,6] = 200; levelArray [8,3,6] = 200; levelArray [8,4,6] = 200;
		levelArray [9,4,1] = 200; levelArray [9,5,1] = 200; levelArray [9,0,3] = 200;
		levelArray [9,1,3] = 200; levelArray [9,4,4] = 200; levelArray [9,5,4] = 200;
		levelArray [10,1,4] = 200; levelArray [10,3,4] = 200; levelArray [10,5,4] = 200;
		levelArray [10,0,5] = 200; levelArray [10,2,5] = 200; levelArray [10,4,5] = 200;
		levelArray [10,1,6] = 200; levelArray [10,3,6] = 200; levelArray [10,5,6] = 200;
		levelArray [11,1,0] = 200; levelArray [11,4,0] = 200; levelArray [11,1,1] = 200; levelArray [11,4,1] = 200;
		levelArray [11,1,5] = 200; levelArray [11,1,6] = 200; levelArray [11,4,5] = 200; levelArray [11,4,6] = 200;
		levelArray [12,0,5] = 200; levelArray [12,1,4] = 200; levelArray [12,2,3] = 200;
		levelArray [12,3,3] = 200; levelArray [12,4,4] = 200; levelArray [12,5,5] = 200;
		levelArray [13,0,0] = 200; levelArray [13,5,0] = 200; levelArray [13,1,3] = 200;
		levelArray [13,4,3] = 200; levelArray [13,2,5] = 200; levelArray [13,3,5] = 200;
		levelArray [14,1,2] = 200; levelArray [14,1,4] = 200; levelArray [14,3,1] = 200; levelArray [14,4,2] = 200;
		levelArray [14,4,3] = 200; levelArray [14,4,4] = 200; levelArray [14,3,5] = 200;
		levelArray [15,1,1] = 200; levelArray [15,4,1] = 200; levelArray [15,0,4] = 200;
		levelArray [15,2,4] = 200; levelArray [15,3,4] = 200; levelArray [15,5,4] = 200;
		// Levels 16, 17, 19 and 21 get no 200 cells here. Levels 17, 19 and 21 are filled only by
		// the helper methods, and level 16 by nothing at all.
		levelArray [18,1,4] = 200; levelArray [18,4,4] = 200;
		levelArray [20,0,0] = 200; levelArray [20,5,0] = 200; levelArray [20,2,5] = 200;
		levelArray [20,2,6] = 200; levelArray [20,3,5] = 200; levelArray [20,3,6] = 200;
		levelArray [22,0,1] = 200; levelArray [22,5,1] = 200; levelArray [22,0,5] = 200;
		levelArray [22,1,5] = 200; levelArray [22,4,5] = 200; levelArray [22,5,5] = 200;
		levelArray [23,5,1] = 200; levelArray [23,5,2] = 200; levelArray [23,5,4] = 200; levelArray [23,5,5] = 200;
		levelArray [24,0,1] = 200; levelArray [24,5,1] = 200;
		levelArray [25,1,6] = 200; levelArray [25,4,6] = 200;
		levelArray [27,2,2] = 200; levelArray [27,3,2] = 200;
		levelArray [28,0,2] = 200; levelArray [28,5,2] = 200;
		levelArray [29,0,5] = 200; levelArray [29,1,6] = 200; levelArray [29,4,6] = 200; levelArray [29,5,5] = 200;
		levelArray [30,0,6] = 200; levelArray [30,1,5] = 200; levelArray [30,2,4] = 200;
		levelArray [32,0,3] = 200; levelArray [32,5,3] = 200;
		levelArray [33,2,0] = 200; levelArray [33,3,0] = 200;
		levelArray [34,0,2] = 200; levelArray [34,5,2] = 200;
		levelArray [35,2,2] = 200; levelArray [35,3,2] = 200; levelArray [35,0,5] = 200;
		levelArray [35,1,6] = 200; levelArray [35,5,5] = 200; levelArray [35,4,6] = 200;
		levelArray [36,1,4] = 200; levelArray [36,2,4] = 200; levelArray [36,3,4] = 200; levelArray [36,4,4] = 200;
		levelArray [37,0,5] = 200; levelArray [37,1,5] = 200; levelArray [37,3,2] = 200;
		levelArray [37,4,2] = 200; levelArray [37,5,2] = 200;
		levelArray [38,1,0] = 200; levelArray [38,1,1] = 200; levelArray [38,1,2] = 200;
		levelArray [38,1,3] = 200; levelArray [38,1,4] = 200;
		levelArray [39,4,0] = 200; levelArray [39,5,1] = 200; levelArray [39,0,1] = 200; levelArray [39,1,2] = 200;
		levelArray [39,0,3] = 200; levelArray [39,5,3] = 200; levelArray [39,4,4] = 200; levelArray [39,5,5] = 200;
		levelArray [39,0,5] = 200; levelArray [39,1,6] = 200;
		// Level 40 has a single 200 cell at [40,3,3]; generateIce fills most of the rest of that
		// grid.
		levelArray [40,3,3] = 200;
		levelArray [41,0,0] = 200; levelArray [41,1,0] = 200; levelArray [41,4,0] = 200; levelArray [41,5,0] = 200;
		levelArray [42,2,2] = 200; levelArray [42,3,4] = 200; levelArray [42,2,6] = 200;
		levelArray [43,0,4] = 200; levelArray [43,1,5] = 200; levelArray [43,2,4] = 200;
		levelArray [43,3,5] = 200; levelArray [43,4,4] = 200; levelArray [43,5,5] = 200;
		levelArray [44,1,4] = 200; levelArray [44,1,5] = 200; levelArray [44,4,4] = 200; levelArray [44,4,5] = 200;
		levelArray [45,0,5] = 200; levelArray [45,1,4] = 200; levelArray [45,2,3] = 200;
		levelArray [45,3,2] = 200; levelArray [45,4,1] = 200; levelArray [45,5,0] = 200;
		levelArray [47,2,3] = 200; levelArray [47,3,3] = 200; levelArray [47,4,3] = 200; levelArray [47,5,3] = 200;
		levelArray [48,1,4] = 200; levelArray [48,4,4] = 200;
		levelArray [49,0,0] = 200; levelArray [49,1,1] = 200; levelArray [49,2,2] = 200;
		levelArray [49,3,4] = 200; levelArray [49,4,5] = 200; levelArray [49,5,6] = 200;
		// From level 50 on, the 200 placements largely repeat earlier levels. Level 50 matches 20,
		// 52 to 54 match 22 to 24, 57 to 60 match 27 to 30, 61 matches 41, and 62 to 75 match 32
		// to 45. Each copy is its own set of literal writes, so editing one level leaves its twin
		// unchanged. The helpers do not always follow these pairs: level 60 receives 50 values in
		// the same cells where level 30 receives 400 values.
		levelArray [50,0,0] = 200; levelArray [50,5,0] = 200; levelArray [50,2,5] = 200;
		levelArray [50,2,6] = 200; levelArray [50,3,5] = 200; levelArray [50,3,6] = 200;
		levelArray [51,0,4] = 200; levelArray [51,1,4] = 200; levelArray [51,4,4] = 200; levelArray [51,5,4] = 200;
		levelArray [52,0,1] = 200; levelArray [52,5,1] = 200; levelArray [52,0,5] = 200;
		levelArray [52,1,5] = 200; levelArray [52,4,5] = 200; levelArray [52,5,5] = 200;
		levelArray [53,5,1] = 200; levelArray [53,5,2] = 200; levelArray [53,5,4] = 200; levelArray [53,5,5] = 200;
		levelArray [54,0,1] = 200; levelArray [54,5,1] = 200;
		levelArray [55,1,6] = 200; levelArray [55,4,6] = 200; levelArray [55,0,0] = 200;
		levelArray [55,1,0] = 200; levelArray [55,2,0] = 200; levelArray [55,3,0] = 200;
		levelArray [56,0,2] = 200; levelArray [56,1,3] = 200; levelArray [56,2,4] = 200;
		levelArray [56,3,5] = 200; levelArray [56,4,6] = 200;
		levelArray [57,2,2] = 200; levelArray [57,3,2] = 200;
		levelArray [58,0,2] = 200; levelArray [58,5,2] = 200;
		levelArray [59,0,5] = 200; levelArray [59,1,6] = 200; levelArray [59,4,6] = 200; levelArray [59,5,5] = 200;
		levelArray [60,0,6] = 200; levelArray [60,1,5] = 200; levelArray [60,2,4] = 200;
		levelArray [61,0,0] = 200; levelArray [61,1,0] = 200; levelArray [61,4,0] = 200; levelArray [61,5,0] = 200;
		levelArray [62,0,3] = 200; levelArray [62,5,3] = 200;
		levelArray [63,2,0] = 200; levelArray [63,3,0] = 200;
		levelArray [64,0,2] = 200; levelArray [64,5,2] = 200;
		levelArray [65,2,2] = 200; levelArray [65,3,2] = 200; levelArray [65,0,5] = 200;
		levelArray [65,1,6] = 200; levelArray [65,5,5] = 200; levelArray [65,4,6] = 200;
		levelArray [66,1,4] = 200; levelArray [66,2,4] = 200; levelArray [66,3,4] = 200; levelArray [66,4,4] = 200;
		levelArray [67,0,5] = 200; levelArray [67,1,5] = 200; levelArray [67,3,2] = 200;
		levelArray [67,4,2] = 200; levelArray [67,5,2] = 200;
		levelArray [68,1,0] = 200; levelArray [68,1,1] = 200; levelArray [68,1,2] = 200;
		levelArray [68,1,3] = 200; levelArray [68,1,4] = 200;
		levelArray [69,4,0] = 200; levelArray [69,5,1] = 200; levelArray [69,0,1] = 200; levelArray [69,1,2] = 200;
		levelArray [69,0,3] = 200; levelArray [69,5,3] = 200; levelArray [69,4,4] = 200; levelArray [69,5,5] = 200;
		levelArray [69,0,5] = 200; levelArray [69,1,6] = 200;
		levelArray [70,3,3] = 200;
		levelArray [71,0,0] = 200; levelArray [71,1,0] = 200; levelArray [71,4,0] = 200; levelArray [71,5,0] = 200;
		levelArray [72,2,2] = 200; levelArray [72,3,4] = 200; levelArray [72,2,6] = 200;
		levelArray [73,0,4] = 200; levelArray [73,1,5] = 200; levelArray [73,2,4] = 200;
		levelArray [73,3,5] = 200; levelArray [73,4,4] = 200; levelArray [73,5,5] = 200;
		levelArray [74,1,4] = 200; levelArray [74,1,5] = 200; levelArray [74,4,4] = 200; levelArray [74,4,5] = 200;
		levelArray [75,0,5] = 200; levelArray [75,1,4] = 200; levelArray [75,2,3] = 200;
		// The 200 cells of level 75 run along a diagonal from [75,0,5] to [75,5,0], where the
		// second index rises by 1 as the third falls by 1. generateIce fills the two neighbouring
		// diagonals of this level with 50.
		levelArray [75,3,2] = 200; levelArray [75,4,1] = 200; levelArray [75,5,0] = 200;

		// The helpers run after the 200 cells and in this order, so for any cell written more than
		// once the last call wins. For example, generateHogs sets [28,2,6] to 400 and
		// generateUnique then sets it to 501, so it ends as 501. Calling generateUnique before
		// generateHogs would leave that cell at 400.
		generateStarfish();
		generateHogs();
		generateIce();
		generateUnique();
	}
	/// <summary>
	/// Writes 300 into two cells for level 4 and three cells for every other level it touches (6 to
	/// 15, 17 to 30 and 32 to 75). It runs before the other three helpers, so any of them writing
	/// the same cell would replace the 300.
	/// </summary>
	void generateStarfish() {
		levelArray[4,0,6] = 300; levelArray[4,5,6] = 300;
		levelArray[6,2,1] = 300; levelArray[6,3,3] = 300; levelArray[6,2,6] = 300;
		levelArray[7,1,0] = 300; levelArray[7,1,6] = 300; levelArray[7,4,6] = 300;
		levelArray[8,3,1] = 300; levelArray[8,2,5] = 300; levelArray[8,5,6] = 300;
		levelArray[9,5,2] = 300; levelArray[9,0,4] = 300; levelArray[9,5,5] = 300;
		levelArray[10,0,4] = 300; levelArray[10,5,5] = 300; levelArray[10,2,6] = 300;
		// Many levels put 300 at [level,0,6] and [level,5,6], the two ends of the third-index-6
		// line; levels 11, 12, 13, 17 and 18 all do.
		levelArray[11,0,0] = 300; levelArray[11,0,6] = 300; levelArray[11,5,6] = 300;
		levelArray[12,2,4] = 300; levelArray[12,0,6] = 300; levelArray[12,5,6] = 300;
		levelArray[13,0,6] = 300; levelArray[13,5,6] = 300; levelArray[13,2,4] = 300;
		levelArray[14,3,2] = 300; levelArray[14,1,3] = 300; levelArray[14,4,5] = 300;
		levelArray[15,1,2] = 300; levelArray[15,0,6] = 300; levelArray[15,5,5] = 300;
		levelArray[17,0,6] = 300; levelArray[17,5,6] = 300; levelArray[17,5,4] = 300;
		levelArray[18,0,6] = 300; levelArray[18,5,6] = 300; levelArray[18,2,5] = 300;
		levelArray[19,0,1] = 300; levelArray[19,5,1] = 300; levelArray[19,0,6] = 300;
		levelArray[20,5,1] = 300; levelArray[20,1,6] = 300; levelArray[20,4,6] = 300;
		levelArray[21,0,6] = 300; levelArray[21,2,6] = 300; levelArray[21,5,6] = 300;
		levelArray[22,0,0] = 300; levelArray[22,0,6] = 300; levelArray[22,5,6] = 300;
		levelArray[23,5,0] = 300; levelArray[23,5,3] = 300; levelArray[23,5,6] = 300;
		levelArray[24,0,0] = 300; levelArray[24,5,0] = 300; levelArray[24,2,6] = 300;
		levelArray[25,0,1] = 300; levelArray[25,0,6] = 300; levelArray[25,5,6] = 300;
		levelArray[26,0,5] = 300; levelArray[26,0,6] = 300; levelArray[26,1,6] = 300;
		levelArray[27,2,3] = 300; levelArray[27,0,6] = 300; levelArray[27,5,6] = 300;
		levelArray[28,0,6] = 300; levelArray[28,3,6] = 300; levelArray[28,5,6] = 300;
		levelArray[29,0,6] = 300; levelArray[29,3,6] = 300; levelArray[29,5,6] = 300;
		levelArray[30,0,1] = 300; levelArray[30,0,3] = 300; levelArray[30,0,5] = 300;
		// Level 31 is skipped here, as in every other method, so its grid stays all 0.
		levelArray[32,0,1] = 300; levelArray[32,0,6] = 300; levelArray[32,5,6] = 300;
		levelArray[33,2,1] = 300; levelArray[33,0,6] = 300; levelArray[33,5,6] = 300;
		levelArray[34,0,0] = 300; levelArray[34,5,0] = 300; levelArray[34,5,6] = 300;
		levelArray[35,0,6] = 300; levelArray[35,5,6] = 300; levelArray[35,2,6] = 300;
		levelArray[36,0,3] = 300; levelArray[36,2,5] = 300; levelArray[36,5,6] = 300;
		levelArray[37,5,1] = 300; levelArray[37,0,6] = 300; levelArray[37,5,6] = 300;
		// Level 38's 300 cells [38,0,0] to [38,0,2] sit beside the 200 cells [38,1,0] to [38,1,4]
		// written in Start.
		levelArray[38,0,0] = 300; levelArray[38,0,1] = 300; levelArray[38,0,2] = 300;
		levelArray[39,0,2] = 300; levelArray[39,0,6] = 300; levelArray[39,5,4] = 300;
		levelArray[40,3,4] = 300; levelArray[40,0,6] = 300; levelArray[40,5,6] = 300;
		levelArray[41,0,6] = 300; levelArray[41,5,6] = 300; levelArray[41,2,6] = 300;
		levelArray[42,2,1] = 300; levelArray[42,3,3] = 300; levelArray[42,2,5] = 300;
		levelArray[43,0,6] = 300; levelArray[43,5,6] = 300; levelArray[43,3,4] = 300;
		levelArray[44,0,6] = 300; levelArray[44,5,6] = 300; levelArray[44,1,3] = 300;
		levelArray[45,0,6] = 300; levelArray[45,5,6] = 300; levelArray[45,5,1] = 300;
		levelArray[46,0,6] = 300; levelArray[46,5,6] = 300; levelArray[46,5,4] = 300;
		levelArray[47,0,6] = 300; levelArray[47,5,6] = 300; levelArray[47,5,4] = 300;
		levelArray[48,0,6] = 300; levelArray[48,5,6] = 300; levelArray[48,2,5] = 300;
		levelArray[49,0,1] = 300; levelArray[49,5,1] = 300; levelArray[49,0,6] = 300;
		levelArray[50,5,1] = 300; levelArray[50,1,6] = 300; levelArray[50,4,6] = 300;
		levelArray[51,0,6] = 300; levelArray[51,2,6] = 300; levelArray[51,5,6] = 300;
		levelArray[52,0,0] = 300; levelArray[52,0,6] = 300; levelArray[52,5,6] = 300;
		levelArray[53,5,0] = 300; levelArray[53,5,3] = 300; levelArray[53,5,6] = 300;
		levelArray[54,0,0] = 300; levelArray[54,5,0] = 300; levelArray[54,2,6] = 300;
		levelArray[55,0,1] = 300; levelArray[55,0,6] = 300; levelArray[55,5,6] = 300;
		levelArray[56,0,5] = 300; levelArray[56,0,6] = 300; levelArray[56,1,6] = 300;
		levelArray[57,2,3] = 300; levelArray[57,0,6] = 300; levelArray[57,5,6] = 300;
		levelArray[58,0,6] = 300; levelArray[58,3,6] = 300; levelArray[58,5,6] = 300;
		levelArray[59,0,6] = 300; levelArray[59,3,6] = 300; levelArray[59,5,6] = 300;
		levelArray[60,0,1] = 300; levelArray[60,0,3] = 300; levelArray[60,0,5] = 300;
		// Level 60's 300 cells at [60,0,1], [60,0,3] and [60,0,5] fall between its 50 cells at
		// [60,0,0], [60,0,2] and [60,0,4]. Level 30 has the same layout, with 400 values in those
		// gaps instead.
		levelArray[61,0,1] = 300; levelArray[61,0,6] = 300; levelArray[61,5,6] = 300;
		levelArray[62,0,1] = 300; levelArray[62,0,6] = 300; levelArray[62,5,6] = 300;
		levelArray[63,2,1] = 300; levelArray[63,0,6] = 300; levelArray[63,5,6] = 300;
		levelArray[64,0,0] = 300; levelArray[64,5,0] = 300; levelArray[64,5,6] = 300;
		levelArray[65,0,6] = 300; levelArray[65,5,6] = 300; levelArray[65,2,6] = 300;
		levelArray[66,0,3] = 300; levelArray[66,2,5] = 300; levelArray[66,5,6] = 300;
		levelArray[67,5,1] = 300; levelArray[67,0,6] = 300; levelArray[67,5,6] = 300;
		levelArray[68,0,0] = 300; levelArray[68,0,1] = 300; levelArray[68,0,2] = 300;
		levelArray[69,0,2] = 300; levelArray[69,0,6] = 300; levelArray[69,5,4] = 300;
		levelArray[70,3,4] = 300; levelArray[70,0,6] = 300; levelArray[70,5,6] = 300;
		levelArray[71,0,6] = 300; levelArray[71,5,6] = 300; levelArray[71,2,6] = 300;
		levelArray[72,2,1] = 300; levelArray[72,3,3] = 300; levelArray[72,2,5] = 300;
		levelArray[73,0,6] = 300; levelArray[73,5,6] = 300; levelArray[73,3,4] = 300;
		levelArray[74,0,6] = 300; levelArray[74,5,6] = 300; levelArray[74,1,3] = 300;
		levelArray[75,0,6] = 300; levelArray[75,5,6] = 300; levelArray[75,5,1] = 300;
	}
	/// <summary>
	/// Writes 400 into cells of levels 17 to 74 only, and many levels in that range get none. It
	/// runs after generateStarfish and before generateIce and generateUnique in Start's sequence.
	/// </summary>
	void generateHogs() {
		// Level 17 gets 400 at four of the six cells with third index 5, leaving [17,2,5] and
		// [17,3,5] at 0 because no other method writes them.
		levelArray[17,0,5] = 400; levelArray[17,1,5] = 400; levelArray[17,4,5] = 400; levelArray[17,5,5] = 400;
		levelArray[18,2,4] = 400; levelArray[18,3,4] = 400;
		levelArray[19,0,0] = 400; levelArray[19,1,1] = 400; levelArray[19,0,2] = 400;
		levelArray[19,5,0] = 400; levelArray[19,4,1] = 400; levelArray[19,5,2] = 400;
		levelArray[20,1,5] = 400; levelArray[20,4,5] = 400;
		levelArray[21,1,4] = 400; levelArray[21,1,5] = 400; levelArray[21,1,6] = 400;
		levelArray[21,4,4] = 400; levelArray[21,4,5] = 400; levelArray[21,4,6] = 400;
		levelArray[22,1,6] = 400; levelArray[22,4,6] = 400;
		levelArray[23,4,0] = 400; levelArray[23,4,1] = 400; levelArray[23,4,2] = 400;
		levelArray[23,4,3] = 400; levelArray[23,4,4] = 400;
		levelArray[24,0,5] = 400; levelArray[24,1,6] = 400; levelArray[24,2,5] = 400;
		levelArray[24,3,6] = 400; levelArray[24,4,5] = 400; levelArray[24,5,6] = 400;
		// Level 25 gets 400 in all six cells with third index 0, from [25,0,0] to [25,5,0].
		levelArray[25,0,0] = 400; levelArray[25,1,0] = 400; levelArray[25,2,0] = 400;
		levelArray[25,3,0] = 400; levelArray[25,4,0] = 400; levelArray[25,5,0] = 400;
		levelArray[26,0,3] = 400; levelArray[26,0,4] = 400; levelArray[26,1,4] = 400; levelArray[26,1,5] = 400;
		levelArray[26,2,5] = 400; levelArray[26,2,6] = 400; levelArray[26,3,6] = 400;
		levelArray[27,0,2] = 400; levelArray[27,1,2] = 400; levelArray[27,4,2] = 400; levelArray[27,5,2] = 400;
		// Level 28 gets nine 400 cells here: [28,1,6], [28,2,6] and [28,4,6], plus all six cells
		// with third index 5. generateUnique later turns [28,2,6] into 501, so eight of the nine
		// keep 400.
		levelArray[28,1,6] = 400; levelArray[28,2,6] = 400; levelArray[28,4,6] = 400;
		levelArray[28,0,5] = 400; levelArray[28,1,5] = 400; levelArray[28,2,5] = 400;
		levelArray[28,3,5] = 400; levelArray[28,4,5] = 400; levelArray[28,5,5] = 400;
		levelArray[29,0,4] = 400; levelArray[29,1,5] = 400; levelArray[29,2,5] = 400;
		levelArray[29,3,5] = 400; levelArray[29,4,5] = 400; levelArray[29,5,4] = 400;
		levelArray[30,0,0] = 400; levelArray[30,0,2] = 400; levelArray[30,0,4] = 400; levelArray[30,1,0] = 400;
		levelArray[30,1,1] = 400; levelArray[30,1,2] = 400; levelArray[30,1,3] = 400; levelArray[30,1,4] = 400;
		levelArray[34,0,1] = 400; levelArray[34,1,0] = 400; levelArray[34,1,1] = 400;
		levelArray[34,4,0] = 400; levelArray[34,4,1] = 400; levelArray[34,5,1] = 400;
		// Level 39's single 400 cell at [39,5,0] is repeated at [69,5,0] further down.
		levelArray[39,5,0] = 400;
		levelArray[42,2,0] = 400; levelArray[42,3,2] = 400; levelArray[42,2,4] = 400;
		levelArray[44,0,0] = 400; levelArray[44,5,0] = 400;
		levelArray[46,0,0] = 400; levelArray[46,1,0] = 400; levelArray[46,2,0] = 400;
		levelArray[46,3,0] = 400; levelArray[46,4,0] = 400; levelArray[46,5,0] = 400;
		// Level 53 gets all seven cells with second index 4, from [53,4,0] to [53,4,6].
		levelArray[53,4,0] = 400; levelArray[53,4,1] = 400; levelArray[53,4,2] = 400; levelArray[53,4,3] = 400;
		levelArray[53,4,4] = 400; levelArray[53,4,5] = 400; levelArray[53,4,6] = 400;
		levelArray[54,0,4] = 400; levelArray[54,0,5] = 400; levelArray[54,1,4] = 400; levelArray[54,1,5] = 400;
		levelArray[54,2,4] = 400; levelArray[54,2,5] = 400; levelArray[54,3,4] = 400; levelArray[54,3,5] = 400;
		levelArray[54,4,4] = 400; levelArray[54,4,5] = 400; levelArray[54,5,4] = 400; levelArray[54,5,5] = 400;
		levelArray[57,0,0] = 400; levelArray[57,1,0] = 400; levelArray[57,2,0] = 400;
		levelArray[57,3,0] = 400; levelArray[57,4,0] = 400; levelArray[57,5,0] = 400;
		// Level 58 fills both the third-index-4 and third-index-5 lines across all six second
		// indices, 12 cells in total.
		levelArray[58,0,4] = 400; levelArray[58,1,4] = 400; levelArray[58,2,4] = 400; levelArray[58,3,4] = 400;
		levelArray[58,4,4] = 400; levelArray[58,5,4] = 400; levelArray[58,0,5] = 400; levelArray[58,1,5] = 400;
		levelArray[58,2,5] = 400; levelArray[58,3,5] = 400; levelArray[58,4,5] = 400; levelArray[58,5,5] = 400;
		// Level 64 gets 14 cells of 400: [64,3,0] to [64,3,6], [64,2,1] to [64,2,6], and [64,4,0].
		levelArray[64,3,0] = 400; levelArray[64,2,1] = 400; levelArray[64,2,2] = 400; levelArray[64,2,3] = 400;
		levelArray[64,2,4] = 400; levelArray[64,2,5] = 400; levelArray[64,2,6] = 400; levelArray[64,4,0] = 400;
		levelArray[64,3,1] = 400; levelArray[64,3,2] = 400; levelArray[64,3,3] = 400; levelArray[64,3,4] = 400;
		levelArray[64,3,5] = 400; levelArray[64,3,6] = 400;
		levelArray[69,5,0] = 400;
		levelArray[72,2,0] = 400; levelArray[72,3,2] = 400; levelArray[72,2,4] = 400;
		// Levels 72 and 74 repeat the 400 cells of levels 42 and 44 exactly.
		levelArray[74,0,0] = 400; levelArray[74,5,0] = 400;
	}
	/// <summary>
	/// Writes 50 into cells of levels 32 to 75 only. It runs third among the helpers, so a later
	/// generateUnique write to the same cell would replace the 50.
	/// </summary>
	void generateIce() {
		// Level 32's 50 cells surround the 200 cells [32,0,3] and [32,5,3] from Start. They cover
		// [32,0,2], [32,0,4], [32,5,2] and [32,5,4], plus third indices 2 to 4 at second indices 1
		// and 4.
		levelArray[32,0,2] = 50; levelArray[32,0,4] = 50; levelArray[32,1,2] = 50; levelArray[32,1,3] = 50;
		levelArray[32,1,4] = 50; levelArray[32,4,2] = 50; levelArray[32,4,3] = 50; levelArray[32,4,4] = 50;
		levelArray[32,5,2] = 50; levelArray[32,5,4] = 50;
		levelArray[33,0,2] = 50; levelArray[33,1,2] = 50; levelArray[33,2,2] = 50; levelArray[33,3,2] = 50;
		levelArray[33,4,2] = 50; levelArray[33,5,2] = 50; levelArray[33,0,3] = 50; levelArray[33,1,3] = 50;
		levelArray[33,2,3] = 50; levelArray[33,3,3] = 50; levelArray[33,4,3] = 50; levelArray[33,5,3] = 50;
		levelArray[34,0,5] = 50; levelArray[34,1,5] = 50; levelArray[34,1,6] = 50; levelArray[34,2,5] = 50;
		levelArray[34,2,6] = 50; levelArray[34,3,5] = 50; levelArray[34,3,6] = 50; levelArray[34,4,5] = 50;
		levelArray[34,4,6] = 50; levelArray[34,5,5] = 50;
		levelArray[35,0,4] = 50; levelArray[35,1,5] = 50; levelArray[35,2,5] = 50; levelArray[35,3,5] = 50;
		levelArray[35,3,6] = 50; levelArray[35,4,5] = 50; levelArray[35,5,4] = 50;
		levelArray[36,1,5] = 50; levelArray[36,0,4] = 50; levelArray[36,1,3] = 50; levelArray[36,2,3] = 50;
		levelArray[36,3,3] = 50; levelArray[36,4,3] = 50; levelArray[36,5,4] = 50; levelArray[36,4,5] = 50;
		levelArray[37,0,3] = 50; levelArray[37,0,4] = 50; levelArray[37,1,3] = 50; levelArray[37,1,4] = 50;
		levelArray[37,2,3] = 50; levelArray[37,2,4] = 50; levelArray[37,3,3] = 50; levelArray[37,3,4] = 50;
		levelArray[37,4,3] = 50; levelArray[37,4,4] = 50; levelArray[37,5,3] = 50; levelArray[37,5,4] = 50;
		levelArray[38,0,6] = 50; levelArray[38,1,6] = 50; levelArray[38,2,6] = 50; levelArray[38,3,6] = 50;
		levelArray[38,4,6] = 50; levelArray[38,5,6] = 50; levelArray[38,5,5] = 50; levelArray[38,5,4] = 50;
		levelArray[38,5,3] = 50; levelArray[38,5,2] = 50; levelArray[38,5,1] = 50; levelArray[38,5,0] = 50;
		levelArray[39,1,1] = 50; levelArray[39,2,2] = 50; levelArray[39,1,3] = 50; levelArray[39,0,4] = 50;
		levelArray[39,1,5] = 50; levelArray[39,4,1] = 50; levelArray[39,5,2] = 50; levelArray[39,4,3] = 50;
		levelArray[39,3,4] = 50; levelArray[39,4,5] = 50;
		// Level 40 gets 21 cells of 50, written so that each cell differs from the previous one by
		// a single step in a single index. The path runs from [40,2,3] to [40,0,0] and then along
		// third index 0 to [40,5,0]. The 200 cell at [40,3,3] and the 300 cell at [40,3,4] lie
		// beside that path.
		levelArray[40,2,3] = 50; levelArray[40,2,2] = 50; levelArray[40,3,2] = 50; levelArray[40,4,2] = 50;
		levelArray[40,4,3] = 50; levelArray[40,4,4] = 50; levelArray[40,4,5] = 50; levelArray[40,3,5] = 50;
		levelArray[40,2,5] = 50; levelArray[40,1,5] = 50; levelArray[40,0,5] = 50; levelArray[40,0,4] = 50;
		levelArray[40,0,3] = 50; levelArray[40,0,2] = 50; levelArray[40,0,1] = 50; levelArray[40,0,0] = 50;
		levelArray[40,1,0] = 50; levelArray[40,2,0] = 50; levelArray[40,3,0] = 50; levelArray[40,4,0] = 50;
		levelArray[40,5,0] = 50;
		levelArray[41,1,6] = 50; levelArray[41,0,5] = 50; levelArray[41,1,4] = 50; levelArray[41,0,3] = 50;
		levelArray[41,1,2] = 50; levelArray[41,0,1] = 50; levelArray[41,4,6] = 50; levelArray[41,5,5] = 50;
		levelArray[41,4,4] = 50; levelArray[41,5,3] = 50; levelArray[41,4,2] = 50; levelArray[41,5,1] = 50;
		levelArray[42,0,0] = 50; levelArray[42,5,0] = 50; levelArray[42,0,6] = 50; levelArray[42,5,6] = 50;
		levelArray[42,2,3] = 50;
		levelArray[43,0,3] = 50; levelArray[43,1,3] = 50; levelArray[43,1,4] = 50; levelArray[43,2,3] = 50;
		levelArray[43,3,3] = 50; levelArray[43,4,3] = 50; levelArray[43,5,3] = 50; levelArray[43,5,4] = 50;
		levelArray[44,1,6] = 50; levelArray[44,2,6] = 50; levelArray[44,3,6] = 50; levelArray[44,4,6] = 50;
		levelArray[44,2,5] = 50; levelArray[44,3,5] = 50; levelArray[44,2,4] = 50; levelArray[44,3,4] = 50;
		levelArray[45,0,4] = 50; levelArray[45,1,3] = 50; levelArray[45,2,2] = 50; levelArray[45,3,1] = 50;
		levelArray[45,4,0] = 50; levelArray[45,1,5] = 50; levelArray[45,2,4] = 50; levelArray[45,3,3] = 50;
		levelArray[45,4,2] = 50;
		levelArray[48,0,3] = 50; levelArray[48,1,3] = 50; levelArray[48,2,3] = 50;
		levelArray[48,3,3] = 50; levelArray[48,4,3] = 50; levelArray[48,5,3] = 50;
		levelArray[50,0,5] = 50; levelArray[50,0,6] = 50; levelArray[50,1,5] = 50;
		levelArray[50,4,5] = 50; levelArray[50,5,5] = 50; levelArray[50,5,6] = 50;
		levelArray[52,0,3] = 50; levelArray[52,0,4] = 50; levelArray[52,1,3] = 50; levelArray[52,1,4] = 50;
		levelArray[52,2,3] = 50; levelArray[52,2,4] = 50; levelArray[52,3,3] = 50; levelArray[52,3,4] = 50;
		levelArray[52,4,3] = 50; levelArray[52,4,4] = 50; levelArray[52,5,3] = 50; levelArray[52,5,4] = 50;
		// Level 53 gets a full line of 50 at second index 3, next to generateHogs' full line of
		// 400 at second index 4.
		levelArray[53,3,0] = 50; levelArray[53,3,1] = 50; levelArray[53,3,2] = 50; levelArray[53,3,3] = 50;
		levelArray[53,3,4] = 50; levelArray[53,3,5] = 50; levelArray[53,3,6] = 50;
		levelArray[57,0,4] = 50; levelArray[57,1,4] = 50; levelArray[57,2,4] = 50; levelArray[57,3,4] = 50;
		levelArray[57,4,4] = 50; levelArray[57,5,4] = 50; levelArray[57,0,5] = 50; levelArray[57,1,5] = 50;
		levelArray[57,2,5] = 50; levelArray[57,3,5] = 50; levelArray[57,4,5] = 50; levelArray[57,5,5] = 50;
		levelArray[59,0,2] = 50; levelArray[59,1,2] = 50; levelArray[59,2,2] = 50; levelArray[59,3,2] = 50;
		levelArray[59,4,2] = 50; levelArray[59,5,2] = 50; levelArray[59,0,3] = 50; levelArray[59,1,3] = 50;
		levelArray[59,2,3] = 50; levelArray[59,3,3] = 50; levelArray[59,4,3] = 50; levelArray[59,5,3] = 50;
		levelArray[59,0,4] = 50; levelArray[59,1,4] = 50; levelArray[59,2,4] = 50; levelArray[59,3,4] = 50;
		levelArray[59,4,4] = 50; levelArray[59,5,4] = 50;
		levelArray[60,0,0] = 50; levelArray[60,0,2] = 50; levelArray[60,0,4] = 50; levelArray[60,1,0] = 50;
		levelArray[60,1,1] = 50; levelArray[60,1,2] = 50; levelArray[60,1,3] = 50; levelArray[60,1,4] = 50;
		// Level 61 covers every cell with second index 2 or 3, 14 cells in all. They are written
		// out of order, with [61,3,0] first and [61,2,0] eighth.
		levelArray[61,3,0] = 50; levelArray[61,2,1] = 50; levelArray[61,2,2] = 50; levelArray[61,2,3] = 50;
		levelArray[61,2,4] = 50; levelArray[61,2,5] = 50; levelArray[61,2,6] = 50; levelArray[61,2,0] = 50;
		levelArray[61,3,1] = 50; levelArray[61,3,2] = 50; levelArray[61,3,3] = 50; levelArray[61,3,4] = 50;
		levelArray[61,3,5] = 50; levelArray[61,3,6] = 50;
		// Levels 65 to 75 repeat the 50 cells of levels 35 to 45 one for one, each as independent
		// literal writes.
		levelArray[65,0,4] = 50; levelArray[65,1,5] = 50; levelArray[65,2,5] = 50; levelArray[65,3,5] = 50;
		levelArray[65,3,6] = 50; levelArray[65,4,5] = 50; levelArray[65,5,4] = 50;
		levelArray[66,1,5] = 50; levelArray[66,0,4] = 50; levelArray[66,1,3] = 50; levelArray[66,2,3] = 50;
		levelArray[66,3,3] = 50; levelArray[66,4,3] = 50; levelArray[66,5,4] = 50; levelArray[66,4,5] = 50;
		levelArray[67,0,3] = 50; levelArray[67,0,4] = 50; levelArray[67,1,3] = 50; levelArray[67,1,4] = 50;
		levelArray[67,2,3] = 50; levelArray[67,2,4] = 50; levelArray[67,3,3] = 50; levelArray[67,3,4] = 50;
		levelArray[67,4,3] = 50; levelArray[67,4,4] = 50; levelArray[67,5,3] = 50; levelArray[67,5,4] = 50;
		levelArray[68,0,6] = 50; levelArray[68,1,6] = 50; levelArray[68,2,6] = 50; levelArray[68,3,6] = 50;
		levelArray[68,4,6] = 50; levelArray[68,5,6] = 50; levelArray[68,5,5] = 50; levelArray[68,5,4] = 50;
		levelArray[68,5,3] = 50; levelArray[68,5,2] = 50; levelArray[68,5,1] = 50; levelArray[68,5,0] = 50;
		levelArray[69,1,1] = 50; levelArray[69,2,2] = 50; levelArray[69,1,3] = 50; levelArray[69,0,4] = 50;
		levelArray[69,1,5] = 50; levelArray[69,4,1] = 50; levelArray[69,5,2] = 50; levelArray[69,4,3] = 50;
		levelArray[69,3,4] = 50; levelArray[69,4,5] = 50;
		levelArray[70,2,3] = 50; levelArray[70,2,2] = 50; levelArray[70,3,2] = 50; levelArray[70,4,2] = 50;
		levelArray[70,4,3] = 50; levelArray[70,4,4] = 50; levelArray[70,4,5] = 50; levelArray[70,3,5] = 50;
		levelArray[70,2,5] = 50; levelArray[70,1,5] = 50; levelArray[70,0,5] = 50; levelArray[70,0,4] = 50;
		levelArray[70,0,3] = 50; levelArray[70,0,2] = 50; levelArray[70,0,1] = 50; levelArray[70,0,0] = 50;
		levelArray[70,1,0] = 50; levelArray[70,2,0] = 50; levelArray[70,3,0] = 50; levelArray[70,4,0] = 50;
		levelArray[70,5,0] = 50;
		levelArray[71,1,6] = 50; levelArray[71,0,5] = 50; levelArray[71,1,4] = 50; levelArray[71,0,3] = 50;
		levelArray[71,1,2] = 50; levelArray[71,0,1] = 50; levelArray[71,4,6] = 50; levelArray[71,5,5] = 50;
		levelArray[71,4,4] = 50; levelArray[71,5,3] = 50; levelArray[71,4,2] = 50; levelArray[71,5,1] = 50;
		levelArray[72,0,0] = 50; levelArray[72,5,0] = 50; levelArray[72,0,6] = 50; levelArray[72,5,6] = 50;
		levelArray[72,2,3] = 50;
		levelArray[73,0,3] = 50; levelArray[73,1,3] = 50; levelArray[73,1,4] = 50; levelArray[73,2,3] = 50;
		levelArray[73,3,3] = 50; levelArray[73,4,3] = 50; levelArray[73,5,3] = 50; levelArray[73,5,4] = 50;
		levelArray[74,1,6] = 50; levelArray[74,2,6] = 50; levelArray[74,3,6] = 50; levelArray[74,4,6] = 50;
		levelArray[74,2,5] = 50; levelArray[74,3,5] = 50; levelArray[74,2,4] = 50; levelArray[74,3,4] = 50;
		levelArray[75,0,4] = 50; levelArray[75,1,3] = 50; levelArray[75,2,2] = 50; levelArray[75,3,1] = 50;
		levelArray[75,4,0] = 50; levelArray[75,1,5] = 50; levelArray[75,2,4] = 50; levelArray[75,3,3] = 50;
		levelArray[75,4,2] = 50;
	}
	/// <summary>
	/// Writes single cells with the codes 500, 501, 502 or 503, at most two per level, for levels 4
	/// to 68. It is called last in Start, so its values replace anything the earlier writers put in
	/// the same cell.
	/// </summary>
	void generateUnique() {
		levelArray[4,3,6] = 501;
		levelArray[6,3,5] = 503;
		levelArray[8,1,6] = 500;
		levelArray[9,0,6] = 501;
		levelArray[9,5,6] = 502;
		levelArray[11,5,0] = 500;
		levelArray[12,3,4] = 503;
		levelArray[15,2,5] = 500;
		levelArray[15,3,5] = 501;
		levelArray[18,3,5] = 502;
		levelArray[20,0,6] = 500;
		levelArray[20,5,6] = 501;
		levelArray[24,0,6] = 502;
		levelArray[27,5,3] = 500;
		// Of the cells this method writes, [28,2,6] is the one an earlier helper also sets. Its
		// 400 from generateHogs is replaced here, leaving 501.
		levelArray[28,2,6] = 501;
		levelArray[30,1,6] = 502;
		levelArray[34,0,6] = 503;
		levelArray[38,0,3] = 500;
		levelArray[54,3,6] = 500;
		levelArray[56,3,4] = 502;
		levelArray[58,2,6] = 501;
		// Level 68 repeats level 38's 500 at the same position, with second index 0 and third
		// index 3.
		levelArray[68,0,3] = 500;
	}
}
