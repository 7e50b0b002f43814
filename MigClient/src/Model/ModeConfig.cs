/*
 * Represents one item of a section's settings list as a display name and a string key. Both are
 * stored as given and notified through OnPropertyChanged only on change.
 */
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Пункт списка настроек раздела
    /// </summary>
    public class ModeConfig : ViewModelBase
    {
        private string _name = string.Empty;
        /// <summary>
        /// Наименование пункта
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Compared ordinally by string !=, so a key differing only in letter case counts as a new
        /// value.
        /// </summary>
        private string _key = string.Empty;
        /// <summary>
        /// Ключ пункта (Partner, Group, ...)
        /// </summary>
        public string Key
        {
            get { return _key; }
            set
            {
                if (_key != value)
                {
                    _key = value;
                    OnPropertyChanged("Key");
                }
            }
        }
    }
}
