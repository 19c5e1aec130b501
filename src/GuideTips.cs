using UnityEngine;

/// <summary>
/// The guide's text box (Prefabs/FreshmanGuide/GuideTips): a picture of the speaker, a title and
/// the step's text, shown at a height of the screen while the player does what it says.
/// </summary>
public class GuideTips : MonoBehaviour
{
	public static GuideTips Instance;

	public UITexture BodyTexture;
	public UILabel TitleLabel;
	public UILabel TextLabel;

	/// <summary>
	/// Set by InitGuideTips: a click on the box closes it.
	/// </summary>
	private bool _CloseOnClick;

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	/// <summary>
	/// Shows the box at position, raised to the height y.
	/// </summary>
	public static void OpenGuideTips(Vector3 position, float y)
	{
		if (Instance == null)
		{
			GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.GuideTipsPath, false, true, true) as GameObject;
			if (prefab == null || WorldUIMain.Instance == null)
			{
				return;
			}
			GameObject go = NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, prefab);
			if (go.GetComponent<GuideTips>() == null)
			{
				go.AddComponent<GuideTips>();
			}
		}
		Instance.transform.localPosition = new Vector3(position.x, position.y + y, position.z);
		Instance.gameObject.SetActive(true);
	}

	public static void CloseGuideTips()
	{
		if (Instance != null && Instance.gameObject.activeSelf)
		{
			Instance.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// bodyRes is the speaker's picture and title a text key, as the GuideDetail row holds them.
	/// </summary>
	public void InitGuideTips(string bodyRes, string title, string text, bool closeOnClick)
	{
		if (BodyTexture != null && !string.IsNullOrEmpty(bodyRes) && bodyRes != "0")
		{
			BodyTexture.mainTexture = GameAssetCache.LoadTexture(bodyRes);
		}
		if (TitleLabel != null)
		{
			TitleLabel.text = ExlDataMgr.GetTranslation(title);
		}
		if (TextLabel != null)
		{
			TextLabel.text = text;
		}
		_CloseOnClick = closeOnClick;
	}

	void OnClick()
	{
		if (_CloseOnClick)
		{
			CloseGuideTips();
		}
	}
}
