/*
 * One SQL answer: string-keyed SqlParam entries, a DataSet and an error text. Each property
 * notifies only when it is replaced by a different value.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Valdeto.Mig.Common;


namespace Valdeto.Mig.Model
{
    [Serializable]
    public class SqlAnswer : ViewModelBase
    {
        /// <summary>
        /// Dictionary keys here are case-sensitive by default, so "Id" and "ID" are separate
        /// entries.
        /// </summary>
        private Dictionary<string, SqlParam> _param = new Dictionary<string, SqlParam>();
        public Dictionary<string, SqlParam> Param
        {
            get { return _param; }
            set
            {
                if (_param != value)
                {
                    _param = value;
                    OnPropertyChanged("Param");
                }
            }
        }
        
        /// <summary>
        /// Starts as an empty DataSet rather than null, so Tables can be read without a check until
        /// someone assigns null.
        /// </summary>
        private DataSet _dataSet = new DataSet();
        public DataSet DataSet
        {
            get { return _dataSet; }
            set
            {
                if (_dataSet != value)
                {
                    _dataSet = value;
                    OnPropertyChanged("DataSet");
                }
            }
        }

        /// <summary>
        /// Starts empty. String != compares contents, so reassigning equal text stays silent.
        /// </summary>
        private string _error = string.Empty;
        public string Error
        {
            get { return _error; }
            set
            {
                if (_error != value)
                {
                    _error = value;
                    OnPropertyChanged("Error");
                }
            }
        }
    }
}
