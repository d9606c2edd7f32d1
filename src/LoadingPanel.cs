/*
 * Drives a loading overlay: StartLoadProcess resets a progress bar to 2 px and sets how much it
 * grows per step, then Update widens it every 0.05 real seconds until it reaches 992 px. While the
 * bar runs, Update also replaces the tip every 1.5 seconds and fades the new one in. In
 * LoadingPanel mode the bar's duration follows _uiMsgRce.LoginLoadingTime and the panel can
 * deactivate itself when full; ConnectAgainTips uses a fixed step.
 */
using UnityEngine;

public class LoadingPanel : MonoBehaviour
{
    public enum MyType { LoadingPanel, ConnectAgainTips };                 //连接弹出框类型
    public MyType mType;
    public Transform DownAnchor;
    public Transform RightAnchor;
    public UILabel Tips;         //温馨提示
    public UILabel LoadingType;  //加载提示类型,现在有正在读取数据和正在加载数据
    public UITexture mLoadTexture;
    public UITexture ProcessBar; //加载进度条
    public UITexture mLogo;      //游戏logo
    public bool Hide;          //是否当进度条完成后隐藏Panle

    int mIndex = 1;
    int tipsRandom;
    /// <summary>
    /// Pixels added per 0.05 s step, set by StartLoadProcess.
    /// </summary>
    int AddWidth = 0;
    float mTime = 0.0f;

    /// <summary>
    /// Starts at 1, so the first tip shown is never tip 1, because SetCurShowtips rejects a repeat.
    /// </summary>
    int CurShowtips = 1;

    void Start()
    {
        mLoadTexture.mainTexture = Global.TextAssetToTexture("login/LoginLoading");
        Global.SetLogo(mLogo);
        // Puts the logo's parent 240 units left of the right anchor and 552 above the bottom
        // anchor.
        mLogo.transform.parent.localPosition = new Vector3(RightAnchor.transform.localPosition.x - 240, DownAnchor.transform.localPosition.y + 552, 0);
    }

    float LoadTime = 0;

    bool IsChangeAlphe = false;

    bool StartProcess = false;

    void Update()
    {
        if (IsChangeAlphe)
        {
            // The fade is per frame, not per second, so a tip reaches full alpha after about ten
            // frames.
            Tips.alpha += 0.1f;
            if (Tips.alpha >= 1.0f)
            {
                Tips.alpha = 1.0f;
                IsChangeAlphe = false;
            }
        }

        if (StartProcess)
        {
            // Unscaled time keeps the bar and tip timing in real seconds when the game is
            // slowed, sped up or paused.
            mTime += Time.unscaledDeltaTime;
            if (mTime > 1.5f)
            {
                mTime = 0;
                Tips.alpha = 0;
                UpdateTips();
            }

            LoadTime += Time.unscaledDeltaTime;
            if (LoadTime >= 0.05f)
            {
                LoadTime = 0;
                // A step that would pass 992 is clamped instead, so the bar ends exactly full even
                // when AddWidth does not divide 990.
                if (ProcessBar.width + AddWidth <= 992)
                {
                    ProcessBar.width += AddWidth;
                }
                else
                {
                    ProcessBar.width = 992;
                    // Only LoadingPanel mode with hide requested stops here; otherwise the bar
                    // stays at full width while the tips keep rotating.
                    if (mType == MyType.LoadingPanel && Hide) 
                    {
                        StartProcess = false;
                        gameObject.SetActive(false);
                    }
                }
                
            }

        }

    }

    public UIMsgReceive _uiMsgRce;

