/*
 * Holds a text table as a list of SystemText_JpnRow objects and returns a row by a rowIds value or
 * by that value's name. A row's id is its position: each lookup casts the enum value to int and
 * indexes Rows. So AddRowGeneric must be called once per row in enum order. Clear must come before
 * any reload, or the new rows land after the old ones and ids keep resolving to the old rows. The
 * four lookups catch the exceptions raised for unknown names and for positions with no row, log
 * them through Debug.LogError and return null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace Google2u
{
	public class SystemText_Jpn : Google2uComponentBase, IGoogle2uDB
	{
		/// <summary>
		/// Enum order is the row position, so S_S_2 must be the first row added. The ids are those
		/// that the code names as literals and those that the data columns (*TextID) name.
		/// </summary>
		public enum rowIds
		{
			S_S_2, 
			S_S_3, 
			S_S_4, 
			S_S_5, 
			S_S_6, 
			/// <summary>
			/// S_S_8 follows S_S_6 with no S_S_7, so the number in a name is not its position:
			/// S_S_8 has value 5 and must be the sixth row added.
			/// </summary>
			S_S_8, 
			S_S_9, 
			S_S_10, 
			/// <summary>
			/// S_S_11 and S_S_12 are absent too, so S_S_13 has value 8 and S_S_19 ends this group
			/// at 14.
			/// </summary>
			S_S_13, 
			S_S_14, 
			S_S_15, 
			S_S_16, 
			S_S_17, 
			S_S_18, 
			S_S_19, 
			/// <summary>
			/// From here the ids come in pairs, S_IT_I_n then S_ID1_I_n, so S_IT_I_n has value 13 +
			/// 2n and S_ID1_I_n has 14 + 2n; for n = 1 that gives 15 and 16, and for n = 31 it
			/// gives 75 and 76.
			/// </summary>
			S_IT_I_1, 
			S_ID1_I_1, 
			S_IT_I_2, 
			S_ID1_I_2, 
			S_IT_I_3, 
			S_ID1_I_3, 
			S_IT_I_4, 
			S_ID1_I_4, 
			S_IT_I_5, 
			S_ID1_I_5, 
			S_IT_I_6, 
			S_ID1_I_6, 
			S_IT_I_7, 
			S_ID1_I_7, 
			S_IT_I_8, 
			S_ID1_I_8, 
			S_IT_I_9, 
			S_ID1_I_9, 
			S_IT_I_10, 
			S_ID1_I_10, 
			S_IT_I_11, 
			S_ID1_I_11, 
			S_IT_I_12, 
			S_ID1_I_12, 
			S_IT_I_13, 
			S_ID1_I_13, 
			S_IT_I_14, 
			S_ID1_I_14, 
			S_IT_I_15, 
			S_ID1_I_15, 
			S_IT_I_16, 
			S_ID1_I_16, 
			S_IT_I_17, 
			S_ID1_I_17, 
			S_IT_I_18, 
			S_ID1_I_18, 
			S_IT_I_19, 
			S_ID1_I_19, 
			S_IT_I_20, 
			S_ID1_I_20, 
			S_IT_I_21, 
			S_ID1_I_21, 
			S_IT_I_22, 
			S_ID1_I_22, 
			S_IT_I_23, 
			S_ID1_I_23, 
			S_IT_I_24, 
			S_ID1_I_24, 
			S_IT_I_25, 
			S_ID1_I_25, 
			S_IT_I_26, 
			S_ID1_I_26, 
			S_IT_I_27, 
			S_ID1_I_27, 
			S_IT_I_28, 
			S_ID1_I_28, 
			S_IT_I_29, 
			S_ID1_I_29, 
			S_IT_I_30, 
			S_ID1_I_30, 
			S_IT_I_31, 
			S_ID1_I_31, 
			/// <summary>
			/// The same pairing continues with S_IT_M_n at 75 + 2n and S_ID1_M_n at 76 + 2n, so
			/// S_IT_M_1 is 77 and S_ID1_M_63 is 202.
			/// </summary>
			S_IT_M_1, 
			S_ID1_M_1, 
			S_IT_M_2, 
			S_ID1_M_2, 
			S_IT_M_3, 
			S_ID1_M_3, 
			S_IT_M_4, 
			S_ID1_M_4, 
			S_IT_M_5, 
			S_ID1_M_5, 
			S_IT_M_6, 
			S_ID1_M_6, 
			S_IT_M_7, 
			S_ID1_M_7, 
			S_IT_M_8, 
			S_ID1_M_8, 
			S_IT_M_9, 
			S_ID1_M_9, 
			S_IT_M_10, 
			S_ID1_M_10, 
			S_IT_M_11, 
			S_ID1_M_11, 
			S_IT_M_12, 
			S_ID1_M_12, 
			S_IT_M_13, 
			S_ID1_M_13, 
			S_IT_M_14, 
			S_ID1_M_14, 
			S_IT_M_15, 
			S_ID1_M_15, 
			S_IT_M_16, 
			S_ID1_M_16, 
			S_IT_M_17, 
			S_ID1_M_17, 
			S_IT_M_18, 
			S_ID1_M_18, 
			S_IT_M_19, 
			S_ID1_M_19, 
			S_IT_M_20, 
			S_ID1_M_20, 
			S_IT_M_21, 
			S_ID1_M_21, 
			S_IT_M_22, 
			S_ID1_M_22, 
			S_IT_M_23, 
			S_ID1_M_23, 
			S_IT_M_24, 
			S_ID1_M_24, 
			S_IT_M_25, 
			S_ID1_M_25, 
			S_IT_M_26, 
			S_ID1_M_26, 
			S_IT_M_27, 
			S_ID1_M_27, 
			S_IT_M_28, 
			S_ID1_M_28, 
			S_IT_M_29, 
			S_ID1_M_29, 
			S_IT_M_30, 
			S_ID1_M_30, 
			S_IT_M_31, 
			S_ID1_M_31, 
			S_IT_M_32, 
			S_ID1_M_32, 
			S_IT_M_33, 
			S_ID1_M_33, 
			S_IT_M_34, 
			S_ID1_M_34, 
			S_IT_M_35, 
			S_ID1_M_35, 
			S_IT_M_36, 
			S_ID1_M_36, 
			S_IT_M_37, 
			S_ID1_M_37, 
			S_IT_M_38, 
			S_ID1_M_38, 
			S_IT_M_39, 
			S_ID1_M_39, 
			S_IT_M_40, 
			S_ID1_M_40, 
			S_IT_M_41, 
			S_ID1_M_41, 
			S_IT_M_42, 
			S_ID1_M_42, 
			S_IT_M_43, 
			S_ID1_M_43, 
			S_IT_M_44, 
			S_ID1_M_44, 
			S_IT_M_45, 
			S_ID1_M_45, 
			S_IT_M_46, 
			S_ID1_M_46, 
			S_IT_M_47, 
			S_ID1_M_47, 
			S_IT_M_48, 
			S_ID1_M_48, 
			S_IT_M_49, 
			S_ID1_M_49, 
			S_IT_M_50, 
			S_ID1_M_50, 
			S_IT_M_51, 
			S_ID1_M_51, 
			S_IT_M_52, 
			S_ID1_M_52, 
			S_IT_M_53, 
			S_ID1_M_53, 
			S_IT_M_54, 
			S_ID1_M_54, 
			S_IT_M_55, 
			S_ID1_M_55, 
			S_IT_M_56, 
			S_ID1_M_56, 
			S_IT_M_57, 
			S_ID1_M_57, 
			S_IT_M_58, 
			S_ID1_M_58, 
			S_IT_M_59, 
			S_ID1_M_59, 
			S_IT_M_60, 
			S_ID1_M_60, 
			S_IT_M_61, 
			S_ID1_M_61, 
			S_IT_M_62, 
			S_ID1_M_62, 
			S_IT_M_63, 
			S_ID1_M_63, 
			/// <summary>
			/// S_IT_H_n sits at 201 + 2n and S_ID1_H_n at 202 + 2n, running from 203 for S_IT_H_1
			/// to 242 for S_ID1_H_20.
			/// </summary>
			S_IT_H_1, 
			S_ID1_H_1, 
			S_IT_H_2, 
			S_ID1_H_2, 
			S_IT_H_3, 
			S_ID1_H_3, 
			S_IT_H_4, 
			S_ID1_H_4, 
			S_IT_H_5, 
			S_ID1_H_5, 
			S_IT_H_6, 
			S_ID1_H_6, 
			S_IT_H_7, 
			S_ID1_H_7, 
			S_IT_H_8, 
			S_ID1_H_8, 
			S_IT_H_9, 
			S_ID1_H_9, 
			S_IT_H_10, 
			S_ID1_H_10, 
			S_IT_H_11, 
			S_ID1_H_11, 
			S_IT_H_12, 
			S_ID1_H_12, 
			S_IT_H_13, 
			S_ID1_H_13, 
			S_IT_H_14, 
			S_ID1_H_14, 
			S_IT_H_15, 
			S_ID1_H_15, 
			S_IT_H_16, 
			S_ID1_H_16, 
			S_IT_H_17, 
			S_ID1_H_17, 
			S_IT_H_18, 
			S_ID1_H_18, 
			S_IT_H_19, 
			S_ID1_H_19, 
			S_IT_H_20, 
			S_ID1_H_20, 
			/// <summary>
			/// The six S_ID2 ids take values 243 to 248, directly after the last S_ID1_H pair.
			/// </summary>
			S_ID2_Coin, 
			S_ID2_Use, 
			S_ID2_Key, 
			S_ID2_Quest, 
			S_ID2_Note, 
			S_ID2_Tutorial, 
			S_CS_1, 
			S_CS_2, 
			S_CS_3, 
			S_CS_4, 
			/// <summary>
			/// S_S_20 and S_S_21 take 253 and 254, well away from the other S_S ids at 0 to 14.
			/// Inserting or removing a member anywhere in this list changes the value of every
			/// member after it, so each of those ids would then read a different row. A member
			/// added after S_Z_1, with its row appended last, leaves all existing values as they
			/// are.
			/// </summary>
			S_S_20, 
			S_S_21, 
			S_O_1, 
			S_O_2, 
			S_O_3, 
			S_O_4, 
			S_O_5, 
			S_O_6, 
			S_O_7, 
			S_O_8, 
			/// <summary>
			/// S_A_C_n has value 262 + n, from 263 for S_A_C_1 to 286 for S_A_C_24, right after the
			/// eight S_O ids at 255 to 262.
			/// </summary>
			S_A_C_1, 
			S_A_C_2, 
			S_A_C_3, 
			S_A_C_4, 
			S_A_C_5, 
			S_A_C_6, 
			S_A_C_7, 
			S_A_C_8, 
			S_A_C_9, 
			S_A_C_10, 
			S_A_C_11, 
			S_A_C_12, 
			S_A_C_13, 
			S_A_C_14, 
			S_A_C_15, 
			S_A_C_16, 
			S_A_C_17, 
			S_A_C_18, 
			S_A_C_19, 
			S_A_C_20, 
			S_A_C_21, 
			S_A_C_22, 
			S_A_C_23, 
			S_A_C_24, 
			/// <summary>
			/// S_A_D_n has value 286 + n, so S_A_D_1 is 287 and S_A_D_24 is 310.
			/// </summary>
			S_A_D_1, 
			S_A_D_2, 
			S_A_D_3, 
			S_A_D_4, 
			S_A_D_5, 
			S_A_D_6, 
			S_A_D_7, 
			S_A_D_8, 
			S_A_D_9, 
			S_A_D_10, 
			S_A_D_11, 
			S_A_D_12, 
			S_A_D_13, 
			S_A_D_14, 
			S_A_D_15, 
			S_A_D_16, 
			S_A_D_17, 
			S_A_D_18, 
			S_A_D_19, 
			S_A_D_20, 
			S_A_D_21, 
			S_A_D_22, 
			S_A_D_23, 
			S_A_D_24, 
			/// <summary>
			/// The S_SV ids run from 311 to 340 in the listed order, not in sorted order: S_SV_3F
			/// (322) comes before S_SV_3E (323), and there is no S_SV_2C, so S_SV_2D is 319.
			/// </summary>
			S_SV_1A, 
			S_SV_1B, 
			S_SV_1C, 
			S_SV_1D, 
			S_SV_1E, 
			S_SV_1F, 
			S_SV_2A, 
			S_SV_2B, 
			S_SV_2D, 
			S_SV_2E, 
			S_SV_2F, 
			S_SV_3F, 
			S_SV_3E, 
			S_SV_staff, 
			S_SV_twbo, 
			S_SV_art, 
			S_SV_pe, 
			S_SV_con, 
			S_SV_Bpe, 
			S_SV_B3C, 
			S_SV_B4F, 
			S_SV_B1A, 
			S_SV_B2E, 
			S_SV_Cafe, 
			S_SV_Bio1, 
			S_SV_Geo, 
			S_SV_US, 
			S_SV_Bio2, 
			S_SV_Cafe2, 
			S_SV_Bio3, 
			/// <summary>
			/// S_DB_n and S_DB_DES_n alternate, with S_DB_n at 341 + 2n and S_DB_DES_n at 342 + 2n;
			/// n starts at 0 here, and S_DB_DES_11 ends the group at 364.
			/// </summary>
			S_DB_0, 
			S_DB_DES_0, 
			S_DB_1, 
			S_DB_DES_1, 
			S_DB_2, 
			S_DB_DES_2, 
			S_DB_3, 
			S_DB_DES_3, 
			S_DB_4, 
			S_DB_DES_4, 
			S_DB_5, 
			S_DB_DES_5, 
			S_DB_6, 
			S_DB_DES_6, 
			S_DB_7, 
			S_DB_DES_7, 
			S_DB_8, 
			S_DB_DES_8, 
			S_DB_9, 
			S_DB_DES_9, 
			S_DB_10, 
			S_DB_DES_10, 
			S_DB_11, 
			S_DB_DES_11, 
			/// <summary>
			/// S_GO_1 is 365, and each S_D_n below it has value 365 + n, from 366 to 376.
			/// </summary>
			S_GO_1, 
			S_D_1, 
			S_D_2, 
			S_D_3, 
			S_D_4, 
			S_D_5, 
			S_D_6, 
			S_D_7, 
			S_D_8, 
			S_D_9, 
			S_D_10, 
			S_D_11, 
			/// <summary>
			/// S_H_TTn has value 376 + n, from 377 to 396.
			/// </summary>
			S_H_TT1, 
			S_H_TT2, 
			S_H_TT3, 
			S_H_TT4, 
			S_H_TT5, 
			S_H_TT6, 
			S_H_TT7, 
			S_H_TT8, 
			S_H_TT9, 
			S_H_TT10, 
			S_H_TT11, 
			S_H_TT12, 
			S_H_TT13, 
			S_H_TT14, 
			S_H_TT15, 
			S_H_TT16, 
			S_H_TT17, 
			S_H_TT18, 
			S_H_TT19, 
			S_H_TT20, 
			/// <summary>
			/// S_H_TXn has value 396 + n, from 397 to 416.
			/// </summary>
			S_H_TX1, 
			S_H_TX2, 
			S_H_TX3, 
			S_H_TX4, 
			S_H_TX5, 
			S_H_TX6, 
			S_H_TX7, 
			S_H_TX8, 
			S_H_TX9, 
			S_H_TX10, 
			S_H_TX11, 
			S_H_TX12, 
			S_H_TX13, 
			S_H_TX14, 
			S_H_TX15, 
			S_H_TX16, 
			S_H_TX17, 
			S_H_TX18, 
			S_H_TX19, 
			S_H_TX20, 
			/// <summary>
			/// S_H_Vn has value 416 + n, from 417 to 436.
			/// </summary>
			S_H_V1, 
			S_H_V2, 
			S_H_V3, 
			S_H_V4, 
			S_H_V5, 
			S_H_V6, 
			S_H_V7, 
			S_H_V8, 
			S_H_V9, 
			S_H_V10, 
			S_H_V11, 
			S_H_V12, 
			S_H_V13, 
			S_H_V14, 
			S_H_V15, 
			S_H_V16, 
			S_H_V17, 
			S_H_V18, 
			S_H_V19, 
			S_H_V20, 
			/// <summary>
			/// S_Z_1 is the last member at 437, so the enum has 438 values, and Rows needs at least
			/// 438 rows for every id to resolve; an id at or past Rows.Count logs and yields null.
			/// </summary>
			S_Z_1, 
		}

		/// <summary>
		/// rowNames[i] holds the name of enum value i, as the trailing index comments record, so
		/// rowNames[(int)rowIds.S_ID2_Coin] is "S_ID2_Coin" at 243; the array and the enum have to
		/// change together to stay aligned.
		/// </summary>
		public string[] rowNames = new string[]
		{
			"S_S_2", // 0
			"S_S_3", // 1
			"S_S_4", // 2
			"S_S_5", // 3
			"S_S_6", // 4
			"S_S_8", // 5
			"S_S_9", // 6
			"S_S_10", // 7
			"S_S_13", // 8
			"S_S_14", // 9
			"S_S_15", // 10
			"S_S_16", // 11
			"S_S_17", // 12
			"S_S_18", // 13
			"S_S_19", // 14
			"S_IT_I_1", // 15
			"S_ID1_I_1", // 16
			"S_IT_I_2", // 17
			"S_ID1_I_2", // 18
			"S_IT_I_3", // 19
			"S_ID1_I_3", // 20
			"S_IT_I_4", // 21
			"S_ID1_I_4", // 22
			"S_IT_I_5", // 23
			"S_ID1_I_5", // 24
			"S_IT_I_6", // 25
			"S_ID1_I_6", // 26
			"S_IT_I_7", // 27
			"S_ID1_I_7", // 28
			"S_IT_I_8", // 29
			"S_ID1_I_8", // 30
			"S_IT_I_9", // 31
			"S_ID1_I_9", // 32
			"S_IT_I_10", // 33
			"S_ID1_I_10", // 34
			"S_IT_I_11", // 35
			"S_ID1_I_11", // 36
			"S_IT_I_12", // 37
			"S_ID1_I_12", // 38
			"S_IT_I_13", // 39
			"S_ID1_I_13", // 40
			"S_IT_I_14", // 41
			"S_ID1_I_14", // 42
			"S_IT_I_15", // 43
			"S_ID1_I_15", // 44
			"S_IT_I_16", // 45
			"S_ID1_I_16", // 46
			"S_IT_I_17", // 47
			"S_ID1_I_17", // 48
			"S_IT_I_18", // 49
			"S_ID1_I_18", // 50
			"S_IT_I_19", // 51
			"S_ID1_I_19", // 52
			"S_IT_I_20", // 53
			"S_ID1_I_20", // 54
			"S_IT_I_21", // 55
			"S_ID1_I_21", // 56
			"S_IT_I_22", // 57
			"S_ID1_I_22", // 58
			"S_IT_I_23", // 59
			"S_ID1_I_23", // 60
			"S_IT_I_24", // 61
			"S_ID1_I_24", // 62
			"S_IT_I_25", // 63
			"S_ID1_I_25", // 64
			"S_IT_I_26", // 65
			"S_ID1_I_26", // 66
			"S_IT_I_27", // 67
			"S_ID1_I_27", // 68
			"S_IT_I_28", // 69
			"S_ID1_I_28", // 70
			"S_IT_I_29", // 71
			"S_ID1_I_29", // 72
			"S_IT_I_30", // 73
			"S_ID1_I_30", // 74
			"S_IT_I_31", // 75
			"S_ID1_I_31", // 76
			"S_IT_M_1", // 77
			"S_ID1_M_1", // 78
			"S_IT_M_2", // 79
			"S_ID1_M_2", // 80
			"S_IT_M_3", // 81
			"S_ID1_M_3", // 82
			"S_IT_M_4", // 83
			"S_ID1_M_4", // 84
			"S_IT_M_5", // 85
			"S_ID1_M_5", // 86
			"S_IT_M_6", // 87
			"S_ID1_M_6", // 88
			"S_IT_M_7", // 89
			"S_ID1_M_7", // 90
			"S_IT_M_8", // 91
			"S_ID1_M_8", // 92
			"S_IT_M_9", // 93
			"S_ID1_M_9", // 94
			"S_IT_M_10", // 95
			"S_ID1_M_10", // 96
			"S_IT_M_11", // 97
			"S_ID1_M_11", // 98
			"S_IT_M_12", // 99
			"S_ID1_M_12", // 100
			"S_IT_M_13", // 101
			"S_ID1_M_13", // 102
			"S_IT_M_14", // 103
			"S_ID1_M_14", // 104
			"S_IT_M_15", // 105
			"S_ID1_M_15", // 106
			"S_IT_M_16", // 107
			"S_ID1_M_16", // 108
			"S_IT_M_17", // 109
			"S_ID1_M_17", // 110
			"S_IT_M_18", // 111
			"S_ID1_M_18", // 112
			"S_IT_M_19", // 113
			"S_ID1_M_19", // 114
			"S_IT_M_20", // 115
			"S_ID1_M_20", // 116
			"S_IT_M_21", // 117
			"S_ID1_M_21", // 118
			"S_IT_M_22", // 119
			"S_ID1_M_22", // 120
			"S_IT_M_23", // 121
			"S_ID1_M_23", // 122
			"S_IT_M_24", // 123
			"S_ID1_M_24", // 124
			"S_IT_M_25", // 125
			"S_ID1_M_25", // 126
			"S_IT_M_26", // 127
			"S_ID1_M_26", // 128
			"S_IT_M_27", // 129
			"S_ID1_M_27", // 130
			"S_IT_M_28", // 131
			"S_ID1_M_28", // 132
			"S_IT_M_29", // 133
			"S_ID1_M_29", // 134
			"S_IT_M_30", // 135
			"S_ID1_M_30", // 136
			"S_IT_M_31", // 137
			"S_ID1_M_31", // 138
			"S_IT_M_32", // 139
			"S_ID1_M_32", // 140
			"S_IT_M_33", // 141
			"S_ID1_M_33", // 142
			"S_IT_M_34", // 143
			"S_ID1_M_34", // 144
			"S_IT_M_35", // 145
			"S_ID1_M_35", // 146
			"S_IT_M_36", // 147
			"S_ID1_M_36", // 148
			"S_IT_M_37", // 149
			"S_ID1_M_37", // 150
			"S_IT_M_38", // 151
			"S_ID1_M_38", // 152
			"S_IT_M_39", // 153
			"S_ID1_M_39", // 154
			"S_IT_M_40", // 155
			"S_ID1_M_40", // 156
			"S_IT_M_41", // 157
			"S_ID1_M_41", // 158
			"S_IT_M_42", // 159
			"S_ID1_M_42", // 160
			"S_IT_M_43", // 161
			"S_ID1_M_43", // 162
			"S_IT_M_44", // 163
			"S_ID1_M_44", // 164
			"S_IT_M_45", // 165
			"S_ID1_M_45", // 166
			"S_IT_M_46", // 167
			"S_ID1_M_46", // 168
			"S_IT_M_47", // 169
			"S_ID1_M_47", // 170
			"S_IT_M_48", // 171
			"S_ID1_M_48", // 172
			"S_IT_M_49", // 173
			"S_ID1_M_49", // 174
			"S_IT_M_50", // 175
			"S_ID1_M_50", // 176
			"S_IT_M_51", // 177
			"S_ID1_M_51", // 178
			"S_IT_M_52", // 179
			"S_ID1_M_52", // 180
			"S_IT_M_53", // 181
			"S_ID1_M_53", // 182
			"S_IT_M_54", // 183
			"S_ID1_M_54", // 184
			"S_IT_M_55", // 185
			"S_ID1_M_55", // 186
			"S_IT_M_56", // 187
			"S_ID1_M_56", // 188
			"S_IT_M_57", // 189
			"S_ID1_M_57", // 190
			"S_IT_M_58", // 191
			"S_ID1_M_58", // 192
			"S_IT_M_59", // 193
			"S_ID1_M_59", // 194
			"S_IT_M_60", // 195
			"S_ID1_M_60", // 196
			"S_IT_M_61", // 197
			"S_ID1_M_61", // 198
			"S_IT_M_62", // 199
			"S_ID1_M_62", // 200
			"S_IT_M_63", // 201
			"S_ID1_M_63", // 202
			"S_IT_H_1", // 203
			"S_ID1_H_1", // 204
			"S_IT_H_2", // 205
			"S_ID1_H_2", // 206
			"S_IT_H_3", // 207
			"S_ID1_H_3", // 208
			"S_IT_H_4", // 209
			"S_ID1_H_4", // 210
			"S_IT_H_5", // 211
			"S_ID1_H_5", // 212
			"S_IT_H_6", // 213
			"S_ID1_H_6", // 214
			"S_IT_H_7", // 215
			"S_ID1_H_7", // 216
			"S_IT_H_8", // 217
			"S_ID1_H_8", // 218
			"S_IT_H_9", // 219
			"S_ID1_H_9", // 220
			"S_IT_H_10", // 221
			"S_ID1_H_10", // 222
			"S_IT_H_11", // 223
			"S_ID1_H_11", // 224
			"S_IT_H_12", // 225
			"S_ID1_H_12", // 226
			"S_IT_H_13", // 227
			"S_ID1_H_13", // 228
			"S_IT_H_14", // 229
			"S_ID1_H_14", // 230
			"S_IT_H_15", // 231
			"S_ID1_H_15", // 232
			"S_IT_H_16", // 233
			"S_ID1_H_16", // 234
			"S_IT_H_17", // 235
			"S_ID1_H_17", // 236
			"S_IT_H_18", // 237
			"S_ID1_H_18", // 238
			"S_IT_H_19", // 239
			"S_ID1_H_19", // 240
			"S_IT_H_20", // 241
			"S_ID1_H_20", // 242
			"S_ID2_Coin", // 243
			"S_ID2_Use", // 244
			"S_ID2_Key", // 245
			"S_ID2_Quest", // 246
			"S_ID2_Note", // 247
			"S_ID2_Tutorial", // 248
			"S_CS_1", // 249
			"S_CS_2", // 250
			"S_CS_3", // 251
			"S_CS_4", // 252
			"S_S_20", // 253
			"S_S_21", // 254
			"S_O_1", // 255
			"S_O_2", // 256
			"S_O_3", // 257
			"S_O_4", // 258
			"S_O_5", // 259
			"S_O_6", // 260
			"S_O_7", // 261
			"S_O_8", // 262
			"S_A_C_1", // 263
			"S_A_C_2", // 264
			"S_A_C_3", // 265
			"S_A_C_4", // 266
			"S_A_C_5", // 267
			"S_A_C_6", // 268
			"S_A_C_7", // 269
			"S_A_C_8", // 270
			"S_A_C_9", // 271
			"S_A_C_10", // 272
			"S_A_C_11", // 273
			"S_A_C_12", // 274
			"S_A_C_13", // 275
			"S_A_C_14", // 276
			"S_A_C_15", // 277
			"S_A_C_16", // 278
			"S_A_C_17", // 279
			"S_A_C_18", // 280
			"S_A_C_19", // 281
			"S_A_C_20", // 282
			"S_A_C_21", // 283
			"S_A_C_22", // 284
			"S_A_C_23", // 285
			"S_A_C_24", // 286
			"S_A_D_1", // 287
			"S_A_D_2", // 288
			"S_A_D_3", // 289
			"S_A_D_4", // 290
			"S_A_D_5", // 291
			"S_A_D_6", // 292
			"S_A_D_7", // 293
			"S_A_D_8", // 294
			"S_A_D_9", // 295
			"S_A_D_10", // 296
			"S_A_D_11", // 297
			"S_A_D_12", // 298
			"S_A_D_13", // 299
			"S_A_D_14", // 300
			"S_A_D_15", // 301
			"S_A_D_16", // 302
			"S_A_D_17", // 303
			"S_A_D_18", // 304
			"S_A_D_19", // 305
			"S_A_D_20", // 306
			"S_A_D_21", // 307
			"S_A_D_22", // 308
			"S_A_D_23", // 309
			"S_A_D_24", // 310
			"S_SV_1A", // 311
			"S_SV_1B", // 312
			"S_SV_1C", // 313
			"S_SV_1D", // 314
			"S_SV_1E", // 315
			"S_SV_1F", // 316
			"S_SV_2A", // 317
			"S_SV_2B", // 318
			"S_SV_2D", // 319
			"S_SV_2E", // 320
			"S_SV_2F", // 321
			"S_SV_3F", // 322
			"S_SV_3E", // 323
			"S_SV_staff", // 324
			"S_SV_twbo", // 325
			"S_SV_art", // 326
			"S_SV_pe", // 327
			"S_SV_con", // 328
			"S_SV_Bpe", // 329
			"S_SV_B3C", // 330
			"S_SV_B4F", // 331
			"S_SV_B1A", // 332
			"S_SV_B2E", // 333
			"S_SV_Cafe", // 334
			"S_SV_Bio1", // 335
			"S_SV_Geo", // 336
			"S_SV_US", // 337
			"S_SV_Bio2", // 338
			"S_SV_Cafe2", // 339
			"S_SV_Bio3", // 340
			"S_DB_0", // 341
			"S_DB_DES_0", // 342
			"S_DB_1", // 343
			"S_DB_DES_1", // 344
			"S_DB_2", // 345
			"S_DB_DES_2", // 346
			"S_DB_3", // 347
			"S_DB_DES_3", // 348
			"S_DB_4", // 349
			"S_DB_DES_4", // 350
			"S_DB_5", // 351
			"S_DB_DES_5", // 352
			"S_DB_6", // 353
			"S_DB_DES_6", // 354
			"S_DB_7", // 355
			"S_DB_DES_7", // 356
			"S_DB_8", // 357
			"S_DB_DES_8", // 358
			"S_DB_9", // 359
			"S_DB_DES_9", // 360
			"S_DB_10", // 361
			"S_DB_DES_10", // 362
			"S_DB_11", // 363
			"S_DB_DES_11", // 364
			"S_GO_1", // 365
			"S_D_1", // 366
			"S_D_2", // 367
			"S_D_3", // 368
			"S_D_4", // 369
			"S_D_5", // 370
			"S_D_6", // 371
			"S_D_7", // 372
			"S_D_8", // 373
			"S_D_9", // 374
			"S_D_10", // 375
			"S_D_11", // 376
			"S_H_TT1", // 377
			"S_H_TT2", // 378
			"S_H_TT3", // 379
			"S_H_TT4", // 380
			"S_H_TT5", // 381
			"S_H_TT6", // 382
			"S_H_TT7", // 383
			"S_H_TT8", // 384
			"S_H_TT9", // 385
			"S_H_TT10", // 386
			"S_H_TT11", // 387
			"S_H_TT12", // 388
			"S_H_TT13", // 389
			"S_H_TT14", // 390
			"S_H_TT15", // 391
			"S_H_TT16", // 392
			"S_H_TT17", // 393
			"S_H_TT18", // 394
			"S_H_TT19", // 395
			"S_H_TT20", // 396
			"S_H_TX1", // 397
			"S_H_TX2", // 398
			"S_H_TX3", // 399
			"S_H_TX4", // 400
			"S_H_TX5", // 401
			"S_H_TX6", // 402
			"S_H_TX7", // 403
			"S_H_TX8", // 404
			"S_H_TX9", // 405
			"S_H_TX10", // 406
			"S_H_TX11", // 407
			"S_H_TX12", // 408
			"S_H_TX13", // 409
			"S_H_TX14", // 410
			"S_H_TX15", // 411
			"S_H_TX16", // 412
			"S_H_TX17", // 413
			"S_H_TX18", // 414
			"S_H_TX19", // 415
			"S_H_TX20", // 416
			"S_H_V1", // 417
			"S_H_V2", // 418
			"S_H_V3", // 419
			"S_H_V4", // 420
			"S_H_V5", // 421
			"S_H_V6", // 422
			"S_H_V7", // 423
			"S_H_V8", // 424
			"S_H_V9", // 425
			"S_H_V10", // 426
			"S_H_V11", // 427
			"S_H_V12", // 428
			"S_H_V13", // 429
			"S_H_V14", // 430
			"S_H_V15", // 431
			"S_H_V16", // 432
			"S_H_V17", // 433
			"S_H_V18", // 434
			"S_H_V19", // 435
			"S_H_V20", // 436
			"S_Z_1", // 437
		};

		/// <summary>
		/// Holds one entry per loaded row, in the order AddRowGeneric received them; the list index
		/// is the only link between a row and its id, since the rows keep no id of their own.
		/// </summary>
		public List<SystemText_JpnRow> Rows = new List<SystemText_JpnRow>();

		#region Access

		/// <summary>
		/// Parses the name with Enum.Parse, which matches case-sensitively and also accepts a
		/// numeric string, so "243" reaches the same row as "S_ID2_Coin".
		/// </summary>
		public IGoogle2uRow GetGenRow( string in_RowString )
		{
			IGoogle2uRow data = null;
			try
			{
				// An unknown name logs and returns null. So does a known name with no row loaded
				// yet: the List indexer's ArgumentOutOfRangeException is an ArgumentException too.
				data = this.Rows[ (int)Enum.Parse( typeof(rowIds), in_RowString ) ];
			}
			catch ( System.ArgumentException )
			{
				// A null name raises ArgumentNullException, which is also an ArgumentException, so
				// it lands here as well; every case caught here logs this same message, including
				// a valid name when Rows is too short.
				Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." );
			}
			return data;
		}

		/// <summary>
		/// Returns the same list element as GetRow(rowIds), but typed as IGoogle2uRow for callers
		/// that only know the row interface.
		/// </summary>
		public IGoogle2uRow GetGenRow( rowIds in_RowID )
		{
			IGoogle2uRow data = null;
			try
			{
				// Out-of-range positions throw ArgumentOutOfRangeException, which this catch logs;
				// the result stays null.
				data = this.Rows[ (int)in_RowID ];
			}
			catch ( System.ArgumentOutOfRangeException exp )
			{
				// The log text joins the enum value's name, or its number when the value is not a
				// defined member, with the list's exception message.
				Debug.LogError( in_RowID + " not found: " + exp.Message );
			}
			return data;
		}

		/// <summary>
		/// Typed lookup by id: (int)in_RowID is the list index, so rowIds.S_A_D_1 reads Rows[287].
		/// </summary>
		public SystemText_JpnRow GetRow( rowIds in_RowID )
		{
			SystemText_JpnRow data = null;
			try
			{
				// A cast value outside the enum, such as (rowIds)500, still indexes Rows directly;
				// it fails, and is caught below, only when it is negative or not below Rows.Count.
				data = this.Rows[ (int)in_RowID ];
			}
			catch ( System.ArgumentOutOfRangeException exp )
			{
				Debug.LogError( in_RowID + " not found: " + exp.Message );
			}
			return data;
		}

		/// <summary>
		/// Typed lookup by name with the same parsing as GetGenRow(string); its ArgumentException
		/// catch also takes null names and names whose position has no row yet, and logs the same
		/// message for all of them.
		/// </summary>
		public SystemText_JpnRow GetRow( string in_RowString )
		{
			SystemText_JpnRow data = null;
			try
			{
				// Enum.Parse also accepts a comma-separated list of names and ORs their values, so
				// "S_S_3, S_S_4" gives 1 | 2 = 3, the position of S_S_5.
				data = this.Rows[ (int)Enum.Parse( typeof(rowIds), in_RowString ) ];
			}
			catch ( System.ArgumentException )
			{
				Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." );
			}
			return data;
		}
		#endregion

		/// <summary>
		/// Column 0 is the row id, which the row ignores; column 1 is the text.
		/// </summary>
		public override void AddRowGeneric( List<string> input )
		{
			// input[0] is passed but not stored, and input[1] becomes the text. A list with fewer
			// than two items throws ArgumentOutOfRangeException here and adds no row, while items
			// past index 1 are ignored. Each call appends, so the n-th call since the last Clear
			// defines the row for enum value n - 1.
			Rows.Add( new SystemText_JpnRow( input[ 0 ], input[ 1 ] ) );
		}

		/// <summary>
		/// Empties Rows. Every lookup then logs and returns null until rows are added again, and
		/// the first row added after this becomes value 0, S_S_2.
		/// </summary>
		public override void Clear()
		{
			this.Rows.Clear();
		}
	}
}
