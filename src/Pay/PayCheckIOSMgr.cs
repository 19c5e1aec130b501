/*
 * Keeps an in-memory list of iOS purchase transaction records and mirrors it to a pipe-delimited
 * text file under the local resource path. SetProductIdAndState and DeletePayloadState change the
 * static list and then rewrite the whole file. ReadStateFromFile merges the file's lines back into
 * the list, so it is normally called before the getters are relied on. The getters scan the same
 * shared list, picking entries whose state text is "1" or that match a given transaction id. Every
 * method is static, so one list is shared by all callers.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace Pay
{
    public class PayCheckIOSMgr
    {
        /// <summary>
        /// Holds one line per record in the form state|transactionId|receipt; the file is truncated
        /// and rewritten on each save.
        /// </summary>
        private static string LOCAL_PAYCHECK_PATH = BundleConfig.LOCAL_RESOURCE_PATH + "PayCheckIOS.txt";
	    /// <summary>
	    /// Shared backing list, looked up by transactionId; the add paths in this class add an id
	    /// only when it is not yet present.
	    /// </summary>
	    public static List<PayCheckIOSInfo> _payCheckList = new List<PayCheckIOSInfo>();
        public static List<PayCheckIOSInfo> PayCheckList { get { return _payCheckList; } }
        public static void SetProductIdAndState(String transactonId,int state = -1,string receiptData = "")
        {
            if (!infoContains (transactonId)) {
                PayCheckIOSInfo info = new PayCheckIOSInfo ();
                info.transactionId = transactonId;
                info.transactionReceipt = receiptData;
                info.transactionState = state.ToString ();
                _payCheckList.Add (info);
            } else {
                // A fresh object replaces the matched entry instead of editing it, so all three
                // fields are overwritten, including a receipt reset to "" when none is passed.
                setListNewInfo (new PayCheckIOSInfo () {
                    transactionId = transactonId,
                    transactionReceipt = receiptData,
                    transactionState = state.ToString ()
                });
            }
            writerToFile ();
        }

        /// <summary>
        /// Swaps in the given record at every index whose id matches; an empty list is left
        /// untouched.
        /// </summary>
        private static void setListNewInfo(PayCheckIOSInfo info)
        {
            if (_payCheckList != null && _payCheckList.Count > 0) {
                for(int i = 0;i<_payCheckList.Count;i++)
                {
                    if (_payCheckList [i].transactionId.Equals (info.transactionId)) {
                        _payCheckList [i] = info;
                    }
                }
            }
        }

        /// <summary>
        /// Linear, case-sensitive comparison of ids; an empty list returns false without scanning.
        /// </summary>
        private static bool infoContains(String transactionId)
        {
            if (_payCheckList != null && _payCheckList.Count > 0) {
                for (int i = 0; i < _payCheckList.Count; i++) {
                    if (_payCheckList [i].transactionId.Equals (transactionId)) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// FileMode.Create truncates any existing file, so after a save the file holds the current
        /// list in list order.
        /// </summary>
        private static void writerToFile()
        {
            FileStream fstream = new FileStream(LOCAL_PAYCHECK_PATH, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete);
            StreamWriter bw = new StreamWriter(fstream);
            if (bw != null) {
                for (int i = 0; i < _payCheckList.Count; i++) {
                    // An entry without an id yields an empty line, which ReadStateFromFile later
                    // skips because it does not split into three parts.
                    bw.WriteLine (splProductIdState (_payCheckList [i]));
                }
                bw.Close ();
                bw.Dispose ();
                fstream.Close ();
                fstream.Dispose ();
            }
        }

        /// <summary>
        /// Joins the three fields with '|'. A receipt that itself contains '|' splits into more
        /// than three parts on reload, and that line is then ignored.
        /// </summary>
        private static string splProductIdState(PayCheckIOSInfo info)
        {
            if (!string.IsNullOrEmpty (info.transactionId)) {
                return info.transactionState + "|" + info.transactionId + "|" + info.transactionReceipt;
            }
            return string.Empty;
        }

        /// <summary>
        /// Removes the record for the given id if present; the file is rewritten even when nothing
        /// was removed.
        /// </summary>
        public static void DeletePayloadState(String payload)
        {
            if (infoContains (payload)) {
                delPayCheckInfo (payload);
            }
            writerToFile ();
        }

        private static void delPayCheckInfo(String transactionId)
        {
            if (_payCheckList != null && _payCheckList.Count > 0) {
                for (int i = 0; i < _payCheckList.Count; i++) {
                    if (_payCheckList [i].transactionId.Equals (transactionId)) {
                        _payCheckList.RemoveAt (i);
                    }
                }
            }
        }

        /// <summary>
        /// Loads saved records into the list, creating an empty file on first run so later saves
        /// and reads find it. A line whose id is already in memory replaces that entry, so file
        /// values win over the current in-memory ones.
        /// </summary>
        public static void ReadStateFromFile()
        {
            FileInfo fileInfo = new FileInfo(LOCAL_PAYCHECK_PATH);
            if (!fileInfo.Exists) {
                fileInfo.CreateText ().Dispose ();
            } else {
                StreamReader sr = null;
                if (!File.Exists (LOCAL_PAYCHECK_PATH)) {
                    GameDebug.Log ("-----路径与名称未找到文件则直接返回空 LOCAL_PAYCHECK_PATH----" +LOCAL_PAYCHECK_PATH, "MyDebug=");
                }
                else {
                    sr = File.OpenText(LOCAL_PAYCHECK_PATH);
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Only lines with exactly three fields are used; e.g. "1|abc|r" gives
                        // state "1", id "abc" and receipt "r", while a blank or malformed line is
                        // skipped.
                        string[] infoStrs = line.Split('|');
                        if (infoStrs.Length == 3) {
                            if (!infoContains (infoStrs [1])) {
                                PayCheckIOSInfo info = new PayCheckIOSInfo();
                                info.transactionState = infoStrs [0];
                                info.transactionId = infoStrs [1];
                                info.transactionReceipt = infoStrs [2];
                                _payCheckList.Add (info);
                            } else {
                                setListNewInfo (new PayCheckIOSInfo () {
                                    transactionState = infoStrs [0],
                                    transactionId = infoStrs [1],
                                    transactionReceipt = infoStrs [2]
                                });
                            }
                        }
                    }
                    sr.Close();
                    sr.Dispose();
                }

            }

        }

        /// <summary>
        /// Returns the id of the last entry whose state is "1", because each later match overwrites
        /// the earlier one; returns "" when the list is empty or no entry has that state.
        /// </summary>
        public static string GetTransactoinId()
        {
            string transactionId = string.Empty;
            GameDebug.Log ("===GetPayConsumption _paychecklist count===" + _payCheckList.Count, "MyDebug=");
            if (_payCheckList != null && _payCheckList.Count > 0) {
                for (int i = 0; i < _payCheckList.Count; i++) {
                    GameDebug.Log ("===GetPayConsumption _paychecklist[i]===transactionId=" + _payCheckList [i].transactionId, "MyDebug=");
                    if (_payCheckList [i].transactionState.Equals ("1")) {
                        transactionId = _payCheckList [i].transactionId;
                    }
                }
                return transactionId;
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the same scan as GetTransactoinId but returns the receipt, so both pick the same
        /// entry as long as the list is not changed between the calls.
        /// </summary>
        public static string GetTransactoinRecreipt()
        {
            string transactionRecpipt = string.Empty;
            GameDebug.Log ("===GetPayConsumption _paychecklist count===" + _payCheckList.Count, "MyDebug=");
            if (_payCheckList != null && _payCheckList.Count > 0) {
                for (int i = 0; i < _payCheckList.Count; i++) {
                    GameDebug.Log ("===GetPayConsumption _paychecklist[i]===transactionRecpipt=" + _payCheckList [i].transactionReceipt, "MyDebug=");
                    if (_payCheckList [i].transactionState.Equals ("1")) {
                        transactionRecpipt = _payCheckList [i].transactionReceipt;
                    }
                }
                return transactionRecpipt;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the state text of the first entry with the given id, or "" when there is none; a
        /// record saved with the default state yields "-1".
        /// </summary>
        public static string GetStateByTransactionId(string transactionId)
        {
            if (_payCheckList != null && _payCheckList.Count > 0) {
                for(int i = 0;i<_payCheckList.Count;i++)
                {
                    if (_payCheckList [i].transactionId.Equals (transactionId)) {
                        return _payCheckList [i].transactionState;
                    }
                }
            }

            return string.Empty;
        }
    }
}
