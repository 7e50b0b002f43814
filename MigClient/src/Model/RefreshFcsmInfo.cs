/*
 * Groups a string ID, an integer DocID, a file name and an FcsmInfo object, each behind a setter
 * that calls OnPropertyChanged only when the value differs.
 */
namespace Valdeto.Mig.Model
{
    /// <summary>
    /// параметры для обновления состояния (статуса) документа
    /// </summary>
    public class RefreshFcsmInfo : Valdeto.Mig.Common.ViewModelBase
    {
        #region ID
        /// <summary>
        /// ID is a string here, unlike the integer ID of TechFcsmInfo, so values must be converted
        /// when moving between the two classes.
        /// </summary>
        private string _id = string.Empty;
        public string ID
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    OnPropertyChanged("ID");
                }
            }
        }
        #endregion
        #region DocID
        /// <summary>
        /// DocID starts at 0, so a DocID of 0 cannot be told apart from one never set.
        /// </summary>
        private int _docID;
        public int DocID
        {
            get
            {
                return _docID;
            }
            set
            {
                if (_docID != value)
                {
                    _docID = value;
                    OnPropertyChanged("DocID");
                }
            }
        }
        #endregion
        #region File
        private string _file = string.Empty;
        public string File
        {
            get
            {
                return _file;
            }
            set
            {
                if (_file != value)
                {
                    _file = value;
                    OnPropertyChanged("File");
                }
            }
        }
        #endregion
        #region Fcsm
        /// <summary>
        /// Fcsm starts null; whether two FcsmInfo objects count as different in the setter depends
        /// on that type's equality operator.
        /// </summary>
        private Valdeto.Mig.FcsmInfo _fcsm;
        public Valdeto.Mig.FcsmInfo Fcsm
        {
            get
            {
                return _fcsm;
            }
            set
            {
                if (_fcsm != value)
                {
                    _fcsm = value;
                    OnPropertyChanged("Fcsm");
                }
            }
        }
        #endregion
    }
}
