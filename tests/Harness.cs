using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TSCP;
using Xunit;

/// <summary>
/// Answers the programs' message boxes, which are modal, and starts TSCP in a process of its own
/// where a test needs a screen of its own or must see the program end.
/// </summary>
static class Harness
{
    /// <summary>Runs the action, closing each message box it shows; gives their texts.</summary>
    public static List<string> Answering(Action action)
    {
        List<string> messages = new List<string>();
        using (CloseMessageBoxes(messages.Add))
        {
            action();
        }
        return messages;
    }

    static Timer CloseMessageBoxes(Action<string> seen)
    {
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            // Mono's message box is a form of this type, its text in this field.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                seen((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.Close();
            }
        };
        timer.Start();
        return timer;
    }

    /// <summary>
    /// Runs TSCP from its Main in a process of its own, on a new screen of the given size and with
    /// the given controller state file. Gives what that process printed.
    /// </summary>
    public static string RunTscp(string screen, string controllerState)
    {
        string state = Path.GetTempFileName();
        File.WriteAllText(state, controllerState);
        ProcessStartInfo info = new ProcessStartInfo("xvfb-run", "-a -s \"-screen 0 " + screen + "x24\" mono \"" + typeof(Harness).Assembly.Location + "\"");
        info.UseShellExecute = false;
        info.RedirectStandardOutput = true;
        info.EnvironmentVariables["ELAN_APCOMMAND_STATE"] = state;
        using (Process process = Process.Start(info))
        {
            bool ended = process.WaitForExit(60000);
            if (!ended)
            {
                process.Kill();
            }
            File.Delete(state);
            Assert.True(ended, "TSCP did not end");
            return process.StandardOutput.ReadToEnd();
        }
    }

    /// <summary>
    /// The process RunTscp starts: TSCP's Main, with each message box printed and closed, and the
    /// window's layout printed once it shows, before it is closed.
    /// </summary>
    static void Main()
    {
        Timer timer = CloseMessageBoxes(text => Console.WriteLine("message: " + text));
        timer.Tick += delegate
        {
            Form1 form = Application.OpenForms.OfType<Form1>().FirstOrDefault(f => f.Visible);
            if (form != null)
            {
                Console.WriteLine("layout: groupBox1 {0} panel1 {1}", form.Controls.Find("groupBox1", true)[0].Width, form.Controls.Find("panel1", true)[0].Height);
                form.Close();
            }
        };
        typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
    }
}
