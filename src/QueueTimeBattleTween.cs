/*
 * Slides a column of up to six buttons between x = 20 and x = -39 in a staggered sequence and
 * hides a set of queue panels. OpenClose flips flag and arms the sequence. Update then starts one
 * button about every 0.05 seconds through BtnRotation, which sets a TweenPosition to the button's
 * fixed row height and picks the from and to x by flag. With flag 1 the buttons move left to -39
 * and their colliders are enabled. With flag 0 they move back to 20 and the panels are hidden.
 * Start performs one toggle at launch.
 */
using UnityEngine;

//战斗中
public class QueueTimeBattleTween : MonoBehaviour {

	//打开关闭
	public GameObject OpenCloseBtn;
	public GameObject TimeQueueParent;
	//展开按钮面板
	public GameObject[] RadioBtn; 
	public QueuePanelClose[] PanelClose;
	//ui标记
	private QueueTimeBattleUI queueTimeUI;
	public UISprite StateSprZuo;
	public UISprite StateSprYou;
	public GameObject BuildingPanel;
	public GameObject SciencePanel;
	public GameObject QuestsPanel;
	public GameObject MakeShipPanel;
	public GameObject MarchPanel;
	public GameObject ZCYSZYPanel;
	public static QueueTimeBattleTween Instance;
	//区分是建筑 战机 行军
	[HideInInspector]
	public int Tag=0;
	/// <summary>
	/// Update uses this to space button starts. index is the next button to start, and OpenClose
	/// resets it to 0.
	/// </summary>
	private float nextRotationTime = 0.0f;
	private int index =0 ;
	public int flag ; //0 关闭，1打开
	public float DelayRotationTime = 0.2f;
	//转动角度
	private float AixX = 20f;
	/// <summary>
	/// ComAixX and AixX above are the two x positions a button moves between.
	/// </summary>
	private float ComAixX = -39f;
	private bool isRotation = false;
	public float RotationTime = 0.02f;
	/// <summary>
	/// Row positions for button indices 0 to 5. Only y is read, giving y = -35 - 80 × index, so
	/// index 2 sits at -195.
	/// </summary>
	public static Vector3 MarchQueueBtOne = new Vector3(0,-35,0);
	public static Vector3 MarchQueueBtTwo = new Vector3(0,-115,0);
	public static Vector3 MarchQueueBtThree = new Vector3(0,-195,0);
	public static Vector3 MarchQueueBtFour = new Vector3(0,-275,0);
	public static Vector3 MarchQueueBtFive = new Vector3(0,-355,0);
	public static Vector3 MarchQueueBtSix = new Vector3(0,-435,0);

	private void Awake()
	{
		Instance = this;
	}
	// Use this for initialization
	void Start () 
	{
		isRotation = false;
		// A Tag left at 0 becomes 1 at start.
		if(Tag == 0)
			Tag = 1;
		// queueTimeUI stays null when there is no parent or the parent has no QueueTimeBattleUI.
		if (base.gameObject.transform.parent != null) 
				queueTimeUI = base.gameObject.transform.parent.GetComponent<QueueTimeBattleUI> () as QueueTimeBattleUI;
			

		// Colliders start disabled. Only the leftward move in BtnRotation turns them back on.
		for (int i =0 ;i<RadioBtn.Length;i++) 
		{
			RadioBtn[i].GetComponent<BoxCollider>().enabled=false;
		}
		// With flag starting at 0, this first toggle sets it to 1, so the buttons slide to -39
		// once Update runs. The toggle button itself is then hidden.
		OpenClose(OpenCloseBtn);
		OpenCloseBtn.gameObject.SetActive(false);
	}
	// Update is called once per frame
	void Update () 
	{
		if (!isRotation)
			return;
		// An index past the last button means every button has been started. isRotation is not
		// cleared here.
		if (index > RadioBtn.Length - 1) 
		{
			return;
		}
		if (Time.time > nextRotationTime) 
		{
			// Spaces starts about 0.05 seconds apart, so six buttons all begin within roughly a
			// quarter second, each tween lasting DelayRotationTime.
			nextRotationTime = Time.time + 0.05f;
			if (flag == 0) 
			{
				BtnRotation (index, true);
			} 
			else if (flag == 1) 
			{
				BtnRotation (index, false);
			}
			index++;
		}
		
	}
	
