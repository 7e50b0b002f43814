/*
 * Checks a notarial document against a remote service from a WPF form. NotaryView reads the form
 * and builds a request XML. It has the server sign that XML, verifies the signature locally, and
 * zips the request and signature together with cp866 entry names. It then sends the archive,
 * unpacks the XML report from the zipped reply, and shows a green or red indicator for each
 * validation step. Form controls are read and written through Dispatcher.Invoke, so the flow can
 * run off the UI thread. When the report passes and signature or stamp images were requested,
 * their decoded bytes are kept in the Tag of the Signature and Stamp controls, which the click
 * handlers save to PNG files.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Primitives;

using System.IO;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.XPath;
using System.Reflection;

using Ionic.Zip;

using Valdeto.Mig.Model;
using Valdeto.Mig.Utilites;


namespace Valdeto.Mig
{
    public partial class MainClient : System.Windows.Window
    {
        #region Notary

        /// <summary>
        /// Runs the whole check as one sequence: build the request, get a server signature, verify
        /// it, zip and send, unpack the reply, and render the report. Every failure path puts a
        /// message in txtInfo and shows spInfo, or only logs, and then returns. Each
        /// Dispatcher.Invoke runs its lambda synchronously on the control's thread, so locals
        /// assigned inside a lambda hold their new value once Invoke returns. Later steps rely on
        /// this, for example _stampSign and bValidNotariat.
        /// </summary>
        private void NotaryView()
        {
            InitConfig();
            // Hides every result panel and disables the report tool first, so nothing from a
            // previous check stays visible when this run stops early.
            SetNotaryResultUnvisible();

            string _fileName = "";
            string _fileSigName = "";


            // Passes the temp folder path of the current client to OneSlash. The path is the
            // configured Root and Temp joined with backslashes and ending in one.
            CommonHelper.OneSlash(UserSettings.Default.ConfigList[VarsHelper._clientID].Root + "\\" + UserSettings.Default.ConfigList[VarsHelper._clientID].Temp + "\\", true);

            // The converted value is discarded. The call only serves as a guard: if the selected
            // kind cannot be converted to an int, the exception text is shown and the method stops
            // before any request is built.
            try { cbType.Dispatcher.Invoke((Action)(() => { Convert.ToInt32(cbType.SelectedValue); })); }
            catch (Exception ex)
            {
                gbResult.Dispatcher.Invoke((Action)(() => { gbResult.Header = "Результат проверки"; txtInfo.Text = ex.Message; spInfo.Visibility = System.Windows.Visibility.Visible; }));
                return;
            }
            // 1. Создаем XML для запроса
            XmlDocument _NotaryRequest = GetXmlRequestNotary();

            // The request and its detached signature go into the archive under these fixed names,
            // "data.xml" and "data.xml.sig".
            _fileName = "data" + ".xml";
            _fileSigName = _fileName + ".sig";

            // 2. Подписываем XML
            byte[] _sign = null;
            string _err = string.Empty;
            string _error = string.Empty;
            // The request is turned into bytes once, and this same array is signed, verified and
            // zipped. As a result, the archive carries exactly the bytes the signature covers.
            byte[] _request = TrustHelper.Xml2Byte(_NotaryRequest, out _error);
            ByteInfo _ByteInfo = new ByteInfo();
            byte[] _Result = null;

            if (_error.Length > 0)
            {
                gbResult.Dispatcher.Invoke((Action)(() => { gbResult.Header = "Результат проверки"; txtInfo.Text = _error; spInfo.Visibility = System.Windows.Visibility.Visible; }));
                return;
            }

            if (VarsHelper._client != null)
            {
                // Asks the server to sign the request bytes, with the call wrapped by Take and
                // labelled with the operation name. The reply is a compressed, serialized ByteInfo
                // whose Result holds the signature and whose Error holds any server log text.
                _Result = VarsHelper._client.Take(this, () => { return VarsHelper._client.GetNotarySign(VarsHelper._clientGuid, _request); }, "GetNotarySign");
                if (_Result != null && _Result.Length > 0)
                {
                    _error = string.Empty;
                    _ByteInfo = CommonHelper.DecompressAndDeserialize(_Result, out _error) as ByteInfo;
                    if (_error.Length > 0) LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Ошибка данных: " + _error);
                    else LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Распаковка данных ...");

                    if (_ByteInfo != null)
                    {
                        // At this stage a non-empty Error is only logged. Unlike the send step
                        // below, it does not stop the flow.
                        if (_ByteInfo.Error != string.Empty) LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Лог: " + _ByteInfo.Error);
                        else LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Лог пуст ...");

                        _sign = _ByteInfo.Result;
                        LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "ЭП: " + CommonHelper.GetLength(_sign));
                    }
                    else LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "ЭП = null");
                }
                else LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Result = null");
            }

            if (_sign != null)
            {
                // Проверяем подписанный XML
                if (!TrustHelper.PkcsVerify(_request, _sign, true, out _error))
                {
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Ошибка при проверке ЭП: " + _error);

                    if (_error.Length > 0) gbResult.Dispatcher.Invoke((Action)(() => { gbResult.Header = "Результат проверки"; txtInfo.Text = _error; spInfo.Visibility = System.Windows.Visibility.Visible; }));
                    return;
                }
            }
            else
            {
                // _err still holds the empty string from its declaration here. So when no
                // signature came back, the method returns after the log lines above and shows
                // nothing in the form.
                if (_err.Length > 0) gbResult.Dispatcher.Invoke((Action)(() => { gbResult.Header = "Результат проверки"; txtInfo.Text = _err; spInfo.Visibility = System.Windows.Visibility.Visible; }));
                return;
            }


            // Entry names in the outgoing archive and in the reply are encoded with code page 866,
            // and the same options object is reused when reading the reply.
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("cp866");
            ReadOptions options = new ReadOptions();
            options.Encoding = enc;

            byte[] _bytesNotary = null;
            try
            {
                using (MemoryStream msIN = new MemoryStream())
                {
                    using (ZipFile zip = new ZipFile(enc))
                    {
                        zip.AddEntry(_fileName, _request);  // Запрос
                        zip.AddEntry(_fileSigName, _sign);  // ЭЦП
                        // Saving writes the finished archive into msIN. ToArray is taken after the
                        // ZipFile is disposed, while the stream is still open.
                        zip.Save(msIN);
                    }
                    _bytesNotary = msIN.ToArray();
                }
            }
            catch (Exception ex)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
            }

            // If zipping failed, _bytesNotary is null and that null is still passed to GetNotariatResponse.
            _err = string.Empty;
            byte[] _response = null;
            _ByteInfo = new ByteInfo();
            byte[] _responseData = null;

            if (VarsHelper._client != null)
            {
                // Sends the zipped request and signature. The reply again arrives as a compressed
                // ByteInfo, this time with Result holding a zip that contains the report.
                _response = VarsHelper._client.Take(this, () => { return VarsHelper._client.GetNotariatResponse(VarsHelper._clientGuid, _bytesNotary); }, "GetNotariatResponse");
                if (_response != null && _response.Length > 0)
                {
                    _error = string.Empty;
                    _ByteInfo = CommonHelper.DecompressAndDeserialize(_response, out _error) as ByteInfo;
                    if (_error.Length > 0) LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Ошибка данных: " + _error);
                    else LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Распаковка данных ...");

                    if (_ByteInfo != null)
                    {
                        if (_ByteInfo.Error != string.Empty)
                        {
                            // A server-side Error is copied into _err. That makes it take
                            // precedence below: the message is shown and the response data is
                            // ignored even if Result is present.
                            _err = _ByteInfo.Error;
                            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Лог: " + _ByteInfo.Error);
                        }
                        else LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Лог пуст ...");

                        _responseData = _ByteInfo.Result;
                        LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Ответ: " + CommonHelper.GetLength(_responseData));
                    }
                    else LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Ответ = null");
                }
                else LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Result = null");
            }

            if (_err.Length > 0)
            {
                gbResult.Dispatcher.Invoke((Action)(() => { gbResult.Header = "Результат проверки"; txtInfo.Text = _err; spInfo.Visibility = System.Windows.Visibility.Visible; }));
                return;
            }
            // A null Result ends the run without a message, while a zero-length Result reaches the
            // "response empty" message below.
            if (_responseData == null) return;

            _error = "";

            if (_responseData == null || _responseData.Length == 0)
            {
                gbResult.Dispatcher.Invoke((Action)(() => { gbResult.Header = "Результат проверки"; txtInfo.Text = "Ответ на запрос пуст ..."; spInfo.Visibility = System.Windows.Visibility.Visible; }));
                return;
            }

            // Runs only once a non-empty response has arrived, just before the reply archive is
            // unpacked.
            MemoryManagement.FlushMemory();
            InsertNotary();

            byte[] _notaryResult = null;
            try
            {
                using (MemoryStream MemoryStreamResponse = new MemoryStream(_responseData))
                {
                    using (ZipFile zip = ZipFile.Read(MemoryStreamResponse, options))
                    {
                        foreach (ZipEntry zipEntry in zip)
                        {
                            using (MemoryStream _inMS = new MemoryStream())
                            {
                                // Takes only entries whose extension is .xml, compared
                                // case-insensitively. If the archive holds several, each
                                // overwrites _notaryResult, so the last one in archive order is
                                // used.
                                if (Path.GetExtension(zipEntry.FileName).ToLower() == ".xml")
                                {
                                    zipEntry.Extract(_inMS);
                                    _notaryResult = _inMS.ToArray();
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
            }

            // Результат из нотариата - XML - файл
            if (_notaryResult == null || _notaryResult.Length == 0)
            {
                gbResult.Dispatcher.Invoke((Action)(() => { gbResult.Header = "Результат проверки"; txtInfo.Text = "Ответ на запрос пуст ..."; spInfo.Visibility = System.Windows.Visibility.Visible; }));
                return;
            }

            XmlDocument _NotaryResult = new XmlDocument();
            _NotaryResult = TrustHelper.Byte2Xml(_notaryResult, out _error);
            // A null document with an empty error text is not caught by this test.
            if (_NotaryResult == null && _error.Length > 0)
            {
                gbResult.Dispatcher.Invoke((Action)(() => { gbResult.Header = "Результат проверки"; txtInfo.Text = _error; spInfo.Visibility = System.Windows.Visibility.Visible; }));
                return;
            }


            // The report elements live in the service's common namespace, so XPath needs a prefix
            // bound to that namespace. Here the prefix is default_ns.
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(_NotaryResult.NameTable);
            nsmgr.AddNamespace("default_ns", "http://dev.triasoft.com/svd/1.0/schemes/common.xsd");
            XmlNode ValidationResult = _NotaryResult.SelectSingleNode("default_ns:DocumentReport/default_ns:Validation", nsmgr);

            string sValidationResult = "";
            bool _stampSign = true;
            bool bValidNotariat = false;
            bool bVrio = false;
            string _descrValidation = "";
            // Each Step has a type, a result and a "decription" attribute, read under that exact
            // name. The type "Flp" carries the overall verdict. Notary, Assistant and Blank each
            // get their own panel. Other types are ignored. Any step whose result is not exactly
            // "true" clears _stampSign.
            foreach (XmlNode oNode in ValidationResult.SelectNodes("default_ns:Step", nsmgr))
            {
                string sType = this.GetAttribute((XmlElement)oNode, "type");
                string sResult = this.GetAttribute((XmlElement)oNode, "result");
                string sDecription = this.GetAttribute((XmlElement)oNode, "decription");

                switch (sType)
                {
                    case "Flp":
                        {
                            sValidationResult = sResult;
                            _descrValidation = sDecription;
                            break;
                        }
                    case "Notary":
                        {
                            spNotarius.Dispatcher.Invoke((Action)(() => { spNotarius.Visibility = System.Windows.Visibility.Visible; }));
                            txtNotariusDescription.Dispatcher.Invoke((Action)(() => { txtNotariusDescription.Text = sDecription; }));
                            imgNotarius.Dispatcher.Invoke((Action)(() =>
                            {
                                // The comparison is case-sensitive, so "True" or "1" counts as a
                                // failure and shows the red indicator.
                                if (sResult.Equals("true"))
                                {
                                    imgNotarius.Source = new BitmapImage(new Uri("/MigClient;component/Images/ball_green.gif", UriKind.Relative));
                                }
                                else
                                {
                                    imgNotarius.Source = new BitmapImage(new Uri("/MigClient;component/Images/ball_red.gif", UriKind.Relative));
                                    _stampSign = false;
                                }
                            }));
                            break;
                        }
                    case "Assistant":
                        {
                            spVRIO.Dispatcher.Invoke((Action)(() => { spVRIO.Visibility = System.Windows.Visibility.Visible; }));
                            txtVrioDescription.Dispatcher.Invoke((Action)(() => { txtVrioDescription.Text = sDecription; }));
                            imgVrio.Dispatcher.Invoke((Action)(() =>
                            {
                                if (sResult.Equals("true"))
                                {
                                    // bVrio is set only when the Assistant step passed. It decides
                                    // whether the header below names an acting notary.
                                    bVrio = true;
                                    imgVrio.Source = new BitmapImage(new Uri("/MigClient;component/Images/ball_green.gif", UriKind.Relative));
                                }
                                else
                                {
                                    imgVrio.Source = new BitmapImage(new Uri("/MigClient;component/Images/ball_red.gif", UriKind.Relative));
                                    _stampSign = false;
                                }
                            }));
                            break;
                        }
                    case "Blank":
                        {
                            spBlank.Dispatcher.Invoke((Action)(() => { spBlank.Visibility = System.Windows.Visibility.Visible; }));
                            txtBlankDescription.Dispatcher.Invoke((Action)(() => { txtBlankDescription.Text = sDecription; }));
                            imgBlank.Dispatcher.Invoke((Action)(() =>
                            {
                                if (sResult.Equals("true")) imgBlank.Source = new BitmapImage(new Uri("/MigClient;component/Images/ball_green.gif", UriKind.Relative));
                                else
                                {
                                    imgBlank.Source = new BitmapImage(new Uri("/MigClient;component/Images/ball_red.gif", UriKind.Relative));
                                    _stampSign = false;
                                }
                            }));
                            break;
                        }
                }

            }

            string _NotariusVRIO = "нотариуса";
            // For example, a passing Assistant step gives the header "Результат проверки ВрИО
            // нотариуса". Without that step, or if it failed, the header reads "Результат проверки
            // нотариуса".
            if (bVrio) _NotariusVRIO = "ВрИО нотариуса";
            gbResult.Dispatcher.Invoke((Action)(() =>
                {
                    gbResult.Header = "Результат проверки " + _NotariusVRIO;
                    // If no Flp step was present, sValidationResult stays empty. The overall
                    // indicator is then red and bValidNotariat stays false.
                    if (sValidationResult.Equals("true"))
                    {
                        imgResult.Source = new BitmapImage(new Uri("/MigClient;component/Images/ball_green.gif", UriKind.Relative));
                        bValidNotariat = true;
                    }
                    else
                    {
                        imgResult.Source = new BitmapImage(new Uri("/MigClient;component/Images/ball_red.gif", UriKind.Relative));
                        _stampSign = false;
                    }

                    txtResultDescription.Text = _descrValidation;
                    spResult.Visibility = System.Windows.Visibility.Visible;
                }));

            bool _signature = false;
            bool _stamp = false;
            // The checkboxes are read now, after the check, rather than from the request.
            // Unchecking both before the reply arrives therefore hides the images even if the
            // server sent them.
            checkSignature.Dispatcher.Invoke((Action)(() => { if (checkSignature.IsChecked == true) _signature = true; }));
            checkStamp.Dispatcher.Invoke((Action)(() => { if (checkStamp.IsChecked == true) _stamp = true; }));

            // Images are shown only when three things hold: the overall verdict is true, at least
            // one of signature or stamp was requested, and every step passed. Otherwise both image
            // controls are hidden.
            if ((bValidNotariat && (_signature || _stamp)) && _stampSign)
            {
                XmlNodeList oNodeList = _NotaryResult.SelectNodes("default_ns:DocumentReport/default_ns:Additional", nsmgr);
                bool bSignature = false;
                bool bStamp = false;
                string sSignature = string.Empty;
                string sStamp = string.Empty;
                foreach (XmlNode oNode in oNodeList)
                {
                    string sContentType = this.GetAttribute((XmlElement)oNode, "contentType");
                    // contentType "0" carries the signature image and "1" the stamp, matching the
                    // Attach values written in GetXmlRequestNotary. For repeated Additional nodes
                    // of one type, the last one wins, and an empty one resets its flag to false.
                    if (sContentType.Equals("0"))
                    {
                        if (oNode.InnerText != string.Empty)
                        {
                            bSignature = true;
                            sSignature = oNode.InnerText;
                        }
                        else bSignature = false;
                    }
                    if (sContentType.Equals("1"))
                    {
                        if (oNode.InnerText != string.Empty)
                        {
                            bStamp = true;
                            sStamp = oNode.InnerText;
                        }
                        else bStamp = false;
                    }
                }

                Signature.Dispatcher.Invoke((Action)(() =>
                {
                    if (bSignature)
                    {
                        Signature.Visibility = System.Windows.Visibility.Visible;
                        // The decoded bytes are parked in Tag, and Signature_Click later writes
                        // them to disk unchanged. A malformed Base64 string throws FormatException
                        // inside this Invoke.
                        Signature.Tag = Convert.FromBase64String(sSignature);
                    }
                    else Signature.Visibility = System.Windows.Visibility.Hidden;
                }));
                Stamp.Dispatcher.Invoke((Action)(() =>
                {
                    if (bStamp)
                    {
                        Stamp.Visibility = System.Windows.Visibility.Visible;
                        Stamp.Tag = Convert.FromBase64String(sStamp);
                    }
                    else Stamp.Visibility = System.Windows.Visibility.Hidden;
                }));

            }
            else
            {
                Signature.Dispatcher.Invoke((Action)(() => { Signature.Visibility = System.Windows.Visibility.Hidden; }));
                Stamp.Dispatcher.Invoke((Action)(() => { Stamp.Visibility = System.Windows.Visibility.Hidden; }));
            }
        }

        /// <summary>
        /// Resets every input and result text to its empty state. It touches the controls directly
        /// without Dispatcher, so it must be called on the UI thread, as NotaryClear_Click does.
        /// The kind selector goes back to index 6.
        /// </summary>
        private void ClearNotaryValue()
        {
            cbType.SelectedIndex = 6;
            pickerDate.SelectedDate = null;

            txtReestr.Text = "";

            txtNotariusF.Text = "";
            txtNotariusN.Text = "";
            txtNotariusO.Text = "";

            txtVrioF.Text = "";
            txtVrioN.Text = "";
            txtVrioO.Text = "";

            txtSeries.Text = "";
            txtNumber.Text = "";

            gbResult.Header = "Результат проверки";
            checkSignature.IsChecked = false;
            checkStamp.IsChecked = false;

            // Clearing Tag drops the image bytes from the last check, so the save handlers have no
            // stale data to write.
            Signature.Tag = null;
            Stamp.Tag = null;

            txtResultDescription.Text = "";
            txtNotariusDescription.Text = "";
            txtVrioDescription.Text = "";
            txtBlankDescription.Text = "";
        }

        /// <summary>
        /// Only hides the panels and disables the report tool, leaving texts and image bytes in
        /// place. It goes through each control's Dispatcher, so it is usable from any thread.
        /// </summary>
        private void SetNotaryResultUnvisible()
        {
            toolNotaryReport.Dispatcher.Invoke((Action)(() => { toolNotaryReport.IsEnabled = false; }));

            spInfo.Dispatcher.Invoke((Action)(() => { spInfo.Visibility = System.Windows.Visibility.Hidden; }));
            spResult.Dispatcher.Invoke((Action)(() => { spResult.Visibility = System.Windows.Visibility.Hidden; }));
            spNotarius.Dispatcher.Invoke((Action)(() => { spNotarius.Visibility = System.Windows.Visibility.Hidden; }));
            spVRIO.Dispatcher.Invoke((Action)(() => { spVRIO.Visibility = System.Windows.Visibility.Hidden; }));
            spBlank.Dispatcher.Invoke((Action)(() => { spBlank.Visibility = System.Windows.Visibility.Hidden; }));

            Signature.Dispatcher.Invoke((Action)(() => { Signature.Visibility = System.Windows.Visibility.Hidden; }));
            Stamp.Dispatcher.Invoke((Action)(() => { Stamp.Visibility = System.Windows.Visibility.Hidden; }));
        }

        private void NotaryClear_Click(object sender, RoutedEventArgs e)
        {
            ClearNotaryValue();
            SetNotaryResultUnvisible();
        }

        private void pickerDate_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            DateTime _date = DateTime.MinValue;
            if (pickerDate.SelectedDate != null)
            {
                _date = (DateTime)pickerDate.SelectedDate;
                var _dateText = _date.ToString("dd.MM.yyyy");
            }
        }

        /// <summary>
        /// Fills the form with a fixed sample, including an acting-notary name and both attachment
        /// boxes checked, so a full request can be built without typing.
        /// </summary>
        private void NotaryTest_Click(object sender, RoutedEventArgs e)
        {
            cbType.SelectedIndex = 6;
            pickerDate.Text = "05.02.2011";
            txtReestr.Text = "Д-927";

            txtNotariusF.Text = "Иванова";
            txtNotariusN.Text = "Мария";
            txtNotariusO.Text = "Петровна";

            txtVrioF.Text = "Смирнова";
            txtVrioN.Text = "Анна";
            txtVrioO.Text = "Сергеевна";

            txtSeries.Text = "78 ВМ";
            txtNumber.Text = "1253139";

            checkSignature.IsChecked = true;
            checkStamp.IsChecked = true;

            txtNotariusDescription.Text = "";
            txtVrioDescription.Text = "";
            txtBlankDescription.Text = "";
        }


        private void menuClear_Click(object sender, RoutedEventArgs e)
        {
            // Climbs from the clicked item to its ContextMenu, then to the hosting Popup, whose
            // PlacementTarget is the control the menu was opened on. Only a TextBox target is
            // cleared.
            System.Windows.Controls.Control uie = (((((sender as MenuItem).Parent as ContextMenu).Parent) as Popup).PlacementTarget as System.Windows.Controls.Control);
            if (uie != null && uie is TextBox) (uie as TextBox).Text = "";
        }

        private void Signature_Click(object sender, RoutedEventArgs e)
        {
            // The default file name is the current local time down to milliseconds, in
            // year_month_day_hour_minute_second_millisecond order, with a .png extension.
            string _saveName = DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss_fff") + ".png";

            using (System.Windows.Forms.SaveFileDialog _dialog = new System.Windows.Forms.SaveFileDialog())
            {
                _dialog.FileName = _saveName;
                _dialog.Filter = "Изображение|*.png";
                if (_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Writes whatever bytes NotaryView stored in Signature.Tag. ClearNotaryValue
                    // sets it to null.
                    FileHelper.WriteAllBytes(_dialog.FileName, (byte[])Signature.Tag);
                }
            }
        }

        private void Stamp_Click(object sender, RoutedEventArgs e)
        {
            string _saveName = DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss_fff") + ".png";

            using (System.Windows.Forms.SaveFileDialog _dialog = new System.Windows.Forms.SaveFileDialog())
            {
                _dialog.FileName = _saveName;
                _dialog.Filter = "Изображение|*.png";
                if (_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Same as Signature_Click, but writes the bytes held in Stamp.Tag.
                    FileHelper.WriteAllBytes(_dialog.FileName, (byte[])Stamp.Tag);
                }
            }
        }

        /// <summary>
        /// Returns false and shows one message box if any of these is empty: the date, register
        /// code, notary's three name parts, blank series or blank number. It also returns false
        /// when the acting-notary name is partly filled. All three parts empty or all three filled
        /// is accepted. For example, only a surname gives a count of 1, which fails, while three
        /// parts give 3, which passes.
        /// </summary>
        private bool TestNotary()
        {
            bool _result = true;

            if (((DateTime?)pickerDate.SelectedDate == null) || txtReestr.Text.Length == 0 ||
                txtNotariusF.Text.Length == 0 || txtNotariusN.Text.Length == 0 || txtNotariusO.Text.Length == 0 ||
                txtSeries.Text.Length == 0 || txtNumber.Text.Length == 0) _result = false;

            int _indxVRIO = 0;
            if (txtVrioF.Text.Length > 0) _indxVRIO++;
            if (txtVrioN.Text.Length > 0) _indxVRIO++;
            if (txtVrioO.Text.Length > 0) _indxVRIO++;

            if (_indxVRIO > 0 && _indxVRIO < 3) _result = false;

            if (!_result) MessageBox.Show("Не заполнены все поля формы ...");

            return _result;
        }


        /// <summary>
        /// Builds a Document root with date, id, regCode and kind attributes. Under it come a
        /// Notary element, an optional Assistant, a Blank, and one Attach element per checked box.
        /// Every value is read from the form through Dispatcher and trimmed. The date must be
        /// selected, since SelectedDate.Value throws InvalidOperationException when it is null.
        /// </summary>
        private XmlDocument GetXmlRequestNotary()
        {
            int _elementID = 0;

            XmlDocument xmlNotary = new XmlDocument();

            // Whitespace is preserved so the serialized bytes stay exactly as built, since those
            // bytes are what gets signed and sent.
            xmlNotary.PreserveWhitespace = true;
            xmlNotary.AppendChild(xmlNotary.CreateXmlDeclaration("1.0", "UTF-8", null));

            System.Xml.XmlElement rootXml = xmlNotary.CreateElement("Document");
            SetAttributeNotary(rootXml, "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
            SetAttributeNotary(rootXml, "xmlns:xsd", "http://www.w3.org/2001/XMLSchema");
            // The date is written day-month-year with dashes, for example "05-02-2011", unlike the
            // dotted format used elsewhere in the form.
            pickerDate.Dispatcher.Invoke((Action)(() => { SetAttributeNotary(rootXml, "date", pickerDate.SelectedDate.Value.ToString("dd-MM-yyyy")); }));
            // Pre-increment makes the root id "1", and _elementID is now 1.
            SetAttributeNotary(rootXml, "id", (++_elementID).ToString());
            txtReestr.Dispatcher.Invoke((Action)(() => { SetAttributeNotary(rootXml, "regCode", txtReestr.Text.Trim()); }));
            cbType.Dispatcher.Invoke((Action)(() => { SetAttributeNotary(rootXml, "kind", cbType.SelectedValue.ToString()); }));
            SetAttributeNotary(rootXml, "xmlns", "http://dev.triasoft.com/svd/1.0/schemes/common.xsd");
            xmlNotary.AppendChild(rootXml);

            System.Xml.XmlElement nodeXml = xmlNotary.CreateElement("Notary");
            txtNotariusN.Dispatcher.Invoke((Action)(() => { SetAttributeNotary(nodeXml, "first", txtNotariusN.Text.Trim()); }));
            txtNotariusF.Dispatcher.Invoke((Action)(() => { SetAttributeNotary(nodeXml, "last", txtNotariusF.Text.Trim()); }));
            txtNotariusO.Dispatcher.Invoke((Action)(() => { SetAttributeNotary(nodeXml, "patronymic", txtNotariusO.Text.Trim()); }));
            rootXml.AppendChild(nodeXml);

            bool _vrio = false;
            // Whether an Assistant element is added depends only on the acting-notary surname box
            // being non-empty.
            txtVrioN.Dispatcher.Invoke((Action)(() => { if (txtVrioF.Text.Length > 0) _vrio = true; }));
            if (_vrio)
            {
                nodeXml = xmlNotary.CreateElement("Assistant");
                txtVrioN.Dispatcher.Invoke((Action)(() => { SetAttributeNotary(nodeXml, "first", txtVrioN.Text.Trim()); }));
                txtVrioF.Dispatcher.Invoke((Action)(() => { SetAttributeNotary(nodeXml, "last", txtVrioF.Text.Trim()); }));
                txtVrioO.Dispatcher.Invoke((Action)(() => { SetAttributeNotary(nodeXml, "patronymic", txtVrioO.Text.Trim()); }));
                rootXml.AppendChild(nodeXml);
            }

            nodeXml = xmlNotary.CreateElement("Blank");
            // Post-increment writes the current value, so Blank also gets id "1", and _elementID
            // then becomes 2.
            SetAttributeNotary(nodeXml, "id", (_elementID++).ToString());
            txtSeries.Dispatcher.Invoke((Action)(() => { SetAttributeNotary(nodeXml, "series", txtSeries.Text.Trim()); }));
            txtNumber.Dispatcher.Invoke((Action)(() => { SetAttributeNotary(nodeXml, "number", txtNumber.Text.Trim()); }));
            rootXml.AppendChild(nodeXml);

            // Checked boxes add Attach elements in a fixed order: stamp ("1") first, then
            // signature ("0"). These codes return as contentType in the report's Additional nodes.
            checkStamp.Dispatcher.Invoke((Action)(() =>
            {
                if (checkStamp.IsChecked == true)
                {
                    nodeXml = xmlNotary.CreateElement("Attach");
                    nodeXml.InnerXml = "1";
                    rootXml.AppendChild(nodeXml);
                }
            }));
            checkSignature.Dispatcher.Invoke((Action)(() =>
            {
                if (checkSignature.IsChecked == true)
                {
                    nodeXml = xmlNotary.CreateElement("Attach");
                    nodeXml.InnerXml = "0";
                    rootXml.AppendChild(nodeXml);
                }
            }));

            return xmlNotary;
        }

        /// <summary>
        /// Returns a small request document with only a MessageId element holding a constant
        /// identifier.
        /// </summary>
        private XmlDocument GetXmlRequestNotaryMessageId()
        {
            XmlDocument oRequest = new XmlDocument();
            oRequest.PreserveWhitespace = true;
            oRequest.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\" ?><MessageId>21e5f7e5-f25c-4ce1-a03e-db5979e8ac73</MessageId>");

            return oRequest;
        }

        /// <summary>
        /// Creates the attribute through the owner document and appends it. Attributes therefore
        /// appear in call order, which fixes the attribute order in the serialized request.
        /// </summary>
        private void SetAttributeNotary(XmlElement xmlElem, string sName, string sValue)
        {
            XmlAttribute xmlAttr = xmlElem.OwnerDocument.CreateAttribute(sName);
            xmlAttr.Value = sValue;
            xmlElem.Attributes.Append(xmlAttr);
        }

        /// <summary>
        /// Scans the element's attributes for one whose qualified Name equals sAttrName and returns
        /// its value. If there is no match, no attributes, or an exception during the scan, it
        /// returns the empty string. Callers can therefore compare the result without a null check.
        /// </summary>
        private string GetAttribute(XmlElement xmlNode, string sAttrName)
        {
            string sAttrValue = "";
            if (xmlNode.HasAttributes)
            {
                try
                {
                    foreach (XmlAttribute xmlAttr in xmlNode.Attributes)
                    {
                        if (xmlAttr.Name.Length > 0 && xmlAttr.Name.Equals(sAttrName))
                        {
                            sAttrValue = xmlAttr.Value;
                        }
                    }
                }
                catch { }
            }

            return sAttrValue;
        }
        #endregion
    }
}
