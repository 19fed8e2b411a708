/*
 * Turns a touch sensor on or off through TouchSensorController, either as a one-shot command-line
 * action or from a small always-on-top window. With exactly one argument of 0 or 1, the
 * constructor sets the state and closes the form. Otherwise it reads the current state, shows the
 * matching image, and starts a thread-pool search that polls the HID interfaces every five seconds
 * until a matching device path appears; it then opens that device through the shared HID object
 * and reapplies the sensor state. Pen and mouse clicks on the two hosted WPF images call
 * TouchSensorON or TouchSensorOFF, which update the labels, window icon and taskbar overlay
 * together. Closing the window, a console disconnect and window message 536 with wParam 7 all
 * switch touch back on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Taskbar;

namespace TouchScreenSwitchUtility
{
    public class MainForm : Form
    {
        //
        // 定数
        //

        // モニター最大解像度
        private const int MONITOR_RESOLUTION_X = 3840;
        private const int MONITOR_RESOLUTION_Y = 2560;

        // Sleep 時間
        private const int SLEEP_TIME_DEVICE_FIND = 5000;
        /// <summary>
        /// Pause after each failed attempt in ResumeTPSensorState; with TP_RESUME_RETRY at 5, the
        /// sleeps add up to at most 2.5 seconds.
        /// </summary>
        private const int SLEEP_TIME_SENSOR_RETRY = 500;

        // UI 設定
        private const int FORM_WIDTH = 370;
        /// <summary>
        /// Gap in pixels above topLabel and between each pair of stacked elements in InitializeUI;
        /// it is also added once to the form height.
        /// </summary>
        private const int MARGIN = 5;
        /// <summary>
        /// Width and height of each image host. Hosts are centred with (clientWidth - 130) / 2, so
        /// a 350-pixel client area places them at x = 110.
        /// </summary>
        private const int BUTTON_SIZE = 130;
        /// <summary>
        /// Reference DPI for font scaling. InitializeUI multiplies font sizes by 192 / DpiX, so at
        /// 96 DPI the designer's 6-point fonts become 12-point, and at 192 DPI they stay at 6.
        /// </summary>
        private const int BASE_DPI = 192;

        //
        // メンバ変数
        //
        private bool WinCloseFlag;

        // FormClosed 中に Dispose したら ActiveX は Error になる
        // このため InitializeComponent は生成で利用
        private System.Windows.Forms.Integration.ElementHost eHImgTouchSensorEnable;
        /// <summary>
        /// One host is shown and the other hidden after each TouchSensorON or TouchSensorOFF call.
        /// TouchSensorON shows the disable image and TouchSensorOFF shows the enable image, so the
        /// visible picture is the action a click will take.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost eHImgTouchSensorDisable;

        /// <summary>
        /// Set at the end of InitializeUI and assigned to this.Icon by TouchSensorON/OFF; both are
        /// disposed in MainForm_FormClosing.
        /// </summary>
        private Icon formEnableIcon;
        private Icon formDisableIcon;

        // Win8 code
        private bool isEnabledOverlayIcon;
        /// <summary>
        /// Captured right after the width is set to FORM_WIDTH; every horizontal centring in this
        /// class uses it instead of rereading ClientSize.
        /// </summary>
        private int clientWidth;
        private System.ComponentModel.IContainer components;
        private Label topLabel;
        private Label bottomLabel;
        private Label messageInDisabledCaseLabel;

        // 現在のタッチセンサ状態
        private bool touchState = true;

        // HidD_get_hidguid を使用するために Win32Usb クラスを利用する
        public Win32Usb Win32Usb = new Win32Usb();
        // USB/HID デバイスに関するメソッドを集めたクラスを利用する
        public static HIDDevice HID = new HIDDevice();

        // 構造体 DisplayDeviceState
        public struct DISPLAY_DEVICE
        {
            /// <summary>
            /// cb must hold Marshal.SizeOf of this struct before EnumDisplayDevices is called, or
            /// the call cannot tell how much it may fill.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public int cb;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string DeviceName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceString;

            [MarshalAs(UnmanagedType.U4)]
            public DisplayDeviceStateFlags StateFlags;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceKey;
        };
        //Device state structure
        [Flags()]
        public enum DisplayDeviceStateFlags : int
        {
            /// <summary>The device is part of the desktop.</summary>
            AttachedToDesktop = 0x1,
            MultiDriver = 0x2,
            /// <summary>The device is the primary desktop.</summary>
            PrimaryDevice = 0x4,
            /// <summary>Represents a pseudo device used to mirror application drawing for remoting or other purposes.</summary>
            MirroringDriver = 0x8,
            /// <summary>The device is VGA compatible.</summary>
            VGACompatible = 0x10,
            /// <summary>The device is removable; it cannot be the primary display.</summary>
            Removable = 0x20,
            /// <summary>The device has more display modes than its output devices support.</summary>
            ModesPruned = 0x8000000,
            Remote = 0x4000000,
            Disconnect = 0x2000000
        }

        /// <summary>コンストラクタ</summary>
        public MainForm()
        {
            // InitializeComponent must run first because InitializeUI resizes and repositions the
            // labels it creates. InitializeUI in turn loads the icons that TouchSensorON/OFF
            // assign, so it must run before TPStateToUI below.
            InitializeComponent();
            this.InitializeUI();

            // セッション切替時
            SystemEvents.SessionSwitch += SystemEvents_Session;

            // GetCommandLineArgs puts the executable path at index 0, so Length 2 means exactly
            // one user argument.
            string[] args = Environment.GetCommandLineArgs();
            // モード設定
            if (args.Length == 2)
            {
                try
                {
                    // in int is sometimes too small (ie: value of 3514683, when the UI was set to 1)
                    // seen int overflow
                    long toggleFlag = long.Parse(args[1]);
                    // The range is checked on the long before the cast, so a value like 4294967296
                    // cannot wrap to 0 in the int switch below.
                    if ((toggleFlag <= 1) && (toggleFlag >= 0))
                    {
                        switch ((int)toggleFlag)
                        {
                            case 0:
                                TouchSensorController.ChangeTouchSensorState(false);
                                break;
                            case 1:
                                TouchSensorController.ChangeTouchSensorState(true);
                                break;
                        }
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Invalid argument.\r\nUsage: 0:OFF 1:ON");
                    }
                }
                catch
                {
                    // Any exception in the try block lands here, whether from long.Parse
                    // (non-numeric or out-of-range text) or from ChangeTouchSensorState, and shows
                    // the same usage text.
                    System.Windows.MessageBox.Show("Invalid argument.\r\nUsage: 0:OFF 1:ON");
                }
                // In argument mode the constructor neither shows the window nor starts the device
                // search.
                WinCloseFlag = true;
            }
            else
            {
                // A read result other than 0 or 1 makes TPStateToUI return false; the form then
                // closes without watching the sensor or hooking FormClosing.
                if (!TPStateToUI())
                {
                    WinCloseFlag = true;
                }
                else
                {
                    WatchSensor();
                    // フォーム FormClosing に MainForm_FormClosing を関連付ける
                    // Only the window turns touch back on at close; argument mode and a failed
                    // read leave the sensor as they found or set it.
                    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(MainForm_FormClosing);
                }
            }

            if (WinCloseFlag)
            {
                this.Close();
            }
        }

        /// <summary>初回表示時の処理</summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Overlay icons are ignored until this point. The TouchSensorON/OFF call made from the
            // constructor reaches setOverlayIcon while this flag is still false.
            this.isEnabledOverlayIcon = true;
            if (!this.touchState)
            {
                // When the sensor started off, TouchSensorOFF is rerun 50 ms after showing so that
                // the error overlay, skipped during construction, gets applied. The on state needs
                // no rerun because its overlay is null.
                this.oneShotTimer.Enabled = true;
                this.oneShotTimer.Interval = 50;
                this.oneShotTimer.Tick += new EventHandler(oneShotTimer_Tick);
                this.oneShotTimer.Start();
            }
        }

        /// <summary>フォーム終了時の処理</summary>
        private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Every close of the window turns touch back on before the icons and timer are released.
            TouchSensorON();

            // アイコンを解放
            this.formEnableIcon.Dispose();
            this.formDisableIcon.Dispose();
            this.oneShotTimer.Enabled = false;
            this.oneShotTimer.Stop();
            // A new delegate instance still detaches the handler added in MainForm_Shown, because
            // delegate equality compares target and method.
            this.oneShotTimer.Tick -= new EventHandler(oneShotTimer_Tick);
            this.oneShotTimer.Dispose();
        }

        /// <summary>イメージ ImgTouchSensorEnable 上でスタイラスのボタンがリリースされたときの処理</summary>
        private void ImgTouchSensorEnable_StylusButtonUp(object sender, System.Windows.Input.StylusButtonEventArgs e)
        {
            // Touch contacts raise stylus events too; only non-touch devices such as a pen are
            // acted on, so a finger on the image does not change the state.
            if (e.StylusDevice.TabletDevice.Type != System.Windows.Input.TabletDeviceType.Touch)
                TouchSensorON();
        }

        /// <summary>イメージ ImgTouchSensorDisable 上でスタイラスのボタンがリリースされたときの処理</summary>
        private void ImgTouchSensorDisable_StylusButtonUp(object sender, System.Windows.Input.StylusButtonEventArgs e)
        {
            if (e.StylusDevice.TabletDevice.Type != System.Windows.Input.TabletDeviceType.Touch)
                TouchSensorOFF();
        }

        /// <summary>イメージ ImgTouchSensorEnable 上でマウスボタンがリリースされたときの処理</summary>
        private void ImgTouchSensorEnable_PreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Mouse events promoted from pen or touch carry a StylusDevice. Null means a real
            // mouse, which keeps a pen tap from firing both this handler and the stylus one.
            if (e.StylusDevice == null)
                TouchSensorON();
        }

        /// <summary>イメージ ImgTouchSensorDisable 上でマウスボタンがリリースされたときの処理</summary>
        private void ImgTouchSensorDisable_PreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.StylusDevice == null)
                TouchSensorOFF();
        }

        /// <summary>FindDevice</summary>
        public static bool FindDevice(bool isReset)
        {
            // 検索対象が見つかるまで5秒周期実行
            bool foundTP = false;
            // from setupapi.h
            // デバイスインターフェイスの情報を指定する構造体
            Win32Usb.DeviceInterfaceData deviceInterfaceData = new Win32Usb.DeviceInterfaceData();
            // Size must hold the struct's marshalled size before SetupDiEnumDeviceInterfaces will
            // fill it.
            deviceInterfaceData.Size = Marshal.SizeOf(deviceInterfaceData);
            if (isReset)
            {
                // isReset delays the first scan by five seconds; WatchSensor passes false and
                // scans at once.
                System.Threading.Thread.Sleep(SLEEP_TIME_DEVICE_FIND);
            }

            Guid hidGUID;
            IntPtr hDevInfo;
            int memberIndex;
            string devicePath;

            // Only a matching device path leaves this loop, so the method blocks its thread until
            // the device appears and then returns true.
            for (; ; )
            {
                // HidD_GetHidGuid を呼び出してデバイスのGUID値を取得する
                TouchScreenSwitchUtility.Win32Usb.HidD_GetHidGuid(out hidGUID);

                // 取得したデバイスの GUID 値を引数に指定して SetupDiGetClassDevs で対象 HID デバイスを検索する
                hDevInfo = TouchScreenSwitchUtility.Win32Usb.SetupDiGetClassDevs(ref hidGUID, null, IntPtr.Zero, TouchScreenSwitchUtility.Win32Usb.DIGCF_DEVICEINTERFACE | TouchScreenSwitchUtility.Win32Usb.DIGCF_PRESENT);
                // The interface list is rebuilt on every pass, so a device plugged in during a
                // five-second wait is seen on the next pass.
                memberIndex = 0;
                try
                {
                    while (TouchScreenSwitchUtility.Win32Usb.SetupDiEnumDeviceInterfaces(
                        hDevInfo, 0, ref hidGUID, (uint)memberIndex, ref deviceInterfaceData))
                    {
                        // SetupDiEnumDeviceInterfaces でインスタンスが検出されたので、
                        // memberIndex を1増やしたうえで SetupDiEnumDeviceInterfaceで次のインスタンスを検索できるように設定

                        devicePath = HIDDevice.GetDevicePath(hDevInfo, ref deviceInterfaceData);
                        // IndexOf(string) compares case-sensitively, so the lower-case and
                        // upper-case spellings of the same identifier are checked as separate
                        // branches.
                        if (devicePath.IndexOf(SearchXPDeviceStr) >= 0)
                        {
                            // The first match opens the shared static HID object, clears its error
                            // count and stop flag, then reapplies the sensor state, because a
                            // reconnected sensor starts from its initial state.
                            HID.Initialise(devicePath);
                            HID.ErrorCounter = 0;
                            HID.StopFlag = false;
                            // 見つかったデバイスと MainForm.HID は接続されているので
                            // センサの状態を一度 MainForm に読み込みに行く
                            // 無い場合エラーが発生する
                            ResumeTPSensorState();

                            foundTP = true;
                            break;
                        }
                        else if (devicePath.IndexOf(SearchWIN8DeviceStr) >= 0)
                        {
                            HID.Initialise(devicePath);
                            HID.ErrorCounter = 0;
                            HID.StopFlag = false;
                            ResumeTPSensorState();

                            foundTP = true;
                            break;
                        }
                        memberIndex++;
                    }
                }
                finally
                {
                    //後始末
                    TouchScreenSwitchUtility.Win32Usb.SetupDiDestroyDeviceInfoList(hDevInfo);
                }
                // By this point the finally block has already released the info list, including on
                // the break path.
                if (foundTP == true)
                {
                    break;
                }

                System.Threading.Thread.Sleep(SLEEP_TIME_DEVICE_FIND);
            }

            return foundTP;
        }

        /// <summary>
        /// Matched as substrings of the interface path returned by HIDDevice.GetDevicePath.
        /// </summary>
        private static string SearchWIN8DeviceStr = "VID_04F3&PID_0026&MI_01&Col02";
        private static string SearchXPDeviceStr = "vid_04f3&pid_0026&mi_01&col02";
        /// <summary>
        /// Filled by WatchSensor with the DeviceID of the first monitor on the first display
        /// adapter.
        /// </summary>
        private static string strDeviceID = null;
        /// <summary>
        /// Maximum number of ResumeSensorState attempts per device match.
        /// </summary>
        private static int TP_RESUME_RETRY = 5;

        /// <summary>TP Sensor state resume</summary>
        /// Device Connect は Disconnect 状態になった場合、再度 Connect すると
        /// Sensor の状態は初期化されるので再度設定を行う
        private static void ResumeTPSensorState()
        {
            // Stops at the first success. After five failures it returns silently, having slept
            // 500 ms after each one, 2.5 seconds in total, on the FindDevice thread.
            for (int retryCnt = 0; retryCnt < TP_RESUME_RETRY; retryCnt++)
            {
                if (TouchSensorController.ResumeSensorState())
                {
                    break;
                }
                else
                {
                    System.Threading.Thread.Sleep(SLEEP_TIME_SENSOR_RETRY);
                }
            }
        }

        /// <summary>Sensor を On にする</summary>
        private void TouchSensorON()
        {
            topLabel.Text = Properties.Resources.NowEnabled;
            // Recentred here because the AutoSize label changes width with the new text.
            topLabel.Left = (this.clientWidth - topLabel.Width) / 2;
            this.eHImgTouchSensorEnable.Visible = false;
            this.eHImgTouchSensorDisable.Visible = true;
            this.messageInDisabledCaseLabel.Visible = false;

            TouchSensorController.ChangeTouchSensorState(true);
            this.Icon = formEnableIcon;
            // Null clears the taskbar overlay; TouchSensorOFF sets SystemIcons.Error instead.
            this.setOverlayIcon(null, null);
        }

        /// <summary>Sensor を OFF にする</summary>
        private void TouchSensorOFF()
        {
            this.topLabel.Text = Properties.Resources.NowDisabled;
            topLabel.Left = (this.clientWidth - topLabel.Width) / 2;
            this.eHImgTouchSensorEnable.Visible = true;
            this.eHImgTouchSensorDisable.Visible = false;
            // The extra instruction label is shown only while touch is off.
            this.messageInDisabledCaseLabel.Visible = true;

            TouchSensorController.ChangeTouchSensorState(false);
            this.Icon = formDisableIcon;
            this.setOverlayIcon(SystemIcons.Error, null);
        }

        /// <summary>WatchSensor 起動</summary>
        private void WatchSensor()
        {
            DISPLAY_DEVICE dd = new DISPLAY_DEVICE();
            DISPLAY_DEVICE dd2 = new DISPLAY_DEVICE();
            // Both structs are the same type, so they share one size; cb must be set before each
            // EnumDisplayDevices call.
            dd2.cb = Marshal.SizeOf(dd2);
            dd.cb = Marshal.SizeOf(dd2);

            // A null device name with index 0 returns the first display adapter. Passing that
            // adapter's DeviceName then returns its first monitor, whose DeviceID is kept.
            EnumDisplayDevices(null, 0, ref dd2, 0);
            EnumDisplayDevices(dd2.DeviceName, 0, ref dd, 0);

            strDeviceID = dd.DeviceID;

            // 初期処理はここに書く
            // FindDevice polls until the device is there, so it runs off the UI thread, as the
            // search after a lost device does.
            ThreadPool.QueueUserWorkItem(delegate { FindDevice(false); });
        }

        /// <summary>WndProc を上書きして電源イベントとタブレット追加イベントを処理する</summary>
        protected override void WndProc(ref Message m)
        {
            // The base handler runs first, so this switch only adds behaviour and never suppresses
            // default processing.
            base.WndProc(ref m);
            int wParam = m.WParam.ToInt32();
            switch (m.Msg)
            {
                // Message 536 turns touch on only when wParam is 7; other wParam values fall
                // through unchanged.
                case 536:
                    if (wParam == 7)
                    {
                        this.TouchSensorON();
                    }
                    break;
                case 712:
                    // 大抵 Disable 時に発生する
                    // Connect を効果的に実行させるために Visible を制御
                    if (eHImgTouchSensorDisable.Visible)
                    {
                        // Each host passes through the opposite visibility and back, ending in the
                        // state it started in; only the transitions are wanted.
                        eHImgTouchSensorDisable.Visible = false;
                        eHImgTouchSensorEnable.Visible = true;
                        eHImgTouchSensorDisable.Visible = true;
                        eHImgTouchSensorEnable.Visible = false;
                    }
                    else
                    {
                        eHImgTouchSensorEnable.Visible = false;
                        eHImgTouchSensorDisable.Visible = true;
                        eHImgTouchSensorEnable.Visible = true;
                        eHImgTouchSensorDisable.Visible = false;
                    }
                    break;
            }
        }
        [DllImport("user32.dll")]
        private static extern bool EnumDisplayDevices(string lpDevice, uint iDevNum, ref DISPLAY_DEVICE lpDisplayDevice, uint dwFlags);
        /// <summary>
        /// Releases the GDI bitmaps that GetHbitmap creates in InitializeUI.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Reads the sensor once and publishes the raw value to
        /// TouchSensorController.CurrentSensorState. A value of 1 runs TouchSensorON and 0 runs
        /// TouchSensorOFF; anything else shows an error and returns false, so the constructor
        /// closes the form.
        /// </summary>
        private bool TPStateToUI()
        {
            int resultstate = TouchSensorController.GetSensorState();
            TouchSensorController.CurrentSensorState = resultstate;
            switch (resultstate)
            {
                case 1:
                    TouchSensorON();
                    this.touchState = true;
                    break;

                case 0:
                    TouchSensorOFF();
                    this.touchState = false;
                    break;

                default:
                    System.Windows.MessageBox.Show("Read TPSetting  Fail!");
                    this.touchState = false;
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Created at field initialisation, so the object exists for MainForm_FormClosing to
        /// dispose even when MainForm_Shown never starts it.
        /// </summary>
        System.Windows.Forms.Timer oneShotTimer = new System.Windows.Forms.Timer();
        private void oneShotTimer_Tick(object sender, System.EventArgs e)
        {
            // Runs once: after the first tick the timer disables itself, unhooks the handler and
            // disposes.
            TouchSensorOFF();

            oneShotTimer.Enabled = false;
            oneShotTimer.Stop();
            oneShotTimer.Tick -= new EventHandler(oneShotTimer_Tick);
            oneShotTimer.Dispose();
        }

        // Win8 code
        private void setOverlayIcon(Icon icon, string accessibilityText)
        {
            if (this.isEnabledOverlayIcon)
            {
                TaskbarManager.Instance.SetOverlayIcon(icon, accessibilityText);
            }
        }

        private void SystemEvents_Session(object sender, SessionSwitchEventArgs e)
        {
            // Only ConsoleDisconnect turns touch on; locks, logons and other switch reasons are
            // ignored.
            if (e.Reason == SessionSwitchReason.ConsoleDisconnect)
            {
                TouchSensorON();
            }
        }

        /// <summary>UI表示を初期化する</summary>
        private void InitializeUI()
        {
            #region 前回の解像度から、今回基準とする DPI 値を算出するためのダミー

            System.Windows.Controls.Label dummylabel = new System.Windows.Controls.Label();
            dummylabel.Content = "";

            #endregion

            // フォーム幅を UI にあわせて 370 px 程度に変更
            this.Width = FORM_WIDTH;
            // フォームのクライアント領域幅
            this.clientWidth = this.ClientSize.Width;

            // 文章 topLabel の表示位置・構成を UI にあわせて変更
            this.topLabel.Top = MARGIN;

            #region 拡大率を調整する

            // The ratio uses the DpiX of the form's own Graphics, which is disposed as soon as it
            // has been read.
            Graphics gs = this.CreateGraphics();

            // BASE_DPI is promoted to float, so at 144 DPI the ratio is 192 / 144 ≈ 1.33 and a
            // 6-point font becomes 8 points.
            float dpiRatio = BASE_DPI / gs.DpiX;
            gs.Dispose();

            topLabel.Font = new System.Drawing.Font(topLabel.Font.Name, topLabel.Font.Size * dpiRatio);
            bottomLabel.Font = new System.Drawing.Font(bottomLabel.Font.Name, bottomLabel.Font.Size * dpiRatio);
            messageInDisabledCaseLabel.Font = new System.Drawing.Font(messageInDisabledCaseLabel.Font.Name, messageInDisabledCaseLabel.Font.Size * dpiRatio);
            // The wrap width scales with the font, so the designer's 160-pixel limit becomes 320
            // at 96 DPI. A height of 0 leaves the height unlimited.
            int scaledWidth = (int)(messageInDisabledCaseLabel.MaximumSize.Width * dpiRatio);
            messageInDisabledCaseLabel.MaximumSize = new Size(scaledWidth, 0);

            #endregion

            // WPF Image ActiveX を実装 
            #region するためのもろもろ

            System.Windows.Controls.Image _ImgTouchSensorEnable = new System.Windows.Controls.Image();
            IntPtr imgHandle1 = Properties.Resources.enable.GetHbitmap();
            System.Windows.Media.Imaging.BitmapSizeOptions sizeOptions = System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions();
            _ImgTouchSensorEnable.Source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(imgHandle1, IntPtr.Zero, System.Windows.Int32Rect.Empty, sizeOptions);
            // The bitmap source holds its own copy, so the GDI bitmap is released.
            DeleteObject(imgHandle1);

            _ImgTouchSensorEnable.Stretch = System.Windows.Media.Stretch.Uniform;
            _ImgTouchSensorEnable.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            _ImgTouchSensorEnable.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            _ImgTouchSensorEnable.PreviewMouseUp += new System.Windows.Input.MouseButtonEventHandler(ImgTouchSensorEnable_PreviewMouseUp);
            _ImgTouchSensorEnable.StylusButtonUp += new System.Windows.Input.StylusButtonEventHandler(ImgTouchSensorEnable_StylusButtonUp);

            eHImgTouchSensorEnable = new System.Windows.Forms.Integration.ElementHost();
            eHImgTouchSensorEnable.Child = _ImgTouchSensorEnable;
            eHImgTouchSensorEnable.Width = BUTTON_SIZE;
            eHImgTouchSensorEnable.Height = BUTTON_SIZE;
            // Both hosts occupy the same rectangle below topLabel; only visibility decides which
            // one is seen.
            eHImgTouchSensorEnable.Top = topLabel.Bottom + MARGIN;
            eHImgTouchSensorEnable.Left = (this.clientWidth - eHImgTouchSensorEnable.Width) / 2;
            this.Controls.Add(eHImgTouchSensorEnable);

            System.Windows.Controls.Image _ImgTouchSensorDisable = new System.Windows.Controls.Image();
            IntPtr imgHandle2 = Properties.Resources.disable.GetHbitmap();
            _ImgTouchSensorDisable.Source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(imgHandle2, IntPtr.Zero, System.Windows.Int32Rect.Empty, sizeOptions);
            DeleteObject(imgHandle2);

            _ImgTouchSensorDisable.Stretch = System.Windows.Media.Stretch.Uniform;
            _ImgTouchSensorDisable.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            _ImgTouchSensorDisable.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            _ImgTouchSensorDisable.PreviewMouseUp += new System.Windows.Input.MouseButtonEventHandler(ImgTouchSensorDisable_PreviewMouseUp);
            _ImgTouchSensorDisable.StylusButtonUp += new System.Windows.Input.StylusButtonEventHandler(ImgTouchSensorDisable_StylusButtonUp);

            eHImgTouchSensorDisable = new System.Windows.Forms.Integration.ElementHost();
            eHImgTouchSensorDisable.Child = _ImgTouchSensorDisable;
            eHImgTouchSensorDisable.Width = BUTTON_SIZE;
            eHImgTouchSensorDisable.Height = BUTTON_SIZE;
            eHImgTouchSensorDisable.Top = topLabel.Bottom + MARGIN;
            eHImgTouchSensorDisable.Left = (this.clientWidth - eHImgTouchSensorDisable.Width) / 2;
            this.Controls.Add(eHImgTouchSensorDisable);

            #endregion

            // 文章 bottomLabel と messageInDisabledCaseLabel の表示位置を UI にあわせて変更
            bottomLabel.Text = Properties.Resources.UsePenOrMouseOnly;
            // Positioned from the enable host's Bottom, which equals the disable host's because
            // they share Top and Height.
            bottomLabel.Top = eHImgTouchSensorEnable.Bottom + MARGIN;
            bottomLabel.Left = (this.clientWidth - this.bottomLabel.Width) / 2;

            messageInDisabledCaseLabel.Text = Properties.Resources.MessageInDisabledCase;
            messageInDisabledCaseLabel.Top = bottomLabel.Bottom + MARGIN;
            messageInDisabledCaseLabel.Left = (this.clientWidth - this.messageInDisabledCaseLabel.Width) / 2;

            //フォームの高さを調整
            this.Height += MARGIN;

            // フォームとタスクバーのアイコンをセット
            formEnableIcon = Properties.Resources.touch_enable;
            // Loaded last, yet still before the constructor calls TPStateToUI, which assigns one
            // of these icons to this.Icon.
            formDisableIcon = Properties.Resources.touch_disable;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.topLabel = new System.Windows.Forms.Label();
            this.bottomLabel = new System.Windows.Forms.Label();
            this.messageInDisabledCaseLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // topLabel
            //
            this.topLabel.AutoSize = true;
            this.topLabel.BackColor = System.Drawing.SystemColors.Control;
            this.topLabel.Font = new System.Drawing.Font("Meiryo UI", 6F);
            this.topLabel.Location = new System.Drawing.Point(0, 0);
            this.topLabel.Name = "topLabel";
            this.topLabel.Size = new System.Drawing.Size(0, 10);
            this.topLabel.TabIndex = 0;
            this.topLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // bottomLabel
            //
            this.bottomLabel.AutoSize = true;
            this.bottomLabel.Font = new System.Drawing.Font("Meiryo UI", 6F);
            this.bottomLabel.Location = new System.Drawing.Point(0, 0);
            this.bottomLabel.Name = "bottomLabel";
            this.bottomLabel.Size = new System.Drawing.Size(0, 10);
            this.bottomLabel.TabIndex = 1;
            this.bottomLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // messageInDisabledCaseLabel
            //
            this.messageInDisabledCaseLabel.AutoSize = true;
            this.messageInDisabledCaseLabel.Font = new System.Drawing.Font("Meiryo UI", 6F);
            this.messageInDisabledCaseLabel.Location = new System.Drawing.Point(0, 0);
            this.messageInDisabledCaseLabel.MaximumSize = new System.Drawing.Size(160, 0);
            this.messageInDisabledCaseLabel.Name = "messageInDisabledCaseLabel";
            this.messageInDisabledCaseLabel.Size = new System.Drawing.Size(0, 10);
            this.messageInDisabledCaseLabel.TabIndex = 2;
            this.messageInDisabledCaseLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // MainForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(0, 0);
            this.Controls.Add(this.messageInDisabledCaseLabel);
            this.Controls.Add(this.bottomLabel);
            this.Controls.Add(this.topLabel);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

}
