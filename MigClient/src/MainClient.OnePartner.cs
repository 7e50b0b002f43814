using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Valdeto.Mig.Model;

namespace Valdeto.Mig
{
    public partial class MainClient : Window
    {
        /// <summary>
        /// Вернуть ID первого партнёра из списка
        /// </summary>
        /// <param name="_list">Список партнёров</param>
        /// <returns>ID партнёра или 0</returns>
        private int GetOnePartnerID(List<Partner> _list)
        {
            // A missing list yields 0 instead of throwing, so 0 doubles as "no partner" for
            // callers.
            if (_list == null) { return 0; }
            if (_list.Count == 0) { return 0; }

            // Only the first partner counts; any others in the list are ignored.
            return _list[0].ID;
        }
    }
}
