using System;

namespace Google2u
{
	[Serializable]
	public class NormalText_UkrRow : IGoogle2uRow
	{
		public String Text;
		public String TextDes;

		public NormalText_UkrRow(String _ID, String _Text, String _TextDes)
		{
				this.Text = _Text;
		this.TextDes = _TextDes;
		}

		// Tells you how many Columns exist in this gdoc.
		public int Length
		{
			get
			{
				// Must match the cases in GetStringDataByIndex, so indexes 0 to Length-1 are
				// valid.
				return 2;
			}
		}

		// Like an Array you can get specified data via this[x], where x is the column.
		public String this[int i]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}


		// Returns the index'th column as a string. Useful for iterating through the fields.
		public String GetStringDataByIndex(int index)
		{
			String r = String.Empty;

			// Any index other than 0 or 1 returns an empty string; a null field throws instead.
			switch (index)
			{
    			case 0:
				r = Text.ToString();
				break;
			case 1:
				r = TextDes.ToString();
				break;
			}

			return r;
		}

		// Returns the col'th column as a string.
		public String GetStringData(String colID)
		{
			String r = String.Empty;

			// Column names match exactly, case included; any other name returns an empty string.
			switch (colID)
			{
    			case "Text":
				r = Text.ToString();
				break;
			case "TextDes":
				r = TextDes.ToString();
				break;
			}

			return r;
		}

		public override string ToString()
		{
			String r = String.Empty + "{" + "Text" + " : " + Text.ToString() + "} ";
			r += "{" + "TextDes" + " : " + TextDes.ToString() + "} ";

			return r;
		}
	}
}
