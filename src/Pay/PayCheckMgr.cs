/*
 * Keeps purchase check records in one static list shared by every caller and mirrors that list to
 * a text file, one record per line as id|state|data|signature|payload. Constructing the manager
 * loads the file into the list. SetProductIdAndState and DeleteProductIdState change the list and
 * then rewrite the whole file. Records are keyed by product id, so a second record for the same id
 * replaces the first. GetPayConsumption and GetStateByProductId only read the list.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

namespace Pay
{
	//--when somée test without  purchase finish,the local do not had the payment info record,and then make purchase again,
	//read local  payCheck info,filter others,filter the same id payment,
	public class PayCheckMgr
	{
		public static List<PayCheckInfo> _payCheckList = new List<PayCheckInfo>();
		static string LOCAL_PAYCHECK_PATH = BundleConfig.LOCAL_RESOURCE_PATH + "PayCheck.txt";

		public static List<PayCheckInfo>  PayCheckList{get{ return _payCheckList;}}

		public PayCheckMgr()
		{
			readStateFromFile();
		}

		/// <summary>
		/// Adds a new record or replaces the one with this id, then persists the list. The state is
		/// stored as its decimal text, so the default -1 is kept as "-1".
		/// </summary>
		public static void SetProductIdAndState(string productId ,int state = -1 ,string data ="",string signa = "",string payload = "")
		{
			if (!infoContains(productId))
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
			writerToFile();
		}

		/// <summary>
		/// Replaces every entry whose id matches, not only the first.
		/// </summary>
		static void setListNewInfo(PayCheckInfo info)
		{
			if(_payCheckList!=null&&_payCheckList.Count>0)
			{
				for (int i = 0; i < _payCheckList.Count; i++) 
				{
					if(_payCheckList[i].ProductId.Equals(info.ProductId)) //set the same device payload,cross should use the certain productid
					{
						_payCheckList[i] = info;
					}
				}
			}
		}

		static bool infoContains(string productId)
		{
			if(_payCheckList!=null&&_payCheckList.Count>0)
			{
				for ( int i= 0;i<_payCheckList.Count;i++)
				{
					if(_payCheckList[i].ProductId.Equals(productId))
					{
						return true;
					}
				}
			}
			return false;
		}
			
		static  void writerToFile()
		{
			//在任何情况下，均可读取文件的全部内容，但只有在FileAccess.ReadWrite 或 FileAccess.Write 条件下才可写入或更新流。
			FileStream fileStream = new FileStream (LOCAL_PAYCHECK_PATH, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete);

			// The stream was opened with FileMode.Create, which truncates any existing file, so
			// after each write the file holds exactly the current list in list order.
			StreamWriter sw =new StreamWriter(fileStream);
			if(sw!=null)
			{
				for(int i =0;i<_payCheckList.Count;i++)
				{
					sw.WriteLine(splProductIdState(_payCheckList[i]));
				}
				sw.Close();
				sw.Dispose();
				fileStream.Close();
				fileStream.Dispose();
			}
		}
			
		static string splProductIdState(PayCheckInfo info)
		{
			if( !string.IsNullOrEmpty(info.ProductId))
			{
				// Example: id p1, state 1, data d, signature s and payload x give "p1|1|d|s|x". A
				// field containing '|' splits into more than five parts when read back, and the
				// reader skips such a line.
				return info.ProductId+"|"+info.ProductState+"|"+info.PurchaseData+"|"+info.Signature +"|"+info.Payload ;

			}
			// A record without an id becomes a blank line, and the reader skips it because it
			// splits into a single part.
			return string.Empty;
		}

		public static void DeleteProductIdState(string productId)
		{
			if(infoContains(productId))
			{
				delPayCheckInfo(productId);
			}
			// The file is rewritten even when the id was not in the list.
			writerToFile();
		}

		static void delPayCheckInfo(string productId)
		{
			if(_payCheckList!=null&&_payCheckList.Count>0)
			{
				for ( int i= 0;i<_payCheckList.Count;i++)
				{
					if(_payCheckList[i].ProductId.Equals(productId))
					{
						_payCheckList.RemoveAt(i);
					}
				}
			}
		}


		static void readStateFromFile()
		{
			FileInfo fileInfo = new FileInfo(LOCAL_PAYCHECK_PATH);
			// A missing file is created empty and nothing is loaded.
			if(!fileInfo.Exists)
			{
				fileInfo.CreateText().Dispose();
				return;
			}
			StreamReader sr = null;
			if(!File.Exists(LOCAL_PAYCHECK_PATH))
			{
				GameDebug.Log("-----路径与名称未找到文件则直接返回空 LOCAL_PAYCHECK_PATH----"+LOCAL_PAYCHECK_PATH, "MyDebug=");
				return ;
			}	
			sr = File.OpenText(LOCAL_PAYCHECK_PATH);

			string stateValue ;
			while ((stateValue = sr.ReadLine()) != null)
			{
				string[] productAndState = stateValue.Split('|');
				// Lines that do not split into exactly five parts are ignored. A later line with
				// an id that is already loaded overwrites the earlier record.
				if(productAndState.Length == 5)
				{
					if(! infoContains(productAndState[0]))
					{
						PayCheckInfo info = new PayCheckInfo();
						info.ProductId = productAndState[0];
						info.ProductState = productAndState[1];
						info.PurchaseData = productAndState[2];
						info.Signature = productAndState[3];
						info.Payload = productAndState[4];
						_payCheckList.Add(info);
					}
					else
					{
						setListNewInfo(new PayCheckInfo()
						{
							ProductId = productAndState[0],
							ProductState = productAndState[1],
							PurchaseData = productAndState[2],
							Signature = productAndState[3],
							Payload = productAndState[4]
						});
					}
				}
			}
			sr.Close();
			sr.Dispose();
		}

		public static string GetPayConsumption()
		{
			StringBuilder str = new StringBuilder();
			GameDebug.Log("==="+"GetPayConsumption _paychecklist count==="+_payCheckList.Count, "MyDebug=");
			if(_payCheckList != null &&_payCheckList.Count >0)
			{
				for( int i = 0 ;i < _payCheckList.Count; i++)
				{
					GameDebug.Log("==="+"GetPayConsumption _paychecklist[i]==="+_payCheckList[i].ProductId +",,,.state =" + _payCheckList[i].ProductState, "MyDebug=");
					// Only states "1" and "3" are collected, each id followed by '|': records a/1,
					// b/2 and c/3 give "a|c|". An empty list gives an empty string.
					if(_payCheckList[i].ProductState.Equals("1") ||_payCheckList[i].ProductState.Equals("3"))
					{
						str.Append(_payCheckList[i].ProductId + "|");
					}
				}
				return str.ToString();
			}
			return string.Empty;
		}

		public static string GetStateByProductId(string productId)
		{
			if(_payCheckList!=null&&_payCheckList.Count>0)
			{
				for ( int i= 0;i<_payCheckList.Count;i++)
				{
					PayCheckInfo _infos = _payCheckList[i] ;
					if(_infos.ProductId.Equals(productId))
					{
						return _payCheckList[i].ProductState;
					}
				}
			}
			// An unknown id gives an empty string, which is distinct from a stored state such as
			// "-1".
			return string.Empty;
		}
	}
}
