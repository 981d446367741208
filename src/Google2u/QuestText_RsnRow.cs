/*
 * Holds one quest-text row of two string columns, readable by position or by column name through
 * the IGoogle2uRow members; the constructor's _ID argument is not stored.
 */
namespace Google2u
{
    [System.Serializable]
    public class QuestText_RsnRow : IGoogle2uRow
    {
        public string Text;
        public string _NotUseDesTag;
        public QuestText_RsnRow(string _ID, string _Text, string _NotUseDesTag) {
            this.Text = _Text;
            this._NotUseDesTag = _NotUseDesTag;
        }

        /// <summary>
        /// Reports 2 because only indexes 0 and 1 are mapped below.
        /// </summary>
        public int Length { get { return 2;}}
        public string this[int i] { get { return GetStringDataByIndex(i); } }
        public string GetStringDataByIndex(int index) {

            string _result = string.Empty;

            // Any index outside 0 to 1 falls through and returns the empty string, so index 2
            // gives "".
            switch(index) {
                case 0:
                    _result = this.Text.ToString();
                    break;
                case 1:
                    _result = this._NotUseDesTag.ToString();
                    break;

            }
            return _result;
        }

        public string GetStringData(string colID) {

            string _result = string.Empty;

            // Column names match exactly and case-sensitively, so "text" or "ID" return the empty
            // string.
            switch(colID) {
                case "Text":
                    _result = this.Text.ToString();
                    break;
                case "_NotUseDesTag":
                    _result = this._NotUseDesTag.ToString();
                    break;

            }
            return _result;
        }

        /// <summary>
        /// With Text "Hi" and _NotUseDesTag "X" this yields "{Text : Hi} {_NotUseDesTag : X} ",
        /// ending in a space.
        /// </summary>
        public override string ToString() {
            return string.Empty
                + "{Text" + " : " + Text.ToString() + "} "
                + "{_NotUseDesTag" + " : " + _NotUseDesTag.ToString() + "} "
                ;
        }
    }
}
