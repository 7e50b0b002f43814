using System.ComponentModel;

namespace Valdeto.Anketa.Common
{
  /// <summary>
  /// Общая база моделей анкеты: извещает привязки об изменении свойства.
  /// </summary>
  public class ViewModelBase : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(string propertyName)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
