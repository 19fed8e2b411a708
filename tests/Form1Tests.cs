using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TSCP;
using Xunit;
using static Harness;

/// <summary>
/// TSCP's jobs, driven through Form1's controls on the controller stand-in in stubs/.
/// </summary>
public class Form1Tests : IDisposable
{
    const int WM_WTSSESSION_CHANGE = 0x02B1;
    const int WM_SYSCOMMAND = 0x0112;

    readonly string state = Path.GetTempFileName();
    Form1 form;

    public Form1Tests()
    {
        Environment.SetEnvironmentVariable("ELAN_APCOMMAND_STATE", state);
    }

    public void Dispose()
    {
        if (form != null && !form.IsDisposed)
        {
            Answering(form.Close);
        }
        File.Delete(state);
    }

    /// <summary>Saves level and mode to the controller's ROM, makes them live and starts the form.</summary>
    void Start(int level = 2, int mode = 0, string version = "05 10 02 00")
    {
        File.WriteAllText(state, "level=" + level + "\nmode=" + mode + "\nversion=" + version + "\n");
        // The stand-in's live values outlive a form, as the controller's do.
        Assert.Equal(0, Form1.Elan_SetAlgLevel((ushort)level));
        Assert.Equal(0, mode == 1 ? Form1.EnterHDMIMode(20) : Form1.EnterNormalMode(30));
        form = new Form1();
        form.Show();
    }

    void PanelStopsAnswering()
    {
        File.AppendAllText(state, "answer=0\n");
    }

    T Get<T>(string name) where T : Control
    {
        return (T)form.Controls.Find(name, true)[0];
    }

    TrackBar Bar { get { return Get<TrackBar>("trackBar_Chg"); } }
    CheckBox Box { get { return Get<CheckBox>("checkBox_EDM_ONOFF"); } }
    bool SaveEnabled { get { return Get<Button>("button_Save").Enabled; } }

    void Click(string button)
    {
        Get<Button>(button).PerformClick();
    }

    /// <summary>Hands the window a message, as Windows does.</summary>
    IntPtr Send(int msg, int wParam)
    {
        object[] args = { Message.Create(form.Handle, msg, (IntPtr)wParam, IntPtr.Zero) };
        typeof(Form1).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        return ((Message)args[0]).WParam;
    }

    [Fact]
    public void StartReadsVersionsLevelAndModeFromTheController()
    {
        Start(level: 4, mode: 1, version: "0a 1b 02 00");

        Assert.Equal(TSCP.Properties.Resources.String2 + " : 2.1b", Get<Label>("label_FWVerion").Text);
        Assert.Equal(TSCP.Properties.Resources.String3 + " : a", Get<Label>("label_OptionVer").Text);
        Assert.Equal(4, Bar.Value);
        Assert.True(Box.Checked);
        Assert.False(SaveEnabled);
    }

    [Fact]
    public void ArrowsStepTheLevelByOneAndStopAtOneAndFive()
    {
        Start(level: 2);

        Click("button_Left");
        Assert.Equal(1, Form1.ReadLevelStatus());
        Assert.True(SaveEnabled);
        Click("button_Left");
        Assert.Equal(1, Bar.Value);

        for (int i = 0; i < 5; i++)
        {
            Click("button_Right");
        }
        Assert.Equal(5, Bar.Value);
        Assert.Equal(5, Form1.ReadLevelStatus());
    }