    public void StartLoadProcess(int Type = 0, bool hide = false)
    {
        gameObject.SetActive(true);
        Hide = hide;
        switch (mType)
        {
            case MyType.LoadingPanel:
                LoadingType.gameObject.SetActive(true);
                Tips.gameObject.SetActive(true);
                // Type values other than 1 and 2 keep the previous LoadingType text and schedule
                // no stage change.
                switch (Type)
                {
                    case 1:
                        LoadingType.text = "正在读取服务器数据 ...";//玩家第一次连接服务器时提示
                        Invoke("SetTips1", _uiMsgRce.LoginLoadingTime / 2);
                        break;
                    case 2:
                        LoadingType.text = "正在加载系统资源 ...";//玩家进入场景是提示
                        Invoke("SetTips2", _uiMsgRce.LoginLoadingTime / 2);
                        break;
                }

                ProcessBar.width = 2;                                           //重置大小
                // Integer division: with LoginLoadingTime 3 there are 60 steps and 990/60 = 16 px,
                // so the bar reaches 978 after 61 steps and is clamped to 992 on the 62nd, about
                // 3.1 s. LoginLoadingTime must be at least 0.05 so the step count is not zero.
                AddWidth = (992 - ProcessBar.width) / (int)(_uiMsgRce.LoginLoadingTime / 0.05f); //设置加载时每次加的宽度
                StartProcess = true;
                break;
            case MyType.ConnectAgainTips:
                LoadingType.gameObject.SetActive(true);
                // The tip label is hidden, but Update still rotates its text.
                Tips.gameObject.SetActive(false);
                LoadingType.text = "连接已断开,正在重新连接 ...";            //提示玩家
                Tips.text = string.Empty;
                ProcessBar.width = 2;                                         //重置大小
                // At 4 px per step the bar needs 248 steps, about 12.4 s, to fill.
                AddWidth = 4;
                StartProcess = true;
                break;
	      }	
    }
    void SetTips1()
    {
        LoadingType.text = "正在加载系统资源 ...";
    }
    void SetTips2()
    {
        LoadingType.text = "正在加载地图资源 ...";
    }
    public void UpdateTips()
    {
        SetCurShowtips();
		
        switch (CurShowtips)
        {
            case 1:
                Tips.text = "温馨提示：主线任务完成后，做“降妖除魔”，“经验副本”升级最快哟";
                break;
            case 2:
                Tips.text = "温馨提示：需要批量使用物品时，可以将物品拖至右下快捷栏使用";
                break;
            case 3:
                Tips.text = "温馨提示：技能图标可以拖至右下快捷栏，你知道吗？";
                break;
            case 4:
                Tips.text = "温馨提示：按住右下技能圆盘可以上下转动，你知道吗？";
                break;
            case 5:
                Tips.text = "温馨提示：元神装备等级一致才能加成额外属性";
                break;
            case 6:
                Tips.text = "温馨提示：前往“强化圣境”可以获得更多强化石，你知道吗？";
                break;
            case 7:
                Tips.text = "温馨提示：装备破损后可以到商店修理，你知道吗？";
                break;
            case 8:
                Tips.text = "温馨提示：宝宝的自动攻击是可以点击它关闭的喔！";
                break;
            case 9:
                Tips.text = "温馨提示：亲，只有第一次加载地图资源才消耗流量的喔！";
                break;
            case 10:
                Tips.text = "温馨提示：人物和界面的大小可以在设置里调整，你知道吗？";
                break;
            case 11:
                Tips.text = "温馨提示：前往“宝石迷阵”可以获得更多宝石，你知道吗？";
                break;
            case 12:
                Tips.text = "温馨提示：按住大攻击键，向上滑动可锁定人物，向下滑动可锁定怪物";
                break;
            case 13:
                Tips.text = "温馨提示：为保障您流畅的游戏体验，请使用3G/WIFI网络";
                break;
            case 14:
                Tips.text = "游戏默认同屏人数为20人，点击“设置-特效”可以选择同屏显示人数。";
                break;
            case 15:
                Tips.text = "温馨提示：模拟器模式下按F10可以开启或关闭快捷键，WSAD控制移动，0~9施放技能";
                break;
        }
        IsChangeAlphe = true;
    }

    void SetCurShowtips()
    {
        // The integer Random.Range excludes its upper bound, giving 1 to 15 to match the fifteen
        // tips.
        tipsRandom = Random.Range(1, 16);
        if (CurShowtips == tipsRandom)
        {
            // Draws again until the tip differs from the current one, so no tip shows twice in a
            // row.
            SetCurShowtips(); 
        }
        else
        {
            CurShowtips = tipsRandom;
        }
    }
}
