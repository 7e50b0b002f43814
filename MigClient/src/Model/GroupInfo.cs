using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Группа участников ЭДО в списках настроек
    /// </summary>
    public class GroupInfo : ViewModelBase
    {
        private int _groupID;
        /// <summary>
        /// ИД группы
        /// </summary>
        public int GroupID
        {
            get { return _groupID; }
            set
            {
                if (_groupID != value)
                {
                    _groupID = value;
                    OnPropertyChanged("GroupID");
                }
            }
        }

        private bool _block;
        /// <summary>
        /// Группа заблокирована: удаление группы и изменение её состава запрещены
        /// </summary>
        public bool Block
        {
            get { return _block; }
            set
            {
                if (_block != value)
                {
                    _block = value;
                    OnPropertyChanged("Block");
                }
            }
        }

        private string _name = string.Empty;
        /// <summary>
        /// Название группы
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

        private bool _select;
        /// <summary>
        /// Отметка: группа в списке пользователя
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
