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
    }
}
