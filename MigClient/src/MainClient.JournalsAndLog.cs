using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using Valdeto.Mig.Enums;
using Valdeto.Mig.Model;
using Valdeto.Mig.Utilites;

namespace Valdeto.Mig
{
    /// <summary>
    /// Списки контрагентов, отчет по журналам, протокол, справка.
    /// </summary>
    public partial class MainClient
    {
        #region Списки контрагентов, журналы, протокол, справка

        #region Списки контрагентов

        private void menuListPartnerMIG_Click(object sender, RoutedEventArgs e)
        {
            ListPartner("Контрагенты МИГ", VarsHelper._init?.DataSetPartnerMIG, "PartnerMIG");
        }

        private void menuListPartnerSSP_Click(object sender, RoutedEventArgs e)
        {
            ListPartner("Контрагенты ССП", VarsHelper._init?.DataSetPartnerSSP, "PartnerSSP");
        }

        private void menuListPartnerSTAR_Click(object sender, RoutedEventArgs e)
        {
            ListPartner("Контрагенты СТАР", VarsHelper._init?.DataSetPartnerSTAR, "PartnerSTAR");
        }

        /// <summary>
        /// Список контрагентов канала (данные подключения, таблица _name) в файл таблицы: ФИО,
        /// организация, адрес уведомлений, сертификат и срок его действия.
        /// </summary>
        private void ListPartner(string _title, DataSet _ds, string _name)
        {
            SetStatusText("");
            SetVerifyAllCollapse();

            DataTable _table = new DataTable(_name);
            _table.Columns.Add("ФИО");
            _table.Columns.Add("Организация");
            _table.Columns.Add("Адрес уведомлений");
            _table.Columns.Add("Сертификат");
            _table.Columns.Add("Действителен по", typeof(DateTime));

            DataTable _partner = GetTable(_ds, _name);
            if (_partner != null)
            {
                foreach (DataRow row in _partner.Rows)
                {
                    X509Certificate2 _x509 = CommonHelper.ToX509Certificate2(GetValue(row, "szCert"));
                    _table.Rows.Add(CommonHelper.ToString(GetValue(row, "szFio")), CommonHelper.ToString(GetValue(row, "szCompany")),
                        CommonHelper.ToString(GetValue(row, "szNoticeEmail")), _x509?.SerialNumber, _x509?.NotAfter);
                }
            }

            SaveExcel(_table, _title);
        }

        #endregion

        #region Журналы

        private void menuJournalDocInMIG_Click(object sender, RoutedEventArgs e)
        {
            Journal("Журнал МИГ входящие", GetJournalCompany(VarsHelper._init?.DataSetPartnerMIG, "PartnerMIG"), (_filter, _start, _end) =>
            {
                FillDocIn(0, 0, 0, 1, int.MaxValue, _filter, _start, _end, 0);
                return GetJournalTable(_lstDocIn);
            });
        }

        private void menuJournalDocInSSP_Click(object sender, RoutedEventArgs e)
        {
            Journal("Журнал ССП входящие", GetJournalCompany(VarsHelper._init?.DataSetPartnerSSP, "PartnerSSP"), (_filter, _start, _end) =>
            {
                FillDocIn(1, 0, 0, 1, int.MaxValue, _filter, _start, _end, 0);
                return GetJournalTable(_lstDocIn);
            });
        }

        private void menuJournalDocInSTAR_Click(object sender, RoutedEventArgs e)
        {
            Journal("Журнал СТАР входящие", GetJournalCompany(VarsHelper._init?.DataSetPartnerSTAR, "PartnerSTAR"), (_filter, _start, _end) =>
            {
                FillDocInSTAR(0, 0, 1, int.MaxValue, _filter, _start, _end, 0);
                return GetJournalTable(_lstDocIn);
            });
        }

        private void menuJournalDocOutMIG_Click(object sender, RoutedEventArgs e)
        {
            Journal("Журнал МИГ исходящие", GetJournalCompany(VarsHelper._init?.DataSetPartnerMIG, "PartnerMIG"), (_filter, _start, _end) =>
                GetJournalDocOut(() => FillUniformDocOut(0, 0, 0, 0, 1, int.MaxValue, _filter, _start, _end, 0)));
        }

        private void menuJournalDocOutSSP_Click(object sender, RoutedEventArgs e)
        {
            Journal("Журнал ССП исходящие", GetJournalCompany(VarsHelper._init?.DataSetPartnerSSP, "PartnerSSP"), (_filter, _start, _end) =>
                GetJournalDocOut(() => FillUniformDocOut(1, 0, 0, 0, 1, int.MaxValue, _filter, _start, _end, 0)));
        }

