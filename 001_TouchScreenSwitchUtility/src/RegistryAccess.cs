/*
 * Stores and reads 32-bit integer settings by key name under a registry path, turning any failure
 * into false or -1; both methods open the path under the current user's hive, whatever path
 * constant is passed.
 */
using Microsoft.Win32;


namespace TouchScreenSwitchUtility
{
    class RegistryAccess
    {
        /// <summary>レジストリフォルダパス</summary>
        public const string HKEY_CURRENT_USER_TSCP = @"Software\Lorvolin\Tscp";
        public const string HKEY_LOCAL_MACHINE_TSCP = @"Software\Lorvolin\Tscp";

        /// <summary>レジストリキー名</summary>
        public const string KEYNAME_WINPOS_TOP = "WinPosTop";
        public const string KEYNAME_WINPOS_LEFT = "WinPosLeft";
        public const string KEYNAME_ERROR_COUNTER_MAX = "ErrorCounterMax";
        public const string KEYNAME_COUNTER_RESET_TIME = "CounterResetTime";


        /// <summary>
        /// レジストリに値をセットする
        /// </summary>
        /// <param name="keyPath">レジストリフォルダパス</param>
        /// <param name="keyName">レジストリキー名</param>
        /// <param name="value">書き込む値</param>
        /// <returns>成否</returns>
        public static bool SetValue(
       string keyPath,
       string keyName,
       System.Int32 value)
        {
            try
            {
                //レジストリに値を書き込む
                using (RegistryKey regkey = Registry.CurrentUser.CreateSubKey(keyPath))
                {
                    // An Int32 value is written as a DWORD.
                    regkey.SetValue(keyName, value);
                }
            }
            catch
            {
                // Any exception, such as denied access, is reported only as false.
                return false;
            }

            return true;
        }


        /// <summary>
        /// レジストリから値を取得する
        /// </summary>
        /// <param name="keyPath">レジストリフォルダパス</param>
        /// <param name="keyName">レジストリキー名</param>
        /// <returns>レジストリキー値  エラーの場合、-1を返す</returns>
        public static System.Int32 GetValue(
            string keyPath,
            string keyName)
        {
            System.Int32 value = -1;

            try
            {
                //レジストリの値を取得
                using (RegistryKey regkey = Registry.CurrentUser.CreateSubKey(keyPath))
                {
                    // CreateSubKey creates the key if absent; a missing name yields null, whose
                    // unboxing throws, and a value of another type throws a cast error, both
                    // leaving -1.
                    value = (System.Int32)regkey.GetValue(keyName);
                }
            }
            catch
            {
            }

            // A stored -1 cannot be told apart from a failure.
            return value;
        }
    }
}
