/*
 * Drives child UIAnimation components from one clock. After PlayDelayTime, Update adds frame time,
 * clamps it to TotalTime and passes it to each child's OnUpdate. At the end the clock restarts if
 * IsLoop is set and stops otherwise. Each CallbackList entry is sent once by SendMessage when the
 * clock reaches its time. After DelayTime, a PlayMusic component plays ClipPath. Other methods
 * push depth, total time, text, sprites or textures into the children.
 */
using System;
using UnityEngine;

[Serializable]
public class UIAnimationCallback
{
    public GameObject _CallbackTarget;         //目标对象

    public string _CallbackFunction;           //回调方法，void func()

    public float _CallbackTime;                //触发时间

    /// <summary>
    /// Set after the callback fires and never reset in this class, so a looping animation fires
    /// each callback only on its first pass.
    /// </summary>
    public bool _IsCall = false;               //是否执行
};

/// <summary>
/// UI动画控制器
/// </summary>
public class UIAnimationCtrl : ComponentBase
{
    /// <summary>
    /// Id
    /// </summary>
    public int id = 0;
    
    /// <summary>
    /// 深度
    /// </summary>
    public int depth = 0;

    /// <summary> 是否循环 </summary>
    [HideInInspector]
    public bool IsLoop = false;

    /// <summary> 动画总时间/s </summary>
    [SerializeField]
    public float TotalTime;

    /// <summary> 播放的音效资源路径 </summary>
    public string ClipPath = string.Empty;

    /// <summary> 旧总动画帧数 </summary>
    [HideInInspector]
    public int OldTotalFrame;

    /// <summary> 上次动画持续时间/s </summary>
    [HideInInspector]
    public float OldEFrameTime;

    public bool StartPlay;

    [SerializeField]
    public UIAnimationCallback[] CallbackList = null;   //回调列表
	
	public bool NoSetStruct;
	
	public bool NoChangeColor;

    bool _Run = false;                          //是否启动

    float _CurrTime = 0f;                       //当前时间
    
    UIAnimation[] _UIAnimations = null;          //动画集合

    PlayMusic _PlayMusic = null;
    
	public bool PlayLoop = false;
	
	public float DelayTime = 0;

    public float PlayDelayTime = 0;
    // Use this for initialization
    void Start()
    {
        InitUIAnimations();
        SetDepth(depth);
        if (StartPlay)
        {
            Play();
        }
    }

    public void InitUIAnimations()
    {
        _UIAnimations = GetComponentsInChild<UIAnimation>(gameObject);
    }

    /// <summary>
    /// Fills the cache on first use; the children found then stay in use until InitUIAnimations
    /// runs again.
    /// </summary>
    public UIAnimation[] UIAnimations
    {
        get
        {
            if(_UIAnimations == null)
            {
                InitUIAnimations();
            }

            return _UIAnimations;
        }
    }

    /// <summary>
    /// 设置Lable
    /// </summary>
    /// <param name="size">-1 为默认值</param>
    public bool SetLabelContext(string context,Color color, int size = -1, int depth = 0)
    {
        UILabel[] widgets =  GetComponentsInChild<UILabel>(gameObject);

        if (widgets == null || widgets.Length <= 0)
            return false;

        for (int i = 0; i < widgets.Length; ++i)
        {
            widgets[i].text = context;
            widgets[i].depth += depth;
            // White leaves colours unchanged. Any other colour replaces each label's colour but
            // keeps that label's alpha. The depth argument is added to each label's depth, not
            // assigned.
            if (color != Color.white)
            {
                color.a = widgets[i].color.a;
                widgets[i].color = color;
            }
            if (size > 0)
            {
                widgets[i].fontSize = size;
            }
        }
        return true;
    }

    public void SetUISprite(string spriteName)
    {
        UISprite[] widgets = GetComponentsInChild<UISprite>(gameObject);
        if (widgets == null)
            return;
        for (int i = 0; i < widgets.Length; ++i)
        {
            widgets[i].spriteName = spriteName;
        }
    }

    public void SetUITexture(string path)
    {
        UITexture[] widgets = GetComponentsInChild<UITexture>(gameObject);
        if (widgets == null)
            return;
        for (int i = 0; i < widgets.Length; ++i)
        {
            // Reloads only when the texture is missing or its name differs from the path.
            if (widgets[i].mainTexture == null || widgets[i].mainTexture.name != path)
            {
                widgets[i].mainTexture = GameAssetCache.LoadTexture(path);
            }
        }
    }


