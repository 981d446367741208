/*
 * Holds one table of three-string rows as a Unity component and looks up a row by id.
 * AddRowGeneric appends rows in the order they are loaded, and Clear removes them all. A lookup
 * converts an id into a position in Rows, either by using the rowIds value as it is or by first
 * parsing a string into that enum. Ids and rows are linked only by position, so the load order
 * must match the declaration order of rowIds. When a lookup fails, the code logs an error to the
 * Unity console and returns null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Google2u
{
   using DB = QuestText_Thi;
   using Row = QuestText_ThiRow;

   /// <summary>
   /// Table component for these rows. It implements IGoogle2uDB and overrides the row hooks of
   /// Google2uComponentBase. Every loaded row stays in the public Rows list for the lifetime of the
   /// component.
   /// </summary>
   public class QuestText_Thi : Google2uComponentBase, IGoogle2uDB
   {
       /// <summary>
       /// Members take the values 0, 1, 2 and so on in the order they are written, and each value
       /// is the index of its row in Rows. For example, Q_S_1_9 is 9 and Q_S_2_1 is 10. Adding,
       /// removing or moving a member changes every index after it, so the row load order and
       /// rowNames must change with it.
       /// </summary>
       public enum rowIds {
          Q_S_0_0,
          Q_S_1_1, Q_S_1_2, Q_S_1_3, Q_S_1_4, Q_S_1_5, Q_S_1_6, Q_S_1_7, Q_S_1_8, Q_S_1_9,
          Q_S_2_1, Q_S_2_2, Q_S_2_3, Q_S_2_4, Q_S_2_5, Q_S_2_6, Q_S_2_7, Q_S_2_8, Q_S_2_9, Q_S_2_10, Q_S_2_11, Q_S_2_12, Q_S_2_13, Q_S_2_14,
          Q_S_3_1, Q_S_3_2, Q_S_3_3, Q_S_3_4, Q_S_3_5, Q_S_3_6, Q_S_3_7, Q_S_3_8, Q_S_3_9, Q_S_3_10, Q_S_3_11, Q_S_3_12, Q_S_3_13, Q_S_3_14,
          Q_S_4_1, Q_S_4_2, Q_S_4_3, Q_S_4_4, Q_S_4_5, Q_S_4_6,
          Q_S_5_1, Q_S_5_2, Q_S_5_3,
          Q_S_6_1, Q_S_6_2, Q_S_6_3, Q_S_6_4,
          Q_S_7_1, Q_S_7_2, Q_S_7_3, Q_S_7_4, Q_S_7_5, Q_S_7_6, Q_S_7_7, Q_S_7_8, Q_S_7_9, Q_S_7_10, Q_S_7_11, Q_S_7_12, Q_S_7_13, Q_S_7_14, Q_S_7_15, Q_S_7_16, Q_S_7_17,
          Q_S_8_1,
          Q_S_9_1, Q_S_9_2, Q_S_9_3, Q_S_9_4, Q_S_9_5, Q_S_9_6, Q_S_9_7, Q_S_9_8, Q_S_9_9, Q_S_9_10, Q_S_9_11, Q_S_9_12, Q_S_9_13, Q_S_9_14, Q_S_9_15, Q_S_9_16, Q_S_9_17, Q_S_9_18, Q_S_9_19, Q_S_9_20, Q_S_9_21, Q_S_9_22, Q_S_9_23, Q_S_9_24, Q_S_9_25, Q_S_9_26, Q_S_9_27, Q_S_9_28,
          Q_S_10_1, Q_S_10_2, Q_S_10_3, Q_S_10_4, Q_S_10_5, Q_S_10_6, Q_S_10_7, Q_S_10_8, Q_S_10_9, Q_S_10_10, Q_S_10_11, Q_S_10_12, Q_S_10_13, Q_S_10_14,
          Q_S_11_1, Q_S_11_2, Q_S_11_3, Q_S_11_4, Q_S_11_5, Q_S_11_6, Q_S_11_7, Q_S_11_8, Q_S_11_9, Q_S_11_10, Q_S_11_11, Q_S_11_12,
          Q_S_12_1, Q_S_12_2,
          /// <summary>
          /// Q_S_12_2 (index 124) is followed directly by Q_S_14_1 (index 125), since no Q_S_13
          /// members are declared. Numbers skipped in the names never skip an index.
          /// </summary>
          Q_S_14_1, Q_S_14_2, Q_S_14_3, Q_S_14_4,
          /// <summary>
          /// Q_S_15_1 is 129, four past Q_S_14_1. This shows that each group's size alone moves the
          /// start of the next group.
          /// </summary>
          Q_S_15_1, Q_S_15_2, Q_S_15_3, Q_S_15_4, Q_S_15_5,
          Q_S_16_1,
          Q_S_17_1, Q_S_17_2, Q_S_17_3, Q_S_17_4, Q_S_17_5, Q_S_17_6, Q_S_17_7, Q_S_17_8, Q_S_17_9, Q_S_17_10, Q_S_17_11, Q_S_17_12, Q_S_17_13, Q_S_17_14, Q_S_17_15, Q_S_17_16, Q_S_17_17, Q_S_17_18, Q_S_17_19, Q_S_17_20, Q_S_17_21, Q_S_17_22, Q_S_17_23,
          Q_S_18_1, Q_S_18_2,
          Q_S_20_1,
          Q_S_21_1, Q_S_21_2, Q_S_21_3, Q_S_21_4, Q_S_21_5, Q_S_21_6, Q_S_21_7, Q_S_21_8, Q_S_21_9, Q_S_21_10, Q_S_21_11, Q_S_21_12, Q_S_21_13, Q_S_21_14,
          Q_S_22_1, Q_S_22_2, Q_S_22_3, Q_S_22_4, Q_S_22_5, Q_S_22_6, Q_S_22_7,
          Q_S_23_1,
          Q_S_24_1,
          Q_S_25_1, Q_S_25_2, Q_S_25_3,
          Q_S_26_1, Q_S_26_2, Q_S_26_3, Q_S_26_4, Q_S_26_5, Q_S_26_6, Q_S_26_7, Q_S_26_8, Q_S_26_9, Q_S_26_10, Q_S_26_11, Q_S_26_12, Q_S_26_13, Q_S_26_14, Q_S_26_15,
          Q_S_27_1, Q_S_27_2, Q_S_27_3,
          Q_S_28_1, Q_S_28_2, Q_S_28_3, Q_S_28_4, Q_S_28_5,
          Q_S_29_1, Q_S_29_2, Q_S_29_3, Q_S_29_4, Q_S_29_5, Q_S_29_6, Q_S_29_7, Q_S_29_8, Q_S_29_9, Q_S_29_10, Q_S_29_11, Q_S_29_12, Q_S_29_13, Q_S_29_14, Q_S_29_15, Q_S_29_16, Q_S_29_17, Q_S_29_18, Q_S_29_19, Q_S_29_20, Q_S_29_21, Q_S_29_22, Q_S_29_23, Q_S_29_24, Q_S_29_25, Q_S_29_26, Q_S_29_27, Q_S_29_28, Q_S_29_29,
          Q_S_30_1, Q_S_30_2, Q_S_30_3, Q_S_30_4,
          Q_S_31_1, Q_S_31_2, Q_S_31_3, Q_S_31_4,
          Q_S_32_1, Q_S_32_2, Q_S_32_3, Q_S_32_4,
          Q_S_33_1, Q_S_33_2, Q_S_33_3, Q_S_33_4, Q_S_33_5, Q_S_33_6, Q_S_33_7, Q_S_33_8, Q_S_33_9, Q_S_33_10, Q_S_33_11, Q_S_33_12, Q_S_33_13, Q_S_33_14, Q_S_33_15, Q_S_33_16, Q_S_33_17, Q_S_33_18, Q_S_33_19, Q_S_33_20, Q_S_33_21, Q_S_33_22,
          Q_S_34_1, Q_S_34_2, Q_S_34_3, Q_S_34_4, Q_S_34_5, Q_S_34_6,
          Q_S_35_1, Q_S_35_2, Q_S_35_3, Q_S_35_4,
          Q_S_36_1, Q_S_36_2,
          Q_S_37_1, Q_S_37_2, Q_S_37_3, Q_S_37_4, Q_S_37_5, Q_S_37_6, Q_S_37_7, Q_S_37_8, Q_S_37_9, Q_S_37_10, Q_S_37_11, Q_S_37_12, Q_S_37_13, Q_S_37_14, Q_S_37_15, Q_S_37_16, Q_S_37_17, Q_S_37_18, Q_S_37_19, Q_S_37_20,
          Q_S_38_1, Q_S_38_2, Q_S_38_3, Q_S_38_4, Q_S_38_5, Q_S_38_6, Q_S_38_7, Q_S_38_8, Q_S_38_9, Q_S_38_10, Q_S_38_11, Q_S_38_12, Q_S_38_13, Q_S_38_14, Q_S_38_15, Q_S_38_16, Q_S_38_17, Q_S_38_18, Q_S_38_19, Q_S_38_20, Q_S_38_21, Q_S_38_22, Q_S_38_23, Q_S_38_24, Q_S_38_25, Q_S_38_26, Q_S_38_27, Q_S_38_28, Q_S_38_29, Q_S_38_30, Q_S_38_31, Q_S_38_32, Q_S_38_33, Q_S_38_34, Q_S_38_35, Q_S_38_36,
          /// <summary>
          /// This group begins at Q_S_39_32, not at _1. Its first index is still one more than that
          /// of Q_S_38_36.
          /// </summary>
          Q_S_39_32, Q_S_39_33, Q_S_39_34, Q_S_39_35, Q_S_39_36, Q_S_39_37, Q_S_39_38, Q_S_39_39, Q_S_39_40, Q_S_39_41, Q_S_39_42,
          Q_S_41_1, Q_S_41_2, Q_S_41_3, Q_S_41_4, Q_S_41_5, Q_S_41_6, Q_S_41_7, Q_S_41_8, Q_S_41_9, Q_S_41_10, Q_S_41_11, Q_S_41_12, Q_S_41_13, Q_S_41_14, Q_S_41_15, Q_S_41_16, Q_S_41_17, Q_S_41_18, Q_S_41_19, Q_S_41_20, Q_S_41_21, Q_S_41_22, Q_S_41_23, Q_S_41_24,
          Q_S_42_1, Q_S_42_2,
          Q_S_43_1, Q_S_43_2, Q_S_43_3,
          Q_S_44_1, Q_S_44_2, Q_S_44_3, Q_S_44_4, Q_S_44_5, Q_S_44_6, Q_S_44_7, Q_S_44_8, Q_S_44_9, Q_S_44_10, Q_S_44_11, Q_S_44_12, Q_S_44_13, Q_S_44_14, Q_S_44_15, Q_S_44_16, Q_S_44_17, Q_S_44_18, Q_S_44_19, Q_S_44_20, Q_S_44_21, Q_S_44_22, Q_S_44_23, Q_S_44_24, Q_S_44_25,
          Q_S_45_1, Q_S_45_2, Q_S_45_3, Q_S_45_4,
          Q_S_46_1, Q_S_46_2, Q_S_46_3, Q_S_46_4, Q_S_46_5, Q_S_46_6, Q_S_46_7, Q_S_46_8, Q_S_46_9, Q_S_46_10, Q_S_46_11, Q_S_46_12, Q_S_46_13, Q_S_46_14, Q_S_46_15, Q_S_46_16, Q_S_46_17, Q_S_46_18,
          Q_S_47_1, Q_S_47_2,
          Q_S_48_1, Q_S_48_2, Q_S_48_3, Q_S_48_4, Q_S_48_5, Q_S_48_6, Q_S_48_7, Q_S_48_8, Q_S_48_9, Q_S_48_10, Q_S_48_11, Q_S_48_12, Q_S_48_13, Q_S_48_14, Q_S_48_15, Q_S_48_16, Q_S_48_17, Q_S_48_18,
          Q_S_49_1,
          Q_S_50_1,
          Q_S_51_1, Q_S_51_2, Q_S_51_3, Q_S_51_4, Q_S_51_5, Q_S_51_6,
          Q_S_52_1, Q_S_52_2, Q_S_52_3, Q_S_52_4, Q_S_52_5, Q_S_52_6, Q_S_52_7, Q_S_52_8, Q_S_52_9, Q_S_52_10, Q_S_52_11, Q_S_52_12, Q_S_52_13, Q_S_52_14, Q_S_52_15, Q_S_52_16, Q_S_52_17,
          Q_S_53_1, Q_S_53_2, Q_S_53_3, Q_S_53_4, Q_S_53_5, Q_S_53_6, Q_S_53_7, Q_S_53_8, Q_S_53_9, Q_S_53_10, Q_S_53_11, Q_S_53_12, Q_S_53_13, Q_S_53_14,
          Q_S_54_1,
          Q_S_55_1, Q_S_55_2, Q_S_55_3, Q_S_55_4, Q_S_55_5, Q_S_55_6, Q_S_55_7, Q_S_55_8, Q_S_55_9,
          Q_S_56_1, Q_S_56_2, Q_S_56_3, Q_S_56_4, Q_S_56_5,
          Q_S_57_1, Q_S_57_2,
          Q_S_58_1, Q_S_58_2, Q_S_58_3, Q_S_58_4, Q_S_58_5,
          Q_S_59_1, Q_S_59_2, Q_S_59_3,
          Q_S_60_1, Q_S_60_2, Q_S_60_3, Q_S_60_4,
          Q_S_61_1, Q_S_61_2, Q_S_61_3, Q_S_61_4, Q_S_61_5, Q_S_61_6,
          Q_S_62_1,
          Q_S_63_1, Q_S_63_2, Q_S_63_3, Q_S_63_4,
          Q_S_64_1, Q_S_64_2, Q_S_64_3, Q_S_64_4, Q_S_64_5,
          Q_S_65_1, Q_S_65_2, Q_S_65_3, Q_S_65_4, Q_S_65_5, Q_S_65_6, Q_S_65_7, Q_S_65_8, Q_S_65_9,
          Q_S_66_1,
          Q_S_67_1, Q_S_67_2, Q_S_67_3, Q_S_67_4, Q_S_67_5, Q_S_67_6, Q_S_67_7,
          Q_S_69_1, Q_S_69_2,
          Q_S_70_1, Q_S_70_2,
          Q_S_71_1, Q_S_71_2, Q_S_71_3, Q_S_71_4, Q_S_71_5, Q_S_71_6,
          Q_S_73_1, Q_S_73_2, Q_S_73_3, Q_S_73_4, Q_S_73_5,
          Q_S_76_1, Q_S_76_2, Q_S_76_3, Q_S_76_4, Q_S_76_5, Q_S_76_6, Q_S_76_7, Q_S_76_8, Q_S_76_9, Q_S_76_10, Q_S_76_11, Q_S_76_12, Q_S_76_13, Q_S_76_14, Q_S_76_15, Q_S_76_16, Q_S_76_17, Q_S_76_18, Q_S_76_19, Q_S_76_20, Q_S_76_21, Q_S_76_22, Q_S_76_23, Q_S_76_24,
          Q_S_100_1, Q_S_100_2, Q_S_100_3, Q_S_100_4, Q_S_100_5, Q_S_100_6, Q_S_100_7,
          Q_S_101_1, Q_S_101_2, Q_S_101_3, Q_S_101_4, Q_S_101_5, Q_S_101_6, Q_S_101_7, Q_S_101_8, Q_S_101_9, Q_S_101_10, Q_S_101_11,
          Q_S_102_1, Q_S_102_2, Q_S_102_3, Q_S_102_4, Q_S_102_5, Q_S_102_6, Q_S_102_7, Q_S_102_8, Q_S_102_9, Q_S_102_10, Q_S_102_11, Q_S_102_12, Q_S_102_13,
          Q_S_103_1, Q_S_103_2, Q_S_103_3, Q_S_103_4, Q_S_103_5, Q_S_103_6, Q_S_103_7, Q_S_103_8, Q_S_103_9, Q_S_103_10, Q_S_103_11, Q_S_103_12,
          Q_S_104_1, Q_S_104_2, Q_S_104_3, Q_S_104_4, Q_S_104_5, Q_S_104_6, Q_S_104_7, Q_S_104_8, Q_S_104_9, Q_S_104_10, Q_S_104_11,
          Q_S_105_1, Q_S_105_2, Q_S_105_3, Q_S_105_4, Q_S_105_5, Q_S_105_6, Q_S_105_7, Q_S_105_8, Q_S_105_9, Q_S_105_10, Q_S_105_11, Q_S_105_12, Q_S_105_13, Q_S_105_14, Q_S_105_15, Q_S_105_16, Q_S_105_17, Q_S_105_18, Q_S_105_19, Q_S_105_20, Q_S_105_21, Q_S_105_22, Q_S_105_23, Q_S_105_24, Q_S_105_25, Q_S_105_26, Q_S_105_27, Q_S_105_28, Q_S_105_29, Q_S_105_30, Q_S_105_31, Q_S_105_32, Q_S_105_33, Q_S_105_34, Q_S_105_35, Q_S_105_36,
          Q_S_257_1, Q_S_257_2, Q_S_257_3, Q_S_257_4, Q_S_257_5, Q_S_257_6, Q_S_257_7, Q_S_257_8, Q_S_257_9, Q_S_257_10, Q_S_257_11, Q_S_257_12, Q_S_257_13, Q_S_257_14,
          Q_S_259_1, Q_S_259_2, Q_S_259_3, Q_S_259_4, Q_S_259_5, Q_S_259_6, Q_S_259_7, Q_S_259_8, Q_S_259_9,
          Q_S_260_1, Q_S_260_2, Q_S_260_3,
          Q_S_508_1,
          Q_S_509_1,
          Q_S_514_1, Q_S_514_2, Q_S_514_3, Q_S_514_4, Q_S_514_5, Q_S_514_6, Q_S_514_7, Q_S_514_8, Q_S_514_9, Q_S_514_10, Q_S_514_11, Q_S_514_12, Q_S_514_13, Q_S_514_14, Q_S_514_15, Q_S_514_16, Q_S_514_17, Q_S_514_18, Q_S_514_19, Q_S_514_20, Q_S_514_21, Q_S_514_22, Q_S_514_23, Q_S_514_24, Q_S_514_25,
          Q_S_515_1, Q_S_515_2, Q_S_515_3, Q_S_515_4, Q_S_515_5, Q_S_515_6, Q_S_515_7, Q_S_515_8, Q_S_515_9, Q_S_515_10, Q_S_515_11, Q_S_515_12, Q_S_515_13, Q_S_515_14,
          Q_S_516_1, Q_S_516_2, Q_S_516_3, Q_S_516_4, Q_S_516_5, Q_S_516_6, Q_S_516_7, Q_S_516_8, Q_S_516_9, Q_S_516_10, Q_S_516_11, Q_S_516_12, Q_S_516_13, Q_S_516_14, Q_S_516_15, Q_S_516_16, Q_S_516_17, Q_S_516_18,
          Q_S_517_1, Q_S_517_2, Q_S_517_3, Q_S_517_4, Q_S_517_5, Q_S_517_6, Q_S_517_7, Q_S_517_8, Q_S_517_9, Q_S_517_10, Q_S_517_11, Q_S_517_12, Q_S_517_13, Q_S_517_14, Q_S_517_15, Q_S_517_16, Q_S_517_17, Q_S_517_18, Q_S_517_19,
          /// <summary>
          /// Q_S_519_41 is the final member and therefore the largest valid index. A complete load
          /// gives Rows one more entry than this value.
          /// </summary>
          Q_S_519_1, Q_S_519_2, Q_S_519_3, Q_S_519_4, Q_S_519_5, Q_S_519_6, Q_S_519_7, Q_S_519_8, Q_S_519_9, Q_S_519_10, Q_S_519_11, Q_S_519_12, Q_S_519_13, Q_S_519_14, Q_S_519_15, Q_S_519_16, Q_S_519_17, Q_S_519_18, Q_S_519_19, Q_S_519_20, Q_S_519_21, Q_S_519_22, Q_S_519_23, Q_S_519_24, Q_S_519_25, Q_S_519_26, Q_S_519_27, Q_S_519_28, Q_S_519_29, Q_S_519_30, Q_S_519_31, Q_S_519_32, Q_S_519_33, Q_S_519_34, Q_S_519_35, Q_S_519_36, Q_S_519_37, Q_S_519_38, Q_S_519_39, Q_S_519_40, Q_S_519_41
       };

       /// <summary>
       /// Lists the id names as strings, in rowIds order, so rowNames[(int)id] yields the name:
       /// rowNames[125] is "Q_S_14_1". The lookups below parse strings with Enum.Parse rather than
       /// with this array. A change to rowIds alone therefore does not update it, and the two
       /// silently disagree.
       /// </summary>
       public string[] rowNames = new string[]{"Q_S_0_0","Q_S_1_1","Q_S_1_2","Q_S_1_3","Q_S_1_4","Q_S_1_5","Q_S_1_6","Q_S_1_7","Q_S_1_8","Q_S_1_9","Q_S_2_1","Q_S_2_2","Q_S_2_3","Q_S_2_4","Q_S_2_5","Q_S_2_6","Q_S_2_7","Q_S_2_8","Q_S_2_9","Q_S_2_10","Q_S_2_11","Q_S_2_12","Q_S_2_13","Q_S_2_14","Q_S_3_1","Q_S_3_2","Q_S_3_3","Q_S_3_4","Q_S_3_5","Q_S_3_6","Q_S_3_7","Q_S_3_8","Q_S_3_9","Q_S_3_10","Q_S_3_11","Q_S_3_12","Q_S_3_13","Q_S_3_14","Q_S_4_1","Q_S_4_2","Q_S_4_3","Q_S_4_4","Q_S_4_5","Q_S_4_6","Q_S_5_1","Q_S_5_2","Q_S_5_3","Q_S_6_1","Q_S_6_2","Q_S_6_3","Q_S_6_4","Q_S_7_1","Q_S_7_2","Q_S_7_3","Q_S_7_4","Q_S_7_5","Q_S_7_6","Q_S_7_7","Q_S_7_8","Q_S_7_9","Q_S_7_10","Q_S_7_11","Q_S_7_12","Q_S_7_13","Q_S_7_14","Q_S_7_15","Q_S_7_16","Q_S_7_17","Q_S_8_1","Q_S_9_1","Q_S_9_2","Q_S_9_3","Q_S_9_4","Q_S_9_5","Q_S_9_6","Q_S_9_7","Q_S_9_8","Q_S_9_9","Q_S_9_10","Q_S_9_11","Q_S_9_12","Q_S_9_13","Q_S_9_14","Q_S_9_15","Q_S_9_16","Q_S_9_17","Q_S_9_18","Q_S_9_19","Q_S_9_20","Q_S_9_21","Q_S_9_22","Q_S_9_23","Q_S_9_24","Q_S_9_25","Q_S_9_26","Q_S_9_27","Q_S_9_28","Q_S_10_1","Q_S_10_2","Q_S_10_3","Q_S_10_4","Q_S_10_5","Q_S_10_6","Q_S_10_7","Q_S_10_8","Q_S_10_9","Q_S_10_10","Q_S_10_11","Q_S_10_12","Q_S_10_13","Q_S_10_14","Q_S_11_1","Q_S_11_2","Q_S_11_3","Q_S_11_4","Q_S_11_5","Q_S_11_6","Q_S_11_7","Q_S_11_8","Q_S_11_9","Q_S_11_10","Q_S_11_11","Q_S_11_12","Q_S_12_1","Q_S_12_2","Q_S_14_1","Q_S_14_2","Q_S_14_3","Q_S_14_4","Q_S_15_1","Q_S_15_2","Q_S_15_3","Q_S_15_4","Q_S_15_5","Q_S_16_1","Q_S_17_1","Q_S_17_2","Q_S_17_3","Q_S_17_4","Q_S_17_5","Q_S_17_6","Q_S_17_7","Q_S_17_8","Q_S_17_9","Q_S_17_10","Q_S_17_11","Q_S_17_12","Q_S_17_13","Q_S_17_14","Q_S_17_15","Q_S_17_16","Q_S_17_17","Q_S_17_18","Q_S_17_19","Q_S_17_20","Q_S_17_21","Q_S_17_22","Q_S_17_23","Q_S_18_1","Q_S_18_2","Q_S_20_1","Q_S_21_1","Q_S_21_2","Q_S_21_3","Q_S_21_4","Q_S_21_5","Q_S_21_6","Q_S_21_7","Q_S_21_8","Q_S_21_9","Q_S_21_10","Q_S_21_11","Q_S_21_12","Q_S_21_13","Q_S_21_14","Q_S_22_1","Q_S_22_2","Q_S_22_3","Q_S_22_4","Q_S_22_5","Q_S_22_6","Q_S_22_7","Q_S_23_1","Q_S_24_1","Q_S_25_1","Q_S_25_2","Q_S_25_3","Q_S_26_1","Q_S_26_2","Q_S_26_3","Q_S_26_4","Q_S_26_5","Q_S_26_6","Q_S_26_7","Q_S_26_8","Q_S_26_9","Q_S_26_10","Q_S_26_11","Q_S_26_12","Q_S_26_13","Q_S_26_14","Q_S_26_15","Q_S_27_1","Q_S_27_2","Q_S_27_3","Q_S_28_1","Q_S_28_2","Q_S_28_3","Q_S_28_4","Q_S_28_5","Q_S_29_1","Q_S_29_2","Q_S_29_3","Q_S_29_4","Q_S_29_5","Q_S_29_6","Q_S_29_7","Q_S_29_8","Q_S_29_9","Q_S_29_10","Q_S_29_11","Q_S_29_12","Q_S_29_13","Q_S_29_14","Q_S_29_15","Q_S_29_16","Q_S_29_17","Q_S_29_18","Q_S_29_19","Q_S_29_20","Q_S_29_21","Q_S_29_22","Q_S_29_23","Q_S_29_24","Q_S_29_25","Q_S_29_26","Q_S_29_27","Q_S_29_28","Q_S_29_29","Q_S_30_1","Q_S_30_2","Q_S_30_3","Q_S_30_4","Q_S_31_1","Q_S_31_2","Q_S_31_3","Q_S_31_4","Q_S_32_1","Q_S_32_2","Q_S_32_3","Q_S_32_4","Q_S_33_1","Q_S_33_2","Q_S_33_3","Q_S_33_4","Q_S_33_5","Q_S_33_6","Q_S_33_7","Q_S_33_8","Q_S_33_9","Q_S_33_10","Q_S_33_11","Q_S_33_12","Q_S_33_13","Q_S_33_14","Q_S_33_15","Q_S_33_16","Q_S_33_17","Q_S_33_18","Q_S_33_19","Q_S_33_20","Q_S_33_21","Q_S_33_22","Q_S_34_1","Q_S_34_2","Q_S_34_3","Q_S_34_4","Q_S_34_5","Q_S_34_6","Q_S_35_1","Q_S_35_2","Q_S_35_3","Q_S_35_4","Q_S_36_1","Q_S_36_2","Q_S_37_1","Q_S_37_2","Q_S_37_3","Q_S_37_4","Q_S_37_5","Q_S_37_6","Q_S_37_7","Q_S_37_8","Q_S_37_9","Q_S_37_10","Q_S_37_11","Q_S_37_12","Q_S_37_13","Q_S_37_14","Q_S_37_15","Q_S_37_16","Q_S_37_17","Q_S_37_18","Q_S_37_19","Q_S_37_20","Q_S_38_1","Q_S_38_2","Q_S_38_3","Q_S_38_4","Q_S_38_5","Q_S_38_6","Q_S_38_7","Q_S_38_8","Q_S_38_9","Q_S_38_10","Q_S_38_11","Q_S_38_12","Q_S_38_13","Q_S_38_14","Q_S_38_15","Q_S_38_16","Q_S_38_17","Q_S_38_18","Q_S_38_19","Q_S_38_20","Q_S_38_21","Q_S_38_22","Q_S_38_23","Q_S_38_24","Q_S_38_25","Q_S_38_26","Q_S_38_27","Q_S_38_28","Q_S_38_29","Q_S_38_30","Q_S_38_31","Q_S_38_32","Q_S_38_33","Q_S_38_34","Q_S_38_35","Q_S_38_36","Q_S_39_32","Q_S_39_33","Q_S_39_34","Q_S_39_35","Q_S_39_36","Q_S_39_37","Q_S_39_38","Q_S_39_39","Q_S_39_40","Q_S_39_41","Q_S_39_42","Q_S_41_1","Q_S_41_2","Q_S_41_3","Q_S_41_4","Q_S_41_5","Q_S_41_6","Q_S_41_7","Q_S_41_8","Q_S_41_9","Q_S_41_10","Q_S_41_11","Q_S_41_12","Q_S_41_13","Q_S_41_14","Q_S_41_15","Q_S_41_16","Q_S_41_17","Q_S_41_18","Q_S_41_19","Q_S_41_20","Q_S_41_21","Q_S_41_22","Q_S_41_23","Q_S_41_24","Q_S_42_1","Q_S_42_2","Q_S_43_1","Q_S_43_2","Q_S_43_3","Q_S_44_1","Q_S_44_2","Q_S_44_3","Q_S_44_4","Q_S_44_5","Q_S_44_6","Q_S_44_7","Q_S_44_8","Q_S_44_9","Q_S_44_10","Q_S_44_11","Q_S_44_12","Q_S_44_13","Q_S_44_14","Q_S_44_15","Q_S_44_16","Q_S_44_17","Q_S_44_18","Q_S_44_19","Q_S_44_20","Q_S_44_21","Q_S_44_22","Q_S_44_23","Q_S_44_24","Q_S_44_25","Q_S_45_1","Q_S_45_2","Q_S_45_3","Q_S_45_4","Q_S_46_1","Q_S_46_2","Q_S_46_3","Q_S_46_4","Q_S_46_5","Q_S_46_6","Q_S_46_7","Q_S_46_8","Q_S_46_9","Q_S_46_10","Q_S_46_11","Q_S_46_12","Q_S_46_13","Q_S_46_14","Q_S_46_15","Q_S_46_16","Q_S_46_17","Q_S_46_18","Q_S_47_1","Q_S_47_2","Q_S_48_1","Q_S_48_2","Q_S_48_3","Q_S_48_4","Q_S_48_5","Q_S_48_6","Q_S_48_7","Q_S_48_8","Q_S_48_9","Q_S_48_10","Q_S_48_11","Q_S_48_12","Q_S_48_13","Q_S_48_14","Q_S_48_15","Q_S_48_16","Q_S_48_17","Q_S_48_18","Q_S_49_1","Q_S_50_1","Q_S_51_1","Q_S_51_2","Q_S_51_3","Q_S_51_4","Q_S_51_5","Q_S_51_6","Q_S_52_1","Q_S_52_2","Q_S_52_3","Q_S_52_4","Q_S_52_5","Q_S_52_6","Q_S_52_7","Q_S_52_8","Q_S_52_9","Q_S_52_10","Q_S_52_11","Q_S_52_12","Q_S_52_13","Q_S_52_14","Q_S_52_15","Q_S_52_16","Q_S_52_17","Q_S_53_1","Q_S_53_2","Q_S_53_3","Q_S_53_4","Q_S_53_5","Q_S_53_6","Q_S_53_7","Q_S_53_8","Q_S_53_9","Q_S_53_10","Q_S_53_11","Q_S_53_12","Q_S_53_13","Q_S_53_14","Q_S_54_1","Q_S_55_1","Q_S_55_2","Q_S_55_3","Q_S_55_4","Q_S_55_5","Q_S_55_6","Q_S_55_7","Q_S_55_8","Q_S_55_9","Q_S_56_1","Q_S_56_2","Q_S_56_3","Q_S_56_4","Q_S_56_5","Q_S_57_1","Q_S_57_2","Q_S_58_1","Q_S_58_2","Q_S_58_3","Q_S_58_4","Q_S_58_5","Q_S_59_1","Q_S_59_2","Q_S_59_3","Q_S_60_1","Q_S_60_2","Q_S_60_3","Q_S_60_4","Q_S_61_1","Q_S_61_2","Q_S_61_3","Q_S_61_4","Q_S_61_5","Q_S_61_6","Q_S_62_1","Q_S_63_1","Q_S_63_2","Q_S_63_3","Q_S_63_4","Q_S_64_1","Q_S_64_2","Q_S_64_3","Q_S_64_4","Q_S_64_5","Q_S_65_1","Q_S_65_2","Q_S_65_3","Q_S_65_4","Q_S_65_5","Q_S_65_6","Q_S_65_7","Q_S_65_8","Q_S_65_9","Q_S_66_1","Q_S_67_1","Q_S_67_2","Q_S_67_3","Q_S_67_4","Q_S_67_5","Q_S_67_6","Q_S_67_7","Q_S_69_1","Q_S_69_2","Q_S_70_1","Q_S_70_2","Q_S_71_1","Q_S_71_2","Q_S_71_3","Q_S_71_4","Q_S_71_5","Q_S_71_6","Q_S_73_1","Q_S_73_2","Q_S_73_3","Q_S_73_4","Q_S_73_5","Q_S_76_1","Q_S_76_2","Q_S_76_3","Q_S_76_4","Q_S_76_5","Q_S_76_6","Q_S_76_7","Q_S_76_8","Q_S_76_9","Q_S_76_10","Q_S_76_11","Q_S_76_12","Q_S_76_13","Q_S_76_14","Q_S_76_15","Q_S_76_16","Q_S_76_17","Q_S_76_18","Q_S_76_19","Q_S_76_20","Q_S_76_21","Q_S_76_22","Q_S_76_23","Q_S_76_24","Q_S_100_1","Q_S_100_2","Q_S_100_3","Q_S_100_4","Q_S_100_5","Q_S_100_6","Q_S_100_7","Q_S_101_1","Q_S_101_2","Q_S_101_3","Q_S_101_4","Q_S_101_5","Q_S_101_6","Q_S_101_7","Q_S_101_8","Q_S_101_9","Q_S_101_10","Q_S_101_11","Q_S_102_1","Q_S_102_2","Q_S_102_3","Q_S_102_4","Q_S_102_5","Q_S_102_6","Q_S_102_7","Q_S_102_8","Q_S_102_9","Q_S_102_10","Q_S_102_11","Q_S_102_12","Q_S_102_13","Q_S_103_1","Q_S_103_2","Q_S_103_3","Q_S_103_4","Q_S_103_5","Q_S_103_6","Q_S_103_7","Q_S_103_8","Q_S_103_9","Q_S_103_10","Q_S_103_11","Q_S_103_12","Q_S_104_1","Q_S_104_2","Q_S_104_3","Q_S_104_4","Q_S_104_5","Q_S_104_6","Q_S_104_7","Q_S_104_8","Q_S_104_9","Q_S_104_10","Q_S_104_11","Q_S_105_1","Q_S_105_2","Q_S_105_3","Q_S_105_4","Q_S_105_5","Q_S_105_6","Q_S_105_7","Q_S_105_8","Q_S_105_9","Q_S_105_10","Q_S_105_11","Q_S_105_12","Q_S_105_13","Q_S_105_14","Q_S_105_15","Q_S_105_16","Q_S_105_17","Q_S_105_18","Q_S_105_19","Q_S_105_20","Q_S_105_21","Q_S_105_22","Q_S_105_23","Q_S_105_24","Q_S_105_25","Q_S_105_26","Q_S_105_27","Q_S_105_28","Q_S_105_29","Q_S_105_30","Q_S_105_31","Q_S_105_32","Q_S_105_33","Q_S_105_34","Q_S_105_35","Q_S_105_36","Q_S_257_1","Q_S_257_2","Q_S_257_3","Q_S_257_4","Q_S_257_5","Q_S_257_6","Q_S_257_7","Q_S_257_8","Q_S_257_9","Q_S_257_10","Q_S_257_11","Q_S_257_12","Q_S_257_13","Q_S_257_14","Q_S_259_1","Q_S_259_2","Q_S_259_3","Q_S_259_4","Q_S_259_5","Q_S_259_6","Q_S_259_7","Q_S_259_8","Q_S_259_9","Q_S_260_1","Q_S_260_2","Q_S_260_3","Q_S_508_1","Q_S_509_1","Q_S_514_1","Q_S_514_2","Q_S_514_3","Q_S_514_4","Q_S_514_5","Q_S_514_6","Q_S_514_7","Q_S_514_8","Q_S_514_9","Q_S_514_10","Q_S_514_11","Q_S_514_12","Q_S_514_13","Q_S_514_14","Q_S_514_15","Q_S_514_16","Q_S_514_17","Q_S_514_18","Q_S_514_19","Q_S_514_20","Q_S_514_21","Q_S_514_22","Q_S_514_23","Q_S_514_24","Q_S_514_25","Q_S_515_1","Q_S_515_2","Q_S_515_3","Q_S_515_4","Q_S_515_5","Q_S_515_6","Q_S_515_7","Q_S_515_8","Q_S_515_9","Q_S_515_10","Q_S_515_11","Q_S_515_12","Q_S_515_13","Q_S_515_14","Q_S_516_1","Q_S_516_2","Q_S_516_3","Q_S_516_4","Q_S_516_5","Q_S_516_6","Q_S_516_7","Q_S_516_8","Q_S_516_9","Q_S_516_10","Q_S_516_11","Q_S_516_12","Q_S_516_13","Q_S_516_14","Q_S_516_15","Q_S_516_16","Q_S_516_17","Q_S_516_18","Q_S_517_1","Q_S_517_2","Q_S_517_3","Q_S_517_4","Q_S_517_5","Q_S_517_6","Q_S_517_7","Q_S_517_8","Q_S_517_9","Q_S_517_10","Q_S_517_11","Q_S_517_12","Q_S_517_13","Q_S_517_14","Q_S_517_15","Q_S_517_16","Q_S_517_17","Q_S_517_18","Q_S_517_19","Q_S_519_1","Q_S_519_2","Q_S_519_3","Q_S_519_4","Q_S_519_5","Q_S_519_6","Q_S_519_7","Q_S_519_8","Q_S_519_9","Q_S_519_10","Q_S_519_11","Q_S_519_12","Q_S_519_13","Q_S_519_14","Q_S_519_15","Q_S_519_16","Q_S_519_17","Q_S_519_18","Q_S_519_19","Q_S_519_20","Q_S_519_21","Q_S_519_22","Q_S_519_23","Q_S_519_24","Q_S_519_25","Q_S_519_26","Q_S_519_27","Q_S_519_28","Q_S_519_29","Q_S_519_30","Q_S_519_31","Q_S_519_32","Q_S_519_33","Q_S_519_34","Q_S_519_35","Q_S_519_36","Q_S_519_37","Q_S_519_38","Q_S_519_39","Q_S_519_40","Q_S_519_41"};

       /// <summary>
       /// Holds the loaded rows, where index i belongs to rowIds value i. The list is public, so
       /// outside code can also change it. Lookups index it directly, so its contents and order
       /// decide every result.
       /// </summary>
       public List<Row> Rows = new List<Row>();
       
      /// <summary>
      /// Creates a row from the first three strings of a record and appends it to the end. After a
      /// Clear, the first call fills index 0, the second fills index 1, and so on, so records must
      /// be supplied in rowIds order.
      /// </summary>
      public override void AddRowGeneric(List<string> input)
      {
         // Fewer than three strings throws ArgumentOutOfRangeException, and nothing here catches
         // it. Any strings after the third are dropped. No duplicate check is made, so one extra
         // record moves every following row off its id by one position.
         Rows.Add(new Row( input[0],input[1],input[2]));
      }
      
       /// <summary>
       /// Removes all rows so the table can be loaded again from the start.
       /// </summary>
       public override void Clear() {
           // Until new rows are added, every lookup below fails its index, logs an error and
           // returns null.
           Rows.Clear();
       }

       //access a row by rowId as a string
       public IGoogle2uRow GetGenRow(string in_RowString)
      {
           // Starts as null, which is the value returned when parsing or indexing fails.
           IGoogle2uRow res = null;
           try
           {
               // Enum.Parse turns the name into its enum value, and the int cast makes it the
               // index. For example, "Q_S_15_1" becomes 129 and returns Rows[129]. Parsing is
               // case-sensitive. A numeric string such as "129" parses straight to that index,
               // whether or not a member has that value.
               res = Rows[(int)Enum.Parse(typeof(DB.rowIds), in_RowString)];
           }
           catch (ArgumentException)
           {
               // Handles an unknown name and a null string (ArgumentNullException is an
               // ArgumentException). It also handles a parsed index outside Rows, because
               // ArgumentOutOfRangeException is an ArgumentException too. All three cases log this
               // identical message.
               UnityEngine.Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
           }
           // Null signals a caught failure, so callers need a null check before using the row.
           return res;
      }

       //access a row by rowId from the enumeration - this is the prefered method since it avoids string comparisons
       public IGoogle2uRow GetGenRow(DB.rowIds in_RowID)
       {
            // Starts as null, so an id outside the loaded rows yields null rather than an
            // exception.
            IGoogle2uRow res = null;
            try
            {
                // No lookup table or search is needed, because the enum value is the index:
                // Q_S_1_1 reads Rows[1]. A cast such as (rowIds)(-1) or an oversized value also
                // arrives here, since any integer can be cast to the enum.
                res = Rows[(int)in_RowID];
            }
            catch (ArgumentOutOfRangeException e)
            {
                // Catches only ArgumentOutOfRangeException and logs the id with the list's
                // message. For example, requesting value 129 while just 129 rows (indexes 0 to
                // 128) are loaded lands here.
                UnityEngine.Debug.LogError(in_RowID + " not found: " + e.Message);
            }
            // Null when no row is loaded at that index. Otherwise the row at that index is
            // returned as an IGoogle2uRow.
            return res;
        }

       //access a typed row from the enumeration
       public Row GetRow(DB.rowIds in_RowID)
       {
           // Works like the enum GetGenRow but returns the concrete Row type, so no cast is
           // needed. It begins as null for the failure path.
           Row res = null;
           try
           {
               // Positional read: Q_S_16_1 (value 134) reads Rows[134], the 135th record added
               // since the last Clear.
               res = Rows[(int)in_RowID];
           }
           catch (ArgumentOutOfRangeException e)
           {
               // Logs the id and the list's message, then falls through and returns null.
               // Exceptions of other types are not caught here and propagate to the caller.
               UnityEngine.Debug.LogError(in_RowID + " not found: " + e.Message);
           }
           // A null result means the id lay beyond the loaded rows, so it must be checked before
           // any field is read.
           return res;
      }

       //access a typed row by rowId as a string
       public Row GetRow(string in_RowString)
      {
           // Typed counterpart of the string GetGenRow. It starts as null so that every failure
           // path returns a defined value.
           Row res = null;
           try
           {
               // The name is parsed case-sensitively into rowIds and used as the index. For
               // example, "Q_S_17_1" becomes 135 and returns Rows[135]. A numeric string is
               // treated as the index itself.
               res = Rows[(int)Enum.Parse(typeof(DB.rowIds), in_RowString)];
           }
           catch (ArgumentException)
           {
               // The same handler covers an unknown name, a null string and an index past the end
               // of Rows, since each of these exceptions is an ArgumentException. All of them
               // produce this one log line.
               UnityEngine.Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
           }
           // Returns null after any caught failure, otherwise the Row at the parsed position.
           return res;
      }
   }
}
