/*
 * Holds one value, the login loading time, which Scene.Build copies in.
 */
using UnityEngine;

public class UIMsgReceive : MonoBehaviour
{
    public float LoginLoadingTime;  //登录加载时间(秒),在场景中设置
}
