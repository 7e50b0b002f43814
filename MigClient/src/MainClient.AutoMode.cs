/*
 * Runs the automatic processing cycle on a BackgroundWorker, restores the window when the cycle
 * ends, and handles a few list and menu clicks. DoWork reads the shared _autoMode flags and
 * requests partner lists for MIG, STAR and SSP. It then walks the enabled subjects in the fixed
 * order MIG, STAR, SSP, FCSM and runs each subject's stages one after another, updating that
 * subject's counter labels and progress bar through the control's Dispatcher. Cancellation and the
 * subject's own flag are rechecked before each stage and each item, so either one stops work after
 * the current item. RunWorkerCompleted then either arms the auto timer for the next cycle or, when
 * the run was cancelled or RobotCount() returns zero, stops the timer and switches the UI back to
 * manual mode.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Threading;
using System.Data;

using Valdeto.Mig.Utilites;
using Valdeto.Mig.Enums;
using Valdeto.Mig.Model;


namespace Valdeto.Mig
{
    public partial class MainClient
    {
        #region Авторежим Асинхронное выполнение
        /// <summary>
        /// Runs on the worker's thread, not the UI thread, which is why every control change below
        /// goes through Dispatcher.Invoke; touching a WPF control directly from here would throw.
        /// Invoke is synchronous, so the worker waits until each label or bar update has been
        /// applied.
        /// </summary>
        private void WorkerAuto_DoWork(object sender, DoWorkEventArgs e)
        {
            // Entry and exit are logged under the method's own name, taken by reflection, so the
            // log shows how long the whole cycle took.
            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Вход");

            // Captures which subjects were enabled at the start of the cycle; the order of the
            // checks below fixes the order in which they are processed.
            List<codeMode> modes = new List<codeMode>();
            if (_autoMode.HasFlag(codeMode.MIG))
            {
                // Partner lists are requested for all enabled subjects before any document is
                // handled, and before the sender is checked, so these requests happen even if the
                // cast below fails. FCSM gets no partner list request.
                RequestListPartner(codeMode.MIG);
                modes.Add(codeMode.MIG);
            }
            if (_autoMode.HasFlag(codeMode.STAR))
            {
                RequestListPartner(codeMode.STAR);
                modes.Add(codeMode.STAR);
            }
            if (_autoMode.HasFlag(codeMode.SSP))
            {
                RequestListPartner(codeMode.SSP);
                modes.Add(codeMode.SSP);
            }
            if (_autoMode.HasFlag(codeMode.FCSM))
            {
                // FCSM is only added to the order here; its work is done in its own branch of the
                // loop.
                modes.Add(codeMode.FCSM);
            }

            // If the sender is not a BackgroundWorker, none of the stages run and the method only
            // writes its exit log entry.
            BackgroundWorker asyncMethod = sender as BackgroundWorker;
            if (asyncMethod != null)
            {
                // A subject stays in this list even if its flag is cleared while the cycle runs;
                // every stage gate below rechecks _autoMode, so a cleared subject skips all
                // remaining stages.
                foreach (codeMode mode in modes)
                {
                    if (mode == codeMode.MIG)
                    {
                        //Входящие
                        if (!asyncMethod.CancellationPending && _autoMode.HasFlag(mode))
                        {
                            // The bar runs indeterminate only while a stage is active, because the
                            // item total is not known until the list is fetched.
                            _progressBarMIG.Dispatcher.Invoke(new System.Action(() => { _progressBarMIG.IsIndeterminate = true; }));
                            List<DocInfo> items = new List<DocInfo>();                            
                            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка входящих документов МИГ ...");
                            // Incoming documents for MIG are selected by a string key, unlike the
                            // outgoing and technical stages, which pass codeMode.
                            items = NewDocIn("NewDocInMIG");
                            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка завершена ...");
                            
                            // Remaining-items counter captured by the lambdas below; the decrement
                            // runs on the UI thread inside Invoke, and the worker blocks until it
                            // finishes, so the two threads never change it at the same time.
                            // Example: 3 items show 3, then 2, 1 and 0 after each item.
                            int _count = items.Count;
                            AutoInDraftMIG.Dispatcher.Invoke(new System.Action(() => { AutoInDraftMIG.Content = _count.ToString(); }));
                            foreach (DocInfo item in items)
                            {
                                // Checked before each item rather than once per stage, so a cancel
                                // or a cleared MIG flag takes effect after the current item
                                // without starting the next one; the label then keeps the count of
                                // items not processed.
                                if (asyncMethod.CancellationPending || !_autoMode.HasFlag(mode))
                                {
                                    LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Обработка прервана пользователем [1] ...");
                                    break;
                                }
                                LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Прием документа МИГ ...");
                                // The worker is passed along so the receive routine gets the same
                                // BackgroundWorker that the cancel checks here read.
                                DocInReceiveRobot(asyncMethod, codeMode.MIG, item);
                                LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Прием завершен ...");

                                AutoInDraftMIG.Dispatcher.Invoke(new System.Action(() => { AutoInDraftMIG.Content = (--_count).ToString(); }));
                            }
                            // Reached both after a normal finish and after a break, since break
                            // leaves only the foreach, so the bar is always reset when a stage
                            // ends without an exception.
                            _progressBarMIG.Dispatcher.Invoke(new System.Action(() => { _progressBarMIG.IsIndeterminate = false; }));
                        }

                        //Исходящие
                        if (!asyncMethod.CancellationPending && _autoMode.HasFlag(mode))
                        {
                            _progressBarMIG.Dispatcher.Invoke(new System.Action(() => { _progressBarMIG.IsIndeterminate = true; }));                         
                            List<UserFileInfo> items = new List<UserFileInfo>();
                            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка исходящих документов МИГ ...");
                            // The outgoing list is built per subject from codeMode; each entry is
                            // a UserFileInfo handed to the send routine.
                            items = NewDocOut(codeMode.MIG);
                            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка завершена ...");

                            // Same countdown scheme as the incoming stage, shown on the outgoing
                            // label.
                            int _count = items.Count;
                            AutoOutDraftMIG.Dispatcher.Invoke(new System.Action(() => { AutoOutDraftMIG.Content = _count.ToString(); }));
                            foreach (UserFileInfo item in items)
                            {
                                if (asyncMethod.CancellationPending || !_autoMode.HasFlag(mode))
                                {
                                    LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Обработка прервана пользователем [2] ...");
                                    break;
                                }
                                LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Отправка документа МИГ ...");
                                // Sends one file for MIG; the loop keeps the next one waiting
                                // until this call returns.
                                DocOutSendRobot(asyncMethod, codeMode.MIG, item);
                                LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Отправка завершена ...");

                                AutoOutDraftMIG.Dispatcher.Invoke(new System.Action(() => { AutoOutDraftMIG.Content = (--_count).ToString(); }));
                            }
                            _progressBarMIG.Dispatcher.Invoke(new System.Action(() => { _progressBarMIG.IsIndeterminate = false; }));
                        }

                        //Тех.сообщения
                        if (!asyncMethod.CancellationPending && _autoMode.HasFlag(mode))
                        {
                            _progressBarMIG.Dispatcher.Invoke(new System.Action(() => { _progressBarMIG.IsIndeterminate = true; }));
                            List<DocTechInfo> items = new List<DocTechInfo>();
                            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка технических сообщений МИГ ...");
                            // Each entry pairs a document with its technical message, and the two
                            // are passed separately to TechSave.
                            items = NewTech(codeMode.MIG);
                            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка завершена ...");

                            int _count = items.Count;
                            AutoTechDraftMIG.Dispatcher.Invoke(new System.Action(() => { AutoTechDraftMIG.Content = _count.ToString(); }));
                            foreach (DocTechInfo item in items)
                            {
                                if (asyncMethod.CancellationPending || !_autoMode.HasFlag(mode))
                                {
                                    LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Обработка прервана пользователем [3] ...");
                                    break;
                                }
                                LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Обработка технического сообщения МИГ ...");
                                // The third argument is always true in this automatic path.
                                TechSave(item.Doc, item.Tech, true);
                                LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Обработка завершена ...");

                                AutoTechDraftMIG.Dispatcher.Invoke(new System.Action(() => { AutoTechDraftMIG.Content = (--_count).ToString(); }));
                            }
                            _progressBarMIG.Dispatcher.Invoke(new System.Action(() => { _progressBarMIG.IsIndeterminate = false; }));
                        }
                    }
                    else if (mode == codeMode.STAR)
                    {
                        //Входящие
                        if (!asyncMethod.CancellationPending && _autoMode.HasFlag(mode))
                        {
                            _progressBarSTAR.Dispatcher.Invoke(new System.Action(() => { _progressBarSTAR.IsIndeterminate = true; }));
                            List<DocInfo> items = new List<DocInfo>();
                            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка входящих документов СТАР ...");
                            // String key for STAR's incoming list, matching the pattern used for
                            // MIG and SSP.
                            items = NewDocIn("NewDocInSTAR");
                            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка завершена ...");

                            int _count = items.Count;
                            AutoInDraftSTAR.Dispatcher.Invoke(new System.Action(() => { AutoInDraftSTAR.Content = _count.ToString();}));
                            foreach (DocInfo item in items)
                            {
                                if (asyncMethod.CancellationPending || !_autoMode.HasFlag(mode))
                                {
                                    LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Обработка прервана пользователем [4] ...");
                                    break;
                                }
                                LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Прием документа СТАР ...");
                                // The subject passed here must match the branch, because the same
                                // receive routine serves all three subjects.
                                DocInReceiveRobot(asyncMethod, codeMode.STAR, item);
                                LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Прием завершен ...");

                                AutoInDraftSTAR.Dispatcher.Invoke(new System.Action(() => { AutoInDraftSTAR.Content = (--_count).ToString(); }));
                            }
                            _progressBarSTAR.Dispatcher.Invoke(new System.Action(() => { _progressBarSTAR.IsIndeterminate = false; }));
                        }

                        //Исходящие
                        if (!asyncMethod.CancellationPending && _autoMode.HasFlag(mode))
                        {
                            _progressBarSTAR.Dispatcher.Invoke(new System.Action(() => { _progressBarSTAR.IsIndeterminate = true; }));
                            List<UserFileInfo> items = new List<UserFileInfo>();
                            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка исходящих документов СТАР ...");
                            items = NewDocOut(codeMode.STAR);
                            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка завершена ...");

                            int _count = items.Count;
                            AutoOutDraftSTAR.Dispatcher.Invoke(new System.Action(() => { AutoOutDraftSTAR.Content = _count.ToString(); }));
                            foreach (UserFileInfo item in items)
                            {
                                if (asyncMethod.CancellationPending || !_autoMode.HasFlag(mode))
                                {
                                    LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Обработка прервана пользователем [5] ...");
                                    break;
                                }
                                LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Отправка документа СТАР ...");
                                // Sends one STAR file; cancellation is rechecked only between
                                // files.
                                DocOutSendRobot(asyncMethod, codeMode.STAR, item);
                                LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Отправка завершена ...");

                                AutoOutDraftSTAR.Dispatcher.Invoke(new System.Action(() => { AutoOutDraftSTAR.Content = (--_count).ToString(); }));
                            }
                            _progressBarSTAR.Dispatcher.Invoke(new System.Action(() => { _progressBarSTAR.IsIndeterminate = false; }));
                        }

                        //Тех.сообщения
                        if (!asyncMethod.CancellationPending && _autoMode.HasFlag(mode))
                        {
                            _progressBarSTAR.Dispatcher.Invoke(new System.Action(() => { _progressBarSTAR.IsIndeterminate = true; }));
                            List<DocTechInfo> items = new List<DocTechInfo>();
                            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка технических сообщений СТАР ...");
                            items = NewTech(codeMode.STAR);
                            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка завершена ...");

                            int _count = items.Count;
                            AutoTechDraftSTAR.Dispatcher.Invoke(new System.Action(() => { AutoTechDraftSTAR.Content = _count.ToString();}));
                            foreach (DocTechInfo item in items)
                            {
                                if (asyncMethod.CancellationPending || !_autoMode.HasFlag(mode))
                                {
                                    LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Обработка прервана пользователем [6] ...");
                                    break;
                                }
                                LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Обработка технического сообщения СТАР ...");
                                // Same call as for MIG; which subject a message belongs to comes
                                // from the list NewTech returned for STAR.
                                TechSave(item.Doc, item.Tech, true);
                                LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Обработка завершена ...");

                                AutoTechDraftSTAR.Dispatcher.Invoke(new System.Action(() => { AutoTechDraftSTAR.Content = (--_count).ToString(); }));
                            }
                            _progressBarSTAR.Dispatcher.Invoke(new System.Action(() => { _progressBarSTAR.IsIndeterminate = false; }));
                        }
                    }
                    else if (mode == codeMode.SSP)
                    {
                        //Входящие
                        if (!asyncMethod.CancellationPending && _autoMode.HasFlag(mode))
                        {
                            _progressBarSSP.Dispatcher.Invoke(new System.Action(() => { _progressBarSSP.IsIndeterminate = true; }));
                            List<DocInfo> items = new List<DocInfo>();
                            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка входящих документов ССП ...");
                            // String key for SSP's incoming list.
                            items = NewDocIn("NewDocInSSP");
                            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка завершена ...");
                            
                            int _count = items.Count;
                            AutoInDraftSSP.Dispatcher.Invoke(new System.Action(() => { AutoInDraftSSP.Content = _count.ToString(); }));
                            foreach (DocInfo item in items)
                            {
                                if (asyncMethod.CancellationPending || !_autoMode.HasFlag(mode))
                                {
                                    LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Обработка прервана пользователем [7] ...");
                                    break;
                                }
                                LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Прием документа ССП ...");
                                DocInReceiveRobot(asyncMethod, codeMode.SSP, item);
                                LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Прием завершен ...");

                                AutoInDraftSSP.Dispatcher.Invoke(new System.Action(() => { AutoInDraftSSP.Content = (--_count).ToString(); }));
                            }
                            _progressBarSSP.Dispatcher.Invoke(new System.Action(() => { _progressBarSSP.IsIndeterminate = false; }));
                        }

                        //Исходящие
                        if (!asyncMethod.CancellationPending && _autoMode.HasFlag(mode))
                        {
                            _progressBarSSP.Dispatcher.Invoke(new System.Action(() => { _progressBarSSP.IsIndeterminate = true; }));
                            List<UserFileInfo> items = new List<UserFileInfo>();
                            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка исходящих документов ССП ...");
                            items = NewDocOut(codeMode.SSP);
                            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка завершена ...");

                            int _count = items.Count;
                            AutoOutDraftSSP.Dispatcher.Invoke(new System.Action(() => { AutoOutDraftSSP.Content = _count.ToString(); }));
                            foreach (UserFileInfo item in items)
                            {
                                if (asyncMethod.CancellationPending || !_autoMode.HasFlag(mode))
                                {
                                    LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Обработка прервана пользователем [8] ...");
                                    break;
                                }
                                LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Отправка документа ССП ...");
                                // Sends one SSP file through the shared send routine.
                                DocOutSendRobot(asyncMethod, codeMode.SSP, item);
                                LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Отправка завершена ...");

                                AutoOutDraftSSP.Dispatcher.Invoke(new System.Action(() => { AutoOutDraftSSP.Content = (--_count).ToString(); }));
                            }
                            _progressBarSSP.Dispatcher.Invoke(new System.Action(() => { _progressBarSSP.IsIndeterminate = false; }));
                        }

                        //Тех.сообщения
                        if (!asyncMethod.CancellationPending && _autoMode.HasFlag(mode))
                        {
                            _progressBarSSP.Dispatcher.Invoke(new System.Action(() => { _progressBarSSP.IsIndeterminate = true; }));
                            List<DocTechInfo> items = new List<DocTechInfo>();
                            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка технических сообщений ССП ...");
                            items = NewTech(codeMode.SSP);
                            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка завершена ...");

                            int _count = items.Count;
                            AutoTechDraftSSP.Dispatcher.Invoke(new System.Action(() => { AutoTechDraftSSP.Content = _count.ToString(); }));
                            foreach (DocTechInfo item in items)
                            {
                                if (asyncMethod.CancellationPending || !_autoMode.HasFlag(mode))
                                {
                                    LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Обработка прервана пользователем [9] ...");
                                    break;
                                }
                                LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Обработка технического сообщения ССП ...");
                                // Saves one SSP technical message with the same true flag as the
                                // other subjects.
                                TechSave(item.Doc, item.Tech, true);
                                LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Обработка завершена ...");

                                AutoTechDraftSSP.Dispatcher.Invoke(new System.Action(() => { AutoTechDraftSSP.Content = (--_count).ToString(); }));
                            }
                            _progressBarSSP.Dispatcher.Invoke(new System.Action(() => { _progressBarSSP.IsIndeterminate = false; }));
                        }
                    }
                    else if (mode == codeMode.FCSM)
                    {
                        //Исходящие
                        if (!asyncMethod.CancellationPending && _autoMode.HasFlag(mode))
                        {
                            _progressBarFCSM.Dispatcher.Invoke(new System.Action(() => { _progressBarFCSM.IsIndeterminate = true; }));
                            List<string> items = new List<string>();
                            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка исходящих документов в Банк России ...");
                            // Outgoing FCSM items are plain strings, unlike the other subjects,
                            // and each is passed as is to DocFcsmSendRobot.
                            items = NewDocOutFCSM();
                            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка завершена ...");

                            int _count = items.Count;
                            AutoOutDraftFCSM.Dispatcher.Invoke(new System.Action(() => { AutoOutDraftFCSM.Content = _count.ToString(); }));
                            foreach (string item in items)
                            {
                                if (asyncMethod.CancellationPending || !_autoMode.HasFlag(mode))
                                {
                                    LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Обработка прервана пользователем [10] ...");
                                    break;
                                }
                                LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Отправка документа в Банк России ...");
                                // Sends a single FCSM item; the worker is passed so the send
                                // routine gets the same BackgroundWorker.
                                DocFcsmSendRobot(asyncMethod, item);
                                LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Отправка завершена ...");

                                AutoOutDraftFCSM.Dispatcher.Invoke(new System.Action(() => { AutoOutDraftFCSM.Content = (--_count).ToString(); }));
                            }
                            _progressBarFCSM.Dispatcher.Invoke(new System.Action(() => { _progressBarFCSM.IsIndeterminate = false; }));            
                        }

                        //Проверка входящих тех.сообщений
                        if (!asyncMethod.CancellationPending && _autoMode.HasFlag(mode))
                        {
                            _progressBarFCSM.Dispatcher.Invoke(new System.Action(() => { _progressBarFCSM.IsIndeterminate = true; }));
                            // Reset to zero before the query, because the label is updated below
                            // only when the query returns at least one row; without this an
                            // earlier cycle's number would stay on screen.
                            AutoInDraftFCSM.Dispatcher.Invoke(new System.Action(() => { AutoInDraftFCSM.Content = "0"; }));

                            // The same name is passed to GetRefreshFcsm and used to look up the
                            // result table, so the table must come back under this name.
                            string spName = "RefreshFCSM";
                            DataSet items = GetRefreshFcsm(spName);
                            // Guards against a null result and an empty result; only then is the
                            // row count used. Example: a null DataSet or zero rows leaves the
                            // label at 0.
                            if (items != null && items.Tables.Count > 0 && items.Tables[spName].Rows.Count > 0)
                            {
                                // Counts all rows, including ones the filter below skips, so
                                // skipped rows are never counted down. Example: 5 rows, 1 without
                                // a GUID, leaves the label at 1 after the loop.
                                int _count = items.Tables[spName].Rows.Count;
                                AutoInDraftFCSM.Dispatcher.Invoke(new System.Action(() => { AutoInDraftFCSM.Content = _count.ToString(); }));
                                foreach (DataRow item in items.Tables[spName].Rows)
                                {
                                    // Rows with an empty szGUID or a non-positive SN are passed
                                    // over without logging; the cancel check sits inside this
                                    // condition, so it is made only for rows that will be
                                    // processed.
                                    if (CommonHelper.ToString(item["szGUID"]) != string.Empty && CommonHelper.ToInt32(item["SN"]) > 0)
                                    {
                                        if (asyncMethod.CancellationPending || !_autoMode.HasFlag(mode))
                                        {
                                            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Обработка прервана пользователем [11] ...");
                                            break;
                                        }
                                        LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка уведомлений от Банка России ...");
                                        // The status column holds an alternative ID that is
                                        // converted to a status ID before the check; SN, GUID and
                                        // file name come straight from the same row.
                                        CheckTechFCSM(true, asyncMethod, CommonHelper.ToInt32(item["SN"]), CommonHelper.ToString(item["szGUID"]),
                                            CommonClientHelper.GetFcsmStatusIDOnAlternativeID(CommonHelper.ToInt32(item["SN_FcsmStatus"])),
                                            CommonHelper.ToString(item["szFileName"]));
                                        LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Проверка завершена ...");

                                        // Decremented only after a row has actually been checked.
                                        AutoInDraftFCSM.Dispatcher.Invoke(new System.Action(() => { AutoInDraftFCSM.Content = (--_count).ToString(); }));
                                    }
                                }
                            }

                            // Reset even when no rows came back, since the bar was set to
                            // indeterminate before the query.
                            _progressBarFCSM.Dispatcher.Invoke(new System.Action(() => { _progressBarFCSM.IsIndeterminate = false; }));
                        }                        
                    }

                    //Принудительное освобождение памяти перед обработкой следующего субъекта
                    MemoryManagement.FlushMemory();
                    
                    // Only cancelling the worker exits the subject loop; a cleared subject flag has
                    // already stopped that subject's stages above.
                    if (asyncMethod.CancellationPending)
                    {
                        // Logged once; the break leaves the subject loop, so any subjects after
                        // this one are not started.
                        LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Обработка прервана пользователем [12] ...");
                        break;
                    }
                }

                // Catches a cancel that arrived after the last stage as well as one that broke a
                // loop above.
                if (asyncMethod.CancellationPending)
                {
                    LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Обработка прервана пользователем [13] ...");
                    // Setting Cancel makes the completed handler receive Cancelled = true, which
                    // stops rescheduling there.
                    e.Cancel = true;
                }
            }
            LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Выход");
        }
        /// <summary>
        /// Left empty; DoWork updates its labels through Dispatcher.Invoke and the shown code never
        /// calls ReportProgress.
        /// </summary>
        private void WorkerAuto_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
        /// <summary>
        /// Touches controls directly, unlike DoWork, and decides whether the automatic cycle
        /// continues or the window returns to manual mode.
        /// </summary>
        private void WorkerAuto_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lstMode_Click();
            SetDocVisibleRobot(true);

            // All four bars are reset here because an exception inside a stage skips that stage's
            // own reset and leaves the bar indeterminate.
            _progressBarMIG.IsIndeterminate = false;
            _progressBarSTAR.IsIndeterminate = false;
            _progressBarSSP.IsIndeterminate = false;
            _progressBarFCSM.IsIndeterminate = false;

            if (e.Error != null)
            {
                // The exception is only logged; it does not by itself stop rescheduling, since
                // only cancellation or a zero RobotCount() takes the else branch.
                LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, e.Error);
            }

            // Continue only if the run was not cancelled and RobotCount() is still above zero;
            // either condition failing ends automatic mode.
            if (!e.Cancelled && RobotCount() > 0)
            {
                // The next start time shown below is computed from _timerAuto.Interval, so it is
                // read after this call.
                SetTimerAuto();
                // Next start time on the 24-hour clock. Example: finishing at 14:10:00 with a
                // five-minute interval shows 14:15:00.
                string _text = "Обработка завершена. Следующая в " + DateTime.Now.Add(_timerAuto.Interval).ToString("HH:mm:ss");
                SetStatusText(_text);
            }
            else
            {
                // Stopped only if it is running, so the timer cannot start another cycle after
                // automatic mode ends.
                if (_timerAuto.IsEnabled) _timerAuto.Stop();

                // Hides the per-subject counter panels for all four subjects.
                AutoMIG.Visibility = System.Windows.Visibility.Collapsed;
                AutoSTAR.Visibility = System.Windows.Visibility.Collapsed;
                AutoSSP.Visibility = System.Windows.Visibility.Collapsed;
                AutoFCSM.Visibility = System.Windows.Visibility.Collapsed;

                // Swaps the toolbar buttons so that only Start is offered once automatic mode has
                // ended.
                toolRobotStop.Visibility = System.Windows.Visibility.Collapsed;
                toolRobotStart.Visibility = System.Windows.Visibility.Visible;

                SetStatusText("Обработка завершена ...");
                SetDocVisible(true);
                // The header is enabled again here, together with the document area and the manual
                // timer, as the window returns to manual mode.
                gridHeader.IsEnabled = true;
                SetTimerManual(true);
            }

            //Принудительное освобождение памяти            
            MemoryManagement.FlushMemory();

            // Cleared last, after everything above has used the finished run's results.
            _workerAuto = null;
        }
        #endregion Авторежим Асинхронное выполнение

        #region Работа с интерфейсом
        /// <summary>
        /// A Preview mouse event is raised before the list handles the click. SelectedItem can
        /// therefore still be the previous selection, so the clicked item is taken from the
        /// element under the mouse.
        /// </summary>
        private void lstPartner_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            SetStatusText("");
            SetVerifyAllCollapse();
            // ContainerFromElement gives null when the press lands outside any item, for example
            // on empty space in the list; the null-conditional then passes a null user on to
            // GetPartnerThemes.
            UserInfo user = (System.Windows.Controls.ItemsControl.ContainerFromElement(lstPartner, e.OriginalSource as DependencyObject) as System.Windows.Controls.ListBoxItem)?.Content as UserInfo;
            GetPartnerThemes(user);
            // Clears the group selection so that a partner and a group are not both selected at
            // once; the group handler does the same in reverse.
            lstGroup.SelectedIndex = -1;
            SetTimerManual(true);
        }

        private void lstGroup_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            SetStatusText("");
            SetVerifyAllCollapse();
            // Mirror of the partner handler: a group click clears the partner selection.
            lstPartner.SelectedIndex = -1;
            SetTimerManual(true);
        }

        private void menuAbout_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            // Owner ties the dialog to the main window; ShowDialog blocks until it is closed, so
            // SetTimerManual runs only after the dialog is dismissed.
            var window = new About() { Owner = this };
            window.ShowDialog();
            SetTimerManual(true);
        }
        #endregion Работа с интерфейсом
    }
}
