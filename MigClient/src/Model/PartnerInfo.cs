/*
 * Represents one participant row in the settings lists, with identifiers, name, company and a
 * Select flag. Setters store a value and call OnPropertyChanged with the property name only when
 * the value differs. Redundant assignments, such as re-checking an already checked row, therefore
 * raise no notice.
 */
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Участник ЭДО в списках настроек (все участники, участники группы)
    /// </summary>
    public class PartnerInfo : ViewModelBase
    {
        private int _id;
        /// <summary>
        /// ИД участника (SN_Users)
        /// </summary>
        public int ID
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        private int _companyID;
        /// <summary>
        /// ИД организации участника (SN_Company)
        /// </summary>
        public int CompanyID
        {
            get { return _companyID; }
            set
            {
                if (_companyID != value)
                {
                    _companyID = value;
                    OnPropertyChanged("CompanyID");
                }
            }
        }

        private string _name = string.Empty;
        /// <summary>
        /// ФИО участника
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // The comparison is ordinal, so changing only letter case, for example from a
                // lowercase to a capitalized name, counts as a change.
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        private string _company = string.Empty;
        /// <summary>
        /// Организация участника
        /// </summary>
        public string Company
        {
            get { return _company; }
            set
            {
                if (_company != value)
                {
                    _company = value;
                    OnPropertyChanged("Company");
                }
            }
        }

        /// <summary>
        /// False by default, meaning the participant is not in the user's list. It is the only
        /// property here that carries selection state rather than data.
        /// </summary>
        private bool _select;
        /// <summary>
        /// Отметка: участник в списке пользователя (в группе)
        /// </summary>
        public bool Select
        {
            get { return _select; }
            set
            {
                if (_select != value)
                {
                    _select = value;
                    OnPropertyChanged("Select");
                }
            }
        }
    }
}
