/*
 * Shows a maximized, always-on-top settings window that uses a native command library to read a
 * device's firmware version, algorithm level (1 to 5) and mode (0 or 1), change them live, and
 * write them to the device's ROM on Save. Each level or mode change the user makes is sent to the
 * device at once and recorded in the giCur fields. The giSave fields hold the last saved values,
 * and the Save button is enabled only while the two pairs differ. Closing the window sends the
 * saved values back for anything left unsaved, so Cancel undoes live changes. The layout comes
 * from the primary screen size and DPI, is chosen by orientation and is redone on paint when the
 * screen size changes.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TSCP
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Used twice: the constructor removes this command from the window menu, and WndProc
        /// clears it if it still arrives.
        /// </summary>
        private const uint SC_MOVE = 0xF010;
        private const uint MF_BYCOMMAND = 0x00000000;
        /// <summary>
        /// The DPI at which GetSizeRatio's scale factor is exactly 1.
        /// </summary>
        private const float baseDpi = 96;

        /// <summary>
        /// The set, enter and save calls are treated by their callers as succeeding on 0 and
        /// failing on any other value. The two read calls return the level or mode itself, and
        /// out-of-range or negative results count as failure.
        /// </summary>
        [DllImport("Elan_ApCommand.dll")]
        public static extern int GetDllVersion();
        [DllImport("Elan_ApCommand.dll")]
        public static extern int EnterHDMIMode(ushort PH1);
        [DllImport("Elan_ApCommand.dll")]
        public static extern int EnterNormalMode(ushort PH1);
        [DllImport("Elan_ApCommand.dll")]
        public static extern int Elan_SetAlgLevel(ushort Value);
        [DllImport("Elan_ApCommand.dll")]
        public static extern int ReadLevelStatus();
        [DllImport("Elan_ApCommand.dll")]
        public static extern int ReadModeStatus();
        [DllImport("Elan_ApCommand.dll")]
        public static extern int Elan_Save_Pa_CFGToRom();
        [DllImport("Elan_ApCommand.dll")]
        public static extern int Elan_Get_FWCurVersion(byte[] version);
        /// <summary>
        /// A bRevert of 0 returns the window's existing menu handle, which RemoveMenu then edits in
        /// place.
        /// </summary>
        [DllImport("USER32.DLL", CallingConvention = CallingConvention.Winapi)]
        extern private static IntPtr GetSystemMenu(IntPtr hWnd, uint bRevert);
        [DllImport("USER32.DLL", CallingConvention = CallingConvention.Winapi)]
        extern private static uint RemoveMenu(IntPtr hMenu, uint nPosition, uint wFlags);
        /// <summary>
        /// Registered in the constructor and unregistered in Form1_FormClosed. While registered,
        /// session changes reach WndProc as WM_WTSSESSION_CHANGE.
        /// </summary>
        [DllImport("WtsApi32.dll")]
        public static extern bool WTSRegisterSessionNotification(IntPtr hWnd,
                [MarshalAs(UnmanagedType.U4)] int dwFlags);
        [DllImport("WtsApi32.dll")]
        public static extern bool WTSUnRegisterSessionNotification(IntPtr hWnd);

        /// <summary>
        /// True only while the constructor runs GetCurSetting. It stops trackBar_Chg_ValueChanged_1
        /// from sending the just-read level back to the device.
        /// </summary>
        private bool gbAlgLevel_Ini_Setting = false;
        /// <summary>
        /// Set by button_Ini_Click for the length of a reset to defaults. The level and mode
        /// handlers clear it when a device call fails, and button_Ini_Click reads that as a failed
        /// reset.
        /// </summary>
        private bool gbLoadDefault_Setting = false;
        /// <summary>
        /// The values the device currently holds, as last read or set successfully. -1 means not
        /// known yet.
        /// </summary>
        private int giCur_AlgLevelSetting = -1;
        private int giCur_NHModeSetting = -1;

        /// <summary>
        /// The values last written to ROM, which is the baseline for the Save button and for the
        /// revert on close. They stay -1 until a valid value is copied in.
        /// </summary>
        private int giSave_AlgLevelSetting = -1;
        private int giSave_NHModeSetting = -1;

        String strFontName;
        String currentCulture;

        /// <summary>
        /// The x pixel of each of the five trackbar ticks, filled by TrackBarSetting and hit-tested
        /// in trackBar_Chg_MouseDown.
        /// </summary>
        int[] trackbar_X = new int[5];
        /// <summary>
        /// Filled by Elan_Get_FWCurVersion. Only slots 0 to 2 are read: slots 2 and 1 form the
        /// firmware version text and slot 0 the option text.
        /// </summary>
        byte[] gVersionBuf = new byte[4];
        /// <summary>
        /// Threshold for an extra message in GetCurSetting when the level read is out of range.
        /// Lower nonzero versions also trigger it.
        /// </summary>
        private const int OLD_TPFW_VER = 0x2E29;

        /// <summary>
        /// Built in code, not in InitializeComponent, so the constructor sets all its properties
        /// and adds it to Controls itself.
        /// </summary>
        MyCheckBox checkBox_EDM_ONOFF = new MyCheckBox();

        /// <summary>
        /// The flags value passed to WTSRegisterSessionNotification.
        /// </summary>
        private const int NOTIFY_FOR_THIS_SESSION = 0;

        /// <summary>
        /// Values carried in the WParam of WM_WTSSESSION_CHANGE. Of these, WndProc acts only on
        /// WTS_CONSOLE_CONNECT.
        /// </summary>
        public enum SessionNotificationMsg
        {
            /// <summary>
            /// A session was connected to the console terminal
            /// </summary>
            WTS_CONSOLE_CONNECT = 0x1,
            /// <summary>
            /// A session was disconnected from the console terminal
            /// </summary>
            WTS_CONSOLE_DISCONNECT = 0x2,
            /// <summary>
            /// A session was connected to the remote terminal.
            /// </summary>
            WTS_REMOTE_CONNECT = 0x3,
            /// <summary>
            /// A session was disconnected from the remote terminal
            /// </summary>
            WTS_REMOTE_DISCONNECT = 0x4,
            /// <summary>
            /// A user has logged on to the session.
            /// </summary>
            WTS_SESSION_LOGON = 0x5,
            /// <summary>
            /// A user has logged off the session.
            /// </summary>
            WTS_SESSION_LOGOFF = 0x6,
            /// <summary>
            /// A session has been locked.
            /// </summary>
            WTS_SESSION_LOCK = 0x7,
            /// <summary>
            /// A session has been unlocked.
            /// </summary>
            WTS_SESSION_UNLOCK = 0x8,
            /// <summary>
            /// A session has changed its remote controlled status. To determine the status, call GetSystemMetrics and check the SM_REMOTECONTROL metric.
            /// </summary>
            WTS_SESSION_REMOTE_CONTROL = 0x9
        }

        const int WM_WTSSESSION_CHANGE = 0x02B1;
        const int WM_SETTINGCHANGE = 0x001A;

        /// <summary>
        /// These defaults are overwritten from the primary screen bounds in the constructor and
        /// again on every paint.
        /// </summary>
        private int giShowWidth = 800;
        private int giShowHeight = 600;

        /// <summary>
        /// The screen size used for the last relayout in Form1_Paint. Both start at 0, so the first
        /// paint always relays out.
        /// </summary>
        private int screenWidth;
        private int screenHeight;

        public Form1()
        {
            InitializeComponent();
            

            // Removing the Move entry from the window menu keeps the user from moving the window
            // through that menu.
            IntPtr hSysMenu = GetSystemMenu(Handle, 0);
            RemoveMenu(hSysMenu, SC_MOVE, MF_BYCOMMAND);
            this.Icon = TSCP.Properties.Resources.EMCIDE;
            // Keeps the window above other windows. Its MessageBoxes are also shown with this
            // form's text as caption.
            this.TopMost = true;
            currentCulture = System.Globalization.CultureInfo.CurrentUICulture.ToString();
            strFontName = SystemFonts.CaptionFont.FontFamily.ToString();
            // These size and position values are only a starting point; LayoutHorizontal or
            // LayoutVertical replaces them right below.
            checkBox_EDM_ONOFF.Font = new System.Drawing.Font(strFontName, 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            checkBox_EDM_ONOFF.Location = new System.Drawing.Point(66, 72);
            checkBox_EDM_ONOFF.Name = "checkBox_EDM_ONOFF";
            checkBox_EDM_ONOFF.Size = new System.Drawing.Size(760, 68);
            checkBox_EDM_ONOFF.TabIndex = 30;
            checkBox_EDM_ONOFF.Text = "    " + Properties.Resources.String1 + " ";
            checkBox_EDM_ONOFF.CheckedChanged += new System.EventHandler(this.checkBox_EDM_ONOFF_CheckedChanged);
            checkBox_EDM_ONOFF.UseVisualStyleBackColor = true;
            checkBox_EDM_ONOFF.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            checkBox_EDM_ONOFF.ForeColor = System.Drawing.Color.Black;
            this.Controls.Add(this.checkBox_EDM_ONOFF);

            // The layout is based on the primary screen, not on the screen the form ends up on.
            giShowWidth = Screen.PrimaryScreen.Bounds.Width;
            giShowHeight = Screen.PrimaryScreen.Bounds.Height;

            // A square screen counts as portrait and uses LayoutVertical.
            if (giShowWidth > giShowHeight)
            {
                LayoutHorizontal();
            }
            else
            {
                LayoutVertical();
            }

            // Must run after layout, because the tick positions depend on the trackbar's final
            // width.
            TrackBarSetting();

            // Setting trackBar_Chg.Value inside GetCurSetting fires ValueChanged. This flag keeps
            // that handler from writing the value back.
            gbAlgLevel_Ini_Setting = true;

            // If any read fails, the process exits before the window is ever shown. GetCurSetting
            // has usually shown a message first.
            if (GetCurSetting() == false)
            {
                System.Environment.Exit(System.Environment.ExitCode);
            }

            gbAlgLevel_Ini_Setting = false;

            // Copying the values just read into the baseline makes the two pairs equal, so Save
            // starts disabled and closing without changes reverts nothing.
            if (giCur_AlgLevelSetting >= 0)
            {
                giSave_AlgLevelSetting = giCur_AlgLevelSetting;
            }
            if (giCur_NHModeSetting >= 0)
            {
                giSave_NHModeSetting = giCur_NHModeSetting;
            }

            gbLoadDefault_Setting = false;

            Control_button_Save();

            // Lets WndProc reread the device when a console session reconnects.
            WTSRegisterSessionNotification(this.Handle, NOTIFY_FOR_THIS_SESSION);
        }


        /// <summary>
        /// Landscape layout. Every size and position is a fraction of the screen size, and every
        /// font size is divided by GetSizeRatio. At 1920×1080 and 96 DPI the ratio is 2, so the
        /// 80-point fonts come out at 40 points.
        /// </summary>
        private void LayoutHorizontal()
        {
            //Maximize dispaly
            WindowState = FormWindowState.Maximized;

            // The DPI is read from a temporary Graphics, which is disposed at once.
            System.Drawing.Graphics f = this.CreateGraphics();
            float dpiX = f.DpiX;
            f.Dispose();
            float gSizeRatio = GetSizeRatio(dpiX);

            //group box
            groupBox1.Size = new System.Drawing.Size((int)(giShowWidth * 0.8), (int)(giShowHeight * 0.3));
            // Centers the group box on the screen: at 1920×1080 it is 1536×324, placed at (192,
            // 378).
            groupBox1.Location = new System.Drawing.Point((giShowWidth / 2) - groupBox1.Size.Width / 2, (giShowHeight / 2) - groupBox1.Size.Height / 2);
            groupBox1.Font = new System.Drawing.Font(strFontName, 80F / gSizeRatio, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));

            //checkbox
            checkBox_EDM_ONOFF.Size = new System.Drawing.Size((int)(giShowWidth * 0.7),(int)(giShowHeight * 0.07));
            // The checkbox sits above the group box, its top 1.3 group heights above screen
            // center.
            checkBox_EDM_ONOFF.Location = new System.Drawing.Point((giShowWidth / 2) - checkBox_EDM_ONOFF.Size.Width / 2, (giShowHeight / 2) - (int)(groupBox1.Size.Height * 1.3));
            checkBox_EDM_ONOFF.Font = new System.Drawing.Font(strFontName, 82F / gSizeRatio, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            checkBox_EDM_ONOFF.Text = "    " + Properties.Resources.String1 + " ";

            //explanation
            explanation.Size = new System.Drawing.Size((int)(giShowWidth * 0.6), (int)(giShowHeight * 0.1));
            explanation.Location = new System.Drawing.Point((giShowWidth / 2) - explanation.Size.Width / 2, (giShowHeight / 2) - (int)(groupBox1.Size.Height));
            explanation.Font = new System.Drawing.Font(strFontName, 68F / gSizeRatio, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));

            //arrow button
            button_Left.Size = new System.Drawing.Size(groupBox1.Size.Height / 3, groupBox1.Size.Height / 3);
            // Square arrow buttons one third of the group box height, inset by half their own
            // width from the group box edge and centered vertically in it.
            button_Left.Location = new System.Drawing.Point(button_Left.Size.Width / 2, groupBox1.Size.Height / 2 - button_Left.Size.Height / 2);
            button_Left.Font = new System.Drawing.Font(strFontName, (80F / gSizeRatio), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));

            button_Right.Size = new System.Drawing.Size(groupBox1.Size.Height / 3, groupBox1.Size.Height / 3);
            // Mirrors button_Left: its right edge sits half a button width in from the group box's
            // right edge.
            button_Right.Location = new System.Drawing.Point(groupBox1.Size.Width - (button_Right.Size.Width) - button_Right.Size.Width / 2, groupBox1.Size.Height / 2 - button_Left.Size.Height / 2);
            button_Right.Font = new System.Drawing.Font(strFontName, (80F / gSizeRatio), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));

            //trackbar
            trackBar_Chg.Size = new System.Drawing.Size((int)(groupBox1.Size.Width * 0.7), (int)(groupBox1.Size.Height * 0.15));
            // The trackbar is centered inside the group box, so its coordinates are relative to
            // the group box and not to the form.
            trackBar_Chg.Location = new System.Drawing.Point(groupBox1.Size.Width / 2 - (trackBar_Chg.Size.Width/2), groupBox1.Size.Height/2 - (trackBar_Chg.Size.Height/2));

            //label under trackbar
            label_1.Font = new System.Drawing.Font(strFontName, 60F / gSizeRatio, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            // The labels 1 to 5 sit one trackbar height below the group box's middle, under the
            // quarter points of the trackbar.
            label_1.Location = new System.Drawing.Point(trackBar_Chg.Location.X, groupBox1.Size.Height / 2 + trackBar_Chg.Size.Height);

            label_2.Font = new System.Drawing.Font(strFontName, 60F / gSizeRatio, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            // Each label is shifted left by a growing share of its own width (none, 1/4, 1/2, 3/4,
            // whole), so label 1 starts at the trackbar's left end, label 3 is centered and label
            // 5 ends at its right end. With the trackbar at x 100, width 800 and labels 40 wide,
            // label 3 is at 100 + 400 − 20 = 480.
            label_2.Location = new System.Drawing.Point(trackBar_Chg.Location.X + (trackBar_Chg.Size.Width / 4) - (label_2.Size.Width / 4 ), groupBox1.Size.Height / 2 + trackBar_Chg.Size.Height);

            label_3.Font = new System.Drawing.Font(strFontName, 60F / gSizeRatio, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            label_3.Location = new System.Drawing.Point(trackBar_Chg.Location.X + (trackBar_Chg.Size.Width / 4 * 2) - (label_3.Size.Width / 2), groupBox1.Size.Height / 2 + trackBar_Chg.Size.Height);
            
            label_4.Font = new System.Drawing.Font(strFontName, 60F / gSizeRatio, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            label_4.Location = new System.Drawing.Point(trackBar_Chg.Location.X + (trackBar_Chg.Size.Width / 4 * 3) - (label_4.Size.Width / 4 * 3), groupBox1.Size.Height / 2 + trackBar_Chg.Size.Height);
            
            label_5.Font = new System.Drawing.Font(strFontName, 60F / gSizeRatio, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            label_5.Location = new System.Drawing.Point(trackBar_Chg.Location.X + (trackBar_Chg.Size.Width) -label_5.Size.Width, groupBox1.Size.Height / 2 + trackBar_Chg.Size.Height);

            //label for high and low setting
            label_low.Font = new System.Drawing.Font(strFontName, 60F / gSizeRatio, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            // label_low goes under label_1 and label_high under label_5, so these two must be
            // placed after those labels.
            label_low.Location = new System.Drawing.Point(label_1.Location.X, label_1.Location.Y + label_1.Size.Height);
            label_high.Font = new System.Drawing.Font(strFontName, 60F / gSizeRatio, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            label_high.Location = new System.Drawing.Point(label_5.Location.X, label_5.Location.Y + label_5.Size.Height);

            //Firmware and OptionVer/SensibilityLevel
            label_FWVerion.Location = new System.Drawing.Point(giShowWidth / 2, (int)((giShowHeight) * 0.75));
            label_FWVerion.Font = new System.Drawing.Font(strFontName, (80F / gSizeRatio), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            label_OptionVer.Location = new System.Drawing.Point(giShowWidth / 2, (int)((giShowHeight) * 0.8));
            label_OptionVer.Font = new System.Drawing.Font(strFontName, (80F / gSizeRatio), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));

            //Panel each button setting
            panel1.Size = new System.Drawing.Size(giShowWidth, (int)(giShowHeight * 0.1));
            // The panel spans the full screen width. Its buttons are half its height and are
            // centered vertically using button_Ini's height, which equals theirs.
            button_Ini.Size = new System.Drawing.Size((int)(panel1.Size.Width * 0.35), (int)(panel1.Size.Height * 0.5));
            button_Ini.Location = new System.Drawing.Point((int)(panel1.Size.Width * 0.02), (panel1.Size.Height / 2 - button_Ini.Size.Height / 2));
            button_Ini.Font = new System.Drawing.Font(strFontName, 58F / gSizeRatio, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));

            // OK, Cancel and Save are placed from the panel's right edge in multiples of this
            // width. At 1920 wide, btnWidth is 192, so they land at 1248, 1478 and 1708.
            int btnWidth = (int)(panel1.Size.Width * 0.1);

            button_OK.Size = new System.Drawing.Size(btnWidth, (int)(panel1.Size.Height * 0.5));
            button_OK.Location = new System.Drawing.Point((int)(panel1.Size.Width - (btnWidth * 3.5)), (panel1.Size.Height / 2 - button_Ini.Size.Height / 2));
            button_OK.Font = new System.Drawing.Font(strFontName, 60F / gSizeRatio, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));

            button_Cancel.Size = new System.Drawing.Size(btnWidth, (int)(panel1.Size.Height * 0.5));
            button_Cancel.Location = new System.Drawing.Point((int)(panel1.Size.Width - (btnWidth * 2.3)), (panel1.Size.Height / 2 - button_Ini.Size.Height / 2));
            button_Cancel.Font = new System.Drawing.Font(strFontName, 60F / gSizeRatio, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));

            button_Save.Size = new System.Drawing.Size(btnWidth, (int)(panel1.Size.Height * 0.5));
            button_Save.Location = new System.Drawing.Point((int)(panel1.Size.Width - (btnWidth * 1.1)), (panel1.Size.Height / 2 - button_Ini.Size.Height / 2));
            button_Save.Font = new System.Drawing.Font(strFontName, 60F / gSizeRatio, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        }
        /// <summary>
        /// Portrait layout with the same structure and dependencies as LayoutHorizontal.
        /// Proportions and font sizes differ: a wider, shorter group box, a wider explanation and
        /// larger panel buttons.
        /// </summary>
        private void LayoutVertical()
        {
            //Maximize dispaly
            WindowState = FormWindowState.Maximized;

            System.Drawing.Graphics f = this.CreateGraphics();
            float dpiX = f.DpiX;
            f.Dispose();
            float gSizeRatio = GetSizeRatio(dpiX);

            //group box
            groupBox1.Size = new System.Drawing.Size((int)(giShowWidth * 0.9), (int)(giShowHeight * 0.2));
            groupBox1.Location = new System.Drawing.Point((giShowWidth / 2) - groupBox1.Size.Width / 2, (giShowHeight / 2) - groupBox1.Size.Height / 2);
            groupBox1.Font = new System.Drawing.Font(strFontName, 80F/gSizeRatio, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));

            //checkbox
            checkBox_EDM_ONOFF.Size = new System.Drawing.Size((int)(giShowWidth * 0.8), (int)(giShowHeight * 0.05));
            // Placed 1.6 group heights above center, higher than in landscape, because the group
            // box here is shorter relative to the screen.
            checkBox_EDM_ONOFF.Location = new System.Drawing.Point((giShowWidth / 2) - checkBox_EDM_ONOFF.Size.Width / 2, (giShowHeight / 2) - (int)(groupBox1.Size.Height * 1.6));
            checkBox_EDM_ONOFF.Font = new System.Drawing.Font(strFontName, 82F/gSizeRatio, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            checkBox_EDM_ONOFF.Text = "    " + Properties.Resources.String1 + " ";

            //explanation
            explanation.Size = new System.Drawing.Size((int)(giShowWidth * 0.8), (int)(giShowHeight * 0.1));
            explanation.Location = new System.Drawing.Point((giShowWidth / 2) - explanation.Size.Width / 2, (int)(giShowHeight / 2 - groupBox1.Size.Height * 1.2));
            explanation.Font = new System.Drawing.Font(strFontName, 60F / gSizeRatio, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));

            //arrow button
            button_Left.Size = new System.Drawing.Size(groupBox1.Size.Height / 3, groupBox1.Size.Height / 3);
            button_Left.Location = new System.Drawing.Point(button_Left.Size.Width / 2, groupBox1.Size.Height / 2 - button_Left.Size.Height / 2);
            button_Left.Font = new System.Drawing.Font(strFontName, (80F / gSizeRatio), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));

            button_Right.Size = new System.Drawing.Size(groupBox1.Size.Height / 3, groupBox1.Size.Height / 3);
            button_Right.Location = new System.Drawing.Point(groupBox1.Size.Width - (button_Right.Size.Width) - button_Right.Size.Width / 2, groupBox1.Size.Height / 2 - button_Left.Size.Height / 2);
            button_Right.Font = new System.Drawing.Font(strFontName, (80F / gSizeRatio), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));

            //trackbar
            trackBar_Chg.Size = new System.Drawing.Size((int)(groupBox1.Size.Width * 0.6), (int)(groupBox1.Size.Height * 0.2));
            trackBar_Chg.Location = new System.Drawing.Point(groupBox1.Size.Width / 2 - (trackBar_Chg.Size.Width / 2), groupBox1.Size.Height / 2 - (trackBar_Chg.Size.Height / 2));

            //label under trackbar
            label_1.Font = new System.Drawing.Font(strFontName, 60F/ gSizeRatio, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            label_1.Location = new System.Drawing.Point(trackBar_Chg.Location.X, groupBox1.Size.Height / 2 + trackBar_Chg.Size.Height);

            label_2.Font = new System.Drawing.Font(strFontName, 60F/ gSizeRatio, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            label_2.Location = new System.Drawing.Point(trackBar_Chg.Location.X + (trackBar_Chg.Size.Width / 4) - (label_2.Size.Width / 4), groupBox1.Size.Height / 2 + trackBar_Chg.Size.Height);

            label_3.Font = new System.Drawing.Font(strFontName, 60F/ gSizeRatio,  System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            label_3.Location = new System.Drawing.Point(trackBar_Chg.Location.X + (trackBar_Chg.Size.Width / 4 * 2) - (label_3.Size.Width / 2), groupBox1.Size.Height / 2 + trackBar_Chg.Size.Height);
            
            label_4.Font = new System.Drawing.Font(strFontName, 60F/ gSizeRatio, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            label_4.Location = new System.Drawing.Point(trackBar_Chg.Location.X + (trackBar_Chg.Size.Width / 4 * 3) - (label_4.Size.Width / 4 * 3), groupBox1.Size.Height / 2 + trackBar_Chg.Size.Height);
            
            label_5.Font = new System.Drawing.Font(strFontName, 60F/ gSizeRatio, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            label_5.Location = new System.Drawing.Point(trackBar_Chg.Location.X + (trackBar_Chg.Size.Width) - label_5.Size.Width, groupBox1.Size.Height / 2 + trackBar_Chg.Size.Height);

            //Label for High and low setting
            label_low.Font = new System.Drawing.Font(strFontName, 60F / gSizeRatio, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            label_low.Location = new System.Drawing.Point(label_1.Location.X, label_1.Location.Y + label_1.Size.Height);
            label_high.Font = new System.Drawing.Font(strFontName, 60F / gSizeRatio, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            label_high.Location = new System.Drawing.Point(label_5.Location.X, label_5.Location.Y + label_5.Size.Height);

            //Firmware and OptionVer/SensibilityLevel
            label_FWVerion.Location = new System.Drawing.Point((int)((giShowWidth) * 0.3), (int)((giShowHeight) * 0.75));
            label_FWVerion.Font = new System.Drawing.Font(strFontName, (80F/ gSizeRatio), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            label_OptionVer.Location = new System.Drawing.Point((int)((giShowWidth) * 0.3), (int)((giShowHeight) * 0.8));
            label_OptionVer.Font = new System.Drawing.Font(strFontName, (80F/ gSizeRatio), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));

            //Panel each button setting
            panel1.Size = new System.Drawing.Size(giShowWidth, (int)(giShowHeight * 0.07));
            button_Ini.Size = new System.Drawing.Size((int)(panel1.Size.Width * 0.4), (int)(panel1.Size.Height * 0.5));
            button_Ini.Location = new System.Drawing.Point((int)(panel1.Size.Width * 0.02), (panel1.Size.Height / 2 - button_Ini.Size.Height / 2));
            button_Ini.Font = new System.Drawing.Font(strFontName, 48F/ gSizeRatio, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));

            // The buttons are 15% of the panel width, so the multiples below fill more of a narrow
            // screen. At 1080 wide, btnWidth is 162 and OK, Cancel and Save land at 513, 707 and
            // 901.
            int btnWidth = (int)(panel1.Size.Width * 0.15);

            button_OK.Size = new System.Drawing.Size(btnWidth, (int)(panel1.Size.Height * 0.5));
            button_OK.Location = new System.Drawing.Point((int)(panel1.Size.Width - (btnWidth * 3.5)), (panel1.Size.Height / 2 - button_Ini.Size.Height / 2));
            button_OK.Font = new System.Drawing.Font(strFontName, 54F / gSizeRatio, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));

            button_Cancel.Size = new System.Drawing.Size(btnWidth, (int)(panel1.Size.Height * 0.5));
            button_Cancel.Location = new System.Drawing.Point((int)(panel1.Size.Width - (btnWidth * 2.3)), (panel1.Size.Height / 2 - button_Ini.Size.Height / 2));
            button_Cancel.Font = new System.Drawing.Font(strFontName, 54F/ gSizeRatio, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));

            button_Save.Size = new System.Drawing.Size(btnWidth, (int)(panel1.Size.Height * 0.5));
            button_Save.Location = new System.Drawing.Point((int)(panel1.Size.Width - (btnWidth * 1.1)), (panel1.Size.Height / 2 - button_Ini.Size.Height / 2));
            button_Save.Font = new System.Drawing.Font(strFontName, 54F/ gSizeRatio, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
        }

        //enable or disable setting controls
        private void Control_UI_Disable()
        {
            // Used while a device call runs in button_Ini_Click and button_Save_Click, so the user
            // cannot start another change meanwhile.
            checkBox_EDM_ONOFF.Enabled = false;
            button_Left.Enabled = false;
            trackBar_Chg.Enabled = false;
            button_Right.Enabled = false;
            button_Ini.Enabled = false;
            button_OK.Enabled = false;
            button_Cancel.Enabled = false;
            button_Save.Enabled = false;
        }

        /// <summary>
        /// Enables all controls, Save included, so callers run Control_button_Save afterward to
        /// disable Save again if nothing is unsaved.
        /// </summary>
        private void Control_UI_Enable()
        {
            checkBox_EDM_ONOFF.Enabled = true;
            button_Left.Enabled = true;
            trackBar_Chg.Enabled = true;
            button_Right.Enabled = true;
            button_Ini.Enabled = true;
            button_OK.Enabled = true;
            button_Cancel.Enabled = true;
            button_Save.Enabled = true;
        }

        /// <summary>
        /// Save is enabled only when the live level or mode differs from the last saved one. With
        /// both -1 at startup they are equal, and so Save stays disabled.
        /// </summary>
        private void Control_button_Save()
        {
            if (giSave_AlgLevelSetting == giCur_AlgLevelSetting && giSave_NHModeSetting == giCur_NHModeSetting)
            {
                button_Save.Enabled = false;
            }
            else
            {
                button_Save.Enabled = true;
            }
        }

        private void TrackBarSetting()
        {
            // Splits the width minus 20 pixels into four gaps and starts 8 pixels in. A 1000-pixel
            // trackbar gives xPoint 245 and ticks at 8, 253, 498, 743 and 988.
            int xPoint = ((trackBar_Chg.Width - 20) / 4);

            for (int i = 0; i < 5; i++)
            {
                trackbar_X[i] = 8 + (xPoint * i);
            }
        }

        /// <summary>
        /// Reads version, level and mode in that order and stops at the first failure. It returns
        /// true only when all three reads succeed, the level is 1 to 5 and the mode is not
        /// negative.
        /// </summary>
        private bool GetCurSetting()
        {
            int intOptionVer = 0;

            try
            {
                // A nonzero result counts as failure. At startup the message shows -1, because no
                // level has been read yet.
                if (Elan_Get_FWCurVersion(gVersionBuf) != 0)
                {
                    MessageBox.Show("TP OFF !\r\nReadLevel  Fail!  (" + giCur_AlgLevelSetting.ToString() + ")", this.Text);
                    return false;
                }
                else
                {
                    // Shows the bytes as plain hex without padding: slots 2, 1 and 0 holding 1, 10
                    // and 5 give "1.a" and "5".
                    label_FWVerion.Text = Properties.Resources.String2 + " : " + gVersionBuf[2].ToString("x") + "." + gVersionBuf[1].ToString("x");
                    label_OptionVer.Text = Properties.Resources.String3 + " : " + gVersionBuf[0].ToString("x");
                }
            }
            catch
            {
                return false;
            }

            try
            {
                // The three bytes are joined as two-digit hex text, slot 2 highest, and parsed as
                // hex to compare with OLD_TPFW_VER. Bytes 0x29, 0x2E, 0x00 in slots 0, 1, 2 give
                // "00" + "2e" + "29" = 0x2E29.
                if (Int32.TryParse(gVersionBuf[2].ToString("x2") + gVersionBuf[1].ToString("x2") + gVersionBuf[0].ToString("x2"), System.Globalization.NumberStyles.HexNumber, null, out intOptionVer) == false)
                {
                    return false;
                }

                // The level must be 1 to 5, matching the trackbar range. Any other value fails the
                // whole read.
                giCur_AlgLevelSetting = ReadLevelStatus();

                if (giCur_AlgLevelSetting <= 0 || giCur_AlgLevelSetting > 5)
                {
                    // The extra message appears only when the parsed version is known (nonzero)
                    // and not above OLD_TPFW_VER.
                    if (intOptionVer != 0 && intOptionVer <= OLD_TPFW_VER)
                    {
                        MessageBox.Show(Properties.Resources.String4, this.Text);
                    }

                    // On failure the current level falls back to whatever the trackbar shows, so
                    // later comparisons have a value in range.
                    giCur_AlgLevelSetting = trackBar_Chg.Value;
                    return false;
                }
            }
            catch
            {
                return false;
            }

            // After startup the init flag is off, so this assignment fires ValueChanged and sends
            // the level just read back to the device. That happens only when it differs from the
            // trackbar's value.
            trackBar_Chg.Value = giCur_AlgLevelSetting;

            try
            {
                giCur_NHModeSetting = ReadModeStatus();

                // Syncing the checkbox fires CheckedChanged, but that handler returns at once
                // because giCur_NHModeSetting already matches the new state. Mode values above 1
                // leave the checkbox as it is and still count as success.
                if (giCur_NHModeSetting == 0)
                {
                    if (checkBox_EDM_ONOFF.Checked)
                    {
                        checkBox_EDM_ONOFF.Checked = false;
                    }
                }
                else if (giCur_NHModeSetting == 1)
                {
                    if (checkBox_EDM_ONOFF.Checked == false)
                    {
                        checkBox_EDM_ONOFF.Checked = true;
                    }
                }

                // A negative mode is a failure. The checkbox was left untouched, because neither
                // branch above matches.
                if (giCur_NHModeSetting < 0)
                {
                    MessageBox.Show("TP OFF!\r\nRead NHModeSetting  Fail!  (" + giCur_NHModeSetting.ToString() + ")", this.Text);
                    return false;
                }
            }
            catch
            {
                MessageBox.Show("Elan_ApCommand.dll Fail!", this.Text);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resets the level to 3 and the mode to 0 through the same handlers a user would trigger,
        /// so each change is sent to the device right away. It is not saved to ROM until Save.
        /// </summary>
        private void button_Ini_Click(object sender, EventArgs e)
        {
            Control_UI_Disable();

            gbLoadDefault_Setting = true;

            // Setting a new value fires trackBar_Chg_ValueChanged_1, which sends level 3 or
            // reverts the trackbar and clears gbLoadDefault_Setting.
            if (trackBar_Chg.Value != 3)
            {
                trackBar_Chg.Value = 3;
            }

            // Unchecking fires checkBox_EDM_ONOFF_CheckedChanged, which enters normal mode or, on
            // failure, rechecks the box and clears gbLoadDefault_Setting.
            if (giCur_NHModeSetting != 0)
            {
                if (checkBox_EDM_ONOFF.Checked)
                {
                    checkBox_EDM_ONOFF.Checked = false;
                }
            }

            // A cleared flag means one of the handlers above failed. The second test catches a
            // version label still holding this fixed text, which GetCurSetting replaces once a
            // version is read.
            if ((gbLoadDefault_Setting == false) || (label_FWVerion.Text == "Firmware version:"))
            {
                MessageBox.Show("Setting is Fail!");
            }

            gbLoadDefault_Setting = false;

            Control_UI_Enable();

            Control_button_Save();
        }

        /// <summary>
        /// Steps one level down, never below 1. The new value reaches the device through
        /// ValueChanged.
        /// </summary>
        private void button_Left_Click(object sender, EventArgs e)
        {
            int gAlgLevel = trackBar_Chg.Value;
            gAlgLevel -= 1;
            if (gAlgLevel < 1)
            {
                gAlgLevel = 1;
            }

            // Setting the same value, such as 1 at the low end, fires no ValueChanged, so nothing
            // is sent.
            trackBar_Chg.Value = gAlgLevel;

            Control_button_Save();
        }
        /// <summary>
        /// Steps one level up, never above 5. It works like button_Left_Click.
        /// </summary>
        private void button_Right_Click(object sender, EventArgs e)
        {
            int gAlgLevel = trackBar_Chg.Value;
            gAlgLevel += 1;
            if (gAlgLevel > 5)
            {
                gAlgLevel = 5;
            }

            trackBar_Chg.Value = gAlgLevel;

            Control_button_Save();
        }

        /// <summary>
        /// Sends every trackbar change to the device, whether it comes from dragging, the arrow
        /// buttons, a tick click or code. The only exception is during startup.
        /// </summary>
        private void trackBar_Chg_ValueChanged_1(object sender, EventArgs e)
        {
            int nret = -1;

            if (!gbAlgLevel_Ini_Setting)
            {
                // The device call happens here, so a failure has to undo the trackbar value
                // itself.
                nret = Elan_SetAlgLevel((ushort)(trackBar_Chg.Value));

                if (nret == 0)
                {
                    giCur_AlgLevelSetting = trackBar_Chg.Value;
                    Control_button_Save();
                }
                else
                {
                    // Reverting sets the trackbar back to the last good level, which fires this
                    // handler again and resends that level. Once the value equals
                    // giCur_AlgLevelSetting this test is false, so no further revert happens.
                    if (trackBar_Chg.Value != giCur_AlgLevelSetting)
                    {
                        trackBar_Chg.Value = giCur_AlgLevelSetting;
                        MessageBox.Show("Change level Fail ! " + nret.ToString(), this.Text);
                        // Tells button_Ini_Click that its reset failed.
                        if (gbLoadDefault_Setting == true)
                        {
                            gbLoadDefault_Setting = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Closing runs Form1_FormClosed, which reverts any live change not yet saved.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Saves first so the baseline matches the live values and the close handler reverts
            // nothing. If the save fails, the close still reverts.
            button_Save_Click(null, null);
            Close();
        }

        /// <summary>
        /// Writes the device's current settings to ROM, but only when something is unsaved.
        /// Controls are disabled during the call and re-enabled even after an exception.
        /// </summary>
        private void button_Save_Click(object sender, EventArgs e)
        {
            int nret = -1;
            try
            {
                Control_UI_Disable();

                if (giSave_AlgLevelSetting != giCur_AlgLevelSetting || giSave_NHModeSetting != giCur_NHModeSetting)
                {
                    nret = Elan_Save_Pa_CFGToRom();
                    if (nret == 0)
                    {
                        // Only valid (non-negative) values become the new baseline, so an unknown
                        // -1 never replaces a saved value.
                        if (giCur_AlgLevelSetting >= 0)
                        {
                            giSave_AlgLevelSetting = giCur_AlgLevelSetting;
                        }
                        if (giCur_NHModeSetting >= 0)
                        {
                            giSave_NHModeSetting = giCur_NHModeSetting;
                        }
                    }
                    else
                    {
                        // On failure the baseline stays as it was, so Save stays enabled and
                        // closing will revert.
                        MessageBox.Show("Setting FAIL !(" + nret.ToString() + ")", this.Text);
                    }
                }
            }
            catch
            {
                MessageBox.Show("Elan_ApCommand.dll Fail!", this.Text);
            }

            Control_UI_Enable();
            Control_button_Save();
        }

        /// <summary>
        /// Restores the last saved mode and level for any live change left unsaved. Errors from the
        /// device calls are ignored so the window always closes.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Example: the mode was saved as 0 and switched live to 1. Closing sends normal
                // mode again. A saved mode of -1 or above 1 sends nothing.
                if (giCur_NHModeSetting != giSave_NHModeSetting)
                {
                    if (giSave_NHModeSetting == 0)
                    {
                        EnterNormalMode(30);
                    }
                    else if (giSave_NHModeSetting == 1)
                    {
                        EnterHDMIMode(20);
                    }
                }

                // Example: level 3 saved, then raised live to 4 and closed with Cancel. This sends
                // level 3 back.
                if (giSave_AlgLevelSetting != giCur_AlgLevelSetting)
                {
                    if (giSave_AlgLevelSetting >= 0)
                    {
                        Elan_SetAlgLevel((ushort)giSave_AlgLevelSetting);
                    }
                }
            }
            catch { }

            WTSUnRegisterSessionNotification(this.Handle);
        }

        /// <summary>
        /// Lets a click near a tick jump straight to that level. A click counts as near when it is
        /// strictly within 20 pixels of a position in trackbar_X.
        /// </summary>
        private void trackBar_Chg_MouseDown(object sender, MouseEventArgs e)
        {
            int gX = e.X;
            int gValue = 0;
            int nAdjust = 20;

            for (int i = 0; i < 5; i++)
            {
                // With ticks 245 pixels apart, a click at x 260 is within 20 of 253 and picks
                // level 2. If ticks were closer than 40 pixels, the later tick in the loop would
                // win.
                if (gX > (trackbar_X[i] - nAdjust) && gX < (trackbar_X[i] + nAdjust))
                {
                    gValue = i + 1;
                }
            }

            // A click away from every tick leaves the value alone. A changed value is sent to the
            // device through ValueChanged.
            if (gValue != 0)
            {
                trackBar_Chg.Value = gValue;
            }

            Control_button_Save();
        }


        /// <summary>
        /// Switches the device mode to match the checkbox, entering one mode when checked and the
        /// other when unchecked, and undoes the checkbox when the call fails.
        /// </summary>
        private void checkBox_EDM_ONOFF_CheckedChanged(object sender, EventArgs e)
        {
            // Skips changes that already match the recorded mode. These include the sync in
            // GetCurSetting and the undo below, which would otherwise resend the mode or loop.
            if (giCur_NHModeSetting == ToInt(checkBox_EDM_ONOFF.Checked))
            {
                return;
            }

            try
            {
                int nret = -1;
                if (checkBox_EDM_ONOFF.Checked == true)
                {
                    nret = EnterHDMIMode(20);
                }
                else
                {
                    nret = EnterNormalMode(30);
                }

                if (nret == 0)
                {
                    giCur_NHModeSetting = ToInt(checkBox_EDM_ONOFF.Checked);
                }
                else
                {
                    // Undoing the check re-enters this handler, which returns at once because the
                    // restored state equals giCur_NHModeSetting.
                    checkBox_EDM_ONOFF.Checked = !checkBox_EDM_ONOFF.Checked;
                    MessageBox.Show("Change Mode Fail! (" + nret.ToString() + ")", this.Text);
                    if (gbLoadDefault_Setting == true)
                    {
                        gbLoadDefault_Setting = false;
                    }
                }

                Control_button_Save();
            }
            catch
            {
                MessageBox.Show("Elan_ApCommand.dll Fail!", this.Text);
            }
        }

        private int ToInt(bool value)
        {
            return value ? 1 : 0;
        }

        /// <summary>
        /// Rereads the device when the console session reconnects, and keeps the window from acting
        /// on a set of system commands.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_WTSSESSION_CHANGE)
            {
                int sessionState = m.WParam.ToInt32();

                if (sessionState == (int)SessionNotificationMsg.WTS_CONSOLE_CONNECT)
                {
                    // DoEvents processes pending messages before the device is read, and again
                    // after the Save button is updated.
                    Application.DoEvents();

                    // Here the init flag is off, so a level that differs from the trackbar is also
                    // sent back to the device through ValueChanged.
                    if (GetCurSetting() == true)
                    {
                        Control_button_Save();
                        Application.DoEvents();
                    }
                }
            }

            // For these command values, WParam is set to zero before base.WndProc runs, so the
            // default handling never receives the original command.
            if (m.Msg == 0x0112)
            {
                int command = (int)m.WParam;
                switch (command)
                {
                    case (int)SC_MOVE:
                    case 0xF012:
                    case 0xF030: // SC_MAXIMIZE 
                    case 0xF032:
                    case 0xF063:
                    case 0xF093:
                    case 0xF122:
                        m.WParam = IntPtr.Zero; // WParam: must be null 
                        break;
                    // Restore goes through only while minimized, so a minimized window can come
                    // back but a maximized one cannot be restored to a smaller size.
                    case 0xF120: // SC_RESTORE
                        if (WindowState != FormWindowState.Minimized)
                        {
                            m.WParam = IntPtr.Zero;
                        }
                        break;
                    default:
                        break;
                }
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Redoes the layout on paint when the primary screen size has changed, for example after a
        /// resolution or orientation change. Nothing is done while minimized.
        /// </summary>
        private void Form1_Paint(object sender, PaintEventArgs e)
        {
            if (WindowState != System.Windows.Forms.FormWindowState.Minimized)
            {
                giShowWidth = Screen.PrimaryScreen.Bounds.Width;
                giShowHeight = Screen.PrimaryScreen.Bounds.Height;

                // Both width and height must differ from the last recorded size for a relayout.
                // The first paint always relays out, because both start at 0.
                if (giShowWidth != screenWidth && giShowHeight != screenHeight)
                {
                    screenWidth = giShowWidth;
                    screenHeight = giShowHeight;

                    if (giShowWidth > giShowHeight)
                    {
                        LayoutHorizontal();
                    }
                    else
                    {
                        LayoutVertical();
                    }
                    // Recomputed after relayout, because the tick positions depend on the
                    // trackbar's new width.
                    TrackBarSetting();

                }
            }
        }

        /// <summary>
        /// Returns the divisor applied to every font size. It grows as the screen gets narrower in
        /// unscaled pixels and shrinks at higher DPI for the same physical width.
        /// </summary>
        private float GetSizeRatio(float dpi)
        {
            // Calculate the scaling factors
            float scaleX = dpi / baseDpi;

            // Calculate the display screen resolution 
            float dpiRatio;

            if (giShowWidth > giShowHeight)
            {
                // The width is divided by the DPI scale before the ratio is taken. A landscape
                // 2560 width at 144 DPI gives scaleX 1.5, 2560 / 1.5 ≈ 1706.7 and a ratio of 3840
                // / 1706.7 = 2.25, so 80-point fonts become about 35.6.
                dpiRatio = 3840 / (giShowWidth / scaleX);
            }
            else
            {
                // Portrait uses a different numerator. A 1200 width at 144 DPI gives 1200 / 1.5 =
                // 800 and 2560 / 800 = 3.2, so the 60-point labels become 18.75.
                dpiRatio = 2560 / (giShowWidth / scaleX);
            }

            return dpiRatio;
        }
    }
}
