/*
 * Holds one organization name used to filter the journal. The setter raises PropertyChanged
 * through ViewModelBase only when the new string differs, so assigning the same name again
 * notifies nobody.
 */
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Организация для отбора в журнале
    /// </summary>
    public class CompanyInfo : ViewModelBase
    {
        private string _nameCompany = string.Empty;
        /// <summary>
        /// Наименование организации
        /// </summary>
        public string NameCompany
        {
            get { return _nameCompany; }
            set
            {
                if (_nameCompany != value)
                {
                    _nameCompany = value;
                    OnPropertyChanged("NameCompany");
                }
            }
        }
    }
}
