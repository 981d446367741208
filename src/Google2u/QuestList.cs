/*
 * Holds a table of quest rows built from lists of strings and lets callers fetch a row by a rowIds
 * value or by its name. AddRowGeneric appends one QuestListRow per input list, so a row's position
 * in Rows is its load order. Every lookup uses the enum's integer value as that position. Lookups
 * that miss don't throw: they log through Debug.LogError and return null. Clear empties Rows, and
 * lookups then return null until rows are added again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Google2u { 

	/// <summary>
	/// Marked serializable so the rowNames and Rows fields can be stored with the component.
	/// </summary>
	[Serializable]
	public class QuestList : Google2uComponentBase, IGoogle2uDB {
		/// <summary>
		/// Q_0 through Q_523 give 524 members whose implicit values run from 0 to 523. Each value
		/// is used as a list index, so Q_7 reaches the row at position 7 no matter what that row
		/// contains.
		/// </summary>
		public enum rowIds {
			Q_0, Q_1, Q_2, Q_3, Q_4, Q_5, Q_6, Q_7, Q_8, Q_9, Q_10, Q_11, Q_12, Q_13, Q_14, Q_15, Q_16, Q_17, Q_18, Q_19, Q_20, Q_21, Q_22, Q_23, Q_24, Q_25, Q_26, Q_27, Q_28, Q_29, Q_30, Q_31, Q_32, Q_33, Q_34, Q_35, Q_36, Q_37, Q_38, Q_39, Q_40, Q_41, Q_42, Q_43, Q_44, Q_45, Q_46, Q_47, Q_48, Q_49, Q_50, Q_51, Q_52, Q_53, Q_54, Q_55, Q_56, Q_57, Q_58, Q_59, Q_60, Q_61, Q_62, Q_63, Q_64, Q_65, Q_66, Q_67, Q_68, Q_69, Q_70, Q_71, Q_72, Q_73, Q_74, Q_75, Q_76, Q_77, Q_78, Q_79, Q_80, Q_81, Q_82, Q_83, Q_84, Q_85, Q_86, Q_87, Q_88, Q_89, Q_90, Q_91, Q_92, Q_93, Q_94, Q_95, Q_96, Q_97, Q_98, Q_99, Q_100, Q_101, Q_102, Q_103, Q_104, Q_105, Q_106, Q_107, Q_108, Q_109, Q_110, Q_111, Q_112, Q_113, Q_114, Q_115, Q_116, Q_117, Q_118, Q_119, Q_120, Q_121, Q_122, Q_123, Q_124, Q_125, Q_126, Q_127, Q_128, Q_129, Q_130, Q_131, Q_132, Q_133, Q_134, Q_135, Q_136, Q_137, Q_138, Q_139, Q_140, Q_141, Q_142, Q_143, Q_144, Q_145, Q_146, Q_147, Q_148, Q_149, Q_150, Q_151, Q_152, Q_153, Q_154, Q_155, Q_156, Q_157, Q_158, Q_159, Q_160, Q_161, Q_162, Q_163, Q_164, Q_165, Q_166, Q_167, Q_168, Q_169, Q_170, Q_171, Q_172, Q_173, Q_174, Q_175, Q_176, Q_177, Q_178, Q_179, Q_180, Q_181, Q_182, Q_183, Q_184, Q_185, Q_186, Q_187, Q_188, Q_189, Q_190, Q_191, Q_192, Q_193, Q_194, Q_195, Q_196, Q_197, Q_198, Q_199, Q_200, Q_201, Q_202, Q_203, Q_204, Q_205, Q_206, Q_207, Q_208, Q_209, Q_210, Q_211, Q_212, Q_213, Q_214, Q_215, Q_216, Q_217, Q_218, Q_219, Q_220, Q_221, Q_222, Q_223, Q_224, Q_225, Q_226, Q_227, Q_228, Q_229, Q_230, Q_231, Q_232, Q_233, Q_234, Q_235, Q_236, Q_237, Q_238, Q_239, Q_240, Q_241, Q_242, Q_243, Q_244, Q_245, Q_246, Q_247, Q_248, Q_249, Q_250, Q_251, Q_252, Q_253, Q_254, Q_255, Q_256, Q_257, Q_258, Q_259, Q_260, Q_261, Q_262, Q_263, Q_264, Q_265, Q_266, Q_267, Q_268, Q_269, Q_270, Q_271, Q_272, Q_273, Q_274, Q_275, Q_276, Q_277, Q_278, Q_279, Q_280, Q_281, Q_282, Q_283, Q_284, Q_285, Q_286, Q_287, Q_288, Q_289, Q_290, Q_291, Q_292, Q_293, Q_294, Q_295, Q_296, Q_297, Q_298, Q_299, Q_300, Q_301, Q_302, Q_303, Q_304, Q_305, Q_306, Q_307, Q_308, Q_309, Q_310, Q_311, Q_312, Q_313, Q_314, Q_315, Q_316, Q_317, Q_318, Q_319, Q_320, Q_321, Q_322, Q_323, Q_324, Q_325, Q_326, Q_327, Q_328, Q_329, Q_330, Q_331, Q_332, Q_333, Q_334, Q_335, Q_336, Q_337, Q_338, Q_339, Q_340, Q_341, Q_342, Q_343, Q_344, Q_345, Q_346, Q_347, Q_348, Q_349, Q_350, Q_351, Q_352, Q_353, Q_354, Q_355, Q_356, Q_357, Q_358, Q_359, Q_360, Q_361, Q_362, Q_363, Q_364, Q_365, Q_366, Q_367, Q_368, Q_369, Q_370, Q_371, Q_372, Q_373, Q_374, Q_375, Q_376, Q_377, Q_378, Q_379, Q_380, Q_381, Q_382, Q_383, Q_384, Q_385, Q_386, Q_387, Q_388, Q_389, Q_390, Q_391, Q_392, Q_393, Q_394, Q_395, Q_396, Q_397, Q_398, Q_399, Q_400, Q_401, Q_402, Q_403, Q_404, Q_405, Q_406, Q_407, Q_408, Q_409, Q_410, Q_411, Q_412, Q_413, Q_414, Q_415, Q_416, Q_417, Q_418, Q_419, Q_420, Q_421, Q_422, Q_423, Q_424, Q_425, Q_426, Q_427, Q_428, Q_429, Q_430, Q_431, Q_432, Q_433, Q_434, Q_435, Q_436, Q_437, Q_438, Q_439, Q_440, Q_441, Q_442, Q_443, Q_444, Q_445, Q_446, Q_447, Q_448, Q_449, Q_450, Q_451, Q_452, Q_453, Q_454, Q_455, Q_456, Q_457, Q_458, Q_459, Q_460, Q_461, Q_462, Q_463, Q_464, Q_465, Q_466, Q_467, Q_468, Q_469, Q_470, Q_471, Q_472, Q_473, Q_474, Q_475, Q_476, Q_477, Q_478, Q_479, Q_480, Q_481, Q_482, Q_483, Q_484, Q_485, Q_486, Q_487, Q_488, Q_489, Q_490, Q_491, Q_492, Q_493, Q_494, Q_495, Q_496, Q_497, Q_498, Q_499, Q_500, Q_501, Q_502, Q_503, Q_504, Q_505, Q_506, Q_507, Q_508, Q_509, Q_510, Q_511, Q_512, Q_513, Q_514, Q_515, Q_516, Q_517, Q_518, Q_519, Q_520, Q_521, Q_522, Q_523
		}
		/// <summary>
		/// Holds the same 524 names in the same order as rowIds, so rowNames[(int)id] matches
		/// id.ToString(). None of the methods below read it, and lookups by string go through
		/// Enum.Parse instead.
		/// </summary>
		public string[] rowNames = new string[] {"Q_0", "Q_1", "Q_2", "Q_3", "Q_4", "Q_5", "Q_6", "Q_7", "Q_8", "Q_9", "Q_10", "Q_11", "Q_12", "Q_13", "Q_14", "Q_15", "Q_16", "Q_17", "Q_18", "Q_19", "Q_20", "Q_21", "Q_22", "Q_23", "Q_24", "Q_25", "Q_26", "Q_27", "Q_28", "Q_29", "Q_30", "Q_31", "Q_32", "Q_33", "Q_34", "Q_35", "Q_36", "Q_37", "Q_38", "Q_39", "Q_40", "Q_41", "Q_42", "Q_43", "Q_44", "Q_45", "Q_46", "Q_47", "Q_48", "Q_49", "Q_50", "Q_51", "Q_52", "Q_53", "Q_54", "Q_55", "Q_56", "Q_57", "Q_58", "Q_59", "Q_60", "Q_61", "Q_62", "Q_63", "Q_64", "Q_65", "Q_66", "Q_67", "Q_68", "Q_69", "Q_70", "Q_71", "Q_72", "Q_73", "Q_74", "Q_75", "Q_76", "Q_77", "Q_78", "Q_79", "Q_80", "Q_81", "Q_82", "Q_83", "Q_84", "Q_85", "Q_86", "Q_87", "Q_88", "Q_89", "Q_90", "Q_91", "Q_92", "Q_93", "Q_94", "Q_95", "Q_96", "Q_97", "Q_98", "Q_99", "Q_100", "Q_101", "Q_102", "Q_103", "Q_104", "Q_105", "Q_106", "Q_107", "Q_108", "Q_109", "Q_110", "Q_111", "Q_112", "Q_113", "Q_114", "Q_115", "Q_116", "Q_117", "Q_118", "Q_119", "Q_120", "Q_121", "Q_122", "Q_123", "Q_124", "Q_125", "Q_126", "Q_127", "Q_128", "Q_129", "Q_130", "Q_131", "Q_132", "Q_133", "Q_134", "Q_135", "Q_136", "Q_137", "Q_138", "Q_139", "Q_140", "Q_141", "Q_142", "Q_143", "Q_144", "Q_145", "Q_146", "Q_147", "Q_148", "Q_149", "Q_150", "Q_151", "Q_152", "Q_153", "Q_154", "Q_155", "Q_156", "Q_157", "Q_158", "Q_159", "Q_160", "Q_161", "Q_162", "Q_163", "Q_164", "Q_165", "Q_166", "Q_167", "Q_168", "Q_169", "Q_170", "Q_171", "Q_172", "Q_173", "Q_174", "Q_175", "Q_176", "Q_177", "Q_178", "Q_179", "Q_180", "Q_181", "Q_182", "Q_183", "Q_184", "Q_185", "Q_186", "Q_187", "Q_188", "Q_189", "Q_190", "Q_191", "Q_192", "Q_193", "Q_194", "Q_195", "Q_196", "Q_197", "Q_198", "Q_199", "Q_200", "Q_201", "Q_202", "Q_203", "Q_204", "Q_205", "Q_206", "Q_207", "Q_208", "Q_209", "Q_210", "Q_211", "Q_212", "Q_213", "Q_214", "Q_215", "Q_216", "Q_217", "Q_218", "Q_219", "Q_220", "Q_221", "Q_222", "Q_223", "Q_224", "Q_225", "Q_226", "Q_227", "Q_228", "Q_229", "Q_230", "Q_231", "Q_232", "Q_233", "Q_234", "Q_235", "Q_236", "Q_237", "Q_238", "Q_239", "Q_240", "Q_241", "Q_242", "Q_243", "Q_244", "Q_245", "Q_246", "Q_247", "Q_248", "Q_249", "Q_250", "Q_251", "Q_252", "Q_253", "Q_254", "Q_255", "Q_256", "Q_257", "Q_258", "Q_259", "Q_260", "Q_261", "Q_262", "Q_263", "Q_264", "Q_265", "Q_266", "Q_267", "Q_268", "Q_269", "Q_270", "Q_271", "Q_272", "Q_273", "Q_274", "Q_275", "Q_276", "Q_277", "Q_278", "Q_279", "Q_280", "Q_281", "Q_282", "Q_283", "Q_284", "Q_285", "Q_286", "Q_287", "Q_288", "Q_289", "Q_290", "Q_291", "Q_292", "Q_293", "Q_294", "Q_295", "Q_296", "Q_297", "Q_298", "Q_299", "Q_300", "Q_301", "Q_302", "Q_303", "Q_304", "Q_305", "Q_306", "Q_307", "Q_308", "Q_309", "Q_310", "Q_311", "Q_312", "Q_313", "Q_314", "Q_315", "Q_316", "Q_317", "Q_318", "Q_319", "Q_320", "Q_321", "Q_322", "Q_323", "Q_324", "Q_325", "Q_326", "Q_327", "Q_328", "Q_329", "Q_330", "Q_331", "Q_332", "Q_333", "Q_334", "Q_335", "Q_336", "Q_337", "Q_338", "Q_339", "Q_340", "Q_341", "Q_342", "Q_343", "Q_344", "Q_345", "Q_346", "Q_347", "Q_348", "Q_349", "Q_350", "Q_351", "Q_352", "Q_353", "Q_354", "Q_355", "Q_356", "Q_357", "Q_358", "Q_359", "Q_360", "Q_361", "Q_362", "Q_363", "Q_364", "Q_365", "Q_366", "Q_367", "Q_368", "Q_369", "Q_370", "Q_371", "Q_372", "Q_373", "Q_374", "Q_375", "Q_376", "Q_377", "Q_378", "Q_379", "Q_380", "Q_381", "Q_382", "Q_383", "Q_384", "Q_385", "Q_386", "Q_387", "Q_388", "Q_389", "Q_390", "Q_391", "Q_392", "Q_393", "Q_394", "Q_395", "Q_396", "Q_397", "Q_398", "Q_399", "Q_400", "Q_401", "Q_402", "Q_403", "Q_404", "Q_405", "Q_406", "Q_407", "Q_408", "Q_409", "Q_410", "Q_411", "Q_412", "Q_413", "Q_414", "Q_415", "Q_416", "Q_417", "Q_418", "Q_419", "Q_420", "Q_421", "Q_422", "Q_423", "Q_424", "Q_425", "Q_426", "Q_427", "Q_428", "Q_429", "Q_430", "Q_431", "Q_432", "Q_433", "Q_434", "Q_435", "Q_436", "Q_437", "Q_438", "Q_439", "Q_440", "Q_441", "Q_442", "Q_443", "Q_444", "Q_445", "Q_446", "Q_447", "Q_448", "Q_449", "Q_450", "Q_451", "Q_452", "Q_453", "Q_454", "Q_455", "Q_456", "Q_457", "Q_458", "Q_459", "Q_460", "Q_461", "Q_462", "Q_463", "Q_464", "Q_465", "Q_466", "Q_467", "Q_468", "Q_469", "Q_470", "Q_471", "Q_472", "Q_473", "Q_474", "Q_475", "Q_476", "Q_477", "Q_478", "Q_479", "Q_480", "Q_481", "Q_482", "Q_483", "Q_484", "Q_485", "Q_486", "Q_487", "Q_488", "Q_489", "Q_490", "Q_491", "Q_492", "Q_493", "Q_494", "Q_495", "Q_496", "Q_497", "Q_498", "Q_499", "Q_500", "Q_501", "Q_502", "Q_503", "Q_504", "Q_505", "Q_506", "Q_507", "Q_508", "Q_509", "Q_510", "Q_511", "Q_512", "Q_513", "Q_514", "Q_515", "Q_516", "Q_517", "Q_518", "Q_519", "Q_520", "Q_521", "Q_522", "Q_523"};
		/// <summary>
		/// Starts empty. It is filled one row at a time by AddRowGeneric and is emptied by Clear.
		/// </summary>
		public List<QuestListRow> Rows = new List<QuestListRow>();

		/// <summary>
		/// Appends rather than inserts, so rows must be added in rowIds order for a name to reach
		/// the matching row. Calling it twice with the same input adds a duplicate and shifts every
		/// later row by one.
		/// </summary>
		public override void AddRowGeneric(List<string> input) {
			// The input must hold at least eight entries. Fewer makes the List indexer throw
			// ArgumentOutOfRangeException, which is not caught here. Entries past index 7 are
			// ignored.
			Rows.Add(new QuestListRow(input[0],input[1],input[2],input[3],input[4],input[5],input[6],input[7]));
		}
		public override void Clear()
		{
			// Only Rows is emptied. The enum and rowNames stay as they are, so names still parse
			// but no longer reach a row.
			Rows.Clear();
		}
		/// <summary>
		/// Returns the row through the IGoogle2uRow interface. The returned QuestListRow is the
		/// same object that is stored in Rows.
		/// </summary>
		public IGoogle2uRow GetGenRow(QuestList.rowIds in_RowID) {
			IGoogle2uRow _retVal = null;
			try {
				// The enum value goes straight to the List indexer. For example, Q_10 with only 5
				// rows loaded asks for index 10, which throws. A value cast from an int outside
				// 0..523 takes the same path.
				_retVal = Rows[(int)in_RowID];
			} catch (System.ArgumentOutOfRangeException e) {
				// Logs the enum name with the exception message and leaves _retVal null, so
				// callers must check the result for null.
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return _retVal;
		}
		/// <summary>
		/// Parsing is case-sensitive, so "q_3" fails where "Q_3" works. Because Enum.Parse is used,
		/// a numeric string such as "3" also parses, to the value 3.
		/// </summary>
		public IGoogle2uRow GetGenRow(string in_RowString) {
			IGoogle2uRow _retVal = null;
			try {
				// Two steps can fail here: Enum.Parse on an unknown or null name, and the List
				// indexer when the parsed value is at or past Rows.Count. Both throw exception
				// types that derive from ArgumentException.
				_retVal = Rows[(int)System.Enum.Parse(typeof(QuestList.rowIds), in_RowString)];
			} catch (System.ArgumentException) {
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return _retVal;
		}
		/// <summary>
		/// Works like the rowIds overload of GetGenRow but returns the concrete QuestListRow type,
		/// so callers can reach its fields without a cast.
		/// </summary>
		public QuestListRow GetRow(QuestList.rowIds in_RowID) {
			QuestListRow _retVal = null;
			try {
				// As in GetGenRow, the enum value is the list position, and a value at or past
				// Rows.Count goes to the catch below.
				_retVal = Rows[(int)in_RowID];
			} catch (System.ArgumentOutOfRangeException e) {
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return _retVal;
		}
		/// <summary>
		/// Works like the string overload of GetGenRow but returns QuestListRow. It has the same
		/// case-sensitive parse and also accepts numeric strings.
		/// </summary>
		public QuestListRow GetRow(string in_RowString) {
			QuestListRow _retVal = null;
			try {
				// An unknown name, a null string or a row index past the end of Rows each end in
				// the ArgumentException handler, and the method returns null.
				_retVal = Rows[(int)System.Enum.Parse(typeof(QuestList.rowIds), in_RowString)];
			} catch (System.ArgumentException) {
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return _retVal;
		}
	}
}
