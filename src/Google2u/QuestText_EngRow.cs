/*
 * Holds one row of English quest text, with two string columns readable by position or by exact
 * column name.
 */
using Google2u;

namespace Google2u
{
	[System.Serializable]
	public class QuestText_EngRow : IGoogle2uRow
	{
		public string Text;
		public string _NotUseDesTag;

		public QuestText_EngRow(string _ID, string _Text, string _NotUseDesTag)
		{
			this.Text = _Text;
			this._NotUseDesTag = _NotUseDesTag;
		}

		/// <summary>
		/// Counts the two columns: index 0 is Text, 1 is _NotUseDesTag.
		/// </summary>
		public int Length { get { return 2;} }

		public string this[int i] {
			get {
				return GetStringDataByIndex(i);
			}
		}

		public string GetStringDataByIndex(int index)
		{
			string rtn = string.Empty;
			// Other indexes, such as 2 or -1, return an empty string.
			switch(index)
			{
			case 0:
				rtn = Text.ToString();
				break;
			case 1:
				rtn = _NotUseDesTag.ToString();
				break;
			}
			return rtn;
		}

		public string GetStringData(string colID)
		{
			string rtn = string.Empty;
			// Unknown or differently cased names return an empty string.
			switch(colID)
			{
			case "Text":
				rtn = Text.ToString();
				break;
			case "_NotUseDesTag":
				rtn = _NotUseDesTag.ToString();
				break;
			}
			return rtn;
		}

		public override string ToString()
		{
			// Calling ToString on a null column throws here, as in the getters.
			return string.Empty +
	            "{Text : " + Text.ToString() + "} " +
	            "{_NotUseDesTag : " + _NotUseDesTag.ToString() + "} " +
	            "";
		}
	}

}
