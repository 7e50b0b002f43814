/*
 * Saves and restores the order and selection of documents and technologies for each page in
 * SettingsManager.PageOrders, using a JSON dictionary kept in SettingsManager.Settings.ParamValue.
 * OrderDocument writes that dictionary and OrderParams reads it back, so OrderParams depends on
 * ParamValue holding JSON of the shape OrderDocument writes. Pages whose event type is in the two
 * exception lists are stored per item, keyed by Desc. All other pages share one "Общие" entry
 * holding comma-joined Desc lists. The remaining members are WPF handlers that check or uncheck
 * the CheckBoxes in a partner or group panel from a "select all" box, plus a lazy cast helper.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Data;
using System.Collections;
using System.Security.Cryptography;

using System.ServiceModel;
using System.IO.Compression;

using CryptoPro.Sharpei.ServiceModel;

using Ionic.Zip;
using MigView.Classes;
using MigCommon.Helpers;
using System.Windows.Controls;

namespace Valdeto.Mig {
    public partial class MainClient : Window {
        /// <summary>
        /// Applies the saved order from ParamValue to the live items in PageOrders, changing each
        /// matching item's order numbers and selection flags in place.
        /// </summary>
        private static void OrderParams() {
            var starVal = SettingsManager.Settings.ParamValue.AsStar();

            // Event types in these two arrays keep per-item state in the saved JSON; every other
            // event type goes through the shared "Общие" entry. OrderDocument declares the same
            // lists, and the two copies must match for saving and restoring to pair up.
            var exceptMigEvent = new[] {
                MigCommon.EventType.MIG_IKK_DEBET, MigCommon.EventType.MIG_IKK_CREDIT, MigCommon.EventType.MIG_VALUTA_DECLARATION,
                MigCommon.EventType.MIG_MONTHLY_VALUTAPOS, MigCommon.EventType.MIG_MONTHLY_OPENKAZ
            };

            var exceptStarEvent = new[] {
                MigCommon.EventType.STAR_IKK_DEBET, MigCommon.EventType.STAR_IKK_CREDIT, MigCommon.EventType.STAR_VALUTA_DECLARATION,
                MigCommon.EventType.STAR_MONTHLY_VALUTAPOS, MigCommon.EventType.STAR_MONTHLY_OPENEXTERNALACCOUNT, MigCommon.EventType.STAR_MONTHLY_KAZDOCUMENTS
            };

            foreach (var item in SettingsManager.PageOrders) {
                // The same ParamValue string is parsed again for each page, so each page gets its
                // own dictionary.
                var order = SettingsManager.Settings.ParamValue.FromJson<Dictionary<string, OrderData>>();

                if (exceptMigEvent.Contains(item.Key) || exceptStarEvent.Contains(item.Key)) {
                    foreach (var val in order) {
                        // SingleOrDefault throws if two items on the page share this Desc; saved
                        // keys with no matching item are skipped.
                        var itemOrder = item.Value.SingleOrDefault(i => i.Desc == val.Key);
                        if (itemOrder != null) {
                            itemOrder.OrderDoc = val.Value.OrderDoc;
                            itemOrder.SelectedDoc = val.Value.SelectedDoc;
                            itemOrder.OrderTech = val.Value.OrderTech;
                            itemOrder.SelectedTech = val.Value.SelectedTech;
                        }
                    }
                } else {
                    // Every non-excepted page reads the one shared entry, so they all restore from
                    // the same saved list.
                    if (order.TryGetValue("Общие", out OrderData val)) {
                        var DocumentsAsc = string.Join(",", item.Value.OrderBy(i => i.OrderDoc).Where(i => i.IsDocumentSelected).ToList().Select(i => i.Desc));
                        // The saved OrderDoc is joined in ascending order, so when this descending
                        // join equals it, the current numbering runs opposite to the saved one.
                        var DocumentsDesc = string.Join(",", item.Value.OrderByDescending(i => i.OrderDoc).Where(i => i.IsDocumentSelected).ToList().Select(i => i.Desc));

                        string[] subString = val.OrderDoc.Split(new char[] { ',' });

                        // Equal strings mean the saved list is the current selection in reverse,
                        // which is handled below by renumbering only for MIG_RU_CREATE and
                        // STAR_ADDDOCUMENT; other event types are left unchanged.
                        if (DocumentsDesc == val.OrderDoc)
                        {
                            switch (item.Key)
                            {
                                case MigCommon.EventType.MIG_RU_CREATE:
                                    // Flips the numbering of the selected items: with 3 selected,
                                    // orders 1, 2, 3 become 3, 2, 1. Example: saved "A,B,C" with
                                    // A=3, B=2, C=1 joins descending as "A,B,C", matches, and
                                    // becomes A=1, B=2, C=3.
                                    item.Value.Where(i => i.IsDocumentSelected).ToList().ForEach(z => z.OrderDoc = item.Value.Where(i => i.IsDocumentSelected).ToList().Count - Convert.ToInt32(z.OrderDoc) + 1);
                                    break;
                                case MigCommon.EventType.STAR_ADDDOCUMENT:
                                    item.Value.Where(i => i.IsDocumentSelected).ToList().ForEach(z => z.OrderDoc = item.Value.Where(i => i.IsDocumentSelected).ToList().Count - Convert.ToInt32(z.OrderDoc) + 1);
                                    break;
                            }
                        }
                        else
                        {
                            // Otherwise each selected item takes its 1-based position in the saved
                            // list. Example: saved "A,B,C" gives B an OrderDoc of 2. Items absent
                            // from the list keep their number, and if a Desc appears twice the
                            // later position wins.
                            foreach (var docIt in item.Value.Where(x => x.IsDocumentSelected == true))
                            {
                                for (var i = 0; i < subString.Length; i++)
                                    if (docIt.Desc == subString[i]) docIt.OrderDoc = i + 1;
                            }
                        }
                    }

                    // Repeats the document logic above for technologies, using OrderTech and
                    // IsTechSelected in place of OrderDoc and IsDocumentSelected.
                    if (order.TryGetValue("Общие", out val)) {
                        var TechnologiesAsc = string.Join(",", item.Value.OrderBy(i => i.OrderTech).Where(i => i.IsTechSelected).ToList().Select(i => i.Desc));
                        var TechnologiesDesc = string.Join(",", item.Value.OrderByDescending(i => i.OrderTech).Where(i => i.IsTechSelected).ToList().Select(i => i.Desc));
                        string[] subString = val.OrderTech.Split(new char[] { ',' });

                        if (TechnologiesDesc == val.OrderTech)
                        {
                            switch (item.Key)
                            {
                                case MigCommon.EventType.MIG_RU_CREATE:
                                    // Same flip as for documents: with 4 selected techs, order 1
                                    // becomes 4 and order 4 becomes 1.
                                    item.Value.Where(i => i.IsTechSelected).ToList().ForEach(z => z.OrderTech = item.Value.Where(i => i.IsTechSelected).ToList().Count - Convert.ToInt32(z.OrderTech) + 1);
                                    break;
                                case MigCommon.EventType.STAR_ADDDOCUMENT:
                                    item.Value.Where(i => i.IsTechSelected).ToList().ForEach(z => z.OrderTech = item.Value.Where(i => i.IsTechSelected).ToList().Count - Convert.ToInt32(z.OrderTech) + 1);
                                    break;
                            }
                        }
                        else
                        {
                            // Assigns each selected tech its 1-based index in the saved OrderTech
                            // list, leaving unlisted techs as they are.
                            foreach (var docIt in item.Value.Where(x => x.IsTechSelected == true))
                            {
                                for (var i = 0; i < subString.Length; i++)
                                    if (docIt.Desc == subString[i]) docIt.OrderTech = i + 1;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the dictionary that OrderParams later reads and stores it as JSON in ParamValue,
        /// replacing the previous value.
        /// </summary>
        private void OrderDocument() {
            var sourceList = new Dictionary<string, OrderData>();

            var exceptMigEvent = new[] {
                MigCommon.EventType.MIG_IKK_DEBET, MigCommon.EventType.MIG_IKK_CREDIT, MigCommon.EventType.MIG_VALUTA_DECLARATION,
                MigCommon.EventType.MIG_MONTHLY_VALUTAPOS, MigCommon.EventType.MIG_MONTHLY_OPENKAZ
            };

            var exceptStarEvent = new[] {
                MigCommon.EventType.STAR_IKK_DEBET, MigCommon.EventType.STAR_IKK_CREDIT, MigCommon.EventType.STAR_VALUTA_DECLARATION,
                MigCommon.EventType.STAR_MONTHLY_VALUTAPOS, MigCommon.EventType.STAR_MONTHLY_OPENEXTERNALACCOUNT, MigCommon.EventType.STAR_MONTHLY_KAZDOCUMENTS
            };

            // Dictionary.Add throws ArgumentException on a key already present, so Desc values must
            // be unique across the excepted event types. The shared "Общие" entry is written by index.
            foreach (var item in SettingsManager.PageOrders) {
                // Excepted pages contribute one entry per item, whether or not it is selected, so
                // selection flags are kept along with the order numbers.
                if (exceptMigEvent.Contains(item.Key) || exceptStarEvent.Contains(item.Key)) {
                    foreach (var val in item.Value) {
                        sourceList.Add(val.Desc, new OrderData() {
                            Desc = val.Desc,
                            OrderDoc = val.OrderDoc,
                            OrderTech = val.OrderTech,
                            SelectedDoc = val.SelectedDoc,
                            SelectedTech = val.SelectedTech
                        });
                    }
                } else {
                    // Filtering after OrderBy keeps the sorted order, so this gives the selected
                    // Desc values ranked by OrderDoc, e.g. "A,C" when A=1, B=2 (unselected) and
                    // C=3.
                    var DocumentsAsc = string.Join(",", item.Value.OrderBy(i => i.OrderDoc).Where(i => i.IsDocumentSelected).ToList().Select(i => i.Desc));
                    var TechnologiesAsc = string.Join(",", item.Value.OrderBy(i => i.OrderTech).Where(i => i.IsTechSelected).ToList().Select(i => i.Desc));

                    // Writing by index lets each non-excepted page replace the previous one, so
                    // the stored entry comes from the last such page enumerated.
                    sourceList["Общие"] = new OrderData() {
                        Desc = "Общие",
                        OrderDoc = item.Value.Where(i => i.IsDocumentSelected).ToList().Count > 0 ? DocumentsAsc : "",
                        OrderTech = item.Value.Where(i => i.IsTechSelected).ToList().Count > 0 ? TechnologiesAsc : ""
                    };
                }
            }

            // Replaces the whole stored value, so entries not rebuilt in this pass are dropped.
            SettingsManager.Settings.ParamValue = sourceList.ToJson();
        }

        /// <summary>
        /// Clears every other CheckBox that is a direct child of migPartner, leaving the sender
        /// alone.
        /// </summary>
        private void CheckConfigMIGPartnerAll_Unchecked(object sender, RoutedEventArgs e) {
            var parent = sender as CheckBox;
            // Matching by Name excludes the sender; the cast assumes the sender is a CheckBox, and
            // parent.Name is read once per child.
            var list = migPartner.Children.OfType<CheckBox>().ToList().Where(p => p.Name != parent.Name).ToList();

            list.ForEach(p => p.IsChecked = false);
        }

        private void CheckConfigSTARPartnerAll_Unchecked(object sender, RoutedEventArgs e) {
            var parent = sender as CheckBox;
            var list = starPartner.Children.OfType<CheckBox>().ToList().Where(p => p.Name != parent.Name).ToList();

            list.ForEach(p => p.IsChecked = false);
        }

        /// <summary>
        /// Checks every other CheckBox in migPartner. Before that, if none of the eight chMig boxes
        /// listed is checked, the eight chMigPartner boxes are first set to false.
        /// </summary>
        private void CheckConfigMIGPartnerAll_Checked(object sender, RoutedEventArgs e) {
            if (chMigKZ.IsChecked == false && chMigRUS.IsChecked == false && chMigUSD.IsChecked == false
                 && chMigRUR.IsChecked == false && chMigSKYPE.IsChecked == false && chMigHC.IsChecked == false
                 && chMigHB.IsChecked == false && chMigCC.IsChecked == false)
                chMigPartnerKZ.IsChecked = chMigPartnerRUS.IsChecked = chMigPartnerUSD.IsChecked =
                    chMigPartnerRUR.IsChecked = chMigPartnerSKYPE.IsChecked = chMigPartnerHC.IsChecked =
                    chMigPartnerHB.IsChecked = chMigPartnerCC.IsChecked = false;

            var parent = sender as CheckBox;
            var list = migPartner.Children.OfType<CheckBox>().ToList().Where(p => p.Name != parent.Name).ToList();

            // WPF raises Checked only on an actual change, so boxes that are already checked do
            // not fire their handlers again.
            list.ForEach(p => p.IsChecked = true);
        }

        /// <summary>
        /// Same as the MIG handler above, using the chStar boxes as the condition and the
        /// starPartner panel as the target.
        /// </summary>
        private void CheckConfigSTARPartnerAll_Checked(object sender, RoutedEventArgs e) {
            if (chStarKZ.IsChecked == false && chStarRUS.IsChecked == false && chStarUSD.IsChecked == false
                 && chStarRUR.IsChecked == false && chStarSKYPE.IsChecked == false && chStarHC.IsChecked == false
                 && chStarHB.IsChecked == false && chStarCC.IsChecked == false)
                chStarPartnerKZ.IsChecked = chStarPartnerRUS.IsChecked = chStarPartnerUSD.IsChecked =
                    chStarPartnerRUR.IsChecked = chStarPartnerSKYPE.IsChecked = chStarPartnerHC.IsChecked =
                    chStarPartnerHB.IsChecked = chStarPartnerCC.IsChecked = false;

            var parent = sender as CheckBox;
            var list = starPartner.Children.OfType<CheckBox>().ToList().Where(p => p.Name != parent.Name).ToList();

            list.ForEach(p => p.IsChecked = true);
        }

        /// <summary>
        /// Clears the other CheckBoxes in migPartnerGroup; the STAR variant below does the same for
        /// starPartnerGroup.
        /// </summary>
        private void CheckConfigMIGPartnerAllGroup_Unchecked(object sender, RoutedEventArgs e) {
            var parent = sender as CheckBox;
            var list = migPartnerGroup.Children.OfType<CheckBox>().ToList().Where(p => p.Name != parent.Name).ToList();

            list.ForEach(p => p.IsChecked = false);
        }

        private void CheckConfigSTARPartnerAllGroup_Unchecked(object sender, RoutedEventArgs e) {
            var parent = sender as CheckBox;
            var list = starPartnerGroup.Children.OfType<CheckBox>().ToList().Where(p => p.Name != parent.Name).ToList();

            list.ForEach(p => p.IsChecked = false);
        }

        /// <summary>
        /// If none of the four chMig group boxes is checked, their chMigPartnerGroup counterparts
        /// are cleared first; then every other CheckBox in migPartnerGroup is checked.
        /// </summary>
        private void CheckConfigMIGPartnerAllGroup_Checked(object sender, RoutedEventArgs e) {
            if (chMigNKO.IsChecked == false && chMigRKO.IsChecked == false
                && chMigRKB.IsChecked == false && chMigOther.IsChecked == false)
                chMigPartnerGroupNKO.IsChecked = chMigPartnerGroupRKO.IsChecked =
                    chMigPartnerGroupRKB.IsChecked = chMigPartnerGroupOther.IsChecked = false;

            var parent = sender as CheckBox;
            var list = migPartnerGroup.Children.OfType<CheckBox>().ToList().Where(p => p.Name != parent.Name).ToList();

            list.ForEach(p => p.IsChecked = true);
        }

        private void CheckConfigSTARPartnerAllGroup_Checked(object sender, RoutedEventArgs e) {
            if (chStarNKO.IsChecked == false && chStarRKO.IsChecked == false
                && chStarRKB.IsChecked == false && chStarOther.IsChecked == false)
                chStarPartnerGroupNKO.IsChecked = chStarPartnerGroupRKO.IsChecked =
                    chStarPartnerGroupRKB.IsChecked = chStarPartnerGroupOther.IsChecked = false;

            var parent = sender as CheckBox;
            var list = starPartnerGroup.Children.OfType<CheckBox>().ToList().Where(p => p.Name != parent.Name).ToList();

            list.ForEach(p => p.IsChecked = true);
        }

        /// <summary>
        /// Clears the other CheckBoxes in migGroup, and the STAR variant below does the same for
        /// starGroup, each excluding the sender by Name.
        /// </summary>
        private void CheckConfigMIGGroupAllPartner_Unchecked(object sender, RoutedEventArgs e) {
            var parent = sender as CheckBox;
            var list = migGroup.Children.OfType<CheckBox>().ToList().Where(p => p.Name != parent.Name).ToList();

            list.ForEach(p => p.IsChecked = false);
        }

        private void CheckConfigSTARGroupAllPartner_Unchecked(object sender, RoutedEventArgs e) {
            var parent = sender as CheckBox;
            var list = starGroup.Children.OfType<CheckBox>().ToList().Where(p => p.Name != parent.Name).ToList();

            list.ForEach(p => p.IsChecked = false);
        }

        /// <summary>
        /// If none of the five chMigPartner boxes listed is checked, the five chMig boxes are
        /// cleared first; then every other CheckBox in migGroup is checked.
        /// </summary>
        private void CheckConfigMIGGroupAllPartner_Checked(object sender, RoutedEventArgs e) {
            if (chMigPartnerNKO.IsChecked == false && chMigPartnerRKO.IsChecked == false && chMigPartnerRKB.IsChecked == false
                && chMigPartnerHC.IsChecked == false && chMigPartnerOTHER.IsChecked == false)
                chMigNKO.IsChecked = chMigRKO.IsChecked =
                    chMigRKB.IsChecked = chMigHC.IsChecked = chMigOther.IsChecked = false;

            var parent = sender as CheckBox;
            var list = migGroup.Children.OfType<CheckBox>().ToList().Where(p => p.Name != parent.Name).ToList();

            list.ForEach(p => p.IsChecked = true);
        }

        private void CheckConfigSTARGroupAllPartner_Checked(object sender, RoutedEventArgs e) {
            if (chStarPartnerNKO.IsChecked == false && chStarPartnerRKO.IsChecked == false && chStarPartnerRKB.IsChecked == false
                && chStarPartnerHC.IsChecked == false && chStarPartnerOTHER.IsChecked == false)
                chStarNKO.IsChecked = chStarRKO.IsChecked =
                    chStarRKB.IsChecked = chStarHC.IsChecked = chStarOther.IsChecked = false;

            var parent = sender as CheckBox;
            var list = starGroup.Children.OfType<CheckBox>().ToList().Where(p => p.Name != parent.Name).ToList();

            list.ForEach(p => p.IsChecked = true);
        }

        /// <summary>
        /// Casts each element of a non-generic sequence as it is enumerated. Nothing runs until the
        /// result is iterated, so a bad element throws only when it is reached.
        /// </summary>
        public static IEnumerable<THandledType> AsSafeEnumerable<THandledType>(IEnumerable enumerable) {
            foreach (var item in enumerable) {
                // A wrong element type throws InvalidCastException. A boxed value type must match
                // exactly: a boxed int cast to long throws, and a null element with a value-type
                // THandledType throws NullReferenceException.
                yield return (THandledType)item;
            }
        }
    }
}
