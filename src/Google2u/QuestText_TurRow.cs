/*
 * Holds one serializable row with two string columns, Text and NotUseDesTag, and exposes them
 * through a position-based indexer, a column-name lookup and a combined text form, all reading the
 * same two fields.
 */
namespace Google2u
{
    using System;
    
    [System.Serializable()]
    public class QuestText_TurRow : IGoogle2uRow
    {
        
        public string Text;
        
        public string NotUseDesTag;
        
        public QuestText_TurRow(string _ID, string _Text, string _NotUseDesTag)
        {
            this.Text = _Text;
            this.NotUseDesTag = _NotUseDesTag;
        }
        
        /// <summary>
        /// Reports two columns, matching positions 0 and 1 that GetStringDataByIndex recognises.
        /// </summary>
        public int Length
        {
            get
            {
                return 2;
            }
        }
        
        public string this[int i]
        {
            get
            {
                return this.GetStringDataByIndex(i);
            }
        }
        
        /// <summary>
        /// Position 0 gives Text and 1 gives NotUseDesTag; any other value, such as 2 or -1,
        /// matches no case and returns the empty string.
        /// </summary>
        public string GetStringDataByIndex(int index)
        {
            string result = string.Empty;
            switch (index)
            {
                case 0:
                    result = this.Text.ToString();
                    break;
                case 1:
                    result = this.NotUseDesTag.ToString();
                    break;
            }
            return result;
        }
        
        public string GetStringData(string colID)
        {
            string result = string.Empty;
            // Matching is exact and case-sensitive, so "text" finds no column and yields the empty
            // string.
            switch (colID)
            {
                case "Text":
                    result = this.Text.ToString();
                    break;
                case "NotUseDesTag":
                    result = this.NotUseDesTag.ToString();
                    break;
            }
            return result;
        }
        
        public override string ToString()
        {
            // With Text "Hi" and NotUseDesTag "x", this yields "{Text : Hi} {NotUseDesTag : x} ",
            // including the trailing space.
            return ((string.Empty + "{Text : " + this.Text.ToString() + "} ") 
                        + ("{NotUseDesTag : " + this.NotUseDesTag.ToString() + "} "));
        }
    }
}
