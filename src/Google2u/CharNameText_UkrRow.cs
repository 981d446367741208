namespace Google2u
{
	using UnityEngine;

	/// <summary>
	/// One Ukrainian name row. _ID is not stored, so the row has no key of its own; its only
	/// identity is its position in the table that holds it.
	/// </summary>
	[System.Serializable]
	public class CharNameText_UkrRow: IGoogle2uRow
	{
		public string Text;
		public CharNameText_UkrRow (string _ID,string _Text)
		{
			Text = _Text;
		}

		public int Length
		{
			get{ return 1; }
		}
		/// <summary>
		/// Index 0 returns Text and every other index returns an empty string. A null Text throws.
		/// </summary>
		public string this[int i]
		{
			get{ return GetStringDataByIndex (i); }
		}
		public string GetStringDataByIndex( int index )
	    {
	        string ret = string.Empty;
	        switch( index )
	        {
			case 0: 
				ret = Text.ToString(); 
				break;
	        default: break;
	        }
	        return ret;
	    }

	    /// <summary>
	    /// Case-sensitive match on "Text". Other names give an empty string.
	    /// </summary>
	    public string GetStringData( string colID )
	    {
	        string ret = string.Empty;
	        switch( colID )
	        {
			case "Text": 
				ret = Text.ToString(); 
				break;
	        default: break;
	        }
	        return ret;
	    }


		public override string ToString ()
		{
			return string.Empty + "{" + 
				"Text : " + Text.ToString() + "} ";
		}
	}
}
