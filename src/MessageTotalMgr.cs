using System;

/// <summary>
/// Shows a short message to the player in the centre tip box. A message is a row of the text
/// table: its id is the code the game or the server names (negative ids are error codes), its Text
/// the wording with {0}, {1}... for the arguments, and its Color the colour of the tip. The text
/// reaches the screen through Game's DisplayPromptCenterEvt, which UIMainMgr shows in its TipsMgr.
/// </summary>
public class MessageTotalMgr : Singleton<MessageTotalMgr>
{
	/// <summary>
	/// Message codes some screens name instead of the number.
	/// </summary>
	public static class MessageStatus
	{
		/// <summary>The carrier has reached its highest quality.</summary>
		public const int CVUpQuaofMaximumLevel = -127049;
		/// <summary>The carrier base must reach level {0} first.</summary>
		public const int CVUpQuaBuildLimitLevel = -127048;
	}

	/// <summary>
	/// isRawText false: the text of row id, filled with args. isRawText true: args[0] is the text
	/// itself (a server notice, under id 0), filled with the rest of args. A code with no row is
	/// logged and not shown.
	/// </summary>
	public void PushMessage(int id, bool isRawText = false, params object[] args)
	{
		string text = null;
		int color = 0;
		object[] formatArgs = args;
		if (isRawText)
		{
			if (args == null || args.Length == 0 || args[0] == null)
			{
				return;
			}
			text = args[0].ToString();
			formatArgs = new object[args.Length - 1];
			Array.Copy(args, 1, formatArgs, 0, formatArgs.Length);
		}
		else
		{
			ExlRow row = ExlDataMgr.Text == null ? null : ExlDataMgr.Text.GetRowById(id);
			if (row == null)
			{
				GameDebug.LogWarning("MessageTotalMgr: no text for message " + id);
				return;
			}
			text = row.GetRowField(ExlField_Text.mText).ToString();
			object colorCell = row.GetRowField(ExlField_Text.mColor);
			if (ExlField_Text.mColor > 0 && colorCell != null)
			{
				int.TryParse(colorCell.ToString(), out color);
			}
		}

		text = FormatText(text, formatArgs);
		GameDebug.Log(text, "PushMessage " + id + " = ");
		Singleton<Game>.Instance.DisplayPromptCenter(id, text, color);
	}

	/// <summary>
	/// Fills {0}, {1}... with the arguments. A text whose braces do not match the arguments given
	/// is shown as written rather than dropped.
	/// </summary>
	private string FormatText(string text, object[] args)
	{
		if (args == null || args.Length == 0)
		{
			return text;
		}
		try
		{
			return string.Format(text, args);
		}
		catch (FormatException)
		{
			GameDebug.LogWarning("MessageTotalMgr: text does not take these arguments: " + text);
			return text;
		}
	}
}