        private void menuJournalDocOutSTAR_Click(object sender, RoutedEventArgs e)
        {
            Journal("Журнал СТАР исходящие", GetJournalCompany(VarsHelper._init?.DataSetPartnerSTAR, "PartnerSTAR"), (_filter, _start, _end) =>
                GetJournalDocOut(() => FillUniformDocOutSTAR(0, 0, 0, 1, int.MaxValue, _filter, _start, _end, 0)));
        }

        /// <summary>
        /// Пакеты Банка России: организаций-контрагентов у них нет, журнал строится по всем.
        /// </summary>
        private void menuJournalFcsm_Click(object sender, RoutedEventArgs e)
        {
            Journal("Журнал Банк России", new List<CompanyInfo>(), (_filter, _start, _end) =>
            {
                FillDocFcsm(1, int.MaxValue, _filter, _start, _end, 0);
                return GetJournalTable(_lstDocFcsm);
            });
        }

        /// <summary>
        /// Заголовок подменю: щелчок приходит сюда от каждого пункта журналов после его
        /// обработчика; это действие пользователя - таймер ручного режима начинает отсчет заново.
        /// </summary>
        private void menuJournal_Click(object sender, RoutedEventArgs e)
        {
            SetTimerManual(true);
        }

        /// <summary>
        /// Журнал документов в файл таблицы. Окно Period задает отбор: по дате (даты - как у
        /// фильтра журнала в окне: одна дата или две равные - день, без дат - сегодня), выбранные
        /// организации или все контрагенты, порядок по организациям, расширенный журнал. _fill
        /// читает документы всех форматов и контрагентов одной страницей (фильтр, даты) и дает
        /// строки журнала.
        /// </summary>
        private void Journal(string _title, List<CompanyInfo> _companies, Func<int, DateTime?, DateTime?, DataTable> _fill)
        {
            //останавливаем таймер (запускает его menuJournal_Click)
            SetTimerManual(false);
            SetStatusText("");
            SetVerifyAllCollapse();

            _journal = false;
            _listPersonInit = _companies;
            _listPersonSelect = new List<CompanyInfo>();

            Period _dlg = new Period();
            _dlg.Owner = this;
            _dlg.Title = _title;
            _dlg.ShowDialog();
            if (!_journal) return;

            int _filter = 0;
            DateTime? _start = null;
            DateTime? _end = null;
            if (_journalDate)
            {
                _filter = (int)codeFilter.Date;
                _start = _dateJournalStart ?? _dateJournalEnd ?? DateTime.Today;
                if (_dateJournalStart != null && _dateJournalEnd != null && _dateJournalStart != _dateJournalEnd)
                {
                    _start = _dateJournalStart < _dateJournalEnd ? _dateJournalStart : _dateJournalEnd;
                    _end = _dateJournalStart < _dateJournalEnd ? _dateJournalEnd : _dateJournalStart;
                }
            }

            DataTable _table = _fill(_filter, _start, _end);
            if (_table.Rows.Count == 0)
            {
                MessageBox.Show("Документов для журнала нет ...");
                return;
            }

            SaveExcel(_table, _title);
        }

        /// <summary>
        /// Организации контрагентов канала (данные подключения, таблица _name) для выбора в окне
        /// Period: без повторов, по алфавиту.
        /// </summary>
        private List<CompanyInfo> GetJournalCompany(DataSet _ds, string _name)
        {
            DataTable _table = GetTable(_ds, _name);
            if (_table == null) return new List<CompanyInfo>();

            return _table.AsEnumerable()
                .Select(row => CommonHelper.ToString(GetValue(row, "szCompany")))
                .Where(x => x.Length > 0).Distinct().OrderBy(x => x)
                .Select(x => new CompanyInfo() { NameCompany = x }).ToList();
        }

        /// <summary>
        /// Исходящие документы журнала (_lstDocOut); квитанции показанной страницы (_dsTech)
        /// остаются прежними.
        /// </summary>
        private DataTable GetJournalDocOut(Action _fill)
        {
            DataSet _tech = _dsTech;
            _fill();
            _dsTech = _tech;
            return GetJournalTable(_lstDocOut);
        }

