/*
 * Keeps a local record of Google purchase entries so they survive a restart. PayCheckGoogleMgr
 * holds one static list shared by all callers. SetProductIdAndState adds or replaces an entry
 * matched by Payload, and DeletePayloadState removes one; both then rewrite the whole file from
 * the list. ReadStateFromFile merges the file's lines back into the list, so it should run before
 * the list is queried. GetPayConsumption and GetStateByPayLoad only read the list.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace Pay
{
    /// <summary>
    /// One purchase record made of five strings; ProductState holds the state number as text, so a
    /// state of -1 is stored as "-1".
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PayCheckInfo
    {
        public string ProductId { get; set; }        // 购买成功后的产品ID
        public string ProductState { get; set; }    // 产品状态 监控产品是否被消耗掉
        public string PurchaseData { get; set; }     // 支付成功后Google返回的购买产品包信息
        public string Signature { get; set; }        //  支付成功后Google返回的购买产品包签名
        public string Payload { get; set; }         //  购买成功后需要服务端验证的字符串
    }

    public class PayCheckGoogleMgr
    {
        /// <summary>
        /// Public and static, so every caller shares it. Lookups in this class match entries by
        /// Payload using string Equals, which is case-sensitive.
        /// </summary>
        public static List<PayCheckInfo> _payCheckList = new List<PayCheckInfo>(); //`用于唯一确定购买订单

        // 文件目录
        private static string LOCAL_PAYCHECK_PATH = BundleConfig.LOCAL_RESOURCE_PATH + "PayCheck.txt";

        public static List<PayCheckInfo> PayCheckList
        {
            get
            {
                return _payCheckList;
            }
        }
        /// <summary>
        /// 将购买成功的ProductId存放到文本
        /// </summary>
        /// <param name="productId">Product identifier.</param>
        public static void  SetProductIdAndState(string productId,int state =-1,string data ="",string signa ="",string payload="")
        {
            // An unseen payload appends a new entry. A known payload overwrites every entry with
            // that payload in place, keeping its list position. With the defaults, the state is
            // stored as "-1" and the other optional fields as empty strings.
            if (!infoContains(payload))
            {
                PayCheckInfo info = new PayCheckInfo();
                info.ProductId = productId;
                info.Payload = payload;
                info.ProductState = state.ToString();
                info.PurchaseData = data;
                info.Signature = signa;
                _payCheckList.Add(info);
            }
            else
            {
                setListNewInfo(new PayCheckInfo()
                {
                    ProductId = productId,
                    Payload = payload,
                    ProductState = state.ToString(),
                    PurchaseData = data,
                    Signature = signa

                });
            }
            // 每次购买完成后将数据重新写入文本
            writerToFile();
        }
        /// <summary>
        /// Replaces each entry whose Payload equals info.Payload with the whole new record; an
        /// empty list is left unchanged.
        /// </summary>
        private static void setListNewInfo(PayCheckInfo info)
        {
            if (_payCheckList != null && _payCheckList.Count > 0)
            {
                for (int i = 0; i < _payCheckList.Count; i++)
                {
                    if (_payCheckList[i].Payload.Equals(info.Payload))
                    {
                        _payCheckList[i] = info;
                    }
                }
            }
        }

        /// <summary>
        /// Linear scan that returns false both for an empty list and for no match.
        /// </summary>
        private static bool infoContains(string payload)
        {
            if (_payCheckList != null && _payCheckList.Count > 0)
            {
                for (int i = 0; i < _payCheckList.Count; ++i)
                {
                    if (_payCheckList[i].Payload.Equals(payload))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

       /// <summary>
       /// FileMode.Create truncates any existing file, so after a write the file holds only the
       /// current list, one line per entry in list order.
       /// </summary>
       static void writerToFile()
        {
            FileStream fs = new FileStream(LOCAL_PAYCHECK_PATH, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            StreamWriter sw = new StreamWriter(fs);

            if (sw != null)
            {
                for (int i = 0; i < _payCheckList.Count; i++)
                {
                    sw.WriteLine(splProductIdState(_payCheckList[i]));
                }
                sw.Close();
                sw.Dispose();
                fs.Close();
                fs.Dispose();
            }
        }

        /// <summary>
        /// Joins the fields with '|' in the order ProductId, ProductState, PurchaseData, Signature,
        /// Payload, which is the order ReadStateFromFile expects. An entry with an empty Payload
        /// becomes an empty line, and reading later skips that line because it splits into one
        /// part.
        /// </summary>
        private static string splProductIdState(PayCheckInfo info)
        {
            if (!string.IsNullOrEmpty(info.Payload))
            {
                return info.ProductId + "|" + info.ProductState + "|" + info.PurchaseData + "|" + info.Signature + "|" + info.Payload;
            }
            return string.Empty;
        }

        /// <summary>
        ///  删除验证成功的订单
        /// </summary>
        /// <param name="payload"></param>
        public static void DeletePayloadState(string payload)
        {
            // The file is rewritten even when no entry matched, so it is brought back in line with
            // the list either way.
            if (infoContains(payload))
            {
                delPayCheckInfo(payload);
            }
            writerToFile();
        }

        private static void delPayCheckInfo(string payload)
        {
            if (_payCheckList != null && _payCheckList.Count > 0)
            {
                for (int i = 0; i < _payCheckList.Count; i++)
                {
                    if (_payCheckList[i].Payload.Equals(payload))
                    {
                        _payCheckList.RemoveAt(i);
                    }
                }
            }
        }
        /// <summary>
        /// 从文本里面读取订单信息
        /// </summary>
        public static void  ReadStateFromFile()
        {

            // A missing file is created empty and the method returns, leaving the list as it was.
            FileInfo file = new FileInfo(LOCAL_PAYCHECK_PATH);
            if (!file.Exists)
            {
                file.CreateText().Dispose();
                return;
            }


            StreamReader sr = null;
            if (!File.Exists(LOCAL_PAYCHECK_PATH))
            {
                GameDebug.Log("-----路径与名称未找到文件则直接返回空 LOCAL_PAYCHECK_PATH----"+ LOCAL_PAYCHECK_PATH, "MyDebug=");
                return;
            }
            sr = File.OpenText(LOCAL_PAYCHECK_PATH);
            string infoStr = null;
            while ((infoStr = sr.ReadLine()) != null)
            {
                // Only lines that split into exactly five parts are used, so a blank line or one
                // whose fields themselves contain '|' is skipped. Example: "gem1|1|data|sig|p9"
                // gives ProductId gem1, state "1" and Payload p9.
                string[] infos = infoStr.Split('|');
                if (infos.Length == 5)
                {
                    // Lines merge into whatever the list already holds; a payload already present
                    // is overwritten with the file's values rather than added twice.
                    if (!infoContains(infos[4]))
                    {
                        PayCheckInfo info = new PayCheckInfo();
                        info.ProductId = infos[0];
                        info.ProductState = infos[1];
                        info.PurchaseData = infos[2];
                        info.Signature = infos[3];
                        info.Payload = infos[4];
                        _payCheckList.Add(info);
                    }
                    else
                    {
                        setListNewInfo(new PayCheckInfo() { 
                            ProductId=infos[0],
                            ProductState = infos[1],
                            PurchaseData = infos[2],
                            Signature = infos[3],
                            Payload = infos[4]});
                    }

                }
            }
            sr.Close();
            sr.Dispose();
      
        }

        /// <summary>
        /// 获取还没有发货的商品
        /// </summary>
        public static string GetPayConsumption()
        {
            StringBuilder stateStr = new StringBuilder();
            GameDebug.Log("===GetPayConsumption _paychecklist count===" + _payCheckList.Count, "MyDebug=");
            if (_payCheckList != null && _payCheckList.Count > 0)
            {
                for (int i = 0; i < _payCheckList.Count; ++i)
                {
                    GameDebug.Log("===GetPayConsumption _paychecklist[i]===Payload=" + _payCheckList[i].Payload + ",state ="+_payCheckList[i].ProductState+",productId=="+ _payCheckList[i].ProductId,"MyDebug=");
                    // States "1" and "3" both select an entry, and each match appends its
                    // ProductId followed by '|'. Example: entries A with "1", B with "-1" and C
                    // with "3" give "A|C|". An empty list returns an empty string.
                    if (_payCheckList[i].ProductState.Equals("1"))//1为交易成功的状态
                    {
                        stateStr.Append(_payCheckList[i].ProductId+"|");
                    }
                    if (_payCheckList[i].ProductState.Equals("3"))//3为已确认的状态
                    {
                        stateStr.Append(_payCheckList[i].ProductId + "|");
                    }
                }
                return stateStr.ToString();
            }
            return string.Empty;
        }

        public static string GetStateByPayLoad(string payload)
        {
            if (_payCheckList != null && _payCheckList.Count > 0)
            {
                for (int i = 0; i < _payCheckList.Count; ++i)
                {
                    // Returns the state text of the first matching entry, or an empty string when
                    // no entry has this payload.
                    if (_payCheckList[i].Payload.Equals(payload))
                    {
                        return _payCheckList[i].ProductState;
                    }
                }
            }
            return string.Empty;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PayCheckIOSInfo
    {
        public string transactionState { get; set; }
        public string transactionId { get; set; }
        public string transactionReceipt { get; set; }
    }
}