	private void BtnRotation(int btnIndex,bool flag)
	{
		if (btnIndex > RadioBtn.Length - 1 )
			return;
		// Begins a TweenPosition on the button. The helpers below set its from and to and restart
		// it from the beginning.
		TweenPosition rotation = TweenPosition.Begin<TweenPosition>(RadioBtn[btnIndex]);
		if (flag)	
		{
			SetCloseRoatPostion(rotation, btnIndex);
			rotation.duration = DelayRotationTime;
			rotation.style = UITweener.Style.Once;
		} 
		else
		{
			SetOpenRoatPostion(rotation, btnIndex);
			rotation.style = UITweener.Style.Once;
			rotation.duration = DelayRotationTime;
			RadioBtn[btnIndex].GetComponent<BoxCollider>().enabled=true;
		}
	}
	
	private void SetCloseRoatPostion(TweenPosition rotation,int btnIndex)
	{
		// Moves button btnIndex rightward from -39 to 20 at its own row height. Indices above 5
		// get no positions.
		switch (btnIndex) 
		{
		case 0:
			rotation.from = new Vector3(ComAixX, MarchQueueBtOne.y, 0);
			rotation.to = new Vector3(AixX, MarchQueueBtOne.y, 0);
			rotation.ResetToBeginning();
			rotation.Play();
			break;
		case 1:
			rotation.from = new Vector3(ComAixX, MarchQueueBtTwo.y, 0);
			rotation.to = new Vector3(AixX, MarchQueueBtTwo.y, 0);
			rotation.ResetToBeginning();
			rotation.Play();
			break;
		case 2:
			rotation.from = new Vector3(ComAixX, MarchQueueBtThree.y, 0);
			rotation.to = new Vector3(AixX, MarchQueueBtThree.y, 0);
			rotation.ResetToBeginning();
			rotation.Play();
			break;
		case 3:
			rotation.from = new Vector3(ComAixX, MarchQueueBtFour.y, 0);
			rotation.to = new Vector3(AixX, MarchQueueBtFour.y, 0);
			rotation.ResetToBeginning();
			rotation.Play();
			break;
		case 4:
			rotation.from = new Vector3(ComAixX, MarchQueueBtFive.y, 0);
			rotation.to = new Vector3(AixX, MarchQueueBtFive.y, 0);
			rotation.ResetToBeginning();
			rotation.Play();
			break;
		case 5:
			rotation.from = new Vector3(ComAixX, MarchQueueBtSix.y, 0);
			rotation.to = new Vector3(AixX, MarchQueueBtSix.y, 0);
			rotation.ResetToBeginning();
			rotation.Play();
			break;
		}

	}
	