        /// <summary>
        /// Строки журнала документов: только выбранные организации (если не все контрагенты),
        /// по организациям - в их порядке, затем по дате; расширенный журнал добавляет размеры
        /// файла, подпись и шифрование.
        /// </summary>
        private DataTable GetJournalTable(List<DocInfo> _list)
        {
            IEnumerable<DocInfo> _docs = _list;
            if (!_journalPerson)
            {
                HashSet<string> _names = new HashSet<string>(_listPersonSelect.Select(x => x.NameCompany));
                _docs = _docs.Where(x => _names.Contains(x.Company));
            }
            if (_journalCompany)
            {
                _docs = _docs.OrderBy(x => x.Company).ThenBy(x => x.Date);
            }

            DataTable _table = new DataTable();
            _table.Columns.Add("Дата", typeof(DateTime));
            _table.Columns.Add("Номер");
            _table.Columns.Add("Документ");
            _table.Columns.Add("Контрагент");
            _table.Columns.Add("Организация");
            _table.Columns.Add("Статус");
            if (_journalExtended)
            {
                _table.Columns.Add("Размер", typeof(long));
                _table.Columns.Add("Размер подписанного", typeof(long));
                _table.Columns.Add("Размер зашифрованного", typeof(long));
                _table.Columns.Add("Подпись");
                _table.Columns.Add("Шифрование");
            }

            foreach (DocInfo _doc in _docs)
            {
                List<object> _values = new List<object>() { _doc.Date, _doc.Number, _doc.Name, _doc.Fio, _doc.Company, _doc.StatusInfo };
                if (_journalExtended)
                {
                    _values.AddRange(new object[] { _doc.FileSize, _doc.FileSizeSign, _doc.FileSizeEncrypt, _doc.Sign != 0 ? "Да" : "Нет", _doc.Encrypt != 0 ? "Да" : "Нет" });
                }
                _table.Rows.Add(_values.ToArray());
            }
            return _table;
        }

        /// <summary>
        /// Строки журнала пакетов Банка России; расширенный журнал добавляет номера и даты
        /// пакета у отправителя и в Банке России.
        /// </summary>
        private DataTable GetJournalTable(List<DocFcsmInfo> _list)
        {
            DataTable _table = new DataTable();
            _table.Columns.Add("Дата", typeof(DateTime));
            _table.Columns.Add("Пакет");
            _table.Columns.Add("Файл");
            _table.Columns.Add("Статус");
            if (_journalExtended)
            {
                _table.Columns.Add("Исходящий номер");
                _table.Columns.Add("Исходящая дата", typeof(DateTime));
                _table.Columns.Add("Входящий номер");
                _table.Columns.Add("Входящая дата", typeof(DateTime));
            }

            foreach (DocFcsmInfo _doc in _list)
            {
                List<object> _values = new List<object>() { _doc.Date, _doc.Name, _doc.FileName, _doc.StatusInfo };
                if (_journalExtended)
                {
                    _values.AddRange(new object[] { _doc.NumberOut, _doc.DateOut, _doc.NumberIn, _doc.DateIn });
                }
                _table.Rows.Add(_values.ToArray());
            }
            return _table;
        }

        /// <summary>
        /// Таблица в файл, который выбирает пользователь, через ExcelHelper (лист _title).
        /// </summary>
        private void SaveExcel(DataTable _table, string _title)
        {
            if (_Excel == null) _Excel = new ExcelHelper();

            SaveFile(_title + DateTime.Now.ToString(" yyyy_MM_dd_HH_mm") + ".xml", "Таблица XML (Excel)|*.xml",
                _file => _Excel.SaveTable(_table, _title, _file));
        }

        /// <summary>
        /// Запись в файл, выбранный пользователем (_name - имя по умолчанию); ошибка записи
        /// попадает в лог и показывается пользователю.
        /// </summary>
        private void SaveFile(string _name, string _filter, Action<string> _write)
        {
            using (System.Windows.Forms.SaveFileDialog _dialog = new System.Windows.Forms.SaveFileDialog())
            {
                _dialog.FileName = _name;
                _dialog.Filter = _filter;
                if (_dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

                try
                {
                    _write(_dialog.FileName);
                    SetStatusText("Файл сохранен: " + _dialog.FileName);
                }
                catch (Exception ex)
                {
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
                    MessageBox.Show("Ошибка записи файла " + _dialog.FileName + ": " + ex.Message);
                }
            }
        }

        #endregion

        #region Лог

        private void menuLogClear_Click(object sender, RoutedEventArgs e)
        {
            SetVerifyAllCollapse();
            LogHelper.Clear();
            SetStatusText("Лог очищен ...");
        }

        private void menuLogSave_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            SetVerifyAllCollapse();
            SaveFile("Лог" + DateTime.Now.ToString(" yyyy_MM_dd_HH_mm") + ".txt", "Текст|*.txt",
                _file => File.WriteAllText(_file, LogHelper.GetLog(), Encoding.UTF8));
        }

