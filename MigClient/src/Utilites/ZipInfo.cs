/*
 * Packs byte arrays into an in-memory zip archive and extracts the first entry with a given
 * extension, using the Ionic.Zip (DotNetZip) library. ZipInfo pairs an entry name with its bytes
 * and feeds the list overload of GetZip. All three methods use code page 866 for entry names and
 * report through the out parameter: invalid input returns null with an empty error, and a caught
 * exception returns null with its message. Nothing touches the disk; all data passes through
 * MemoryStream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Ionic.Zip;

namespace Valdeto.Mig.Utilites
{
    /// <summary>
    /// One archive entry; GetZip requires every item to have non-null Data and a non-empty
    /// FileName.
    /// </summary>
    public class ZipInfo
    {

        /// <summary>
        /// Имя файла (имя и расширение)
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Блок данных файла
        /// </summary>
        public Byte[] Data { get; set; }



    }

    /// <summary>
    /// Класс-хелпер для работы с zip
    /// </summary>
    public static class ZipHelper
    {

        /// <summary>
        /// Получить zip-файл
        /// </summary>
        /// <param name="_data">Массив данных файла, которые будут помещены в zip</param>
        /// <param name="_fileName">Полное имя помещаемого файла</param>
        /// <param name="_error">Ошибка внутри выполнения</param>
        /// <returns></returns>
        public static Byte[] GetZip(Byte[] _data,string _fileName,out string _error)
        {
            _error = string.Empty;

            // Entry names are written in cp866, the same code page GetUnZip reads them with. This
            // call sits before the try, so if it throws, the exception reaches the caller instead
            // of _error.
            System.Text.Encoding _encoderConst = System.Text.Encoding.GetEncoding("cp866");


            // Null data or an empty name returns null while _error stays empty, so callers must
            // check the result and not only the error. A zero-length array is accepted.
            if( _data==null||string.IsNullOrEmpty(_fileName))
                return null;
            try
            {
                using (var _zipMemoryStream = new MemoryStream())
                {
               

                    using (var _zipFile = new ZipFile(_encoderConst))
                    {
                               
                       _zipFile.AddEntry(_fileName,_data);

                        // Save writes the whole archive into the memory stream, and ToArray then
                        // copies it out.
                        _zipFile.Save(_zipMemoryStream);  
                    }


                    return _zipMemoryStream.ToArray();
                }
            }
            catch (Exception e)
            {
                _error = e.Message;
            }
            return null;
        }

        /// <summary>
        /// Получить zip-файл
        /// </summary>
        /// <param name="_files">Список файлов для сжатия</param>
        /// <param name="_error">Ошибка внутри выполнения</param>
        /// <returns></returns>
        public static Byte[] GetZip(List<ZipInfo> _files, out string _error)
        {
            _error = string.Empty;

            System.Text.Encoding _encoderConst = System.Text.Encoding.GetEncoding("cp866");

            // Every item is validated before the archive is built, so one bad item returns null
            // with an empty error. A null list throws here, outside the try, and an empty list
            // passes through to Save with no entries.
            foreach (var _zi in _files)
            {
                if (_zi.Data == null || string.IsNullOrEmpty(_zi.FileName))
                    return null;
            }
            try
            {
                using (var _zipMemoryStream = new MemoryStream())
                {
                    using (var _zipFile = new ZipFile(_encoderConst))
                    {

                        foreach (var _zi in _files)
                        {
                            // Any exception thrown while adding an entry or saving is caught
                            // below, and the method returns null.
                            _zipFile.AddEntry(_zi.FileName, _zi.Data);

                        }

                        _zipFile.Save(_zipMemoryStream);
                    }


                    return _zipMemoryStream.ToArray();
                }
            }
            catch (Exception e)
            {
                _error = e.Message;
            }
            return null;
        }


        /// <summary>
        /// Распаковать первый подходящий файл по расширению
        /// </summary>
        /// <param name="_data"></param>
        /// <param name="_ext"></param>
        /// <param name="_error"></param>
        /// <returns></returns>
        public static Byte[] GetUnZip(Byte[] _data,string _ext,out string _error)
        {
            _error = string.Empty;

            System.Text.Encoding _encoderConst = System.Text.Encoding.GetEncoding("cp866");
            // Entry names are decoded with the same cp866 code page used when writing them.
            ReadOptions _readOptions = new ReadOptions();
            _readOptions.Encoding = _encoderConst;

            if (string.IsNullOrEmpty(_ext)||_data==null)
            {
                return null;
            }


            try
            {

                using (var _dataStream = new MemoryStream(_data))
                {
                    using (var _zipFile = ZipFile.Read(_dataStream, _readOptions))
                    {

                       
                        // Entries are visited in archive order, and the first match is returned.
                        foreach (var _entry in _zipFile)
                        {
                            using (var _entryStream = new MemoryStream())
                            {

                                // Each entry is decompressed before its extension is tested, so
                                // non-matching entries are extracted as well.
                                _entry.Extract(_entryStream);

                                // GetExtension keeps the leading dot and the result is lowercased,
                                // so "report.XML" gives ".xml". _ext must therefore be lowercase
                                // with a dot: "xml" or ".XML" never match.
                                if (System.IO.Path.GetExtension(_entry.FileName).ToLower()!=_ext)
                                {
                                    continue;
                                }
                                return _entryStream.ToArray();

                                
                            }
                        }
                        

                    }

                }

            }
            catch (Exception e)
            {
                // Corrupt archive data or a failed extraction ends up here.
                _error = e.Message;
            }

            // Reached with an empty _error when no entry matched, and with the message set after
            // an exception.
            return null;
        }




    }
}
