using System;
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Общие настройки программы (хранятся в настройках пользователя)
    /// </summary>
    [Serializable]
    public class Config : ViewModelBase
    {
    }
}
