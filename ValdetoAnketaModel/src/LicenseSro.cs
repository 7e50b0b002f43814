/*
 * Links a license identifier to an organization identifier as two bindable ints, both defaulting
 * to zero. Each setter stores and notifies only when the new value differs, and neither value is
 * validated.
 */
using Valdeto.Anketa.Common;
using System.ComponentModel;



namespace Valdeto.Anketa.Model
{
	public class LicenseSro : ViewModelBase
	{
        private int _licenseID;
        /// <summary>
        /// ID лицензии
        /// </summary>
        [Description("")]
        public int LicenseID
        {
			get { return _licenseID; }
			set
			{
				if(_licenseID!=value)
				{
					_licenseID=value;
					OnPropertyChanged("LicenseID");
				}
			}
		}

        private int _memberID;
        /// <summary>
        /// ID организации
        /// </summary>
        [Description("")]
        public int MemberID
        {
			get { return _memberID; }
			set
			{
				if(_memberID!=value)
				{
					_memberID=value;
					OnPropertyChanged("MemberID");
				}
			}
		}
	}
}
