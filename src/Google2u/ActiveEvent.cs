/*
 * Keys a table of ActiveEventRow records by the 656 members of the rowIds enum, and lets callers
 * fetch one row by a member or by its name. Rows are appended through AddRowGeneric, each built
 * from a list of nine strings, and Clear empties the table before a reload. Every lookup turns its
 * key into an integer through rowIds and uses that number as a position in Rows. The list must
 * therefore be filled in enum order, starting from empty. Failed lookups do not throw: each logs
 * through Unity's Debug.LogError and returns null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Google2u
{
	/// <summary>
	/// Overrides the base class's AddRowGeneric and Clear and adds four lookups. The two GetGenRow
	/// overloads return rows through the IGoogle2uRow interface, while the two GetRow overloads
	/// return them typed as ActiveEventRow.
	/// </summary>
	public class ActiveEvent : Google2uComponentBase, IGoogle2uDB
	{
		/// <summary>
		/// Entry i is the text name of the rowIds member whose value is i, so rowNames[0] is
		/// "Active_1" and rowNames[655] is "Active_656". An edit to either this array or the enum
		/// has to be mirrored in the other to keep that match.
		/// </summary>
		public string[] rowNames = {"Active_1", "Active_2", "Active_3", "Active_4", "Active_5", "Active_6", "Active_7", "Active_8", "Active_9", "Active_10", "Active_11", "Active_12", "Active_13", "Active_14", "Active_15", "Active_16", "Active_17", "Active_18", "Active_19", "Active_20", "Active_21", "Active_22", "Active_23", "Active_24", "Active_25", "Active_26", "Active_27", "Active_28", "Active_29", "Active_30", "Active_31", "Active_32", "Active_33", "Active_34", "Active_35", "Active_36", "Active_37", "Active_38", "Active_39", "Active_40", "Active_41", "Active_42", "Active_43", "Active_44", "Active_45", "Active_46", "Active_47", "Active_48", "Active_49", "Active_50", "Active_51", "Active_52", "Active_53", "Active_54", "Active_55", "Active_56", "Active_57", "Active_58", "Active_59", "Active_60", "Active_61", "Active_62", "Active_63", "Active_64", "Active_65", "Active_66", "Active_67", "Active_68", "Active_69", "Active_70", "Active_71", "Active_72", "Active_73", "Active_74", "Active_75", "Active_76", "Active_77", "Active_78", "Active_79", "Active_80", "Active_81", "Active_82", "Active_83", "Active_84", "Active_85", "Active_86", "Active_87", "Active_88", "Active_89", "Active_90", "Active_91", "Active_92", "Active_93", "Active_94", "Active_95", "Active_96", "Active_97", "Active_98", "Active_99", "Active_100", "Active_101", "Active_102", "Active_103", "Active_104", "Active_105", "Active_106", "Active_107", "Active_108", "Active_109", "Active_110", "Active_111", "Active_112", "Active_113", "Active_114", "Active_115", "Active_116", "Active_117", "Active_118", "Active_119", "Active_120", "Active_121", "Active_122", "Active_123", "Active_124", "Active_125", "Active_126", "Active_127", "Active_128", "Active_129", "Active_130", "Active_131", "Active_132", "Active_133", "Active_134", "Active_135", "Active_136", "Active_137", "Active_138", "Active_139", "Active_140", "Active_141", "Active_142", "Active_143", "Active_144", "Active_145", "Active_146", "Active_147", "Active_148", "Active_149", "Active_150", "Active_151", "Active_152", "Active_153", "Active_154", "Active_155", "Active_156", "Active_157", "Active_158", "Active_159", "Active_160", "Active_161", "Active_162", "Active_163", "Active_164", "Active_165", "Active_166", "Active_167", "Active_168", "Active_169", "Active_170", "Active_171", "Active_172", "Active_173", "Active_174", "Active_175", "Active_176", "Active_177", "Active_178", "Active_179", "Active_180", "Active_181", "Active_182", "Active_183", "Active_184", "Active_185", "Active_186", "Active_187", "Active_188", "Active_189", "Active_190", "Active_191", "Active_192", "Active_193", "Active_194", "Active_195", "Active_196", "Active_197", "Active_198", "Active_199", "Active_200", "Active_201", "Active_202", "Active_203", "Active_204", "Active_205", "Active_206", "Active_207", "Active_208", "Active_209", "Active_210", "Active_211", "Active_212", "Active_213", "Active_214", "Active_215", "Active_216", "Active_217", "Active_218", "Active_219", "Active_220", "Active_221", "Active_222", "Active_223", "Active_224", "Active_225", "Active_226", "Active_227", "Active_228", "Active_229", "Active_230", "Active_231", "Active_232", "Active_233", "Active_234", "Active_235", "Active_236", "Active_237", "Active_238", "Active_239", "Active_240", "Active_241", "Active_242", "Active_243", "Active_244", "Active_245", "Active_246", "Active_247", "Active_248", "Active_249", "Active_250", "Active_251", "Active_252", "Active_253", "Active_254", "Active_255", "Active_256", "Active_257", "Active_258", "Active_259", "Active_260", "Active_261", "Active_262", "Active_263", "Active_264", "Active_265", "Active_266", "Active_267", "Active_268", "Active_269", "Active_270", "Active_271", "Active_272", "Active_273", "Active_274", "Active_275", "Active_276", "Active_277", "Active_278", "Active_279", "Active_280", "Active_281", "Active_282", "Active_283", "Active_284", "Active_285", "Active_286", "Active_287", "Active_288", "Active_289", "Active_290", "Active_291", "Active_292", "Active_293", "Active_294", "Active_295", "Active_296", "Active_297", "Active_298", "Active_299", "Active_300", "Active_301", "Active_302", "Active_303", "Active_304", "Active_305", "Active_306", "Active_307", "Active_308", "Active_309", "Active_310", "Active_311", "Active_312", "Active_313", "Active_314", "Active_315", "Active_316", "Active_317", "Active_318", "Active_319", "Active_320", "Active_321", "Active_322", "Active_323", "Active_324", "Active_325", "Active_326", "Active_327", "Active_328", "Active_329", "Active_330", "Active_331", "Active_332", "Active_333", "Active_334", "Active_335", "Active_336", "Active_337", "Active_338", "Active_339", "Active_340", "Active_341", "Active_342", "Active_343", "Active_344", "Active_345", "Active_346", "Active_347", "Active_348", "Active_349", "Active_350", "Active_351", "Active_352", "Active_353", "Active_354", "Active_355", "Active_356", "Active_357", "Active_358", "Active_359", "Active_360", "Active_361", "Active_362", "Active_363", "Active_364", "Active_365", "Active_366", "Active_367", "Active_368", "Active_369", "Active_370", "Active_371", "Active_372", "Active_373", "Active_374", "Active_375", "Active_376", "Active_377", "Active_378", "Active_379", "Active_380", "Active_381", "Active_382", "Active_383", "Active_384", "Active_385", "Active_386", "Active_387", "Active_388", "Active_389", "Active_390", "Active_391", "Active_392", "Active_393", "Active_394", "Active_395", "Active_396", "Active_397", "Active_398", "Active_399", "Active_400", "Active_401", "Active_402", "Active_403", "Active_404", "Active_405", "Active_406", "Active_407", "Active_408", "Active_409", "Active_410", "Active_411", "Active_412", "Active_413", "Active_414", "Active_415", "Active_416", "Active_417", "Active_418", "Active_419", "Active_420", "Active_421", "Active_422", "Active_423", "Active_424", "Active_425", "Active_426", "Active_427", "Active_428", "Active_429", "Active_430", "Active_431", "Active_432", "Active_433", "Active_434", "Active_435", "Active_436", "Active_437", "Active_438", "Active_439", "Active_440", "Active_441", "Active_442", "Active_443", "Active_444", "Active_445", "Active_446", "Active_447", "Active_448", "Active_449", "Active_450", "Active_451", "Active_452", "Active_453", "Active_454", "Active_455", "Active_456", "Active_457", "Active_458", "Active_459", "Active_460", "Active_461", "Active_462", "Active_463", "Active_464", "Active_465", "Active_466", "Active_467", "Active_468", "Active_469", "Active_470", "Active_471", "Active_472", "Active_473", "Active_474", "Active_475", "Active_476", "Active_477", "Active_478", "Active_479", "Active_480", "Active_481", "Active_482", "Active_483", "Active_484", "Active_485", "Active_486", "Active_487", "Active_488", "Active_489", "Active_490", "Active_491", "Active_492", "Active_493", "Active_494", "Active_495", "Active_496", "Active_497", "Active_498", "Active_499", "Active_500", "Active_501", "Active_502", "Active_503", "Active_504", "Active_505", "Active_506", "Active_507", "Active_508", "Active_509", "Active_510", "Active_511", "Active_512", "Active_513", "Active_514", "Active_515", "Active_516", "Active_517", "Active_518", "Active_519", "Active_520", "Active_521", "Active_522", "Active_523", "Active_524", "Active_525", "Active_526", "Active_527", "Active_528", "Active_529", "Active_530", "Active_531", "Active_532", "Active_533", "Active_534", "Active_535", "Active_536", "Active_537", "Active_538", "Active_539", "Active_540", "Active_541", "Active_542", "Active_543", "Active_544", "Active_545", "Active_546", "Active_547", "Active_548", "Active_549", "Active_550", "Active_551", "Active_552", "Active_553", "Active_554", "Active_555", "Active_556", "Active_557", "Active_558", "Active_559", "Active_560", "Active_561", "Active_562", "Active_563", "Active_564", "Active_565", "Active_566", "Active_567", "Active_568", "Active_569", "Active_570", "Active_571", "Active_572", "Active_573", "Active_574", "Active_575", "Active_576", "Active_577", "Active_578", "Active_579", "Active_580", "Active_581", "Active_582", "Active_583", "Active_584", "Active_585", "Active_586", "Active_587", "Active_588", "Active_589", "Active_590", "Active_591", "Active_592", "Active_593", "Active_594", "Active_595", "Active_596", "Active_597", "Active_598", "Active_599", "Active_600", "Active_601", "Active_602", "Active_603", "Active_604", "Active_605", "Active_606", "Active_607", "Active_608", "Active_609", "Active_610", "Active_611", "Active_612", "Active_613", "Active_614", "Active_615", "Active_616", "Active_617", "Active_618", "Active_619", "Active_620", "Active_621", "Active_622", "Active_623", "Active_624", "Active_625", "Active_626", "Active_627", "Active_628", "Active_629", "Active_630", "Active_631", "Active_632", "Active_633", "Active_634", "Active_635", "Active_636", "Active_637", "Active_638", "Active_639", "Active_640", "Active_641", "Active_642", "Active_643", "Active_644", "Active_645", "Active_646", "Active_647", "Active_648", "Active_649", "Active_650", "Active_651", "Active_652", "Active_653", "Active_654", "Active_655", "Active_656"};
		/// <summary>
		/// Backing store for every lookup, where a row's position is its key, so index 0 answers
		/// Active_1. Being public, it can be changed from outside, and any insert or removal moves
		/// every later row under a different key.
		/// </summary>
		public List<ActiveEventRow> Rows = new List<ActiveEventRow>();
		/// <summary>
		/// Members carry no explicit values, so each gets its zero-based position: Active_1 is 0,
		/// Active_2 is 1 and Active_656 is 655. Every lookup below casts those values to int and
		/// uses them directly as indices into Rows.
		/// </summary>
		public enum rowIds
		{
			Active_1, Active_2, Active_3, Active_4, Active_5, Active_6, Active_7, Active_8, Active_9, Active_10, Active_11, Active_12, Active_13, Active_14, Active_15,
			Active_16, Active_17, Active_18, Active_19, Active_20, Active_21, Active_22, Active_23, Active_24, Active_25, Active_26, Active_27, Active_28, Active_29, Active_30, Active_31,
			Active_32, Active_33, Active_34, Active_35, Active_36, Active_37, Active_38, Active_39, Active_40, Active_41, Active_42, Active_43, Active_44, Active_45, Active_46, Active_47,
			Active_48, Active_49, Active_50, Active_51, Active_52, Active_53, Active_54, Active_55, Active_56, Active_57, Active_58, Active_59, Active_60, Active_61, Active_62, Active_63,
			Active_64, Active_65, Active_66, Active_67, Active_68, Active_69, Active_70, Active_71, Active_72, Active_73, Active_74, Active_75, Active_76, Active_77, Active_78, Active_79,
			Active_80, Active_81, Active_82, Active_83, Active_84, Active_85, Active_86, Active_87, Active_88, Active_89, Active_90, Active_91, Active_92, Active_93, Active_94, Active_95,
			Active_96, Active_97, Active_98, Active_99, Active_100, Active_101, Active_102, Active_103, Active_104, Active_105, Active_106, Active_107, Active_108, Active_109, Active_110, Active_111,
			Active_112, Active_113, Active_114, Active_115, Active_116, Active_117, Active_118, Active_119, Active_120, Active_121, Active_122, Active_123, Active_124, Active_125, Active_126, Active_127,
			Active_128, Active_129, Active_130, Active_131, Active_132, Active_133, Active_134, Active_135, Active_136, Active_137, Active_138, Active_139, Active_140, Active_141, Active_142, Active_143,
			Active_144, Active_145, Active_146, Active_147, Active_148, Active_149, Active_150, Active_151, Active_152, Active_153, Active_154, Active_155, Active_156, Active_157, Active_158, Active_159,
			Active_160, Active_161, Active_162, Active_163, Active_164, Active_165, Active_166, Active_167, Active_168, Active_169, Active_170, Active_171, Active_172, Active_173, Active_174, Active_175,
			Active_176, Active_177, Active_178, Active_179, Active_180, Active_181, Active_182, Active_183, Active_184, Active_185, Active_186, Active_187, Active_188, Active_189, Active_190, Active_191,
			Active_192, Active_193, Active_194, Active_195, Active_196, Active_197, Active_198, Active_199, Active_200, Active_201, Active_202, Active_203, Active_204, Active_205, Active_206, Active_207,
			Active_208, Active_209, Active_210, Active_211, Active_212, Active_213, Active_214, Active_215, Active_216, Active_217, Active_218, Active_219, Active_220, Active_221, Active_222, Active_223,
			Active_224, Active_225, Active_226, Active_227, Active_228, Active_229, Active_230, Active_231, Active_232, Active_233, Active_234, Active_235, Active_236, Active_237, Active_238, Active_239,
			Active_240, Active_241, Active_242, Active_243, Active_244, Active_245, Active_246, Active_247, Active_248, Active_249, Active_250, Active_251, Active_252, Active_253, Active_254, Active_255,
			Active_256, Active_257, Active_258, Active_259, Active_260, Active_261, Active_262, Active_263, Active_264, Active_265, Active_266, Active_267, Active_268, Active_269, Active_270, Active_271,
			Active_272, Active_273, Active_274, Active_275, Active_276, Active_277, Active_278, Active_279, Active_280, Active_281, Active_282, Active_283, Active_284, Active_285, Active_286, Active_287,
			Active_288, Active_289, Active_290, Active_291, Active_292, Active_293, Active_294, Active_295, Active_296, Active_297, Active_298, Active_299, Active_300, Active_301, Active_302, Active_303,
			Active_304, Active_305, Active_306, Active_307, Active_308, Active_309, Active_310, Active_311, Active_312, Active_313, Active_314, Active_315, Active_316, Active_317, Active_318, Active_319,
			Active_320, Active_321, Active_322, Active_323, Active_324, Active_325, Active_326, Active_327, Active_328, Active_329, Active_330, Active_331, Active_332, Active_333, Active_334, Active_335,
			Active_336, Active_337, Active_338, Active_339, Active_340, Active_341, Active_342, Active_343, Active_344, Active_345, Active_346, Active_347, Active_348, Active_349, Active_350, Active_351,
			Active_352, Active_353, Active_354, Active_355, Active_356, Active_357, Active_358, Active_359, Active_360, Active_361, Active_362, Active_363, Active_364, Active_365, Active_366, Active_367,
			Active_368, Active_369, Active_370, Active_371, Active_372, Active_373, Active_374, Active_375, Active_376, Active_377, Active_378, Active_379, Active_380, Active_381, Active_382, Active_383,
			Active_384, Active_385, Active_386, Active_387, Active_388, Active_389, Active_390, Active_391, Active_392, Active_393, Active_394, Active_395, Active_396, Active_397, Active_398, Active_399,
			Active_400, Active_401, Active_402, Active_403, Active_404, Active_405, Active_406, Active_407, Active_408, Active_409, Active_410, Active_411, Active_412, Active_413, Active_414, Active_415,
			Active_416, Active_417, Active_418, Active_419, Active_420, Active_421, Active_422, Active_423, Active_424, Active_425, Active_426, Active_427, Active_428, Active_429, Active_430, Active_431,
			Active_432, Active_433, Active_434, Active_435, Active_436, Active_437, Active_438, Active_439, Active_440, Active_441, Active_442, Active_443, Active_444, Active_445, Active_446, Active_447,
			Active_448, Active_449, Active_450, Active_451, Active_452, Active_453, Active_454, Active_455, Active_456, Active_457, Active_458, Active_459, Active_460, Active_461, Active_462, Active_463,
			Active_464, Active_465, Active_466, Active_467, Active_468, Active_469, Active_470, Active_471, Active_472, Active_473, Active_474, Active_475, Active_476, Active_477, Active_478, Active_479,
			Active_480, Active_481, Active_482, Active_483, Active_484, Active_485, Active_486, Active_487, Active_488, Active_489, Active_490, Active_491, Active_492, Active_493, Active_494, Active_495,
			Active_496, Active_497, Active_498, Active_499, Active_500, Active_501, Active_502, Active_503, Active_504, Active_505, Active_506, Active_507, Active_508, Active_509, Active_510, Active_511,
			Active_512, Active_513, Active_514, Active_515, Active_516, Active_517, Active_518, Active_519, Active_520, Active_521, Active_522, Active_523, Active_524, Active_525, Active_526, Active_527,
			Active_528, Active_529, Active_530, Active_531, Active_532, Active_533, Active_534, Active_535, Active_536, Active_537, Active_538, Active_539, Active_540, Active_541, Active_542, Active_543,
			Active_544, Active_545, Active_546, Active_547, Active_548, Active_549, Active_550, Active_551, Active_552, Active_553, Active_554, Active_555, Active_556, Active_557, Active_558, Active_559,
			Active_560, Active_561, Active_562, Active_563, Active_564, Active_565, Active_566, Active_567, Active_568, Active_569, Active_570, Active_571, Active_572, Active_573, Active_574, Active_575,
			Active_576, Active_577, Active_578, Active_579, Active_580, Active_581, Active_582, Active_583, Active_584, Active_585, Active_586, Active_587, Active_588, Active_589, Active_590, Active_591,
			Active_592, Active_593, Active_594, Active_595, Active_596, Active_597, Active_598, Active_599, Active_600, Active_601, Active_602, Active_603, Active_604, Active_605, Active_606, Active_607,
			Active_608, Active_609, Active_610, Active_611, Active_612, Active_613, Active_614, Active_615, Active_616, Active_617, Active_618, Active_619, Active_620, Active_621, Active_622, Active_623,
			Active_624, Active_625, Active_626, Active_627, Active_628, Active_629, Active_630, Active_631, Active_632, Active_633, Active_634, Active_635, Active_636, Active_637, Active_638, Active_639,
			Active_640, Active_641, Active_642, Active_643, Active_644, Active_645, Active_646, Active_647, Active_648, Active_649, Active_650, Active_651, Active_652, Active_653, Active_654, Active_655,
			/// <summary>
			/// Last member, with value 655. If Rows holds fewer than 656 rows, lookups for the
			/// missing tail log an error and return null.
			/// </summary>
			Active_656
		}


		/// <summary>
		/// Builds one ActiveEventRow from the first nine strings of input, in order, and appends it
		/// to the end of Rows. Because lookups go by position, the n-th call after Clear fills the
		/// slot for the n-th rowIds member; the third call, for instance, becomes Active_3 at index
		/// 2. An input with fewer than nine entries makes the List indexer throw
		/// ArgumentOutOfRangeException before anything is added. Entries past the ninth are
		/// ignored.
		/// </summary>
		public override void AddRowGeneric(List<string> input)
		{
		    // Arguments are passed by position, so input[0] through input[8] must arrive in the
		    // order the ActiveEventRow constructor expects.
		    Rows.Add(new ActiveEventRow(
			    input[0],
			    input[1],
			    input[2],
			    input[3],
			    input[4],
			    input[5],
			    input[6],
			    input[7],
			    input[8]));

		}



		/// <summary>
		/// Empties Rows so that a fresh run of AddRowGeneric calls starts again at index 0. Without
		/// it, new rows would land after the old ones. Lookups only reach indices 0 to 655, so they
		/// would keep returning the old rows.
		/// </summary>
		public override void Clear()
		{
			Rows.Clear();
		}


		/// <summary>
		/// Looks up a row by the name of a rowIds member and returns it as IGoogle2uRow, or logs an
		/// error and returns null. Enum.Parse matches names case-sensitively here, so "active_1"
		/// fails while "Active_1" maps to 0 and returns Rows[0].
		/// </summary>
		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			// Stays null whenever the try block throws, which is the only failure signal a caller
			// receives.
			IGoogle2uRow entry = null;

			try
			{
				// Enum.Parse also accepts a numeric string and a comma-separated list of names.
				// For example, "3" gives value 3 and so Rows[3], the Active_4 row. "Active_2,
				// Active_3" combines 1 and 2 by bitwise OR into 3 and yields that same row. A
				// number outside the enum still parses, so "700" reaches the indexer as 700.
				entry = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (System.ArgumentException)
			{
				// This catch also takes the ArgumentNullException from a null name and the
				// ArgumentOutOfRangeException from an index past the end of Rows, since both
				// derive from ArgumentException. A valid name whose row was never added therefore
				// logs this same message.
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}

			// Callers need to check for null before using the result.
			return entry;
		}


	    /// <summary>
	    /// Looks up a row directly by enum member, with no string parse; the member's value is the
	    /// index, so rowIds.Active_10 reads Rows[9].
	    /// </summary>
	    public IGoogle2uRow GetGenRow(rowIds in_RowID)
	    {
	        IGoogle2uRow entry = null;
	        try
	        {
	            // A value cast into rowIds from an int, such as (rowIds)999 or (rowIds)(-1), is
	            // not checked against the enum. It simply fails here as an out-of-range index, as
	            // does any real member beyond the rows added so far.
	            entry = Rows[(int)in_RowID];
	        }
	        catch (System.ArgumentOutOfRangeException e)
	        {
	            // The message names the member, e.g. "Active_10 not found: " followed by the
	            // exception text. Only ArgumentOutOfRangeException is caught, which is what a List
	            // indexer throws for a bad index.
	            Debug.LogError(in_RowID + " not found: " + e.Message);
	        }

	        return entry;
	    }

	    /// <summary>
	    /// Does the same lookup as the rowIds overload of GetGenRow, but returns the row typed as
	    /// ActiveEventRow so callers can read its fields without a cast. When the index is outside
	    /// Rows, it logs and returns null.
	    /// </summary>
	    public ActiveEventRow GetRow(rowIds in_RowID)
		{
		    ActiveEventRow entry = null;
			try
			{
				// For example, rowIds.Active_2 reads Rows[1]; if the list holds only one row, this
				// line throws and control falls to the catch.
				entry = Rows[(int)in_RowID];
			}
			catch (System.ArgumentOutOfRangeException e)
			{
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}

			return entry;
		}


		/// <summary>
		/// String-keyed counterpart of GetRow, with the same parsing rules as the string overload
		/// of GetGenRow. The name must match a member exactly in case, and numeric or
		/// comma-separated input resolves to a value through Enum.Parse before indexing.
		/// </summary>
		public ActiveEventRow GetRow(string in_RowString)
		{
		    ActiveEventRow entry = null;

			try
			{
				entry = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (System.ArgumentException)
			{
				// As in GetGenRow, this branch also handles a null name and a parsed value beyond
				// the end of Rows. The message therefore appears even for a real member name when
				// its row is missing.
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}

			// Null here means either an unknown name or a missing row, and only the logged message
			// tells the two apart.
			return entry;
		}

	}

}
