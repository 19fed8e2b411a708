/*
 * Wraps three native functions that switch a touch-panel sensor on or off and read its status,
 * mapping raw codes to 1, 0 or -1 and keeping the last requested state in a static property that
 * ResumeSensorState checks.
 */
using System;
using System.Runtime.InteropServices;

namespace TouchScreenSwitchUtility
{
    class TouchSensorController
    {
        [DllImport("CFG_Test.dll")]
        private static extern int Enable_CFG();

        [DllImport("CFG_Test.dll")]
        private static extern int Disable_CFG();

        [DllImport("CFG_Test.dll")]
        private static extern int Get_CFGStatus();

        /// <summary>
        /// タッチスクリーンのセンサー状態を保持するプロパティ
        /// </summary>
        public static int CurrentSensorState { get; set; }

        /// <summary>
        /// タッチスクリーンのセンサー状態を取得する関数。
        /// </summary>
        /// <returns>タッチスクリーンのセンサー状態</returns>
        public static int GetSensorState()
        {
            try
            {
                // Raw status 0 maps to 1, any negative value to 0, any positive value to -1; for
                // example -3 gives 0.
                int sensorState = Get_CFGStatus();
                //現在センサが有効な場合
                if (sensorState == 0)
                {
                    return 1;
                }
                //現在センサが無効な場合
                else if (sensorState < 0)
                {
                    return 0;
                }
                //エラーの場合
                else
                {
                    return -1;
                }
            }
            catch (Exception)
            {
                // A missing library or entry point throws here and is reported like an error
                // status.
                return -1;
            }
        }

        /// <summary>
        /// タッチスクリーンのセンサー状態を変更する関数
        /// </summary>
        /// <param name="sensorFlag"></param>
        public static void ChangeTouchSensorState(bool sensorFlag)
        {
            try
            {
                //センサを無効にする場合
                if (sensorFlag == true)
                {
                    // The native return code is ignored, so the property is set whether or not the
                    // call worked.
                    Disable_CFG();
                    // A true flag stores 1 here; a false flag stores 0, the value
                    // ResumeSensorState acts on.
                    CurrentSensorState = 1;
                    return;
                }
                //センサを有効にする場合
                else
                {
                    Enable_CFG();
                    CurrentSensorState = 0;
                    return;
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// タッチスクリーンのセンサ状態を起動時の状態に戻す
        /// </summary>
        /// <returns></returns>
        public static bool ResumeSensorState()
        {
            bool resumeResult = true;

            // Only a stored 0, set after an enable request or left at the property's default,
            // triggers re-enabling; any other value returns true without a native call.
            if (CurrentSensorState == 0)
            {
                int result = Enable_CFG();

                switch(result)
                {
                    case 0:
                    // Codes 0 and -2 count as success; -6 and every other code yield false.
                    case -2:    // 起動時に十分にパネルへの供給電圧が無いと発生するので無視
                        break;
                    case -6:
                        resumeResult = false;
                        break;
                    default:
                        resumeResult = false;
                        break;
                }
            }

            return resumeResult;
        }
    }
}
