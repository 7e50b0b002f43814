/*
 * Round-trips a dictionary of ConfigInfo through BinaryFormatter. Root, FcsmLogin and every Paths
 * entry, including one with an empty value, must survive the trip, the way stored user settings
 * do.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Valdeto.Mig.Model;
using Xunit;

namespace Valdeto.Mig.Tests
{
  public class SettingsTests
  {
    /// <summary>
    /// Настройки пользователя (UserSettings.ConfigList) хранятся двоичной сериализацией: корневая
    /// папка и папки форматов вкладок настройки папок читаются при следующем запуске.
    /// </summary>
    [Fact]
    public void ConfigInfoKeepsFoldersThroughBinarySettings()
    {
      var _config = new ConfigInfo { Root = @"D:\Обмен", FcsmLogin = "bG9naW4=" };
      _config.Paths["rki/init_out"] = @"D:\Обмен\РКИ\Исходные";
      // An empty path still counts as an entry, so Paths.Count must read 2 after the trip.
      _config.Paths["nfd/service"] = "";
      var _list = new Dictionary<int, ConfigInfo> { { 7, _config } };

      var _formatter = new BinaryFormatter();
      Dictionary<int, ConfigInfo> _read;
      using (var _stream = new MemoryStream())
      {
        _formatter.Serialize(_stream, _list);
        // The stream is rewound first; otherwise Deserialize would start at its end.
        _stream.Position = 0;
        _read = (Dictionary<int, ConfigInfo>)_formatter.Deserialize(_stream);
      }

      Assert.Equal(@"D:\Обмен", _read[7].Root);
      Assert.Equal("bG9naW4=", _read[7].FcsmLogin);
      Assert.Equal(2, _read[7].Paths.Count);
      Assert.Equal(@"D:\Обмен\РКИ\Исходные", _read[7].Paths["rki/init_out"]);
    }
  }
}
