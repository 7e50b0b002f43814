/*
 * Extends ObservableCollection so that a PropertyChanged from any item is raised as a Replace
 * collection event at that item's index. Subscriptions follow the items. OnCollectionChanged hooks
 * added items and unhooks removed ones. ClearItems unhooks every item before clearing, because a
 * Reset event carries no OldItems.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Valdeto.Anketa.Common
{
  /// <summary>
  /// Коллекция, которая сообщает не только о добавлении и удалении строк,
  /// но и об изменении свойства внутри любой строки (как замена этой строки).
  /// </summary>
  public class TrulyObservableCollection<T> : ObservableCollection<T>
  {
    protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
    {
      if (e.OldItems != null)
      {
        foreach (T _item in e.OldItems)
          if (_item is INotifyPropertyChanged _npc)
            _npc.PropertyChanged -= Item_PropertyChanged;
      }
      if (e.NewItems != null)
      {
        foreach (T _item in e.NewItems)
          Subscribe(_item);
      }
      base.OnCollectionChanged(e);
    }

    protected override void ClearItems()
    {
      foreach (T _item in this)
        if (_item is INotifyPropertyChanged _npc)
          _npc.PropertyChanged -= Item_PropertyChanged;
      base.ClearItems();
    }

    private void Subscribe(T item)
    {
      if (item is INotifyPropertyChanged _npc)
      {
        // Unsubscribing first leaves exactly one handler when an already hooked item arrives
        // again, for example in a Move or Replace.
        _npc.PropertyChanged -= Item_PropertyChanged;
        _npc.PropertyChanged += Item_PropertyChanged;
      }
    }

    private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // IndexOf gives the first occurrence. It returns -1 for an item no longer in the list, which
      // then raises nothing.
      int _index = IndexOf((T)sender);
      if (_index < 0)
        return;
      // Calling base directly keeps this synthetic event out of the override above, so handlers
      // are not unhooked and rehooked.
      base.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, sender, sender, _index));
    }
  }
}