    // Update is called once per frame
    void Update()
    {

        if (!_Run)
            return;

		//计算当前位置
		_CurrTime += Time.deltaTime;
		if (UIAnimations == null)
        {
			_Run = false;
			return;
		}
		// Clamped so the last update gets exactly TotalTime: with TotalTime 1.0 and a frame ending
		// at 1.03, the children get 1.0.
		if(_CurrTime > TotalTime)
			_CurrTime = TotalTime;

		//更新UIAnimation
		OnUpdate(_CurrTime);
		
		// CallBack runs after this reset, so when looping it sees 0, and a callback timed at
		// TotalTime is not reached on the last frame.
		if(_CurrTime >= TotalTime)
        {
			if(IsLoop)
            {
				_CurrTime = 0;
			}
            else
            {
				_Run = false;
			  
            }
		}
        //回调
        CallBack(_CurrTime);
	}

    //回调
    void CallBack(float time)
    {
        if (CallbackList == null || CallbackList.Length == 0 )
            return;

        UIAnimationCallback callback = null;

        for (int i = 0; i < CallbackList.Length; ++i)
        {
            callback = CallbackList[i];

            if (time >= callback._CallbackTime && callback._IsCall == false )
            {
                callback._CallbackTarget.SendMessage(callback._CallbackFunction, SendMessageOptions.DontRequireReceiver);
                callback._IsCall = true;
            }
        }
    }
	
	public void OnUpdate(float runTime)
    {
		for(int i=0; i<UIAnimations.Length; i++)
        {
			// Copies the controller's flags onto each child before its update, so a change here
			// takes effect on the next frame.
			if(UIAnimations[i].NoSetStruct!=NoSetStruct)
            {
				UIAnimations[i].NoSetStruct = NoSetStruct;
			}
			if(UIAnimations[i].NoChangeColor!=NoChangeColor)
            {
				UIAnimations[i].NoChangeColor=NoChangeColor;
			}
			UIAnimations[i].OnUpdate(runTime);
		}
	}
	
	public void SetTotalTime(float totalTime)
    {
		for(int i=0; i<UIAnimations.Length; i++)
        {
		  UIAnimations[i].SetTotalTime(totalTime);
		}
	}
    public  bool  isPlaying
    {
        get 
        {
            return _Run;
        }
    }

    /// <summary>
	/// 播放
	/// </summary>
	public void Play()
    {
		_CurrTime = 0;
        // The two delays are separate Invoke timers; the clock only advances once DelayPlay sets
        // _Run.
        Invoke("PlayMusic",DelayTime);
        Invoke("DelayPlay", PlayDelayTime);
	}
    void DelayPlay()
    {
        _Run = true;
    }
	public void PlayMusic()
    {
		// An empty path or "-1" means no sound.
		if(string.IsNullOrEmpty(ClipPath)||ClipPath=="-1")
        {
			return;
		}
		if(_PlayMusic == null)
        {
			_PlayMusic = gameObject.GetComponent<PlayMusic>();
		}
		if(_PlayMusic == null)
        {
			_PlayMusic = gameObject.AddComponent<PlayMusic>();
		}
		_PlayMusic.ClipPath = ClipPath;
		_PlayMusic.IsLoop = PlayLoop;
		_PlayMusic.StartPlay = false;
		_PlayMusic.Play();
	}
	
	/// <summary>
	/// 停止
	/// </summary>
	public void Stop() 
    {
		// Cancelling the pending timers keeps a Stop right after Play from starting the clock or
		// the sound later.
		_Run = false;
		_CurrTime = 0;
        CancelInvoke("PlayMusic");
        CancelInvoke("DelayPlay");
        if (_PlayMusic != null)
        {
			_PlayMusic.Stop();
		}
	}

	/// <summary>
	/// 暂停
	/// </summary>
	public void Pause() 
    {
		// Keeps _CurrTime, so PausePlay resumes from the same point. Unlike Stop, it leaves
		// pending timers and the sound running.
		_Run = false; 
	}

    /// <summary>
    /// 继续播放
    /// </summary>
    public void PausePlay()
    {
        _Run = true;
    } 

    public void SetDepth(int depth)
    {
        this.depth = depth;
        if (this.UIAnimations == null)
            return;
        for(int i=0; i<UIAnimations.Length; i++)
        {
            if (UIAnimations[i] == null)
                continue;
            UIAnimations[i].SetDepth(depth);
        }
    }


}
