/*
 * Redeems a typed exchange code. Input is stripped of newlines, pipes and spaces and held to 3 to
 * 20 characters, and the button stays disabled until enough is typed. Submitting sends the code,
 * shows a loading spinner for up to 20 seconds and locks the button for 5 seconds. A success event
 * from Game closes the spinner and the window and shows any rewards.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using net_pb;

public class ExchangeCodeUI : ComponentBase
{
	public UIInput InputUserName;
	public UILabel ClueOnLab;
	public GameObject StrongholdUI;
	public UILabel ChangeNameInputLabel;
	public UIButton BtnAll;
	public UILabel ChangeBtnLabel;
	public GameObject CanUseFlagSpr;

	private static readonly int MinInputNum = 3;
	private static readonly int MaxInputNum = 20;
	private static readonly string CodeRuld = "^[A-Za-z0-9]+$";

	/// <summary>
	/// False during the cooldown after a submit; Update counts delayTime down and re-enables the
	/// button at zero.
	/// </summary>
	private bool canClickBtn = true;
	private float delayTime = 5f;

	private string text = string.Empty;

	void Awake()
	{
		if (ChangeNameInputLabel != null)
		{
			ChangeNameInputLabel.text = ExlDataMgr.GetText(2000137);
		}
		BtnAll.isEnabled = false;
		// A grey label (142/255) marks the disabled button; white marks it enabled.
		ChangeBtnLabel.color = new Color(142f / 255f, 142f / 255f, 142f / 255f);
		canClickBtn = true;

	}

	void OnEnable()
	{
		ResetInput();
		Singleton<Game>.Instance.UseExchangeEvent += ExchangeSuccess;
	}
	
	void OnDisable()
	{
		Singleton<Game>.Instance.UseExchangeEvent -= ExchangeSuccess;
	}
	
	private void ResetInput()
	{
		if (InputUserName.value != string.Empty)
		{
			InputUserName.value = string.Empty;
		}
	}

	void Update()
	{
		if (!canClickBtn)
		{
			delayTime -= RealTime.deltaTime;
			if (delayTime <= 0)
			{
				canClickBtn = true;
				BtnAll.isEnabled = true;
				ChangeBtnLabel.color = Color.white;
			}
		}
	}

    /// <summary>
    /// Length is read from the raw value before stripping, so removed characters still count. Over
    /// 20, the field reverts to the last accepted text. The counter shows 20 minus length, floored
    /// at 0; for example, 8 characters leave 12.
    /// </summary>
    public void InputChangeUpdate()
    {       
        string str = InputUserName.value;
        str = str.Replace("\n", string.Empty);
        str = str.Replace("|", string.Empty);
        str = str.Replace(" ", string.Empty);

        float Length = InputUserName.value.Length;
        if (Length <= MaxInputNum)
        {           
            text = str;
            InputUserName.value = text;
        }
        else
        {
            InputUserName.value = text;
        }
        
        if (Length < MinInputNum)
        {
            BtnAll.isEnabled = false;
            ChangeBtnLabel.color = new Color(142f / 255f, 142f / 255f, 142f / 255f);
            CanUseFlagSpr.SetActive(false);
            ClueOnLab.text = ExlDataMgr.GetText(2000138);
        }
        else
        {
            int num = MaxInputNum - (int)Length;
            if (num < 0)
            {
                num = 0;
            }
            BtnAll.isEnabled = true;
            ChangeBtnLabel.color = Color.white;
            CanUseFlagSpr.SetActive(true);

            ClueOnLab.text = String.Format(ExlDataMgr.GetText(1127), num);
        }
    }
	private void ExchangeSuccess(List<PBReward> rewardList)
	{
		LittleLoading.Close();
		WorldUIMain.Instance.CloseWindowsBase();
		if (rewardList != null)
		{
			Singleton<GetResAndGoosMgr>.Instance.ItemUpDate(rewardList); 
		}
    }
	/// <summary>
	/// Submits only with at least 3 characters; delayTime is reset to 5 on each submit.
	/// </summary>
	private void ClickExchangeName()
	{
        if (InputUserName.value != null && InputUserName.value.Length >= MinInputNum)
        {
            LittleLoading.Open(20f);
            GameSendMsg.C2S_USE_SERIAL(InputUserName.value, 1);

            canClickBtn = false;
            delayTime = 5f;

            BtnAll.isEnabled = false;
            ChangeBtnLabel.color = new Color(142f / 255f, 142f / 255f, 142f / 255f);
        }
	}

	/// <summary>
	/// True only for a non-empty string of ASCII letters and digits.
	/// </summary>
	private  bool CheckStringFormat()
	{
		Regex regex = new Regex(CodeRuld);
		bool isValidName = false;
		isValidName = regex.IsMatch(InputUserName.value);
		return isValidName;
	}

	public void ClickCloseBtn()
	{       
		WorldUIMain.Instance.CloseWindowsBase();
	}
}