	private void SetOpenRoatPostion(TweenPosition rotation,int btnIndex)
	{
		Vector3 localTags = rotation.gameObject.transform.localPosition;
		// A button already left of -10 gets from and to equal to its current position and is not
		// restarted, so it stays where it is.
		if (localTags.x < -10) 
		{
			rotation.from = new Vector3(rotation.gameObject.transform.localPosition.x , rotation.gameObject.transform.localPosition.y, 0);
			rotation.to = new Vector3(rotation.gameObject.transform.localPosition.x , rotation.gameObject.transform.localPosition.y, 0);
		}
		else
		{
		switch (btnIndex) 
		{
		case 0:
			rotation.from = new Vector3(AixX, MarchQueueBtOne.y, 0);
			rotation.to = new Vector3(ComAixX, MarchQueueBtOne.y, 0);
			rotation.ResetToBeginning();
			rotation.Play();
			break;
		case 1:
			rotation.from = new Vector3(AixX, MarchQueueBtTwo.y, 0);
			rotation.to = new Vector3(ComAixX,MarchQueueBtTwo.y, 0);
			rotation.ResetToBeginning();
			rotation.Play();
			break;
		case 2:
			rotation.from = new Vector3(AixX, MarchQueueBtThree.y, 0);
			rotation.to = new Vector3(ComAixX,MarchQueueBtThree.y, 0);
			rotation.ResetToBeginning();
			rotation.Play();
			break;
		case 3:
			rotation.from = new Vector3(AixX, MarchQueueBtFour.y, 0);
			rotation.to = new Vector3(ComAixX, MarchQueueBtFour.y, 0);
			rotation.ResetToBeginning();
			rotation.Play();
			break;
		case 4:
			rotation.from = new Vector3(AixX, MarchQueueBtFive.y, 0);
			rotation.to = new Vector3(ComAixX, MarchQueueBtFive.y, 0);
			rotation.ResetToBeginning();
			rotation.Play();
			break;
		case 5:
			rotation.from = new Vector3(AixX, MarchQueueBtSix.y, 0);
			rotation.to = new Vector3(ComAixX, MarchQueueBtSix.y, 0);
			rotation.ResetToBeginning();
			rotation.Play();
			break;
			}
		}
	}
	
	//打开
	private void OpenClose(GameObject btn)
	{ 
        // While a Worldteleport instance exists, a press only destroys it and returns, leaving
        // flag and the panels unchanged.
        if ((Worldteleport.Instance != null))
        {
            Destroy(Worldteleport.Instance.gameObject);
            return;
        }
		// Any panels QueueTimeUI has open are closed before either direction runs.
		if (QueueTimeUI.Instance != null) 
		{
			QueueTimeUI.Instance.AllClose();
		}
		// Setting index to 0 and isRotation to true restarts the staggered sequence from the first
		// button in the new direction.
		if(flag == 0)
		{
            StateSprZuo.gameObject.SetActive(false);
            StateSprYou.gameObject.SetActive(true);
			index = 0;
			isRotation = true;
			flag = 1 ;
		}
		else if(flag == 1)
		{
            // Switching flag back to 0 also hides each of the six panels that is active.
            StateSprZuo.gameObject.SetActive(true);
            StateSprYou.gameObject.SetActive(false);
			index = 0;
			isRotation = true;
			flag = 0 ;
			//【panel6】
			if(BuildingPanel.gameObject.activeSelf)
			{
				BuildingPanel.gameObject.SetActive(false);
			}
			//【panel7】
			if(SciencePanel.gameObject.activeSelf)
			{
				SciencePanel.gameObject.SetActive(false);
			}
			//【panel8】
			if(QuestsPanel.gameObject.activeSelf)
			{
				QuestsPanel.gameObject.SetActive(false);
			}
			//【panel9】
			if(MakeShipPanel.gameObject.activeSelf)
			{
				MakeShipPanel.gameObject.SetActive(false);
			}
			//【panel10】
			if(MarchPanel.gameObject.activeSelf)
			{
				MarchPanel.gameObject.SetActive(false);
			}
            if (ZCYSZYPanel.gameObject.activeSelf)
            {
                ZCYSZYPanel.gameObject.SetActive(false);
            }
			//还原零时状态
			if(Game.DockMgr.WarShipFormation.Count == 0)
				return ;
			// Reached only when Game.DockMgr.WarShipFormation is non-empty. Clears the six click
			// flags on QueueTimeBattleUI when it exists.
			if(QueueTimeBattleUI.Instance!=null)
			{
				QueueTimeBattleUI.Instance.isClick1 = false;
				QueueTimeBattleUI.Instance.isClick2 = false;
				QueueTimeBattleUI.Instance.isClick3 = false;
				QueueTimeBattleUI.Instance.isClick4 = false;
				QueueTimeBattleUI.Instance.isClick5 = false;
				QueueTimeBattleUI.Instance.isClick6 = false;
			}
				
		}
	}
}