        private void menuLogShow_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            SetVerifyAllCollapse();
            ShowMessage("Лог", LogHelper.GetLog());
        }

        /// <summary>
        /// Текст в окне MessageShow.
        /// </summary>
        private void ShowMessage(string _title, string _text)
        {
            MessageShow _dlg = new MessageShow();
            _dlg.Owner = this;
            _dlg.Title = _title;
            _dlg.txtMessage.Text = _text;
            _dlg.ShowDialog();
        }

        #endregion

        /// <summary>
        /// Заголовок подменю: щелчок приходит сюда от каждого пункта сервиса (и от пунктов без
        /// своего обработчика) после его обработчика; таймер ручного режима начинает отсчет заново.
        /// </summary>
        private void menuService_Click(object sender, RoutedEventArgs e)
        {
            SetTimerManual(true);
        }

        /// <summary>
        /// Сведения строки состояния: пользователь, сертификат, версия и полный текст состояния.
        /// </summary>
        private void statusInfo_Click(object sender, RoutedEventArgs e)
        {
            string _info = "Пользователь: " + txtFio.Text + Environment.NewLine + "Организация: " + txtCompany.Text + Environment.NewLine;
            if (VarsHelper._clientX509 != null)
            {
                _info += "Сертификат: " + VarsHelper._clientX509.SerialNumber + ", действителен по " + VarsHelper._clientX509.NotAfter.ToString("dd.MM.yyyy") + Environment.NewLine;
            }
            _info += "Версия: " + Assembly.GetExecutingAssembly().GetName().Version + Environment.NewLine + "Состояние: " + labStatus.Content;

            ShowMessage("Сведения", _info);
            SetTimerManual(true);
        }

        /// <summary>
        /// Визуализация СТАР: реестр СТАР из данных подключения на вкладке tabVisualSTAR.
        /// </summary>
        private void toolVisual_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            SetVerifyAllCollapse();
            ctrlVisualStar.Fill(VarsHelper._init?.ReestrStar);
            tabControlMain.SelectedItem = tabVisualSTAR;
            SetTimerManual(true);
        }

        private void toolVisualClose_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            tabControlMain.SelectedItem = tabDocs;
            SetTimerManual(true);
        }

        private void menuExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Страница входящих документов МИГ (_ssp = 0) или судебных приставов (_ssp = 1) без
        /// числа строк и квитанций: набор с таблицей _name ("DocIn"), null при ошибке.
        /// </summary>
        private DataSet GetDocIn(int _ssp, string _name, int _modeID, int _partnerID, int _page, int _pageSize, int _filter, DateTime? _dateStart, DateTime? _dateEnd, int _status)
        {
            Dictionary<string, object> _parameter = GetDocParameter(_modeID, _partnerID, _filter, _dateStart, _dateEnd, _status);
            _parameter.Add("SSP", _ssp);
            return GetDoc(_name, _parameter, _page, _pageSize);
        }

        /// <summary>
        /// Страница входящих документов СТАР (_name - "DocInSTAR"), как GetDocIn.
        /// </summary>
        private DataSet GetDocInSTAR(string _name, int _modeID, int _partnerID, int _page, int _pageSize, int _filter, DateTime? _dateStart, DateTime? _dateEnd, int _status)
        {
            return GetDoc(_name, GetDocParameter(_modeID, _partnerID, _filter, _dateStart, _dateEnd, _status), _page, _pageSize);
        }

        /// <summary>
        /// Одна страница документов (ключ _name) без запросов числа строк и квитанций.
        /// </summary>
        private DataSet GetDoc(string _name, Dictionary<string, object> _parameter, int _page, int _pageSize)
        {
            _parameter.Add("Page", _page);
            _parameter.Add("PageSize", _pageSize);
            SqlRequest _request = new SqlRequest();
            _request.Request.Add(_name, GetSqlParam(_parameter));

            SqlResponse resp = SqlSelect(_request);
            if (resp != null && resp.Response[_name] != null)
            {
                return resp.Response[_name].DataSet;
            }
            return null;
        }

        #endregion
    }
}
