// The start: does Unity's part and no more. Builds the panel as its scene would hold it, starts a load,
// plays frames and prints what the panel shows.
// Arguments: LoadingPanel|ConnectAgainTips TYPE HIDE LOGIN_LOADING_TIME SECONDS
using System;
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// Seconds per played frame: twenty frames make a second, so Main's every-tenth-frame line
    /// comes each half second.
    /// </summary>
    public const float FrameTime = 0.05f;

    /// <summary>
    /// Gives each field the panel reads its own GameObject, with the down anchor 360 below and the
    /// right anchor 640 right of the origin; nothing is played here, so the panel's Start has not
    /// yet run.
    /// </summary>
    public static LoadingPanel Build(LoadingPanel.MyType type, float loginLoadingTime)
    {
        LoadingPanel panel = new GameObject().AddComponent<LoadingPanel>();
        panel.mType = type;
        panel.Tips = new GameObject().AddComponent<UILabel>();
        panel.LoadingType = new GameObject().AddComponent<UILabel>();
        panel.mLoadTexture = new GameObject().AddComponent<UITexture>();
        panel.ProcessBar = new GameObject().AddComponent<UITexture>();
        panel.mLogo = new GameObject().AddComponent<UITexture>();
        // The logo gets a parent because Main and the tests read its place from
        // transform.parent.localPosition, which would otherwise be null.
        panel.mLogo.transform.parent = new GameObject().transform;
        panel.DownAnchor = new GameObject().transform;
        panel.DownAnchor.localPosition = new Vector3(0, -360, 0);
        panel.RightAnchor = new GameObject().transform;
        panel.RightAnchor.localPosition = new Vector3(640, 0, 0);
        panel._uiMsgRce = new GameObject().AddComponent<UIMsgReceive>();
        panel._uiMsgRce.LoginLoadingTime = loginLoadingTime;
        return panel;
    }

    public static void Main(string[] args)
    {
        // Arguments in order: panel type name, load number, hide flag, login loading time, seconds
        // to play; a missing or malformed one throws.
        LoadingPanel panel = Build(Enum.Parse<LoadingPanel.MyType>(args[0]), float.Parse(args[3]));
        panel.StartLoadProcess(int.Parse(args[1]), bool.Parse(args[2]));
        // Seconds become frames by rounding, so 2.5 plays 50 frames and 0.02 plays none.
        int frames = (int)Math.Round(float.Parse(args[4]) / FrameTime);
        for (int frame = 1; frame <= frames; frame++)
        {
            Player.Frame(panel, FrameTime);
            // Frame 1 is the one on which Start runs while the panel is active, so the art sizes
            // and logo place are printed just then.
            if (frame == 1)
            {
                Vector3 logoAt = panel.mLogo.transform.parent.localPosition;
                Console.WriteLine($"background {Size(panel.mLoadTexture)}, logo {Size(panel.mLogo)} at ({logoAt.x}, {logoAt.y})");
            }
            // Every tenth frame prints a line stamped frame times 0.05, so frame 20 reads 1.0s.
            if (frame % 10 == 0)
            {
                // A hidden tip label prints as a dash instead of its leftover text.
                string tip = panel.Tips.gameObject.activeSelf ? $"{panel.Tips.text} (alpha {panel.Tips.alpha:0.0})" : "-";
                Console.WriteLine($"{frame * FrameTime:0.0}s active={panel.gameObject.activeSelf} bar={panel.ProcessBar.width} status={panel.LoadingType.text} tip={tip}");
            }
        }
    }

    static string Size(UITexture texture)
    {
        return $"{texture.mainTexture.width}x{texture.mainTexture.height}";
    }
}