    [Fact]
    public void ATapNearATickSetsItsLevelAndATapBetweenTicksDoesNot()
    {
        Start(level: 2);
        MethodInfo mouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
        int step = (Bar.Width - 20) / 4;

        // Halfway between the ticks of levels 1 and 2, more than 20 pixels from either.
        mouseDown.Invoke(Bar, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 8 + step / 2, 5, 0) });
        Assert.Equal(2, Bar.Value);
        Assert.False(SaveEnabled);

        mouseDown.Invoke(Bar, new object[] { new MouseEventArgs(MouseButtons.Left, 1, Bar.Width - 15, 5, 0) });
        Assert.Equal(5, Bar.Value);
        Assert.Equal(5, Form1.ReadLevelStatus());
        Assert.True(SaveEnabled);
    }

    [Fact]
    public void AMoveOfTheBarItselfReachesTheControllerAndTurnsSaveOn()
    {
        Start(level: 5);

        // A drag or a key moves the bar with no arrow or tap handler behind it.
        Bar.Value = 3;
        Assert.Equal(3, Form1.ReadLevelStatus());
        Assert.True(SaveEnabled);
    }

    [Fact]
    public void ARefusedLevelIsPutBackWithAMessage()
    {
        Start(level: 3);
        PanelStopsAnswering();

        Assert.Equal(new[] { "Change level Fail ! -1" }, Answering(() => Click("button_Right")));
        Assert.Equal(3, Bar.Value);
        Assert.False(SaveEnabled);
    }

    [Fact]
    public void TheCheckBoxSetsTheSpecialModeOnTheController()
    {
        Start(mode: 0);

        Box.Checked = true;
        Assert.Equal(1, Form1.ReadModeStatus());
        Assert.True(SaveEnabled);
        Box.Checked = false;
        Assert.Equal(0, Form1.ReadModeStatus());
        Assert.False(SaveEnabled);
    }

    [Fact]
    public void ARefusedModeIsPutBackWithAMessage()
    {
        Start(mode: 0);
        PanelStopsAnswering();

        Assert.Equal(new[] { "Change Mode Fail! (-1)" }, Answering(() => Box.Checked = true));
        Assert.False(Box.Checked);
    }

    [Fact]
    public void SaveWritesTheLiveValuesToRomAndTurnsItselfOff()
    {
        Start(level: 2, mode: 0);
        Click("button_Right");
        Box.Checked = true;

        Click("button_Save");
        Assert.Equal("level=3\nmode=1\nversion=05 10 02 00\n", File.ReadAllText(state));
        Assert.False(SaveEnabled);
    }

    [Fact]
    public void AFailedSaveSaysSoAndKeepsSaveOn()
    {
        Start(level: 2);
        Click("button_Right");
        PanelStopsAnswering();

        Assert.Equal(new[] { "Setting FAIL !(-1)" }, Answering(() => Click("button_Save")));
        Assert.True(SaveEnabled);
    }

    [Fact]
    public void OkSavesAndCloses()
    {
        Start(level: 2);
        Click("button_Right");

        Click("button_OK");
        Assert.True(form.IsDisposed);
        Assert.StartsWith("level=3\n", File.ReadAllText(state));
        Assert.Equal(3, Form1.ReadLevelStatus());
    }

    [Fact]
    public void CancelUndoesUnsavedChangesOnTheController()
    {
        Start(level: 2, mode: 0);
        Click("button_Right");
        Box.Checked = true;

        Click("button_Cancel");
        Assert.True(form.IsDisposed);
        Assert.Equal(2, Form1.ReadLevelStatus());
        Assert.Equal(0, Form1.ReadModeStatus());
        Assert.StartsWith("level=2\nmode=0\n", File.ReadAllText(state));
    }

    [Fact]
    public void DefaultSetsLevelThreeAndModeOff()
    {
        Start(level: 5, mode: 1);

        Assert.Empty(Answering(() => Click("button_Ini")));
        Assert.Equal(3, Form1.ReadLevelStatus());
        Assert.Equal(0, Form1.ReadModeStatus());
        Assert.True(SaveEnabled);
    }

    [Fact]
    public void ARefusedDefaultSaysSo()
    {
        Start(level: 5, mode: 1);
        PanelStopsAnswering();

        Assert.Contains("Setting is Fail!", Answering(() => Click("button_Ini")));
        Assert.Equal(5, Bar.Value);
        Assert.True(Box.Checked);
    }

    [Fact]
    public void AConsoleReconnectReadsTheSettingsAgain()
    {
        Start(level: 2);

        Form1.Elan_SetAlgLevel(4);
        Send(WM_WTSSESSION_CHANGE, (int)Form1.SessionNotificationMsg.WTS_SESSION_LOCK);
        Assert.Equal(2, Bar.Value);

        Send(WM_WTSSESSION_CHANGE, (int)Form1.SessionNotificationMsg.WTS_CONSOLE_CONNECT);
        Assert.Equal(4, Bar.Value);
        Assert.True(SaveEnabled);
    }

    [Fact]
    public void TheWindowRefusesMoveMaximiseAndRestore()
    {
        Start();
        const int SC_MOVE = 0xF010, SC_MAXIMIZE = 0xF030, SC_RESTORE = 0xF120;

        Assert.Equal(IntPtr.Zero, Send(WM_SYSCOMMAND, SC_MOVE));
        Assert.Equal(IntPtr.Zero, Send(WM_SYSCOMMAND, SC_MAXIMIZE));
        Assert.Equal(IntPtr.Zero, Send(WM_SYSCOMMAND, SC_RESTORE));
    }

    [Theory]
    [InlineData("1280x800", "layout: groupBox1 1024 panel1 80")]
    [InlineData("800x1280", "layout: groupBox1 720 panel1 89")]
    public void EachScreenShapeGetsItsLayout(string screen, string layout)
    {
        Assert.Equal(layout, RunTscp(screen, "level=3\nmode=0\n").Trim());
    }

    [Theory]
    [InlineData("answer=0\n", "TP OFF !\r\nReadLevel  Fail!  (-1)")]
    // A level read fails: firmware 0x2E29 or older says so, a newer one (0x3005) does not.
    [InlineData("level=0\nversion=29 2e 00 00\n", "String4")]
    [InlineData("level=0\nversion=05 30 00 00\n", null)]
    public void AControllerThatCannotBeReadEndsTheProgram(string controller, string message)
    {
        if (message == "String4")
        {
            message = TSCP.Properties.Resources.String4;
        }
        string expected = message == null ? "" : "message: " + message;
        Assert.Equal(expected, RunTscp("1280x800", controller).Trim());
    }
}
