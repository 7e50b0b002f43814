/*
 * Runs the program's ServiceClient against an in-process WCF host over BasicHttpBinding.
 * TestService records the guid and the unpacked SqlRequest of each SqlExecute call and returns
 * whatever bytes its Answer delegate gives; every other contract member throws. Execute opens a
 * host on a free loopback port for a single call and aborts it afterwards. The tests cover packing
 * in both directions, passing on a server error, null for failed or unpackable answers, and the
 * defaults Take and Do give when nothing listens.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Valdeto.Mig.Enums;
using Valdeto.Mig.MigService;
using Valdeto.Mig.Model;
using Valdeto.Mig.Utilites;
using Xunit;

namespace Valdeto.Mig.Tests
{
  public class ServiceClientTests
  {
    /// <summary>
    /// Сервер обмена в процессе теста: на SqlExecute отвечает тем, что задал тест
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    private class TestService : IService
    {
      /// <summary>
      /// Written on the service side during the call and read by the test after Execute returns;
      /// the single-instance behavior makes the host use this very object.
      /// </summary>
      public Guid Guid;
      public SqlRequest Request;
      /// <summary>
      /// The test chooses the raw reply here: a packed SqlResponse, bytes that are not packed,
      /// null, or an exception.
      /// </summary>
      public Func<byte[]> Answer;

      public byte[] SqlExecute(Guid _guid, byte[] _data, bool _log)
      {
        string _error;
        Guid = _guid;
        // The request arrives packed with CommonHelper.CompressAndSerialize. A failed unpack
        // leaves Request null instead of throwing, and the error text is ignored.
        Request = CommonHelper.DecompressAndDeserialize(_data, out _error) as SqlRequest;
        return Answer();
      }

      /// <summary>
      /// These members are not used here; they throw so that an unexpected call reaches the client
      /// as a fault.
      /// </summary>
      public byte[] Connect(Guid _guid, string _version, Dictionary<int, int> _listCount) { throw new NotSupportedException(); }
      public byte[] IsConnected(Guid _guid) { throw new NotSupportedException(); }
      public void Disconnect(Guid _guid) { throw new NotSupportedException(); }
      public bool KeepConnection(Guid _guid) { throw new NotSupportedException(); }
      public bool IsCertValid(Guid _guid, string _serialNumber) { throw new NotSupportedException(); }
      public byte[] GetServerCertificate(Guid _guid) { throw new NotSupportedException(); }
      public string GetVersion(Guid _guid) { throw new NotSupportedException(); }
      public string GetMinVersion(Guid _guid) { throw new NotSupportedException(); }
      public DateTime GetServerDateTime(Guid _guid) { throw new NotSupportedException(); }
      public DateTime GetServerDateTimeUTC(Guid _guid) { throw new NotSupportedException(); }
      public byte[] GetCades(Guid _guid, byte[] _message) { throw new NotSupportedException(); }
      public byte[] GetCadesInfo(Guid _guid, byte[] _content, byte[] _stamp) { throw new NotSupportedException(); }
      public byte[] GetListPartner(Guid _guid, codeMode _mode) { throw new NotSupportedException(); }
      public byte[] GetThemes(Guid _guid, string _name) { throw new NotSupportedException(); }
      public byte[] GetTheme(Guid _guid, codeThemeValdeto _theme) { throw new NotSupportedException(); }
      public byte[] GetSetting(Guid _guid, string _name) { throw new NotSupportedException(); }
      public UploadResponse Upload(UploadRequest request) { throw new NotSupportedException(); }
      public DownloadResponse Download(DownloadRequest request) { throw new NotSupportedException(); }
      public byte[] GetTechSign(Guid _guid, byte[] _service) { throw new NotSupportedException(); }
      public byte[] GetNotarySign(Guid _guid, byte[] _content) { throw new NotSupportedException(); }
      public byte[] GetNotariatResponse(Guid _guid, byte[] _request) { throw new NotSupportedException(); }
      public void SendNotice(Guid _guid, byte[] _data) { throw new NotSupportedException(); }
    }

    private static Uri FreeAddress()
    {
      // Binding to port 0 makes the OS pick an unused port. The listener is stopped at once so
      // that ServiceHost can bind that port itself.
      var _listener = new TcpListener(IPAddress.Loopback, 0);
      _listener.Start();
      int _port = ((IPEndPoint)_listener.LocalEndpoint).Port;
      _listener.Stop();
      return new Uri("http://localhost:" + _port + "/MigService/Service");
    }

    private static BasicHttpBinding Binding()
    {
      // The receive limit is raised above the 64 KB default so that packed DataSets of any size
      // fit; host and client use the same settings.
      return new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
    }

    /// <summary>
    /// Поднимает сервер, выполняет SqlExecute клиентом программы и возвращает ответ
    /// </summary>
    private static SqlResponse Execute(TestService _service, SqlRequest _request)
    {
      Uri _uri = FreeAddress();
      var _host = new ServiceHost(_service, _uri);
      // The empty relative address puts the endpoint at the base URI itself.
      _host.AddServiceEndpoint(typeof(IService), Binding(), "");
      _host.Open();
      try
      {
        var _client = new ServiceClient(Binding(), new EndpointAddress(_uri));
        // The first argument is null. The guid the server sees is expected to equal
        // VarsHelper._clientGuid, as the first test checks.
        return _client.SqlExecute(null, _request);
      }
      finally
      {
        // Abort tears the host down without a graceful close, so no listener outlives the call
        // even after a failed assert.
        _host.Abort();
      }
    }

    /// <summary>
    /// Packs exactly as the client does; the result is null if packing fails.
    /// </summary>
    private static byte[] Pack(object _object)
    {
      string _error;
      return CommonHelper.CompressAndSerialize(_object, out _error);
    }

    [Fact]
    public void SqlExecuteSendsPackedRequestAndReturnsAnswerTables()
    {
      // The global client guid is set to a fresh value so the test can compare it with what the
      // service received.
      VarsHelper._clientGuid = Guid.NewGuid();
      var _request = new SqlRequest();
      _request.Request.Add("DocIn", new SqlParam { Type = codeSql.Select });
      _request.Request["DocIn"].Parameter.Add("@page", 2);

      var _table = new DataTable("DocIn");
      _table.Columns.Add("szNumber", typeof(string));
      _table.Rows.Add("N-1");
      var _answer = new SqlResponse();
      _answer.Response.Add("DocIn", new SqlAnswer());
      _answer.Response["DocIn"].DataSet.Tables.Add(_table);
      var _service = new TestService { Answer = () => Pack(_answer) };

      SqlResponse _resp = Execute(_service, _request);

      Assert.Equal(VarsHelper._clientGuid, _service.Guid);
      // The parameter value 2 must reach the server unchanged inside the packed request.
      Assert.Equal(2, _service.Request.Request["DocIn"].Parameter["@page"]);
      Assert.Equal("N-1", _resp.Response["DocIn"].DataSet.Tables["DocIn"].Rows[0]["szNumber"]);
      Assert.Equal(string.Empty, _resp.Error);
    }

    [Fact]
    public void SqlExecuteHandsServerErrorToCaller()
    {
      var _service = new TestService { Answer = () => Pack(new SqlResponse { Error = "Ошибка SQL" }) };

      SqlResponse _resp = Execute(_service, new SqlRequest());

      Assert.Equal("Ошибка SQL", _resp.Error);
      // When the server reports only an error, no answer tables are expected.
      Assert.Empty(_resp.Response);
    }

    [Fact]
    public void SqlExecuteGivesNullWhenCallFailsOrAnswerIsNotPacked()
    {
      // Three failing replies each yield null instead of an exception: the service throws (the
      // client gets a fault), the bytes are not a GZip stream, or the reply is null.
      Assert.Null(Execute(new TestService { Answer = () => throw new InvalidOperationException("нет БД") }, new SqlRequest()));
      Assert.Null(Execute(new TestService { Answer = () => new byte[] { 1, 2, 3 } }, new SqlRequest()));
      Assert.Null(Execute(new TestService { Answer = () => null }, new SqlRequest()));
    }

    [Fact]
    public void TakeAndDoGiveDefaultWithoutThrowingWhenServerIsUnreachable()
    {
      var _client = new ServiceClient(Binding(), new EndpointAddress(FreeAddress()));
      Guid _guid = Guid.NewGuid();

      // Nothing listens on the freed port, so every call fails. Take is expected to swallow the
      // failure and return default(T): DateTime's default, null for byte[], false for bool.
      Assert.Equal(default(DateTime), _client.Take(null, () => _client.GetServerDateTime(_guid), "GetServerDateTime"));
      Assert.Null(_client.Take(null, () => _client.GetCades(_guid, new byte[] { 1 }), "GetCades"));
      Assert.False(_client.Take<bool>(null, () => _client.IsCertValid(_guid, null), "IsCertValid"));
      // Do is expected to swallow the failed one-way call without throwing.
      _client.Do(null, () => _client.SendNotice(_guid, new byte[] { 1 }));
    }
  }
}
