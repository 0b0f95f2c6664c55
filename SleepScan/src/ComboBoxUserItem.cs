/*
 * Item object for combo boxes that carries a display string plus two integer positions; ToString
 * returns the string, so a ComboBox without a DisplayMember shows Text while both indexes stay
 * attached to the item.
 */
namespace SleepScan
{
    public class ComboBoxUserItem
    {
        #region フィールド

        /// <summary>
        /// The properties read and write these fields directly with no validation, so any value is
        /// accepted, including null text or negative indexes.
        /// </summary>
        private string _text;
        private int _listIndex;
        private int _idIndex;

        #endregion

        #region プロパティ

        /// <summary>
        /// 実際の値
        /// </summary>
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        /// <summary>
        /// リスト上の順番
        /// </summary>
        public int ListIndex
        {
            get
            {
                return _listIndex;
            }
            set
            {
                _listIndex = value;
            }
        }

        /// <summary>
        /// InternalIDのリスト上の順番
        /// </summary>
        public int IdIndex
        {
            get
            {
                return _idIndex;
            }
            set
            {
                _idIndex = value;
            }
        }

        /// <summary>
        /// 呼び出し表示
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return _text;
        }

        #endregion
    }
}
