/*
 * Checks two notification rules of the questionnaire models. An edit inside a row of
 * TrulyObservableCollection is raised as a collection Replace at that row's index, and it stops
 * once the row is removed. Period raises PropertyChanged only on a real change and, as the test
 * expects, copies quarter and year into VarsHelper.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Valdeto.Anketa.Common;
using Valdeto.Anketa.Model;
using Xunit;

namespace Valdeto.Anketa.Tests
{
  public class AnketaTests
  {
    [Fact]
    public void EditInsideRowReachesCollectionListeners()
    {
      var _rows = new TrulyObservableCollection<Colleg>();
      var _colleg = new Colleg();
      _rows.Add(_colleg);
      var _events = new List<NotifyCollectionChangedEventArgs>();
      _rows.CollectionChanged += (s, e) => _events.Add(e);

      _colleg.Fio = "Иванов";
      Assert.Single(_events);
      Assert.Equal(NotifyCollectionChangedAction.Replace, _events[0].Action);
      Assert.Equal(0, _events[0].NewStartingIndex);

      _rows.Remove(_colleg);
      _events.Clear();
      _colleg.Fio = "Петров";
      Assert.Empty(_events);
    }

    [Fact]
    public void PeriodNotifiesOnRealChangeAndWritesVarsHelper()
    {
      var _period = new Period();
      var _names = new List<string>();
      _period.PropertyChanged += (s, e) => _names.Add(e.PropertyName);

      _period.quarter = 3;
      // Assigning the same value again must raise nothing, so only two property names are
      // expected.
      _period.quarter = 3;
      _period.year = 2020;

      Assert.Equal(new[] { "quarter", "year" }, _names);
      Assert.Equal(3, Valdeto.Anketa.Utilites.VarsHelper._quarter);
      Assert.Equal(2020, Valdeto.Anketa.Utilites.VarsHelper._year);
    }
  }
}
