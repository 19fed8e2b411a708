/*
 * Appends one timestamped "title : value" line per call to a per-user Shift_JIS text file; the
 * Conditional attribute drops calls, with their argument evaluation, from non-DEBUG builds.
 */
using System.Diagnostics;
using System.Text;
using System.IO;
using System.Threading;
using System;


namespace TouchScreenSwitchUtility
{
    /// <summary>
    /// Logファイルを出力するロガークラス
    /// </summary>
    class Log
    {
        //ロックオブジェクト
        static ReaderWriterLock fileLock = new ReaderWriterLock();

        /// <summary>
        /// 【デバッグ用】Logファイルに値を書き込む(会社PC用)
        /// </summary>
        /// <param name="title">書き込むタイトル</param>
        /// <param name="value">書き込む値</param>
        [Conditional("DEBUG")]
        public static void PrintLog(string title, string value)
        {
            // Makes this process's threads take turns appending, waiting with no time limit.
            fileLock.AcquireWriterLock(Timeout.Infinite);

            try
            {
                //ファイル書き込みの排他制御を行う
                using (StreamWriter writer = new StreamWriter("C:\\Users\\Public\\Tscp_" + System.Environment.UserName + ".txt", true, Encoding.GetEncoding("shift_jis")))
                {
                    // Local time with milliseconds in brackets, then a fixed tag, then the text.
                    writer.Write(
                        DateTime.Now.ToString("[yyyy.MMdd HH:mm:ss.fff]") +   //ログの出力時刻を記録する。
                        "(TouchSensorDisable) " +                       //ログの文頭にこのアプリの名称を記録する。
                        title + " : " +
                        value +
                        System.Environment.NewLine);
                    writer.Close();
                }
            }
            catch { }
            finally
            {
                // Runs after any error, which the catch swallows, so the lock is never left held.
                fileLock.ReleaseWriterLock();
            }
        }
    }
}
