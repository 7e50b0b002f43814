using System;
using System.IO;
using System.Linq;
using System.Text;
using Ionic.Zip;
using Valdeto.Mig.Model;
using System.Reflection;

namespace Valdeto.Mig.Utilites
{
	/// <summary>
	/// Unpacks a notification package and parses the notification XML inside it. Every failure is
	/// logged or swallowed and ends in null, so no exception leaves this method.
	/// </summary>
	public static class XtddHelper
	{
        public static Уведомление GetXtdd(Boolean _robot, byte[] _data)
        {
            byte[] _XMLouter = null;
            byte[] _XMLinner = null;
            String _FileName = String.Empty;

            // Entry names are decoded with code page 866, and the same options serve both the
            // outer and the nested archive.
            Encoding enc = Encoding.GetEncoding(866);
            ReadOptions opt = new ReadOptions() { Encoding = enc };

            try
            {
                using (MemoryStream _stream = new MemoryStream(_data))
                {
                    using (ZipFile _zipStream = ZipFile.Read(_stream, opt))
                    {
                        foreach (ZipEntry _zipEntry in _zipStream)
                        {
                            using (MemoryStream _extractStream = new MemoryStream())
                            {
                                _zipEntry.Extract(_extractStream);

                                // Signature entries are skipped. Each other entry overwrites the
                                // previous one, so the last one read wins.
                                if (Path.GetExtension(_zipEntry.FileName).ToLower() != ".sig")
                                {
                                    _XMLouter = _extractStream.ToArray();
                                    _FileName = _zipEntry.FileName;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A read failure is only logged. Entries taken before the failure are still used
                // below.
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
            }

            if(_XMLouter != null && _XMLouter.Length > 0)
            {
                // A nested zip is opened once more; any other payload is taken as the XML itself.
                if (Path.GetExtension(_FileName).ToLower() == ".zip")
                {
                    try
                    {
                        using (MemoryStream _stream = new MemoryStream(_XMLouter))
                        {
                            using (ZipFile _zipStream = ZipFile.Read(_stream, opt))
                            {
                                // The nested archive must hold exactly one entry, otherwise no
                                // notification is returned.
                                if (_zipStream.Count != 1) { return null; }

                                ZipEntry _zipEntry = _zipStream[0];

                                using (MemoryStream _extractStream = new MemoryStream())
                                {
                                    _zipEntry.Extract(_extractStream);
                                    _XMLinner = _extractStream.ToArray();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
                        return null;
                    }
                }
                else
                {
                    _XMLinner = _XMLouter;
                }
            }
            else
            {
                return null;
            }
            


            if (_XMLinner != null && _XMLinner.Length > 0)
            {
                String _Result = String.Empty;
                Object _xtdd = XmlHelper.ReadXML(_robot, _XMLinner, new Уведомление(), out _Result);

                // A non-empty parser message is logged even when an object was still produced.
                if (_Result != String.Empty) { LogHelper.addLog(MethodBase.GetCurrentMethod().Name, _Result); }

                if (_xtdd != null && _xtdd is Уведомление)
                {
                    return _xtdd as Уведомление;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
	}
}
