namespace Google2u
{
	[System.Serializable]
	public class QuestText_ChiRow : IGoogle2uRow
	{
		public string Text;
		public string NotUseDesTag;
		public QuestText_ChiRow( string _ID , string _Text , string _NotUseDesTag )
		{
			Text = _Text;
			NotUseDesTag = _NotUseDesTag;
		}
		/// <summary>
		/// Must equal the number of cases in GetStringDataByIndex, so valid indexes are 0 and 1.
		/// </summary>
		public int Length
		{
			get{ return 2; }
		}
		// Indexer (read only) for accessing the column strings by their index (ie Strings[1]).
		public string this[ int i ]
		{
			get {
				return GetStringDataByIndex( i );
			}
		}
		// For retrieving the column strings by their index (ie Strings[1]).
		public string GetStringDataByIndex( int index )
		{
			string retVal = string.Empty;
			// Indexes outside 0..1 fall through and return an empty string rather than throwing.
			switch( index )
			{
				case 0:		retVal = Text.ToString();	break;
				case 1:		retVal = NotUseDesTag.ToString();	break;
			}
			return retVal;
		}
		// For retrieving the column strings by their column's data member name.
		public string GetStringData( string colID )
		{
			string retVal = string.Empty;
			// Matching is exact and case-sensitive against the field names; any other name returns
			// an empty string.
			switch( colID )
			{
				case "Text":		retVal = Text.ToString();	break;
				case "NotUseDesTag":		retVal = NotUseDesTag.ToString();	break;
			}
			return retVal;
		}
		public override string ToString()
		{
			return string.Empty
			 + "{Text : " + Text.ToString() + "} "
			 + "{NotUseDesTag : " + NotUseDesTag.ToString() + "} "
			;
		}
	}
}
