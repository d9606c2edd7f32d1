/*
 * Builds panels with Scene.Build and plays them through Player.Frame at 0.05 s a frame, checking
 * art and logo placement, the status switch at halfway, the bar filling from 2 to 992, tip
 * rotation and fading, and hiding when asked.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// One class, since Time is static: its tests run one at a time.
public class LoadingPanelTests
{
    static void Play(LoadingPanel panel, int frames)
    {
        for (int frame = 0; frame < frames; frame++)
        {
            Player.Frame(panel, Scene.FrameTime);
        }
    }

    [Fact]
    public void StartShowsTheArtAndPlacesTheLogoByTheAnchors()
    {
        LoadingPanel panel = Scene.Build(LoadingPanel.MyType.LoadingPanel, 4);
        Play(panel, 1);
        Assert.Equal((1280, 720), (panel.mLoadTexture.mainTexture.width, panel.mLoadTexture.mainTexture.height));
        Assert.Equal((480, 240), (panel.mLogo.mainTexture.width, panel.mLogo.mainTexture.height));
        Vector3 logoAt = panel.mLogo.transform.parent.localPosition;
        // Expected place is the right anchor's 640 less 240 and the down anchor's -360 plus 552,
        // that is (400, 192).
        Assert.Equal((640f - 240, -360f + 552), (logoAt.x, logoAt.y));
    }

    [Theory]
    [InlineData(1, "正在读取服务器数据 ...", "正在加载系统资源 ...")]
    [InlineData(2, "正在加载系统资源 ...", "正在加载地图资源 ...")]
    public void LoadMovesItsStatusOnHalfwayAndFillsTheBar(int type, string first, string second)
    {
        LoadingPanel panel = Scene.Build(LoadingPanel.MyType.LoadingPanel, 4);
        panel.StartLoadProcess(type);
        Assert.Equal(2, panel.ProcessBar.width);
        Assert.True(panel.Tips.gameObject.activeSelf);
        Play(panel, 1);
        // Integer arithmetic makes this 2 + 12 = 14 after one frame; 990 is the span from 2 to 992
        // and 80 is the frame count of the 4-second load.
        Assert.Equal(2 + 990 / 80, panel.ProcessBar.width);
        // With timeScale 0 the behaviour's clock does not advance, so no Invoke falls due; it is
        // set back to 1 because Time is static and shared.
        Time.timeScale = 0;
        Play(panel, 1);
        Time.timeScale = 1;
        // After 40 frames, one of them paused, the first status still shows; two frames later it
        // has passed the 2-second halfway mark.
        Play(panel, 38);
        Assert.Equal(first, panel.LoadingType.text);
        Play(panel, 2);
        Assert.Equal(second, panel.LoadingType.text);
        Play(panel, 50);
        Assert.Equal(992, panel.ProcessBar.width);
        Assert.NotEqual(string.Empty, panel.Tips.text);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void FullLoadHidesThePanelOnlyWhenAskedTo(bool hide)
    {
        LoadingPanel panel = Scene.Build(LoadingPanel.MyType.LoadingPanel, 2);
        panel.StartLoadProcess(2, hide);
        // A 2-second load is 40 frames, so at frame 41 the panel is still up and at frame 42 the
        // bar is full.
        Play(panel, 41);
        Assert.True(panel.gameObject.activeSelf);
        Play(panel, 1);
        Assert.Equal(992, panel.ProcessBar.width);
        Assert.Equal(!hide, panel.gameObject.activeSelf);
        string tip = panel.Tips.text;
        // A hidden panel no longer gets Update calls, so its tip stays put; a shown one changes
        // tip within these 2 seconds.
        Play(panel, 40);
        Assert.Equal(hide, tip == panel.Tips.text);
    }

    [Fact]
    public void TipsChangeEveryOneAndAHalfSecondsAndFadeIn()
    {
        LoadingPanel panel = Scene.Build(LoadingPanel.MyType.LoadingPanel, 4);
        panel.StartLoadProcess(1);
        Play(panel, 30);
        Assert.Equal(string.Empty, panel.Tips.text);
        Play(panel, 1);
        Assert.NotEqual(string.Empty, panel.Tips.text);
        Assert.Equal(0f, panel.Tips.alpha);
        // Alpha rises 0.1 a frame, so it is 0.9 nine frames after appearing, compared to three
        // decimal places.
        Play(panel, 9);
        Assert.Equal(0.9f, panel.Tips.alpha, 3);
        Play(panel, 1);
        Assert.Equal(1f, panel.Tips.alpha);

        var seen = new HashSet<string>();
        // Each change must differ from the tip before it, and 300 changes must show exactly 15
        // distinct tips.
        for (int change = 0; change < 300; change++)
        {
            string before = panel.Tips.text;
            Play(panel, 31);
            Assert.NotEqual(before, panel.Tips.text);
            seen.Add(panel.Tips.text);
        }
        Assert.Equal(15, seen.Count);
    }

    [Fact]
    public void ReconnectingHidesTheTipsAndFillsTheBarWithoutHiding()
    {
        // Reconnecting shows its status at once and hides the tips, and even with hide set the
        // panel stays active once the bar is full.
        LoadingPanel panel = Scene.Build(LoadingPanel.MyType.ConnectAgainTips, 4);
        panel.StartLoadProcess(0, true);
        Assert.Equal("连接已断开,正在重新连接 ...", panel.LoadingType.text);
        Assert.False(panel.Tips.gameObject.activeSelf);
        Assert.Equal(string.Empty, panel.Tips.text);
        Play(panel, 1);
        Assert.Equal(6, panel.ProcessBar.width);
        Play(panel, 300);
        Assert.Equal(992, panel.ProcessBar.width);
        Assert.True(panel.gameObject.activeSelf);
        Assert.False(panel.Tips.gameObject.activeSelf);
    }
}
