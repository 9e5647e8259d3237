/*
 * colObject describes one column by its name, a mandatory flag, a list of accepted values, a data
 * type, a lookup flag and a length. Both constructors set every field except that only the second
 * sets the lookup flag. The first leaves it false. Every property can still replace these values
 * later without checks.
 */
namespace Excel_Norrelin
{
    public class colObject
    {
        /// <summary>
        /// Not marked as flags, so a column holds just one member, and allowNull takes the place of
        /// a data type rather than adding to one.
        /// </summary>
        public enum ListOfValue
        {
            stringType,
            numericType,
            dateType,
            phoneType,
            allowNull
        }

        string colName;
        bool isMandatory;
        ListOfValue colDataType;
        bool lookUp;
        int length;
        public ListOfValue ColDataType
        {
            get { return colDataType; }
            set { colDataType = value; }
        }

        /// <summary>
        /// This overload does not touch lookUp, so the column starts with the lookup flag false.
        /// </summary>
        public colObject(string _colName, bool _isMandatory, string[] _acceptanceValue, ListOfValue _colDataType,int _length)
        {
            colName = _colName;
            isMandatory = _isMandatory;
            acceptanceValue = _acceptanceValue;
            colDataType = _colDataType;
            length = _length;
        }

        public colObject(string _colName, bool _isMandatory, string[] _acceptanceValue, ListOfValue _colDataType, bool _lookup, int _length)
        {
            colName = _colName;
            isMandatory = _isMandatory;
            acceptanceValue = _acceptanceValue;
            colDataType = _colDataType;
            lookUp = _lookup;
            length = _length;
        }
        
        
        /// <summary>
        /// The array's reference is stored, not a copy, so later changes the caller makes to it
        /// show through AcceptanceValue. It may be null.
        /// </summary>
        string[] acceptanceValue;
        public string[] AcceptanceValue
        {
            get { return acceptanceValue; }
            set { acceptanceValue = value; }
        }
	
        public bool IsMandatory
        {
            get { return isMandatory; }
            set { isMandatory = value; }
        }

        public string ColName
        {
            get { return colName; }
            set { colName = value; }
        }

        public bool LookUp
        {
            get { return lookUp; }
            set { lookUp = value; }
        }

        /// <summary>
        /// No range check is made, so zero or negative lengths are stored as given.
        /// </summary>
        public int Length
        {
            get { return length; }
            set { length = value; }
        }
    }

}
