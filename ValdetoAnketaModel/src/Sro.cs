/*
 * Holds an SRO's full name, short name, number and list of LicenseSro items as bindable
 * properties. Each setter stores the value and raises OnPropertyChanged with its own name only
 * when the new value differs from the current one.
 */
using Valdeto.Anketa.Common;
using System.Collections.Generic;
using System.ComponentModel;

namespace Valdeto.Anketa.Model
{
    /// <summary>
    /// Сведения о СРО
    /// </summary>
    public class Sro : ViewModelBase
    {

        /// <summary>
        /// Полное наименование
        /// </summary>
        [Description("")]
        public string FullName
        {
            get { return _fullName; }
            set
            {
                if (_fullName != value)
                {
                    _fullName = value;
                    this.OnPropertyChanged("FullName");
                }
            }
        }
        /// <summary>
        /// The name and number fields start as string.Empty, so they read as empty rather than null
        /// before they are set.
        /// </summary>
        private string _fullName = string.Empty;

        /// <summary>
        /// Сокращённое наименование
        /// </summary>
        [Description("")]
        public string ShortName
        {
            get { return _shortName; }
            set
            {
                if (_shortName != value)
                {
                    _shortName = value;
                    this.OnPropertyChanged("ShortName");
                }
            }
        }
        private string _shortName = string.Empty;

        /// <summary>
        /// Номер
        /// </summary>
        [Description("")]
        public string Number
        {
            get { return _number; }
            set
            {
                if (_number != value)
                {
                    _number = value;
                    this.OnPropertyChanged("Number");
                }
            }
        }
        private string _number = string.Empty;

        /// <summary>
        /// Лицензия СРО
        /// </summary>
        private List<LicenseSro> _licenseSro;
        /// <summary>
        /// _licenseSro is not initialised, so LicenseSro is null until it is assigned. The guard
        /// compares references and List&lt;T&gt; raises no change events, so adding or removing
        /// licences in the current list is invisible to listeners; only replacing the list raises
        /// "LicenseSro".
        /// </summary>
        [Description("")]
        public List<LicenseSro> LicenseSro
        {
            get { return _licenseSro; }
            set
            {
                if (_licenseSro != value)
                {
                    _licenseSro = value;
                    this.OnPropertyChanged("LicenseSro");
                }
            }
        }
    }
}
